/*
 * Game event carrying a haptic feedback type; Set overwrites the type and returns the same
 * instance, so one event object can be reused and sent again.
 */
using UnityEngine;

namespace ElroRia.Moonshots.Shared
{
	/// <summary>
	///   Event data for haptic feedback.
	/// </summary>
	public class HapticFeedbackEvent : GameEvent
	{
		public HapticFeedbackEvent(HapticFeedbackType feedbackType)
        {
            FeedbackType = feedbackType;
        }

        public HapticFeedbackType FeedbackType { get; private set; }

        public HapticFeedbackEvent Set(HapticFeedbackType feedbackType)
        {
            FeedbackType = feedbackType;
            return this;
        }
	}
}
