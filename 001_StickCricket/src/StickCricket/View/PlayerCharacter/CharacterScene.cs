/*
 * Loads the "Character" Unity scene additively and wraps four named child objects of its root as
 * character displays, which are registered in a dictionary and can be switched on or off by
 * CharacterDisplay value. During loading it makes the character scene the active scene while the
 * displays are built, since Unity puts new GameObjects in the active scene, and then restores the
 * scene that was active before. The main menu and single displays have their own loading
 * coroutines awaited in turn; the lobby and end-round displays are only constructed. Deleting the
 * scope unloads the scene, but only once loading has marked it as loaded.
 */
using System.Collections;
using System.Collections.Generic;

using Tech.Flow;
using Tech.General;
using Tech.Unity;
using Tech.Unity.AssetManagement;

using UnityEngine;
using UnityEngine.SceneManagement;

namespace StickCricket.View.PlayerCharacter
{
   public class CharacterScene : Scope
   {
      private Scene _characterScene;
      /// <summary>
      /// Set only after the scene finishes loading, so deleting the scope before that point unloads
      /// nothing.
      /// </summary>
      private bool _hasLoadedScene = false;
      private const string SceneName = "Character";

      /// <summary>
      /// Filled during LoadAllContent; until a display is added, turning it on or off throws
      /// KeyNotFoundException.
      /// </summary>
      private readonly Dictionary<CharacterDisplay, Physical> CharacterDisplays = new Dictionary<CharacterDisplay, Physical>();

      public CharacterScene(IAssetManager assetManager)
         : base(assetManager, "Character Scene")
      {
         // Hooking deletion here ties the additive scene's lifetime to this scope.
         Deleted += t => unloadScene();
      }

      public override bool LoadImmediately => false;

      public MainMenuCharacterDisplay MainMenuCharacterDisplay { get; private set; }
      public SingleCharacterDisplay SingleCharacterDisplay { get; private set; }
      public LobbyCharacterDisplay LobbyCharacterDisplay { get; private set; }
      public EndRoundCharacterDisplay EndRoundCharacterDisplay { get; private set; }

      public GameObject CommonContainer { get; private set; }

      protected override IEnumerator LoadAllContent()
      {
         Log.Info("Start Load Character Scene");
         AsyncOperation asyncSceneLoad = SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive);
         // Polls once per resumption until Unity reports the additive load done, logging progress
         // each time.
         while (!asyncSceneLoad.isDone)
         {
            Log.Info(asyncSceneLoad.progress);
            yield return null;
         }
         Log.Info("End Load Character Scene");

         // The previously active scene is remembered so it can be restored once the displays are
         // built.
         Scene cachedActiveScene = SceneManager.GetActiveScene();
         _characterScene = SceneManager.GetSceneByName(SceneName);

         if(!SceneManager.SetActiveScene(_characterScene))
         {
            Log.Error("Failed to set Character Scene as active scene.");
         }
         _hasLoadedScene = true;

         // GameObject.Find returns null if no active object has this name, so the scene must
         // contain an active root named "CharacterScene" for the lookups below to work.
         GameObject rootGameObject = GameObject.Find("CharacterScene");

         CommonContainer = rootGameObject.transform.Find("Common").gameObject;

         GameObject mainMenuCharacterDisplayGameObject = rootGameObject.transform.Find("MainMenuCharacterDisplay").gameObject;
         MainMenuCharacterDisplay = new MainMenuCharacterDisplay(this, mainMenuCharacterDisplayGameObject);
         // Waits for the main menu display to finish loading before it is registered and hidden.
         yield return MainMenuCharacterDisplay.LoadCharacterDisplay();
         CharacterDisplays.Add(CharacterDisplay.MainMenu, MainMenuCharacterDisplay);
         // Each display starts hidden and is shown later through TurnOnDisplay.
         TurnOffDisplay(CharacterDisplay.MainMenu);


         GameObject singleDisplayGameObject = rootGameObject.transform.Find("SingleCharacterDisplay").gameObject;
         SingleCharacterDisplay = new SingleCharacterDisplay(this, singleDisplayGameObject);
         yield return SingleCharacterDisplay.LoadCharacterDisplay();
         CharacterDisplays.Add(CharacterDisplay.SingleCharacter, SingleCharacterDisplay);
         TurnOffDisplay(CharacterDisplay.SingleCharacter);

         GameObject lobbyCharacterDisplayGameObject = rootGameObject.transform.Find("LobbyCharacterDisplay").gameObject;
         // Unlike the first two displays, the lobby and end-round displays have no loading
         // coroutine awaited here.
         LobbyCharacterDisplay = new LobbyCharacterDisplay(this, lobbyCharacterDisplayGameObject);
         CharacterDisplays.Add(CharacterDisplay.Lobby, LobbyCharacterDisplay);
         TurnOffDisplay(CharacterDisplay.Lobby);
            
         GameObject endRoundCharacterDisplayGameObject = rootGameObject.transform.Find("EndRoundCharacterDisplay").gameObject;
         EndRoundCharacterDisplay = new EndRoundCharacterDisplay(this, endRoundCharacterDisplayGameObject);
         CharacterDisplays.Add(CharacterDisplay.EndRound, EndRoundCharacterDisplay);
         TurnOffDisplay(CharacterDisplay.EndRound);

         if (!SceneManager.SetActiveScene(cachedActiveScene))
         {
            Log.Error("Failed to set Character " + cachedActiveScene.name + " as active scene.");
         }

         yield return base.LoadAllContent();
      }

      /// <summary>
      /// Showing the single-character display also redraws its character from the player's current
      /// customisation data, using the Uniform screen element.
      /// </summary>
      public void TurnOnDisplay(CharacterDisplay characterDisplay)
      {
         CharacterDisplays[characterDisplay].SetActive(true);
         if(characterDisplay == CharacterDisplay.SingleCharacter)
         {
            Logic.PlayerCharacter.CustomisationData customisationData = Logic.Core.Globals.PlayerData.GetDataModel<Logic.Data.PlayerDataModel>().CharacterData;
            SingleCharacterDisplay.UpdateCharacterAppearance(customisationData, CustomisationScreenElements.Uniform, false);
         }
      }

      public void TurnOffDisplay(CharacterDisplay characterDisplay)
      {
         CharacterDisplays[characterDisplay].SetActive(false);
      }

      /// <summary>
      /// Runs on scope deletion; the unload is started asynchronously and not waited on.
      /// </summary>
      private void unloadScene()
      {
         if (_hasLoadedScene)
         {
            SceneManager.UnloadSceneAsync(_characterScene);
         }
      }
   }
}
