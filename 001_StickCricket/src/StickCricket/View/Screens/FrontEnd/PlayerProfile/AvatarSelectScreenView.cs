/*
 * Shows one selectable avatar. The view clones the avatar panel prefab, turns the texture passed
 * to its constructor into the button's sprite, and raises AvatarClicked when pressed. The
 * presenter subscribes to that event and turns the highlight on. Turning it off happens only
 * through DeSelect, so keeping a single avatar highlighted is up to whoever holds the presenters.
 */
using System;
using StickCricket.Logic.Data;
using StickCricket.View.Core;
using StickCricket.View.Utility;
using UnityEngine;
using UnityEngine.UI;

using C = StickCricket.Logic.Core.Globals;
using G = StickCricket.View.Core.GameGlobals;

namespace StickCricket.View.Screens.FrontEnd.PlayerProfile
{
    class AvatarSelectScreenPresenter
    {
        private readonly AvatarSelectScreenView View;
        
        public AvatarSelectScreenPresenter(AvatarSelectScreenView view, int index, PlayerProfileSetupScreenView playerView)
        {
            View = view;
            View.AvatarClicked += ClickedOn;
            
        }

        public void InstantiateViews()
        {
            View.Instantiate();
        }

        public void SetParent(GameObject paremt)
        {
            View.SetParent(paremt, true);
        }

        public void ClickedOn()
        {
            View.ActivateHighlight(true);
        }

        public void DeSelect()
        {
            View.ActivateHighlight(false);
        }

        public Texture2D GetTexture()
        {
            return View.Texture;
        }

        
    }

    public class AvatarSelectScreenView : StickCricketPhysical
    {
        public event Action AvatarClicked;
        
        private Avatarpanellayout _layout;

        private Image _buttonImage;
        private GameObject _highlight;
        private Button _button;

        protected override object PrefabKey => Generated._Assets._Menus.PlayerProfile.AvatarPanel;

        public Texture2D Texture { get; private set; }

        public AvatarSelectScreenView(Tech.Unity.Scope scope, Texture2D texture) : base(scope, "StickCricketPhysical")
        {
            Texture = texture;
        }
        
        protected override void PostInstantiate()
        {
            base.PostInstantiate();

            _layout = new Avatarpanellayout(GameObject);

            _buttonImage = _layout._buttonImage;

            // The sprite spans the whole texture with its pivot at the bottom-left corner; Texture
            // comes from the constructor and must not be null here.
            Sprite sprite = Sprite.Create(Texture, new Rect(0f, 0f, Texture.width, Texture.height), new Vector2(0, 0));
            _buttonImage.sprite = sprite;

            _highlight = _layout._highlightGameobject;

            _button = _layout._buttonButton;

            _button.onClick.AddListener(onAvatarClicked);
        }

        /// <summary>
        /// Valid only after instantiation, because _highlight is assigned in PostInstantiate.
        /// </summary>
        public void ActivateHighlight(bool active)
        {
            _highlight.SetActive(active);
        }

        private void onAvatarClicked()
        {
            AvatarClicked?.Invoke();            
        }
    }
}
