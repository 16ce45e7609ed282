/*
 * The two internal inventory view states, Pick and Compare.
 */
namespace StickCricket.View.Screens.FrontEnd.Inventory
{
    enum CurrentState
    {
        Pick,
        Compare,
    }
}
