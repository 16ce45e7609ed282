/*
 * Holds title and background sprite arrays for the level select screen; serialisation stays empty,
 * so these are never saved.
 */
using UnityEngine;

namespace StickCricket.Logic.Screens.FrontEnd.LevelSelect
{
    public class LevelSelectScreenModel : EmptyScreenModel
    {
        public Sprite[]     LevelTitleSprites;
        public Sprite[]     LevelBackgroundSprites;
    }
}
