/*
 * A player data store whose Save and Load only write a log line, so nothing reaches disk.
 */
using Tech.General;

namespace StickCricket.Logic.Data
{
    public class DummySavePlayerData : BaseSavePlayerData
    {
        public override void Save()
        {
            Log.Info("DummySavePlayerData.Save");
        }

        public override void Load()
        {
            Log.Info("DummySavePlayerData.Load");
        }
    }
}
