/*
 * Where an ad request comes from: a game or a menu change.
 */
namespace StickCricket.View.Ads
{
    public enum DisplayAdTypes
    {
        FromGame,
        FromMenuChange,
    }
}
