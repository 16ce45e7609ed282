/*
 * Builds and drives the batter character, both in the match and in menu displays. A constructor
 * takes either full PlayerData or bare CustomisationData with a bat card ID, and picks the helmet
 * or no-helmet prefab. LoadAsync loads uniform and colour data, a menu animator for menu displays,
 * and the deck's bat material when the card ID is 0. PostInstantiate then applies layer, position,
 * animator idle, shader colours, bat and trails. The other methods place and size the hit flash,
 * swap bats and switch trails.
 */
using System.Collections;
using System.Collections.Generic;

using StickCricket.Generated._Assets;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Game.Batting;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Cards;
using StickCricket.Logic.PlayerCharacter;
using StickCricket.Logic.Screens.Game;
using StickCricket.Logic.View;
using StickCricket.View.Core;
using StickCricket.View.Game.Batting;
using StickCricket.View.PlayerCharacter;

using UnityEngine;

using Tech.Flow;
using Tech.General;
using Tech.Unity;

using _Assets = StickCricket.Generated._Assets;

namespace StickCricket.View.Game
{
  public class BatterPhysical : GamePhysical, IBatterPhysical
  {
    private BatterObjLayout _layout;
    private BatterAnimatorController _batterAnimatorController;
    private readonly object CharacterPrefabKey;

    private readonly Vector3 BatterSpawnPos = new Vector3(0, 0, 20);

    private UniformDataCollectionObject _uniformCollectionObj;
    private CharacterColoursCustomisationObject _charColourObj;
    private UniformPresentationData _activeUniformData;
    private CustomisationData _activeCharacterData;
    /// <summary>
    /// Stays null when the CustomisationData constructor is used. PostInstantiate compares it by
    /// reference with the local player's data.
    /// </summary>
    private PlayerData _activePlayerData;
    private CharacterDisplay _currentDisplayLocation;
    private RuntimeAnimatorController _currentAnimatorController;
    /// <summary>
    /// 0 means the bat comes from the local player's bat deck card instead of from this ID.
    /// </summary>
    private uint _currentBatCardID;
    private Material _currentBatMaterial;

    /// <summary>
    /// Both trails stay null unless the PlayerData constructor is used with the None or
    /// SingleCharacter display.
    /// </summary>
    private BatTrailPhysical _standardBatTrail;
    private BatTrailPhysical _specialBatTrail;

    /// <summary>
    /// The hit flash scales from 4 at perfect timing down to 1 at the edge of the timing window.
    /// </summary>
    private const float minParticleSize = 1f;
    private const float maxParticleSize = 4f;

    /// <summary>
    /// Built from a full PlayerData. Only the match's batter (no display) and a SingleCharacter
    /// display get the standard and special bat trails.
    /// </summary>
    public BatterPhysical(Scope scope, PlayerData playerData, CharacterDisplay displayLocation, bool useHelmet, string name = "BatterPhysical")
      : base(scope, name)
    {
      _activePlayerData = playerData;
      _activeCharacterData = playerData.CharacterData;
      _currentBatCardID = playerData.CardDeck.BatDeckCardID;
      _currentDisplayLocation = displayLocation;

      if (useHelmet)
        CharacterPrefabKey = _activeCharacterData.Character.GetPrefabKeyFromCharacterType();
      else
        CharacterPrefabKey = _activeCharacterData.Character.GetPrefabKeyFromCharacterType(true);

      if (displayLocation == CharacterDisplay.SingleCharacter || displayLocation == CharacterDisplay.None)
      {
        _standardBatTrail = new BatTrailPhysical(Scope, false);
        _specialBatTrail = new BatTrailPhysical(Scope, true);
      }
    }

