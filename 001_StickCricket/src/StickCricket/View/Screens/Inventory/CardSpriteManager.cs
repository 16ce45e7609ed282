/*
 * Loads and holds the sprite sets used for cards: collected and uncollected card art keyed by
 * asset key, and three border sets keyed by rarity. LoadCardSprites waits for each asset group in
 * turn, so every property stays unset until its own load has finished, and callers must let the
 * coroutine finish before reading them. Card views read these dictionaries when they set their art
 * and borders.
 */
using System.Collections;
using System.Collections.Generic;
using StickCricket.Generated;
using _CardSprites = StickCricket.Generated._Assets._CardSprites;
using StickCricket.Logic.Meta.Data.Cards;
using Tech.Flow;
using Tech.Unity;
using Tech.Unity.AssetManagement;
using UnityEngine;

namespace StickCricket.View.Screens.Inventory
{
    internal class CardSpriteManager : Scope
    {
        public CardSpriteManager(IAssetManager assetManager)
            : base(assetManager, "Card Sprite Manager")
        {
        }

        public Dictionary<object, Sprite> CollectedCardVisuals
        {
            get;
            set;
        }

        public Dictionary<object, Sprite> UnCollectedCardVisuals
        {
            get;
            set;
        }

        public Dictionary<CardRarity, Sprite> CollectedCardBorders
        {
            get;
            set;
        }

        public Dictionary<CardRarity, Sprite> UnCollectedCardBorders
        {
            get;
            set;
        }

        public Dictionary<CardRarity, Sprite> GameCardBorders
        {
            get;
            set;
        }

        public IEnumerator LoadCardSprites()
        {

            // Each group loads with this manager as owning scope, and the yield waits for the
            // future before its Value is read.
            Future<Dictionary<object, Sprite>> futureCardSprites = AssetManager.LoadGroupAsync<_CardSprites.CollectedCardVisual, Sprite>(this);
            yield return futureCardSprites;
            CollectedCardVisuals = futureCardSprites.Value;

            Future<Dictionary<object, Sprite>> futureUncollectedCardSprites = AssetManager.LoadGroupAsync<_CardSprites.UnCollectedCardVisual, Sprite>(this);
            yield return futureUncollectedCardSprites;
            UnCollectedCardVisuals = futureUncollectedCardSprites.Value;

            Future<Dictionary<object, Sprite>> futureStandardCardBorders = AssetManager.LoadGroupAsync<_CardSprites.BordersStandard, Sprite>(this);
            yield return futureStandardCardBorders;
            // A new dictionary is built on each load, so a second run replaces the sets instead of
            // adding duplicate keys.
            CollectedCardBorders = new Dictionary<CardRarity, Sprite>();
            foreach (var sprite in futureStandardCardBorders.Value)
            {
                // The rarity key is the count of entries so far, so the first sprite maps to
                // rarity 0, the second to 1 and so on; the group's enumeration order must match
                // the CardRarity values.
                CollectedCardBorders.Add((CardRarity)CollectedCardBorders.Count, sprite.Value);
            }

            Future<Dictionary<object, Sprite>> futureUncollectedCardBorders = AssetManager.LoadGroupAsync<_CardSprites.BordersUnCollected, Sprite>(this);
            yield return futureUncollectedCardBorders;
            UnCollectedCardBorders = new Dictionary<CardRarity, Sprite>();
            foreach (var sprite in futureUncollectedCardBorders.Value)
            {
                UnCollectedCardBorders.Add((CardRarity)UnCollectedCardBorders.Count, sprite.Value);
            }

            Future<Dictionary<object, Sprite>> futureGameCardBorders = AssetManager.LoadGroupAsync<_CardSprites.BordersGame, Sprite>(this);
            yield return futureGameCardBorders;
            GameCardBorders = new Dictionary<CardRarity, Sprite>();
            foreach (var sprite in futureGameCardBorders.Value)
            {
                GameCardBorders.Add((CardRarity)GameCardBorders.Count, sprite.Value);
            }

        }
    }
}
