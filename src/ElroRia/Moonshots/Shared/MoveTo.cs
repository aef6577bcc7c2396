/*
 * Moves an object along a path of MoveToStep markers. StartMove puts the object at its start,
 * gives every step a fresh random point inside its rect, activates the object and starts
 * MoveAnimation through UpdatesSystem. Each frame the coroutine advances time within the current
 * step and places the object between the previous point and the step's point, shaped by that
 * step's X and Y curves. At the end it snaps to the last point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.Moonshots.Shared
{
    public class MoveTo : MoonshotsMonoBehaviour
    {
        [System.NonSerialized]
        public Vector3 startPosition;

        [System.NonSerialized]
        public List<MoveToStep> moveStepParameters;

        int currentWaypoint;
        
        public void StartMove(Vector3 startPosition, List<MoveToStep> moveParameters)
        {
            this.startPosition = startPosition;
            this.moveStepParameters = moveParameters;
            transform.position = startPosition;
            moveParameters.ForEach(moveParameter => moveParameter.RefreshRandomPosition());
            currentWaypoint = 0;
            gameObject.SetActive(true);
            Systems.Get<UpdatesSystem>().StartCoroutine(MoveAnimation());
        }

        IEnumerator MoveAnimation()
        {
            float timeSinceMoveStart = 0f;
            Vector3 fromPosition = startPosition;
            Vector3 toPosition = startPosition;

            // An empty step list skips the loop, so the object stays at the start position.
            while (currentWaypoint < moveStepParameters.Count && timeSinceMoveStart < moveStepParameters[currentWaypoint].duration)
            {
                toPosition = moveStepParameters[currentWaypoint].position;
                timeSinceMoveStart += Time.deltaTime;
                if (timeSinceMoveStart >= moveStepParameters[currentWaypoint].duration)
                {
                    // Leftover time carries into the next step: with steps of 1 s and 2 s, a total
                    // of 1.1 s moves to step 1 with 0.1 s, a curve input of 0.05.
                    timeSinceMoveStart = timeSinceMoveStart - moveStepParameters[currentWaypoint].duration;
                    currentWaypoint++;
                    if (currentWaypoint >= moveStepParameters.Count)
                    {
                        break;
                    }
                    fromPosition = moveStepParameters[currentWaypoint - 1].position;
                    toPosition = moveStepParameters[currentWaypoint].position;
                }
                var parameters = moveStepParameters[currentWaypoint];
                var newX = Mathf.Lerp(fromPosition.x, toPosition.x, parameters.positionXOverTime.Evaluate(timeSinceMoveStart / parameters.duration));
                var newY = Mathf.Lerp(fromPosition.y, toPosition.y, parameters.positionYOverTime.Evaluate(timeSinceMoveStart / parameters.duration));
                // Z is not interpolated; it jumps to the current step's depth.
                transform.position = new Vector3(newX, newY, moveStepParameters[currentWaypoint].position.z);
                yield return null;
            }
            transform.position = toPosition;
        }
    }
    
    public class MoveToStep : MoonshotsMonoBehaviour
    {
        public float duration = 1f;
        [System.NonSerialized]
        public Vector3 position;
        public AnimationCurve positionXOverTime;
        public AnimationCurve positionYOverTime;
        RectTransform rectTransform;

        void Awake()
        {
            // Hides the marker image; the step only supplies a target point.
            GetComponent<UnityEngine.UI.Image>().enabled = false;
        }

        public void RefreshRandomPosition()
        {
            rectTransform = GetComponent<RectTransform>();

            // The offset is up to half the rect size each way, scaled by lossyScale: a rect 100
            // wide at scale 1 shifts x by -50 to 50 around the pivot.
            position = new Vector3(rectTransform.position.x + Random.Range(-rectTransform.rect.width, rectTransform.rect.width) * transform.lossyScale.x / 2f,
                                   rectTransform.position.y + Random.Range(-rectTransform.rect.height, rectTransform.rect.height) * transform.lossyScale.y / 2f,
                                   rectTransform.position.z);
        }
    }
}