    /// <summary>
    /// No PlayerData and no trails are set up here, so StopParticleEffects and ActivateShotTrail
    /// are not usable on an instance built this way.
    /// </summary>
    public BatterPhysical(Scope scope, CustomisationData characterData, CharacterDisplay displayLocation, bool useHelmet, uint batCardID, string name = "BatterPhysical")
        : base(scope, name)
    {
      _activeCharacterData = characterData;
      if (useHelmet)
        CharacterPrefabKey = _activeCharacterData.Character.GetPrefabKeyFromCharacterType();
      else
        CharacterPrefabKey = _activeCharacterData.Character.GetPrefabKeyFromCharacterType(true);

      _currentDisplayLocation = displayLocation;
      _currentBatCardID = batCardID;
    }

    public IBatterAnimatorController BatterAnimatorController
    {
      get { return _batterAnimatorController; }
    }

    protected override object PrefabKey
    {
      get { return CharacterPrefabKey; }
    }

    /// <summary>
    /// The uniform collection and colour data must finish loading here, because PostInstantiate and
    /// UpdateBatterShader read them without checking.
    /// </summary>
    public override IEnumerator LoadAsync()
    {
      Future<UniformDataCollectionObject> futureUniformCollectionData = AssetManager.LoadAsync<UniformDataCollectionObject>(_Assets.PlayerCharacter.UniformDataCollection, Scope);
      yield return futureUniformCollectionData;
      _uniformCollectionObj = futureUniformCollectionData.Value;

      Future<CharacterColoursCustomisationObject> futureColourData = AssetManager.LoadAsync<CharacterColoursCustomisationObject>(_Assets.PlayerCharacter.Character_Colour_Data, Scope);
      yield return futureColourData;
      _charColourObj = futureColourData.Value;

      // Only menu displays get the menu animator. For the match display (None)
      // _currentAnimatorController stays null, so PostInstantiate skips the animator update and
      // idle selection.
      switch (_currentDisplayLocation)
      {
        case CharacterDisplay.MainMenu:
        case CharacterDisplay.SingleCharacter:
        case CharacterDisplay.Lobby:
        case CharacterDisplay.EndRound:
          {
            Log.Info("Load menu animator");
            Future<RuntimeAnimatorController> futureAnimatorController = AssetManager.LoadAsync<RuntimeAnimatorController>(_Assets.PlayerCharacter.Batsman_Menu_Animator, Scope);
            yield return futureAnimatorController;
            _currentAnimatorController = futureAnimatorController.Value;
          }
          break;
      }

      if (_currentBatCardID == 0) //If card id is zero then we need to load up the bat material directly and donot use the passed in cardID
      {
        // Reads the ItemID of the player's current bat deck card from the inventory and uses it to
        // find the bat material in the meta data.
        Card batCardData = Globals.PlayerData.GetDataModel<CardInventoryDataModel>().GetBatCardDeck().CardData;
        _Assets._Game._Batter.Bats batMat = GameGlobals.MetaData.BatData[batCardData.ItemID].GameData.BatMaterial;
        Future<Material> futureBatMaterial = AssetManager.LoadAsync<Material>(batMat, Scope);
        yield return futureBatMaterial;
        _currentBatMaterial = futureBatMaterial.Value;
      }

      // The base load runs after this class's assets have loaded.
      yield return base.LoadAsync();
    }

