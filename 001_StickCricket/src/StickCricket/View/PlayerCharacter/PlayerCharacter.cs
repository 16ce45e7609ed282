/*
 * Connects one BatterPhysical to a spawn point and passes on its Loaded event. One constructor
 * builds the batter from full player data. The other builds it from customisation data alone,
 * taking the bat from the card deck stored in the global player data model. Callers run LoadAsync,
 * then CreateCharacter to instantiate the batter under the spawn point and apply a uniform.
 * Deleting this object also deletes the batter, but only if it was instantiated.
 */
using System.Collections;

using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.View.Game;

using Tech.Flow;
using Tech.Unity;

using UnityEngine;

namespace StickCricket.View.PlayerCharacter
{
   public class PlayerCharacter : Transient
   {
      private readonly Scope Scope;
      private readonly Transform SpawnPoint;

      /// <summary>
      /// Raised when the wrapped batter finishes loading; subscribers added after that point are
      /// not called for that load.
      /// </summary>
      public event System.Action Loaded;

      public BatterPhysical Character { get; private set; }

      public PlayerCharacter(Scope scope, Logic.Game.Data.PlayerData playerData, CharacterDisplay displayLocation, Transform spawnPoint, bool useHelmet)
      {
         Scope = scope;
         SpawnPoint = spawnPoint;

         Character = new BatterPhysical(Scope, playerData, displayLocation, useHelmet);
         Character.Loaded += () =>
         {
            Loaded?.Invoke();
         };

         // The batter is deleted only once it has been instantiated, so deleting a character that
         // was loaded but never created leaves it alone.
         Deleted += t =>
         {
            if(Character.State == Physical.PhysicalState.Instantiated)
            {
               Character.Delete();
            }
         };
      }

      public PlayerCharacter(Scope scope, Logic.PlayerCharacter.CustomisationData customisationData, CharacterDisplay displayLocation, Transform spawnPoint, bool useHelmet)
      {
         Scope = scope;
         SpawnPoint = spawnPoint;

         // Without full player data, the bat comes from the card currently in the player's bat
         // deck slot.
         uint defaultBat = Globals.PlayerData.GetDataModel<PlayerDataModel>().CardDeck.BatDeckCardID;

         Character = new BatterPhysical(Scope, customisationData, displayLocation, useHelmet, defaultBat);
         Character.Loaded += () =>
         {
            Loaded?.Invoke();
         };

         Deleted += t =>
         {
            if (Character.State == Physical.PhysicalState.Instantiated)
            {
               Character.Delete();
            }
         };
      }

      public IEnumerator LoadAsync()
      {
         yield return Character.LoadAsync();
      }

      public void UpdateBatterShader(Logic.PlayerCharacter.UniformPresentationData uniformData)
      {
         Character.UpdateBatterShader(uniformData);
      }

      /// <summary>
      /// Instantiate comes first so that Transform exists before it is moved and parented; the
      /// uniform shader is applied last, to the placed batter.
      /// </summary>
      public void CreateCharacter(Logic.PlayerCharacter.UniformPresentationData uniformData)
      {
         Character.Instantiate();
         Character.Transform.position = Vector3.zero;
         Character.SetParent(SpawnPoint, false);

         UpdateBatterShader(uniformData);
      }

   }
}
