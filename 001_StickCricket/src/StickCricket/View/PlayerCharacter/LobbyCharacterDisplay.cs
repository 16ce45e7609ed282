/*
 * Wraps the lobby display object that already exists in the scene and lets callers reach six
 * player slots by zero-based index. Index 0 selects CharacterSpawnPoint1 and CharacterPlinth1, and
 * indexes outside 0–5 throw IndexOutOfRangeException. It also swaps the sprites on the lobby's
 * title image and stadium image.
 */
using StickCricket.View.Core;

using Tech.Unity;

using UnityEngine;

namespace StickCricket.View.PlayerCharacter
{
   public class LobbyCharacterDisplay : Physical
   {
      private readonly LobbyCharacterDisplayLayout Layout;

      private readonly Transform[] PlayerSpawnPoints;
      private readonly MeshRenderer[] PlayerPlinthRenderers;


      /// <summary>
      /// A null key means no prefab is loaded; the GameObject passed to the constructor is the
      /// physical object.
      /// </summary>
      protected override object PrefabKey => null;

      public LobbyCharacterDisplay(Scope scope, GameObject gameObject)
         : base(scope, gameObject, GameGlobals.AssetManager, false, "LobbyCharacterDisplay")
      {
         Layout = new LobbyCharacterDisplayLayout(GameObject);
         PlayerSpawnPoints = new[]
         {
            Layout.CharacterSpawnPoint1,
            Layout.CharacterSpawnPoint2,
            Layout.CharacterSpawnPoint3,
            Layout.CharacterSpawnPoint4,
            Layout.CharacterSpawnPoint5,
            Layout.CharacterSpawnPoint6
         };

         PlayerPlinthRenderers = new[]
         {
            Layout.CharacterPlinth1,
            Layout.CharacterPlinth2,
            Layout.CharacterPlinth3,
            Layout.CharacterPlinth4,
            Layout.CharacterPlinth5,
            Layout.CharacterPlinth6
         };

        }
      public Transform GetSpawnPointForPlayerIndex(int index)
      {
         return PlayerSpawnPoints[index];
      }

      public MeshRenderer GetPlinthForPlayerIndex(int index)
      {
         return PlayerPlinthRenderers[index];
      }

      public void SetTitleGraphic(Sprite sprite)
      {
            Layout.TitleGraphic.sprite = sprite;
      }

        /// <summary>
        /// The background sprite goes onto the layout's StadiumGraphic image.
        /// </summary>
        public void SetBackgroundGraphic(Sprite sprite)
        {
            Layout.StadiumGraphic.sprite = sprite;
        }
    }


}
