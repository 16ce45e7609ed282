namespace StickCricket.Logic.Screens.FrontEnd.PlayerProfile
{
    using UnityEngine;

    /// <inheritdoc />
    public class PlayerProfileDisplayScreenModel : EmptyScreenModel
    {
    }
}
