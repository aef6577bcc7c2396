/*
 * Switches a chosen GameObject, or this one when none is assigned, on or off, with Enable and
 * Disable as parameterless shortcuts.
 */
using UnityEngine;

namespace ElroRia.Moonshots.Shared
{
	public class GameObjectActivator : MonoBehaviour
	{
		[SerializeField]
        [Tooltip("Target to activate/deactivate, use this object when not specified")]
		private GameObject _targetGameObject;

		public void SetActiveGameObject(bool shouldActivate)
		{
	        var target = _targetGameObject != null ? _targetGameObject : gameObject;
	        // SetActive is called only when the state would change.
	        if (target.activeSelf != shouldActivate) target.SetActive(shouldActivate);
	    }

	    public void Enable()
	    {
	        SetActiveGameObject(true);
	    }

	    public void Disable()
	    {
	        SetActiveGameObject(false);
	    }
	}
}
