/*
 * Common base for MoveTo and MonoObserver; adds nothing to MonoBehaviour.
 */
using UnityEngine;

namespace ElroRia.Moonshots.Shared
{
    public class MoonshotsMonoBehaviour : MonoBehaviour
    {
    }
}
