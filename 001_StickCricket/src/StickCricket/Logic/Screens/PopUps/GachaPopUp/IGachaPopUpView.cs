/*
 * Box popup that raises events to start an unlock or fast-track it, and shows the box, the
 * fast-track cost, the panel state and the open time text.
 */
using StickCricket.Logic.Meta.Data.Boxes;
using System;

namespace StickCricket.Logic.Screens.PopUps.GachaPopUp
{
    public interface IGachaPopUpView : IPopUpScreenView
    {
        event Action StartUnlock;
        event Action FastTrack;

        void PanelSetup(bool fastTracking, bool canFastTrack, bool isBoxOpening);
        void Setup(Box box, string fastTrackCost, bool canWeFastTrack);
        void UpdateText();
        void Close();
        void SetOpenTimeText(string time);
    }
}