    protected override void PostInstantiate()
    {
      base.PostInstantiate();

      // SingleCharacter keeps the prefab's own layer; every other display moves the whole
      // hierarchy to CharacterDisplay.
      if (_currentDisplayLocation != CharacterDisplay.SingleCharacter)
      {
        GameObject.SetLayerRecursively(LayerMask.NameToLayer("CharacterDisplay"));
      }

      _activeUniformData = _uniformCollectionObj.GetUniformForID(_activeCharacterData.UniformID);

      GameObject.transform.position = BatterSpawnPos;
      _layout = new BatterObjLayout(GameObject);
      _batterAnimatorController = new BatterAnimatorController(_layout._stickyBatterAnimator);
      if (_currentAnimatorController != null)
      {
        _batterAnimatorController.UpdateAnimator(_currentAnimatorController);
        UniformTiers currentUniformTier = MetaData.Instance.UniformData[(uint)_activeUniformData.UniformID].UniformTier;
        // A reference comparison. Only a batter whose data is not the local player's can get the
        // cheering idle, and only in Lobby or EndRound.
        if (_activePlayerData != Globals.PlayerData.GetDataModel<PlayerDataModel>().GetPlayerData())
        {
          if (_currentDisplayLocation == CharacterDisplay.Lobby || _currentDisplayLocation == CharacterDisplay.EndRound) //Only for this we do a chance to cheer
            _batterAnimatorController.SelectMenuIdle((int)currentUniformTier, true);
          else
            _batterAnimatorController.SelectMenuIdle((int)currentUniformTier, false);
        }
        else
          _batterAnimatorController.SelectMenuIdle((int)currentUniformTier, false);
      }

      // A material loaded in LoadAsync is applied at once. Otherwise the card ID is looked up and
      // loaded by coroutine, so the bat keeps its prefab material until that load finishes.
      UpdateBatterShader(_activeUniformData);
      if (_currentBatMaterial != null)
        UpdateBat(_currentBatMaterial);
      else
        UpdateBat(_currentBatCardID);

      // Trails exist only for the match's or a SingleCharacter batter built from PlayerData. Passing
      // false as the second argument keeps their local offsets under ShotTrailParent.
      if (_standardBatTrail != null)
      {
        _standardBatTrail.Instantiate();
        _standardBatTrail.SetParent(_layout.ShotTrailParent, false);
        _specialBatTrail.Instantiate();
        _specialBatTrail.SetParent(_layout.ShotTrailParent, false);
      }
    }

    /// <summary>
    /// Skin and hair colours are read from the colour palettes at the character's current indices.
    /// Each of the four uniform colour slots then gets a colour and a chrome flag of 1 or 0.
    /// </summary>
    public void UpdateBatterShader(UniformPresentationData uniformData)
    {
      Color skinData = _charColourObj.GetSkinData()[_activeCharacterData.GetCurrentCharacterSkin()];
      _layout._batterSkinnedMeshRenderer.material.SetColor("_SkinColour", skinData);

      Color hairData = _charColourObj.GetHairData()[_activeCharacterData.GetCurrentCharacterHair()];
      _layout._batterSkinnedMeshRenderer.material.SetColor("_HairColour", hairData);

      _layout._batterSkinnedMeshRenderer.material.SetTexture("_UniformTex", uniformData.UniformBaseTexture);
      _layout._batterSkinnedMeshRenderer.material.SetTexture("_UniformNormal", uniformData.UniformNormalTexture);
      _layout._batterSkinnedMeshRenderer.material.SetColor("_Colour1", uniformData.UniformColour_1);

      if (uniformData.UniformChromeActive_1)
        _layout._batterSkinnedMeshRenderer.material.SetInt("_Colour1Chrome", 1);
      else
        _layout._batterSkinnedMeshRenderer.material.SetInt("_Colour1Chrome", 0);

      _layout._batterSkinnedMeshRenderer.material.SetColor("_Colour2", uniformData.UniformColour_2);

      if (uniformData.UniformChromeActive_2)
        _layout._batterSkinnedMeshRenderer.material.SetInt("_Colour2Chrome", 1);
      else
        _layout._batterSkinnedMeshRenderer.material.SetInt("_Colour2Chrome", 0);

      _layout._batterSkinnedMeshRenderer.material.SetColor("_Colour3", uniformData.UniformColour_3);

      if (uniformData.UniformChromeActive_3)
        _layout._batterSkinnedMeshRenderer.material.SetInt("_Colour3Chrome", 1);
      else
        _layout._batterSkinnedMeshRenderer.material.SetInt("_Colour3Chrome", 0);


      _layout._batterSkinnedMeshRenderer.material.SetColor("_Colour4", uniformData.UniformColour_4);

      if (uniformData.UniformChromeActive_4)
        _layout._batterSkinnedMeshRenderer.material.SetInt("_Colour4Chrome", 1);
      else
        _layout._batterSkinnedMeshRenderer.material.SetInt("_Colour4Chrome", 0);

    }

