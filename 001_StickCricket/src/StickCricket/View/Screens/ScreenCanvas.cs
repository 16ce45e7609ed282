/*
 * Owns the UI canvas and builds the containers that screens are parented to: a full-screen
 * "Screens" root holding "Default" and "Common", and a "PopUp" container directly under the
 * canvas. Both constructors end in initialise; one makes a new canvas through ScreenCanvasCreator
 * and the other wraps the Canvas already on a given GameObject. SetRectTransformFullScreen puts
 * each container first among its siblings, so creation order decides draw order. The PopUp
 * container is moved to the end a frame later so pop-ups draw above everything else.
 */
using Tech.Flow;
using Tech.General;
using Tech.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace StickCricket.View.Screens
{
    public class ScreenCanvas : Transient
    {
        public RectTransform RectTransform { get; private set; }
        public RectTransform RootScreensContainer { get; private set; }
        public RectTransform DefaultScreensContainer { get; private set; }
        public RectTransform CommonScreensContainer { get; private set; }
        public RectTransform PopUpScreensContainer { get; private set; }
        private readonly Canvas Canvas;

        public ScreenCanvas() : base("Screen Canvas")
        {
            Canvas = ScreenCanvasCreator.Create();
            initialise();
        }

        public ScreenCanvas(GameObject canvasGameObject) : base("Screen Canvas")
        {
            Canvas = canvasGameObject.GetComponent<Canvas>();
            initialise();
        }

        private void initialise()
        {
            RectTransform = Canvas.GetComponent<RectTransform>();
            // Order matters: PopUp is created after Screens and moved before it, and Default is
            // created after Common and moved before it. Under Screens this gives Default then
            // Common, so Common draws over Default.
            setupScreensContainer();
            setupPopUpScreensContainer(RectTransform);
            setupCommonScreensContainer();
            setupDefaultScreensContainer();
        }

        private void setupScreensContainer()
        {
            var screensContainerGameObject = new GameObject("Screens");
            screensContainerGameObject.transform.SetParent(RectTransform);
            RootScreensContainer = screensContainerGameObject.AddComponent<RectTransform>();
            SetRectTransformFullScreen(RootScreensContainer);
        }

        private void setupCommonScreensContainer()
        {
            var screensContainerGameObject = new GameObject("Common");
            screensContainerGameObject.transform.SetParent(RootScreensContainer);
            CommonScreensContainer = screensContainerGameObject.AddComponent<RectTransform>();
            SetRectTransformFullScreen(CommonScreensContainer);
        }

        private void setupDefaultScreensContainer()
        {
            var screensContainerGameObject = new GameObject("Default");
            screensContainerGameObject.transform.SetParent(RootScreensContainer);
            DefaultScreensContainer = screensContainerGameObject.AddComponent<RectTransform>();
            SetRectTransformFullScreen(DefaultScreensContainer);
        }


        /// <summary>
        /// Anchors from zero to one, with zero size delta and anchored position, make the rect fill
        /// its parent exactly. Moving it to first sibling also puts it behind any siblings already
        /// there.
        /// </summary>
        public static void SetRectTransformFullScreen(RectTransform rectTransform)
        {
            rectTransform.SetAsFirstSibling();
            rectTransform.anchorMin = Vector2.zero;
            rectTransform.anchorMax = Vector2.one;
            rectTransform.pivot = new Vector2(0.5f, 0.5f);
            rectTransform.anchoredPosition = Vector2.zero;
            rectTransform.sizeDelta = Vector2.zero;
            rectTransform.localScale = Vector3.one;
        }

        private void setupPopUpScreensContainer(RectTransform parent)
        {
            var screensContainerGameObject = new GameObject("PopUp");
            screensContainerGameObject.transform.SetParent(parent);
            PopUpScreensContainer = screensContainerGameObject.AddComponent<RectTransform>();
            // The coroutine yields a frame before calling SetAsLastSibling, so its move overrides
            // the SetAsFirstSibling applied on the next line.
            NewCoroutine(makePopUpsLastSibling, true, "Coroutine");
            SetRectTransformFullScreen(PopUpScreensContainer);
        }

        private System.Collections.IEnumerator makePopUpsLastSibling()
        {
            yield return null;
            PopUpScreensContainer.SetAsLastSibling();
        }
    }
}
