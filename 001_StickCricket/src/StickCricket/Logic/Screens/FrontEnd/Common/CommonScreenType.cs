/*
 * Identifies the two common screens: bottom navigation and top consumables.
 */
namespace StickCricket.Logic.Screens.FrontEnd.Common
{
    public enum CommonScreenType
    {
        BottomNavigation,
        TopConsumables,
    }
}
