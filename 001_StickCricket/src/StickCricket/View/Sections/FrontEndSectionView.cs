/*
 * Front-end section view that, once the base load has finished, returns the screen sleep timeout
 * to the system setting, replacing the never-sleep setting the game section applies.
 */
using System.Collections;
using StickCricket.Generated._Assets;
using StickCricket.Logic.Core;
using StickCricket.Logic.Screens.FrontEnd.OnBoarding;
using StickCricket.View.Core;
using StickCricket.View.Screens;
using Tech;
using Tech.Flow;
using Tech.General;
using Tech.Unity;
using UnityEngine;

namespace StickCricket.View.Sections
{
    class FrontEndSectionView : SectionView
    {
        public FrontEndSectionView() 
        {

        }

        public override IEnumerator LoadAsync()
        {
            yield return base.LoadAsync();
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
        }
    }
}
