/*
 * Creates the persistent UI root: an overlay canvas that scales with screen size from a fixed
 * reference resolution, with a GraphicRaycaster so its UI receives clicks. It also creates an
 * EventSystem with a StandaloneInputModule to feed input to that UI. Both objects are marked
 * persistent through GameObjectUtility.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace StickCricket.View.Screens
{
    public static class ScreenCanvasCreator
    {
        private static readonly Vector2 ReferenceResolution = new Vector2(2436, 1125);

        public const string CanvasGameObjectName = "ScreenCanvas";

        public static Canvas Create()
        {
            var canvas = createCanvasGameObject();
            // Each call to Create adds another EventSystem object alongside the new canvas.
            createEventSystemGameObject();
            return canvas;
        }

        private static Canvas createCanvasGameObject()
        {
            //Canvas
            var canvasGameObject = new GameObject(CanvasGameObjectName);
            var canvas = canvasGameObject.AddComponent<Canvas>();
            canvas.renderMode = RenderMode.ScreenSpaceOverlay;

            //Scaler
            var rectTransformScaler = canvasGameObject.AddComponent<CanvasScaler>();
            rectTransformScaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
            // With ScaleWithScreenSize, the UI is laid out at this reference resolution and scaled
            // to the actual screen.
            rectTransformScaler.referenceResolution = ReferenceResolution;

            //GraphicsRaycaster
            canvasGameObject.AddComponent<GraphicRaycaster>();

            //Persist
            Tech.Unity.GameObjectUtility.SetGameObjectPersistent(canvasGameObject);

            return canvas;
        }

        private static void createEventSystemGameObject()
        {
            //EventSystem
            GameObject eventSystemGameObject;
            eventSystemGameObject = new GameObject("EventSystem");
            eventSystemGameObject.AddComponent<EventSystem>();
            eventSystemGameObject.AddComponent<StandaloneInputModule>();

            //Persist
            Tech.Unity.GameObjectUtility.SetGameObjectPersistent(eventSystemGameObject);
        }
    }
}
