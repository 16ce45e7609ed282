/*
 * Shows one lobby slot: a searching panel while empty, or an active panel with the player's
 * avatar, flag, stars, name, colour bar, entry fee, bowler deck cards and a 3D character at the
 * slot's spawn point. The constructor reads the layout from the given prefab and clones the passed
 * card view into the deck card parents. Setup must then be called, because it stores the spawn
 * point and the layout widgets that Reset and SetupPlayer use. SetupPlayer starts a coroutine that
 * loads the character before creating it, and Reset deletes the character.
 */
using System.Collections;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Meta.Data.Cards;
using StickCricket.Logic.PlayerCharacter;
using StickCricket.Logic.Game.Data;
using StickCricket.View.PlayerCharacter;
using StickCricket.View.Screens.Inventory;
using StickCricket.View.Utility;
using Tech.Flow;
using Tech.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace StickCricket.View.Screens.FrontEnd.Lobby
{
    public class LobbyPlayerItemView : StickCricketPhysical
    {
        /// <summary>
        /// The layout object passed in also serves as this physical's PrefabKey.
        /// </summary>
        private readonly GameObject Prefab;

        private LobbyPlayerItemLayout layout;

        //player ui data
        private GameObject _searchingPanel;
        private GameObject _activePanel;
        private RawImage _playerIcon;
        private Image _playerFlagIcon;
        private TextMeshProUGUI _playerStarsText;
        private TextMeshProUGUI _playerNameText;
        private Image _playerColourImage;
        private TextMeshProUGUI _potText;

        private Transform _playerSpawnPoint;
        private StickCricket.View.PlayerCharacter.PlayerCharacter _playerCharacter;
        /// <summary>
        /// Deck card clones, one per deck card parent, filled from the player's bowler deck in
        /// SetupPlayer.
        /// </summary>
        private BaseCardView[] _deckCardViews;

        public LobbyPlayerItemView(Scope scope, GameObject prefab, BaseCardView cardView) : base(scope, "StickCricketPhysical")
        {
            Prefab = prefab;
            layout = prefab.GetComponentInChildren<LobbyPlayerItemLayout>();
            _deckCardViews = new BaseCardView[layout.DeckCardParents.Length];
            if (layout.DeckCardParents.Length > 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    _deckCardViews[i] = cardView.CloneInstantiate<BaseCardView>();
                    _deckCardViews[i].AnchorBaseCardToParent(layout.DeckCardParents[i]);
                }
            }
        }

        protected override object PrefabKey
        {
            get { return Prefab; }
        }

        public void Setup(Transform playerSpawnPoint)
        {
            _playerSpawnPoint = playerSpawnPoint;

            _searchingPanel = layout._searchingpanelGameobject;
            _playerIcon = layout._profilepicImage;
            _playerFlagIcon = layout.FlagImage;
            _playerStarsText = layout.StarText;
            _playerNameText = layout._nametextTextmeshprougui;
            _playerColourImage = layout.PlayerColourBar;
            _activePanel = layout._activepanelGameobject;
            _potText = layout.SoftCurrenctText;

            Reset();
        }

        public void Reset()
        {
            _searchingPanel.SetActive(true);
            // Picks one searching panel variation at random, shows only that one and hides the
            // rest.
            int i = Tech.General.Random.NextInt(0, layout.SearchingPanelVariationGameObjects.Length);
            for (int j = 0; j < layout.SearchingPanelVariationGameObjects.Length; j++)
            {
                if (j == i)
                {
                    layout.SearchingPanelVariationGameObjects[j].SetActive(true);
                }
                else
                {
                    layout.SearchingPanelVariationGameObjects[j].SetActive(false);
                }
            }
            _activePanel.SetActive(false);

            if (_playerIcon != null)
            {
                _playerIcon.texture = null;
            }
            // Clears every player field so the slot shows nothing stale when it next becomes
            // active; the colour bar goes back to white.
            _playerFlagIcon.sprite = null;
            _playerStarsText.text = string.Empty;
            _playerNameText.text = string.Empty;
            _playerColourImage.color = Color.white;

            // Deleting and nulling the character lets a pending createCharacterAsync see null and
            // skip building it.
            if (_playerCharacter != null)
            {
                _playerCharacter.Delete();
                _playerCharacter = null;
            }
        }

        public void SetupPlayer(PlayerData data, CountryFlagFinder flagFinder,
                                UniformDataCollectionObject allUniformData, PlayerIdentityData playerIdentity)
        {
            _activePanel.SetActive(true);
            _searchingPanel.SetActive(false);

            _playerIcon.texture = data.PlayerAvatar.Texture2DFromEncodedPNG();
            _playerFlagIcon.sprite = flagFinder.GetFlagForCountryCode(data.PlayerCountryCode);
            _playerStarsText.text = data.PlayerStarsCount.ToString();
            _playerNameText.text = data.PlayerName;
            // Every slot's pot shows the current stadium's entry fee. The fee is read from the
            // lobby screen model rather than passed in.
            _potText.text = Globals.PlayerData.GetDataModel<Logic.Screens.FrontEnd.Lobby.LobbyScreenModel>().GameSettings.StadiumData.EntryFee.ToString();
            _playerColourImage.color = playerIdentity.uiDisplayColour;

            _playerCharacter = new StickCricket.View.PlayerCharacter.PlayerCharacter(Scope, data, CharacterDisplay.Lobby, _playerSpawnPoint, false);

            // Card i is set from the i-th bowler deck ID and level, so the deck needs at least as
            // many entries as there are card views.
            for (int i = 0; i < _deckCardViews.Length; i++)
            {
                _deckCardViews[i].SetupCard(data.CardDeck.BowlerDeckCardIDs[i], data.CardDeck.BowlerDeckCardLevels[i]);
            }

            NewCoroutine(() => createCharacterAsync(data, allUniformData));
        }

        private IEnumerator createCharacterAsync(PlayerData data, UniformDataCollectionObject allUniformData)
        {
            yield return _playerCharacter.LoadAsync();
            // Reset may have deleted the character while it was loading; in that case it is not
            // built.
            if (_playerCharacter != null)
            {
                UniformPresentationData uniformForID = allUniformData.GetUniformForID(data.CharacterData.UniformID);
                _playerCharacter.CreateCharacter(uniformForID);
            }
        }

        public void StartPotAnimation(int potSize, float duration)
        {
            NewCoroutine(() => doPotAnimiation(potSize, duration));
        }

        private IEnumerator doPotAnimiation(int potSize, float duration)
        {
            // Counts potSize down to 0 over duration seconds; for example, 200 over 2 s shows 100
            // at 1 s. The timer runs 0.1 s longer and Lerp clamps the fraction, so the last frames
            // show 0.
            Timer timer = NewTimerInSeconds(duration + 0.1f);
            while (timer.ElapsedTimeInSeconds < duration + 0.1f)
            {
                _potText.text = Mathf.Lerp(potSize, 0f, timer.ElapsedTimeInSeconds / duration).ToString("F0");
                yield return null;
            }
        }
    }
}
