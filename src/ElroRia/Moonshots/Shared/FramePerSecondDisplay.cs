/*
 * Shows a running frame rate in a UI text and tints its background by speed. A coroutine started
 * in Start adds each frame's instantaneous rate to a sum and counts the frames. A handler built
 * with _updateInterval calls UpdateDisplay, which shows the mean of those rates and then clears
 * both fields for the next period.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace ElroRia.Moonshots.Shared
{
    public class FramePerSecondDisplay : MonoBehaviour {

        private const string TEXT_SUFFIX = " fps";

        [SerializeField]
        private Text _text;

        [SerializeField]
        private Image _background;

        [SerializeField]
        private float _updateInterval = 0.5f;

        private float _fpsSum;
        private int _frameCount;
        private UpdateHandler _updateDisplay;

        private static Color GOOD = new Color(0, 1, 0, 0.5f);
        private static Color ACCEPTABLE = new Color(1, 1, 0, 0.5f);
        private static Color BAD = new Color(1, 0.5f, 0, 0.5f);
        private static Color VERY_BAD = new Color(1, 0, 0, 0.5f);

        void Start()
        {
            StartCoroutine(FrameCountCoroutine());
            _updateDisplay = this.CreateUpdateHandler(UpdateDisplay, _updateInterval).StartUpdate(0f);
        }

        private IEnumerator FrameCountCoroutine()
        {
            while (true)
            {
                // unscaledDeltaTime ignores timeScale, so a paused game still counts its real rate
                // for this frame.
                _fpsSum += 1f / Time.unscaledDeltaTime;
                _frameCount++;
                yield return null;
            }
        }

        private void UpdateDisplay()
        {
            // This is the mean of per-frame rates, not frames over elapsed time: frames lasting
            // 0.02 s and 0.05 s add 50 and 20, so the text reads "35 fps".
            var fps = _fpsSum / _frameCount;
            _text.text = fps.ToString("f0") + TEXT_SUFFIX;

            // Bands are 25 and up green, 20 to 25 yellow, 15 to 20 orange and below 15 red, all at
            // half alpha.
            if (fps >= 25.0f)
            {
                _background.color = GOOD;
            }
            else if (fps >= 20.0f)
            {
                _background.color = ACCEPTABLE;
            }
            else if (fps >= 15.0f)
            {
                _background.color = BAD;
            }
            else
            {
                _background.color = VERY_BAD;
            }

            _fpsSum = 0f;
            _frameCount = 0;
        }
    }
}
