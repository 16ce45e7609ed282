/*
 * Shows a loading screen on a GameObject passed to the constructor instead of one made from a
 * prefab, because PrefabKey is null and PhysicalGameObject returns that object. Callers show
 * either a spinner with text or a progress bar, and the bar is driven by a fixed value or by a
 * Barrier whose remaining blockers a coroutine watches. setSpinnerActive keeps the spinner and the
 * bar from showing together and records which one is up in IsShowingProgressBar.
 */
using System.Collections;
using StickCricket.Logic.Screens.FrontEnd.Loading;
using StickCricket.View.Screens.View;
using PriveZa.Screens.Presenter;
using TMPro;
using Tech.Flow;
using UnityEngine;
using UnityEngine.UI;

namespace StickCricket.View.Screens.FrontEnd.Loading
{
    internal class LoadingScreenView : ScreenView<LoadingScreenModel>, ILoadingSceenView
    {
        public bool IsShowingProgressBar { get; private set; }
        
        protected override object PrefabKey => null;
        
        protected override GameObject PhysicalGameObject { get { return ViewGameObject; } }

        protected override bool SetInActiveAtEndOfLoad { get { return false; } }

        private readonly GameObject ViewGameObject;
        private readonly LoadingScreenLayout Layout;

        public LoadingScreenView(GameObject loadingScreenGameObject) : base("Screen View")
        {
            ViewGameObject = loadingScreenGameObject;
            Layout = ViewGameObject.GetComponent<LoadingScreenLayout>();
        }

        public void ShowLoadingSpinner(string loadingText)
        {
            setLoadingText(loadingText);
            setSpinnerActive(true);
        }

        public void ShowLoadingProgress(string loadingText, Barrier loadingBarrier)
        {
            setLoadingText(loadingText);
            // Each call starts its own coroutine, which runs until the barrier has no blockers
            // left.
            NewCoroutine(() => { return updateLoadingBarProgress(loadingBarrier); });
            setSpinnerActive(false);
        }

        public void ShowLoadingProgress(string loadingText, float progress)
        {
            setLoadingText(loadingText);
            setLoadingBarProgress(progress);
            setSpinnerActive(false);
        }

        private void setLoadingText(string loadingText)
        {
            if (!Layout.Text.gameObject.activeSelf)
            {
                Layout.Text.gameObject.SetActive(true);
            }
            Layout.Text.text = loadingText;
        }

        private void setSpinnerActive(bool active)
        {
            Layout.Spinner.SetActive(active);
            IsShowingProgressBar = !active;
            Layout.LoadingBar.SetActive(IsShowingProgressBar);
        }

        private IEnumerator updateLoadingBarProgress(Barrier barrier)
        {
            // Stored as a float so the ratio below uses float division. Example: 4 blockers at the
            // start with 1 left gives a fill of 1 - 1/4 = 0.75. With no blockers at the start, the
            // loop is skipped.
            float initialBlockerCount = barrier.BlockingTransients.Count;

            while (barrier.BlockingTransients.Count > 0)
            {
                Layout.LoadingBarFillImage.fillAmount = 1f - barrier.BlockingTransients.Count / initialBlockerCount;
                yield return null;
            }
            
            // The loop exits as soon as the count reaches zero without drawing that state, so the
            // full bar is set here.
            Layout.LoadingBarFillImage.fillAmount = 1;
        }

        private void setLoadingBarProgress(float progress)
        {
            // Out-of-range values are clamped, so 1.4 shows a full bar and -0.2 an empty one.
            progress = Mathf.Clamp01(progress);
            Layout.LoadingBarFillImage.fillAmount = progress;
        }
    }
}
