/*
 * Sets Application.targetFrameRate from its inspector field, default 30, once on Awake.
 */
using UnityEngine;

namespace ElroRia.Moonshots.Shared
{
	public class TargetFrameRate : MonoBehaviour
	{
		public int targetFrameRate = 30;

		void Awake ()
		{
			Application.targetFrameRate = targetFrameRate;
		}
	}
}
