/*
 * Loads the player identities asset within the given scope and answers identity lookups by index
 * from the data it caches. LoadAsync must finish before GetPlayerIdentityForID is called, because
 * the cached data stays null until then.
 */
using System.Collections;
using System.Collections.Generic;
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.Logic.Data;
using StickCricket.View.Core;
using Tech.Flow;
using Tech.Unity;

namespace StickCricket.View.Players
{
    public class PlayerIdentityFinder
    {
        private Scope _currentScope;
        private AllPlayerIdentitiesData _allPlayerIdentityData;

        public PlayerIdentityFinder(Scope scope)
        {
            _currentScope = scope;
        }

        public IEnumerator LoadAsync()
        {
            var futureIdentites = GameGlobals.AssetManager.LoadAsync<PlayerIdentitiesObject>(_Assets.Players.Player_Identities_Data, _currentScope);
            yield return futureIdentites;

            _allPlayerIdentityData = futureIdentites.Value.GetData();
        }

        /// <summary>
        /// The id is passed straight through as an index into the loaded identity data.
        /// </summary>
        public PlayerIdentityData GetPlayerIdentityForID(int index)
        {
            return _allPlayerIdentityData.GetPlayerIdentityForIndex(index);
        }
    }
}
