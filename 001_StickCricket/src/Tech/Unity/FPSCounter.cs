/*
 * Counts frames in the camera's OnPreRender callback, and in Update turns that count into a
 * whole-second frame rate, which drawFrameRate draws as an on-screen label. OnPreRender is sent
 * only to components on a camera, so the count moves only when this component sits on one.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tech.Unity
{
    /// <summary>
    /// Simple class to display frame rate in = "FPS".
    /// Source: http://answers.unity3d.com/questions/10836/fps-counter.html
    /// </summary>
    public class FPSCounter : MonoBehaviour
    {
        private float _elapsedTime;
        private int _frameRateInFPS;
        private int _frameCounter;

        public static void Create(Camera camera, UnityMessageProxy unityMessageProxy)
        {
        }

        private void OnPreRender()
        {
            _frameCounter++;
        }

        private void Update()
        {
            _elapsedTime += Time.deltaTime;

            // Subtracting 1 instead of zeroing keeps the overshoot: 0.98 s plus a 0.05 s frame
            // gives 1.03, the count is published, and 0.03 s carries into the next second.
            if (_elapsedTime > 1f)
            {
                _elapsedTime -= 1f;
                _frameRateInFPS = _frameCounter;
                _frameCounter = 0;
            }
        }

        private void drawFrameRate()
        {
            GUIStyle style = new GUIStyle();
            style.fontStyle = FontStyle.Bold;
            style.fontSize = 20;
            style.normal = new GUIStyleState
            {
                textColor = Color.cyan,
            };

            float padding = 60.0f;
            // GUI coordinates start at the top-left, so this places the label 60 pixels in from
            // the left edge and 60 above the bottom.
            Rect rect = new Rect(padding, Screen.height - padding, 200, 200);
            string text = string.Format("fps: {0}", _frameRateInFPS);
            GUI.Label(rect, text, style);
        }
    }
}
