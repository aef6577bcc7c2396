/*
 * Turns HapticFeedbackEvent messages into haptic feedback calls. Awake sets up the feedback
 * generators and subscribes to the event, and OnDestroy releases the generators and removes the
 * listeners. Each event's type is cast to its integer value and used as the generator id, first to
 * prepare and then to trigger.
 */
using UnityEngine;

namespace ElroRia.Moonshots.Shared
{
    public class HapticFeedbackHelper : MonoBehaviour
    {
        private static void _instantiateFeedbackGenerators()
        {
        }

        private static void _releaseFeedbackGenerators()
        {
        }

        private static void _prepareFeedbackGenerator(int id)
        {
        }

        private static void _triggerFeedbackGenerator(int id)
        {
        }

        private void Awake()
        {
            _instantiateFeedbackGenerators();
            this.Listeners().Add<HapticFeedbackEvent>(OnHapticFeedbackEvent);
        }

        private void OnDestroy()
        {
            _releaseFeedbackGenerators();
            this.Listeners().RemoveAll();
        }

        /// <summary>
        /// Event listeners to trigger haptic feedback.
        /// </summary>
        private static void OnHapticFeedbackEvent(HapticFeedbackEvent eventData)
        {
            Trigger(eventData.FeedbackType);
        }

        /// <summary>
        /// Trigger an "iOS-style" haptic feedback.
        /// </summary>
        private static void Trigger(HapticFeedbackType feedbackType)
        {
            _prepareFeedbackGenerator((int)feedbackType);
            _triggerFeedbackGenerator((int)feedbackType);
        }
    }
}
