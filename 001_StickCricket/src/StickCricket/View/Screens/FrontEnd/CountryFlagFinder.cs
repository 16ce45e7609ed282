/*
 * Loads the flag sprite group for a scope, indexes it by the string form of each key, and answers
 * flag lookups by country code. LoadAsync is a coroutine that must finish before either getter is
 * used, because the dictionary is created only after the load completes.
 */
using System.Collections;
using System.Collections.Generic;
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.View.Core;
using Tech.Unity;
using UnityEngine;

namespace StickCricket.View.Screens.FrontEnd
{
	public class CountryFlagFinder
	{
		private Scope _currentScope;

		private Dictionary<string, Sprite> _flagDictionary;

		public CountryFlagFinder(Scope scope)
		{
			this._currentScope = scope;
		}

		public IEnumerator LoadAsync()
		{
			var futureFlags = GameGlobals.AssetManager.LoadGroupAsync<_Assets._Menus._PlayerProfile.Flags, Sprite>(_currentScope);
			yield return futureFlags;
			this._flagDictionary = new Dictionary<string, Sprite>();
			foreach (KeyValuePair<object, Sprite> keyValuePair in futureFlags.Value)
			{
				this._flagDictionary.Add(keyValuePair.Key.ToString(), keyValuePair.Value);
			}
		}

		public Dictionary<string, Sprite> GetFlagDictionary()
		{
			return this._flagDictionary;
		}

		public Sprite GetFlagForCountryCode(string countryCode)
		{
			foreach (KeyValuePair<string, Sprite> keyValuePair in this._flagDictionary)
			{
				if (keyValuePair.Key.ToString() == countryCode)
				{
					return this._flagDictionary[keyValuePair.Key.ToString()];
				}
			}
			// A code with no matching key falls back to the flag stored under "IN".
			return this._flagDictionary["IN".ToString()];
		}
	}
}
