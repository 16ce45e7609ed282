/*
 * Shows a bat's effectiveness against five kinds of bowling as bars whose scale follows its stats,
 * with an optional second set of bars for the next level. Each stat is read on a 0 to 100 range
 * and turned into a uniform X/Y scale between minScale and maxScale. The spin and swing bars use
 * the average of their two stats. The two-argument overload first draws the current level through
 * the one-argument overload, then draws or hides the next-level bars.
 */
using Tech.Unity;
using UnityEngine;
using Tech.Flow;
using StickCricket.Logic.Meta.Data.Bats;

namespace StickCricket.View.Screens.Inventory
{
    public class EffectivenessGraphView : Transient
    {

        private EffectivenessGraphLayout _layout;

        /// <summary>
        /// These are the bounds of the bar scale: a stat of 0 still leaves a bar at a tenth of full
        /// size, and 100 gives full size.
        /// </summary>
        const float minScale = .1f;
        const float maxScale = 1f;

        public EffectivenessGraphView(EffectivenessGraphLayout layout) : base("Transient")
        {
            _layout = layout;
        }

        public void UpdateEffectivenessGraph(BatStatsEntry batStat)
        {
            // Mathf.Lerp clamps its third argument to 0..1, so a Slow of 50 gives 0.1 + 0.9 × 0.5
            // = 0.55. Values above 100 stop at 1 and negative values stay at 0.1. Z is kept at 1.
            var slowUpScale = Mathf.Lerp(minScale, maxScale, batStat.Slow / 100f);
            _layout.SlowGraphImage.localScale = new Vector3(slowUpScale, slowUpScale, 1f);

            var mediumUpScale = Mathf.Lerp(minScale, maxScale, batStat.Medium / 100f);
            _layout.MediumGraphImage.localScale = new Vector3(mediumUpScale, mediumUpScale, 1f);

            var fastUpScale = Mathf.Lerp(minScale, maxScale, batStat.Fast / 100f);
            _layout.FastGraphImage.localScale = new Vector3(fastUpScale, fastUpScale, 1f);

            // FingerSpin 40 and WristSpin 80 average to 60, which gives a scale of 0.1 + 0.9 × 0.6
            // = 0.64.
            var spinValue = (batStat.FingerSpin + batStat.WristSpin) / 2f;
            var spinUpScale = Mathf.Lerp(minScale, maxScale, spinValue / 100f);
            _layout.SpinGraphImage.localScale = new Vector3(spinUpScale, spinUpScale, 1f);

            var swingValue = (batStat.InSwing + batStat.OutSwing) / 2f;
            var swingUpScale = Mathf.Lerp(minScale, maxScale, swingValue / 100f);
            _layout.SwingGraphImage.localScale = new Vector3(swingUpScale, swingUpScale, 1f);
        }

        public void UpdateEffectivenessGraph(BatStatsEntry currentLevel,BatStatsEntry nextLevel)
        {
            UpdateEffectivenessGraph(currentLevel);

            if (nextLevel != null)
            {
                var slowUpScale = Mathf.Lerp(minScale, maxScale, nextLevel.Slow / 100f);
                _layout.NextSlowGraphImage.localScale = new Vector3(slowUpScale, slowUpScale, 1f);

                var mediumUpScale = Mathf.Lerp(minScale, maxScale, nextLevel.Medium / 100f);
                _layout.NextMediumGraphImage.localScale = new Vector3(mediumUpScale, mediumUpScale, 1f);

                var fastUpScale = Mathf.Lerp(minScale, maxScale, nextLevel.Fast / 100f);
                _layout.NextFastGraphImage.localScale = new Vector3(fastUpScale, fastUpScale, 1f);

                var spinValue = (nextLevel.FingerSpin + nextLevel.WristSpin) / 2f;
                var spinUpScale = Mathf.Lerp(minScale, maxScale, spinValue / 100f);
                _layout.NextSpinGraphImage.localScale = new Vector3(spinUpScale, spinUpScale, 1f);

                var swingValue = (nextLevel.InSwing + nextLevel.OutSwing) / 2f;
                var swingUpScale = Mathf.Lerp(minScale, maxScale, swingValue / 100f);
                _layout.NextSwingGraphImage.localScale = new Vector3(swingUpScale, swingUpScale, 1f);
            }
            else
            {
                _layout.NextSlowGraphImage.localScale = new Vector3(0f, 0f, 0f);
                _layout.NextMediumGraphImage.localScale = new Vector3(0f, 0f, 0f);
                _layout.NextFastGraphImage.localScale = new Vector3(0f, 0f, 0f);
                _layout.NextSpinGraphImage.localScale = new Vector3(0f, 0f, 0f);
                _layout.NextSwingGraphImage.localScale = new Vector3(0f, 0f, 0f);
            }
        }
    }
}
