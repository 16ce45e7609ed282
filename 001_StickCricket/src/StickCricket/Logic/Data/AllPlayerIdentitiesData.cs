/*
 * Holds the list of player identities and picks one for each player index, wrapping round past the
 * end of the list.
 */
namespace StickCricket.Logic.Data
{
    [System.Serializable]
    public class AllPlayerIdentitiesData
    {
        public PlayerIdentityData[] AllPlayerIdentities;

        public PlayerIdentityData GetPlayerIdentityForIndex(int playerIndex)
        {
            // Example: index 4 with 3 identities returns entry 1.
            return AllPlayerIdentities[playerIndex % AllPlayerIdentities.Length];
        }        
    }
}
