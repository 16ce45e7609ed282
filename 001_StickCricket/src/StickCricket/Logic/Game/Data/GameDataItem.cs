/*
 * Base for game data entries: a fixed ID and a name that can be changed.
 */
namespace StickCricket.Logic.Game.Data
{
    public abstract class GameDataItem
    {
        public readonly int ID;

        public GameDataItem(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public string Name { get; set; }
    }
}
