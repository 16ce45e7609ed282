/*
 * Base class for pop-up views: it places each pop-up under the canvas's PopUp container, keeps it
 * hidden after loading, and manages one semi-transparent grey blocker shared by every pop-up. The
 * blocker is built when the first pop-up finishes loading its content. It is shown on the first
 * frame of a pop-up's transition on and hidden on the last frame of its transition off, so the
 * screens behind cannot be clicked while a pop-up is up.
 */
using System;
using System.Collections;
using StickCricket.Logic.Core;
using StickCricket.Logic.Screens.PopUps;
using StickCricket.View.Core;
using StickCricket.View.Screens.View;
using PriveZa.Screens.Controller;
using UnityEngine;
using UnityEngine.UI;

namespace StickCricket.View.Screens.PopUps
{
    internal abstract class PopUpScreenView : ScreenView<PopUpScreenModel>, IPopUpScreenView
    {
        /// <summary>
        /// Static, so the blocker is created once per process rather than once per pop-up instance.
        /// </summary>
        private static bool _hasSetUpPopUpBlocker;

        protected static GameObject PopUpBlocker = null;

        private readonly Color PopUpBlockerColour = new Color(0.33f, 0.33f, 0.33f, 0.33f);

        public PopUpScreenView() : base("PopUp Screen View")
        {
        }

        public abstract event Action Dismissed;

        public IScreenController CurrentScreenController
        {
            get { return Globals.CurrentScreenController; }
        }

        protected override Transform ScreenParentContainer
        {
            get { return GameGlobals.ScreenCanvas.PopUpScreensContainer; }
        }

        protected override void PostLoad()
        {
            base.PostLoad();
            // Keeps the loaded pop-up hidden until a transition shows it.
            Physical.GameObject.SetActive(false);
        }

        protected override IEnumerator LoadAllContent()
        {
            yield return base.LoadAllContent();
            if (!_hasSetUpPopUpBlocker)
            {
                setUpPopUpBlocker();
                _hasSetUpPopUpBlocker = true;
            }
        }

        public override void TransitionOn(float transitionProgress, bool isFirstFrame, bool isLastFrame)
        {
            base.TransitionOn(transitionProgress, isFirstFrame, isLastFrame);
            if (isFirstFrame)
            {
                // PopUpBlocker stays null until some pop-up has finished LoadAllContent, so a
                // transition before any load would throw here.
                PopUpBlocker.gameObject.SetActive(true);
            }
        }

        public override void TransitionOff(float transitionProgress, bool isFirstFrame, bool isLastFrame)
        {
            base.TransitionOff(transitionProgress, isFirstFrame, isLastFrame);
            if (isLastFrame)
            {
                PopUpBlocker.gameObject.SetActive(false);
            }
        }

        private void setUpPopUpBlocker()
        {
            PopUpBlocker = new GameObject("Pop Up Blocker");
            PopUpBlocker.transform.SetParent(GameGlobals.ScreenCanvas.PopUpScreensContainer);

            var rectTransform = PopUpBlocker.AddComponent<RectTransform>();
            rectTransform.localPosition = Vector3.zero;
            rectTransform.localRotation = Quaternion.identity;
            rectTransform.localScale = Vector3.one;
            rectTransform.anchoredPosition = Vector2.zero;
            rectTransform.sizeDelta = Vector2.zero;
            rectTransform.pivot = new Vector2(0.5f, 0.5f);
            rectTransform.anchorMin = Vector2.zero;
            rectTransform.anchorMax = Vector2.one;
            // As the first sibling in the PopUp container, the blocker draws behind every pop-up
            // view but over the screens outside the container.
            rectTransform.SetAsFirstSibling();

            var image = PopUpBlocker.AddComponent<Image>();
            image.color = PopUpBlockerColour;
            // A raycast target stretched over the whole container absorbs touches and keeps them
            // from reaching the screens underneath.
            image.raycastTarget = true;

            PopUpBlocker.SetActive(false);
        }
    }
}
