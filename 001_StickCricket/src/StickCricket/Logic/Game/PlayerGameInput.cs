/*
 * Turns Unity input into game events each update. While input is enabled, a left mouse press on
 * the left or right half of the screen raises HitBallLeft or HitBallRight. In the Windows or macOS
 * editor, number keys also raise DevForceScore with a fixed score.
 */
using Tech.Flow;
using Tech.General;
using System;
using UnityEngine;

namespace StickCricket.Logic.Game
{
    public class PlayerGameInput : Service
    {
        public event Action<int> DevForceScore;

        public event Action HitBallLeft;
        public event Action HitBallRight;

        public bool IsEnabled { get; private set; }

        public PlayerGameInput() : base("Service")
        {
            
        }

        public override void Update()
        {
            if (IsEnabled)
            {
                if (UnityEngine.Input.GetMouseButtonDown(0))
                {
                    HandleInput(Input.mousePosition);
                }
            }

            // Editor key handling runs on every update on editor platforms, but it checks
            // IsEnabled itself, so disabled input raises nothing.
            if (Application.platform == RuntimePlatform.WindowsEditor ||
                Application.platform == RuntimePlatform.OSXEditor)
            {
                handleEditorInput();
            }
        }

        public void SetEnabled(bool isEnabled)
        {
            IsEnabled = isEnabled;
        }

        void HandleInput(Vector3 touchPos)
        {
            Log.Info($"Handle input {touchPos}", true);
            // Splits at half the screen width. On a 1080-pixel-wide screen, x below 540 hits left,
            // and x of 540 or more hits right.
            float width = Screen.width/2f;
            if (touchPos.x < width)
            {
                HitBallLeft?.Invoke();
            }
            else
            {
                HitBallRight?.Invoke();
            }
        }

        void handleEditorInput()
        {
            if (IsEnabled)
            {
                // Only the first matching key in this chain fires per update. Keys 0 to 4 and 6
                // map to that score; 5 has no mapping.
                if (Input.GetKeyDown(KeyCode.Alpha0))
                {
                    DevForceScore?.Invoke(0);
                }
                else if (Input.GetKeyDown(KeyCode.Alpha1))
                {
                    DevForceScore?.Invoke(1);
                }
                else if (Input.GetKeyDown(KeyCode.Alpha2))
                {
                    DevForceScore?.Invoke(2);
                }
                else if (Input.GetKeyDown(KeyCode.Alpha3))
                {
                    DevForceScore?.Invoke(3);
                }
                else if (Input.GetKeyDown(KeyCode.Alpha4))
                {
                    DevForceScore?.Invoke(4);
                }
                else if (Input.GetKeyDown(KeyCode.Alpha6))
                {
                    DevForceScore?.Invoke(6);
                }
            }
        }
    }
}
