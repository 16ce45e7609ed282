/*
 * Runs startup as a coroutine: it builds the loading screen from a view the subclass supplies,
 * loads the shared services through Globals with the subclass's settings and section controller,
 * then checks the app version against the remote config's minimum supported build.
 * SetupLoadingScreen must finish first because Globals.LoadAsync receives the presenter it
 * creates.
 */
using PriveZa.Core;
using Tech.General;
using System.Collections;
using StickCricket.Logic.Sections;
using UnityEngine;
using StickCricket.Logic.Screens.FrontEnd.Loading;
using StickCricket.Logic.Utility;

namespace StickCricket.Logic.Core
{
    public abstract class GameController : MainController
    {
        #region Properties
        protected LoadingScreenPresenter LoadingScreenPresenter;
        protected abstract Globals.Settings GlobalsSettings { get; }
        public abstract StickCricketSectionController SectionController { get; }
        #endregion

        #region Monobehaviour Methods

        public override IEnumerator LoadAsync()
        {
            Log.Info("GameController.LoadAsync => Setup loading screen");
            yield return SetupLoadingScreen();

            Log.Info("GameController.LoadAsync => Initialise Globals");
            yield return Globals.LoadAsync(SectionController, LoadingScreenPresenter, GlobalsSettings);

            bool isShowingPopUp = false;
            // The minimum build is read from remote config, so this check can only run after
            // Globals.LoadAsync has finished.
            if (DoesVersionNeedUpdating(Application.version, Globals.RemoteConfigManager.ConstantsData.MinimumSupportedBuild))
            {
                isShowingPopUp = true;
                GameObject forceStorePopUp = GameObject.Find("StickCricketMain/ScreenCanvas/ForceStorePopUpScreen");
                forceStorePopUp.SetActive(true);
            }

            // Nothing in this method clears the flag once it is set, so an outdated build keeps
            // yielding here every frame and loading doesn't move past the store pop-up.
            while(isShowingPopUp)
            {
                yield return null;
            }
        }

        protected abstract ILoadingSceenView GetLoadingScreenView();

        /// <summary>
        /// Waits for the view's own loading before wrapping it in a presenter; subclasses may
        /// override this.
        /// </summary>
        protected virtual IEnumerator SetupLoadingScreen()
        {
            ILoadingSceenView loadingScreenView = GetLoadingScreenView();
            yield return loadingScreenView.LoadAsync();

            LoadingScreenPresenter = new LoadingScreenPresenter(loadingScreenView);
        }

        /// <summary>
        ///  Returns true when version is below minimumVersion (major.minor.bugfix), or when either cannot be parsed.
        /// </summary>
        public static bool DoesVersionNeedUpdating(string version, string minimumVersion)
        {
            try
            #region try
            {
                #region Current Versions
                string[] currentVersionCheck = version.Split('.');
                int currentMajor = int.Parse(currentVersionCheck[0]);
                int currentMinor = int.Parse(currentVersionCheck[1]);
                int currentBugFix = int.Parse(currentVersionCheck[2]);
                #endregion
                #region Minimum Versions
                string[] minVersionCheck = minimumVersion.Split('.');
                int minMajor = int.Parse(minVersionCheck[0]);
                int minMinor = int.Parse(minVersionCheck[1]);
                int minBugFix = int.Parse(minVersionCheck[2]);
                #endregion            

                // Parts are compared most significant first. For 1.4.9 against a minimum of 1.5.0,
                // the majors are equal and then 4 < 5 returns true. "1.6" has no third part, so
                // indexing throws and the catch returns true. Parts past the third are ignored.
                if (currentMajor < minMajor) return true;
                else if (currentMajor > minMajor) return false;

                if (currentMinor < minMinor) return true;
                else if (currentMinor > minMinor) return false;

                if (currentBugFix < minBugFix) return true;
                else return false;
            }
            #endregion
            catch
            #region catch
            {
                return true;
            }
            #endregion
        }
        #endregion
    }
}
