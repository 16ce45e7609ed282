/*
 * Section view for a match. Loading keeps the device awake, loads the stadium scene additively and
 * makes it the active scene, and LoadAllContent loads the ambient clip before the base content.
 * The GameStarted handler plays that clip in a loop and logs the match start. Deleting the section
 * unloads the scene, disconnects from the server if connected and removes the GameStarted handler,
 * so the deleted view is not called when later games start.
 */
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using StickCricket.Generated._Assets;
using StickCricket.Logic.Core;
using StickCricket.Logic.Screens.Game;
using StickCricket.Logic.Utility.Analytics;
using StickCricket.View.Core;
using StickCricket.View.Screens;
using StickCricket.View.Screens.Game;
using Tech.Flow;
using Tech.General;
using Tech.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace StickCricket.View.Sections
{
    internal class GameSectionView : SectionView
    {
        public GameSectionView()
        {
            GameScreenModel = Globals.PlayerData.GetDataModel<GameScreenModel>();
            GameScreenModel.GameRunner.GameStarted += startOfGame;
            Deleted += (Transient t) =>
            {
                SceneManager.UnloadSceneAsync(_gameScene);
                if (GameGlobals.ServerManager.IsConnectedToServer)
                {
                    GameGlobals.ServerManager.Server.Disconnect();
                }
                GameScreenModel.GameRunner.GameStarted -= startOfGame;
            };
        }

        private Scene _gameScene;
        private AudioClip _ambients;

        private readonly GameScreenModel GameScreenModel;

        public override IEnumerator LoadAsync()
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            yield return base.LoadAsync();

            //HACK LOAD GAME SCENE SEPERATELY
            CharacterScene.CommonContainer.SetActive(false);
            // The stadium ID is cast to Levels and the enum member's name is used as the scene
            // name, so each stadium ID needs a Levels member whose name matches a scene.
            Levels level = (Levels)GameScreenModel.GameScorerModel.Model.Settings.StadiumData.ID;
            var sceneName = level.ToString();
            AsyncOperation asyncSceneLoad = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
            // Polls once per frame until the additive load completes.
            while (!asyncSceneLoad.isDone)
            {
                yield return null;
            }
            _gameScene = SceneManager.GetSceneByName(sceneName);
            // Once the stadium scene is active, objects created from now on go into it; if setting
            // it fails, an error is logged and loading carries on.
            if (!SceneManager.SetActiveScene(_gameScene))
            {
                Log.Error("Failed to set Game Scene as active scene.");
            }
        }

        protected override IEnumerator LoadAllContent()
        {
            var ambients = GameGlobals.AssetManager.LoadAsync<AudioClip>(Generated._Assets.Audio.ambient_large, this);
            yield return ambients;
            _ambients = ambients.Value;
            yield return base.LoadAllContent();
        }

        protected override void PostLoad()
        {
            base.PostLoad();
        }

        private void startOfGame()
        {
            GameGlobals.AudioManager.PlayLoopedAudio(_ambients, this);

            bool isFirstGame = false;
            var onboardingDataModel = Globals.PlayerData.GetDataModel<Logic.Data.OnBoardingDataModel>();
            // A player who has not completed on-boarding has this match logged as their first
            // game.
            if (!onboardingDataModel.IsOnBoardingComplete())
            {
                isFirstGame = true;
            }
            AnalyticsUtility.LogMatchStarted(GameScreenModel.GameRunner.GameModel.Settings.StadiumData.Name, isFirstGame);

        }
    }
}
