using StickCricket.Logic.Meta.Data.Stadiums;

namespace StickCricket.Logic.Screens.FrontEnd.LevelInfo
{
    /// <summary>
    /// Holds the stadium the info screen shows; set before the screen is entered.
    /// </summary>
    public class LevelInfoScreenModel : EmptyScreenModel
    {
        public Stadium StadiumData { get; private set; }

        public void SetData(Stadium stadiumData)
        {
            StadiumData = stadiumData;
        }
    }
}