    public void StartParticleEffects()
    {
      _layout._flashparticleParticlesystem.Play();
    }

    /// <summary>
    /// Needs the bat trails, so this is only valid on an instance built from PlayerData for the
    /// match or a SingleCharacter display.
    /// </summary>
    public void StopParticleEffects()
    {
      _layout._flashparticleParticlesystem.Stop();
      _standardBatTrail.SetTrailActive(false);
      _specialBatTrail.SetTrailActive(false);
    }

    /// <summary>
    /// Places the hit flash and scales it by how far the timing was from perfect.
    /// </summary>
    public void SetParticleEffectsValues(Vector3 position, float offsetFromPerfect)
    {
      GameScreenModel gameScreenModel = Globals.PlayerData.GetDataModel<GameScreenModel>();
      // The skill difference comes from the current delivery, the opponent bowler's ID and level,
      // and the human player's bat card ID and level. It selects the timing range.
      int skillDifference = StatsToTimingWindowHelper.GetSkillDifference(gameScreenModel.GameRunner.GetCurrentDelivery(),
            gameScreenModel.GameRunner.HumanPlayerView.CurrentOpponentBowlerID,
            gameScreenModel.GameRunner.HumanPlayerView.CurrentOpponentBowlerLevel,
            gameScreenModel.GameRunner.HumanPlayerView.PlayerData.CardDeck.BatDeckCardID,
            gameScreenModel.GameRunner.HumanPlayerView.PlayerData.CardDeck.BatDeckCardLevel);

      float timingWindow = gameScreenModel.DefaultBatterStats.GetCurrentTimingRange(skillDifference) / 2f;
      // Half the range is the window, and Mathf.Lerp clamps t to 0..1. For example, a range of 0.2
      // gives a window of 0.1; an offset of 0.05 gives t 0.5 and scale 2.5, and offsets of 0.1 or
      // more give 1.
      float normVal = Mathf.Lerp(maxParticleSize, minParticleSize, offsetFromPerfect/timingWindow);
      _layout._flashparticleParticlesystem.transform.position = position;
      _layout._flashparticleParticlesystem.transform.localScale = new Vector3(normVal, normVal, normVal);
    }

    /// <summary>
    /// Maps the card ID through CardsData to its ItemID, then through BatData to the bat material
    /// key, and loads that material on a coroutine.
    /// </summary>
    public void UpdateBat(uint batCardID)
    {
      //Find CardBatID
      Card batCardData = MetaData.Instance.CardsData[batCardID];
      _Assets._Game._Batter.Bats batMat = GameGlobals.MetaData.BatData[batCardData.ItemID].GameData.BatMaterial;
      NewCoroutine(() => LoadBatMaterial(batMat));
    }

    private IEnumerator LoadBatMaterial(_Assets._Game._Batter.Bats batKey)
    {
      Future<Material> futureBatMaterial = AssetManager.LoadAsync<Material>(batKey, Scope);
      yield return futureBatMaterial;
      // Remembers the loaded material before applying it.
      _currentBatMaterial = futureBatMaterial.Value;
      UpdateBat(_currentBatMaterial);
    }

    /// <summary>
    /// Uses _layout, so it works only after PostInstantiate.
    /// </summary>
    public void UpdateBat(Material newBatMat)
    {
      _layout._batterBatMeshRenderer.material = newBatMat;
    }

    /// <summary>
    /// Exactly one of the two trails is left active, and this needs the trails from the PlayerData
    /// constructor.
    /// </summary>
    public void ActivateShotTrail(bool isSpecialShot)
    {
      _standardBatTrail.SetTrailActive(!isSpecialShot);
      _specialBatTrail.SetTrailActive(isSpecialShot);
    }
  }
}
