/*
 * Random customisation helpers. A bot always gets character value 1, a random uniform, and one
 * random skin index and one random hair index, each copied into all four slots. New players get
 * one of four starting uniform IDs.
 */
using StickCricket.Logic.Core;
using Tech.General;

namespace StickCricket.Logic.PlayerCharacter
{
    public static class CustomisationDataHelper
    {
        #region Methods

        public static CustomisationData GetRandomCustomisationDataForBot()
        {
            int charID = 1;
            int uniformID = Random.NextInt(101, 106);
            
            int skinID = Random.NextInt(0, 4);
            int hairID = Random.NextInt(0, 4);
            
            CustomisationData bcd = new CustomisationData((CharacterType) charID, uniformID, skinID, hairID);
            return bcd;
        }

        #endregion
        
        public static int GetRandomStartingUniformID()
        {
            int[] uniformIDs = new[] {102, 103, 104, 105};
            int index = Random.NextInt(0, uniformIDs.Length);
            return uniformIDs[index];
        }
    }
}
