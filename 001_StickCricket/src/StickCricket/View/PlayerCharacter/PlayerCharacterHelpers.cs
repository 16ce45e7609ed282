/*
 * Maps a CharacterType to a generated batter prefab key by taking its numeric value minus one. A
 * flag chooses between the key enum for helmeted batters and the one for batters without a helmet.
 * For example, a CharacterType with value 3 yields the key whose value is 2 in whichever enum is
 * chosen.
 */
using Tech.General;

namespace StickCricket.View.PlayerCharacter
{
   public static class PlayerCharacterHelpers
   {
      public static object GetPrefabKeyFromCharacterType(this Logic.PlayerCharacter.CharacterType characterType, bool getNonHelmetVersion = false)
      {
         //All characters are just their int enum values - 1
         int characterValue = (ushort)characterType - 1;
         if (getNonHelmetVersion)
         {
            Generated._Assets._Game._Batter.Characters_NoHelmet key = (Generated._Assets._Game._Batter.Characters_NoHelmet)characterValue;
            Log.Info($"Prefab Key for character {characterType} = {key}");
            return key;
         }
         else
         {
            Generated._Assets._Game._Batter.Characters key = (Generated._Assets._Game._Batter.Characters)characterValue;
            Log.Info($"Prefab Key for character {characterType} = {key}");
            return key;
         }
      }
   }
}
