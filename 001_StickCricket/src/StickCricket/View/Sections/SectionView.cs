/*
 * A section view that owns a character scene. It loads the scene after creating an empty screen
 * container object.
 */
using System.Collections;

using PriveZa.Sections;
using StickCricket.View.Core;
using StickCricket.View.Utility;
using StickCricket.View.PlayerCharacter;

namespace StickCricket.View.Sections
{
    internal class SectionView : StickCricketScope, ISectionView
    {
        public CharacterScene CharacterScene;

        public SectionView() : base("Section View")
        {
            // The scene is registered through AddDependant, and the returned instance is kept for
            // LoadAsync.
            CharacterScene = AddDependant(new CharacterScene(GameGlobals.AssetManager));
        }
        public virtual IEnumerator LoadAsync()
        {
            createScreenContainer();
            // Yielding the scene's load makes LoadAsync finish only when the character scene has
            // loaded.
            yield return CharacterScene.Load();
        }

        private void createScreenContainer()
        {
            NewGameObject("SectionScreenContainer");
        }
    }
}
