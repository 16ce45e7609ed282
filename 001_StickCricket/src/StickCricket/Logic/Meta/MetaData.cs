/*
 * Holds the game's static definition tables as a single shared instance, created once through
 * Initialise and filled by stepping through LoadData. Each source object in the private fields
 * supplies a Data list. A load step exposes that list as an All* property and indexes it by ID
 * into a matching dictionary. The constructor also hooks the remote config fetch event, so
 * UseRemoteConfigData turns on only when remote data was requested and a fetch reports success.
 * Until LoadData reaches the relevant step, that step's list and dictionary properties are null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using StickCricket.Logic.Generated.Meta.Data;
using StickCricket.Logic.Meta.Data.Bats;
using StickCricket.Logic.Meta.Data.Bowlers;
using StickCricket.Logic.Meta.Data.Boxes;
using StickCricket.Logic.Meta.Data.Cards;
using StickCricket.Logic.Meta.Data.Currency;
using StickCricket.Logic.Meta.Data.Stadiums;
using StickCricket.Logic.RemoteConfig;
using StickCricket.Logic.Meta.Data.Uniforms;
using StickCricket.Logic.Meta.Data.Bots;

namespace StickCricket.Logic.Meta
{
	public class MetaData
	{
		/// <summary>
		/// Set once from the Initialise argument and never changed; it gates the remote config
		/// handler below.
		/// </summary>
		private readonly bool ShouldUseRemoteConfigData;

        /// <summary>
        /// Each source object is built while this instance is constructed, so its Data list already
        /// exists when LoadData reads it.
        /// </summary>
        private readonly Cards _Cards = new Cards();
        private readonly Bowlers _Bowlers = new Bowlers();
        private readonly Bats _Bats = new Bats();
        private readonly BowlerStatsData _BowlerStats = new BowlerStatsData();
        private readonly BatStatsData _BatStats = new BatStatsData();
        private readonly Stadiums _Stadiums = new Stadiums();
        private readonly Boxes _Boxes = new Boxes();
        private readonly BoxCycles _BoxCycles = new BoxCycles();
        private readonly SoftCurrency _SoftCurrencies = new SoftCurrency();
        private readonly HardCurrency _HardCurrencies = new HardCurrency();
        private readonly BoxCurrency _BoxCurrencies = new BoxCurrency();
        private readonly Uniforms _Uniforms = new Uniforms();
        private readonly BotSkillLevels _BotSkillLevels = new BotSkillLevels();

        /// <summary>
        /// Set only by Initialise; it stays null until then.
        /// </summary>
        public static MetaData Instance { get; private set; }

		private MetaData(bool useRemoteConfigData)
		{
			// Initialise assigns Instance only after this constructor returns, so a second
			// Initialise call throws here and the first instance stays in place.
			if (Instance != null)
			{
				throw new InvalidOperationException("Meta Data Instance has already been set.");
			}

			this.ShouldUseRemoteConfigData = useRemoteConfigData;

			// The handler captures this instance. A failed fetch (false) leaves the flag
			// unchanged, and once the flag is true nothing in this class sets it back.
			RemoteConfigManager.RemoteConfigFetchCompleted += delegate(bool result)
			{
				if (result && this.ShouldUseRemoteConfigData)
				{
					this.UseRemoteConfigData = true;
				}
			};
		}

		public bool UseRemoteConfigData { get; private set; }

		/// <summary>
		/// Must run once before Instance is read; a repeat call throws InvalidOperationException
		/// from the constructor.
		/// </summary>
		public static void Initialise(bool useRemoteConfigData)
		{
			Instance = new MetaData(useRemoteConfigData);
		}

		//Dictionaries

		public Dictionary<uint, Card> CardsData { get; private set; }
		public Dictionary<uint, Bowler> Bowlers { get; private set; }
		public Dictionary<uint, Bat> Bats { get; private set; }
		public Dictionary<uint, BowlerStats> BowlerStats { get; private set; }
		public Dictionary<uint, BatStats> BatStats { get; private set; }
		public Dictionary<uint, Stadium> StadiumData { get; private set; }
		public Dictionary<uint, Box> Boxes { get; private set; }
		public Dictionary<uint, BoxCycle> BoxCycles { get; private set; }
		public Dictionary<uint, SoftCurrencyData> SoftCurrencies { get; private set; }
		public Dictionary<uint, HardCurrencyData> HardCurrencies { get; private set; }
		public Dictionary<uint, BoxCurrencyData> BoxCurrencies { get; private set; }
		public Dictionary<uint, Uniform> UniformData { get; private set; }
		public Dictionary<uint, BotSkillLevel> BotSkillLevelData { get; private set; }

		/// <summary>
		/// Each All* list is the same List object as its source's Data, assigned by reference, so a
		/// change to one shows in the other; the ID dictionaries above index those same entries.
		/// </summary>
		public List<Card> AllCards { get; private set; }
		public List<Bowler> AllBowlers { get; private set; }
		public List<Bat> AllBats { get; private set; }
		public List<BowlerStats> AllBowlerStats { get; private set; }
		public List<BatStats> AllBatStats { get; private set; }
		public List<Stadium> AllStadiums { get; private set; }
		public List<Box> AllBoxes { get; private set; }
		public List<BoxCycle> AllBoxCycles { get; private set; }
		public List<SoftCurrencyData> AllSoftCurrency { get; private set; }
		public List<HardCurrencyData> AllHardCurrency { get; private set; }
		public List<BoxCurrencyData> AllBoxCurrency { get; private set; }
		public List<Uniform> AllUniforms { get; private set; }
		public List<BotSkillLevel> AllBotSkillLevels { get; private set; }

	/// <summary>
	/// Loads one table per step and yields null between steps, so a caller that drives the
	/// enumerator over several frames spreads out the work. The caller must enumerate to the end
	/// before every property is filled. Each step reads only its own source, so the order here only
	/// decides which properties become available first.
	/// </summary>
	public IEnumerator LoadData()
        {
            this.loadCardData();
            yield return null;

            this.loadBowlerData();
            yield return null;

            this.loadBowlerStatsData();
            yield return null;

            this.loadBatsData();
            yield return null;

            this.loadBatStatsData();
            yield return null;

            this.loadStadiumData();
            yield return null;

            this.loadBoxesData();
            yield return null;

            this.loadBoxCyclesData();
            yield return null;

            this.loadSoftCurrencyData();
            yield return null;

            this.loadHardCurrencyData();
            yield return null;

            this.loadBoxCurrencyData();
            yield return null;

            this.loadUniformData();
            yield return null;

            // The last step has no trailing yield, so the enumerator finishes as soon as bot skill
            // data is loaded.
            this.loadBotSkillData();
        }

		/// <summary>
		/// Builds a new dictionary each time, so running LoadData again rebuilds every index from
		/// the source lists.
		/// </summary>
		private void loadCardData()
		{
			AllCards = this._Cards.Data;
			CardsData = new Dictionary<uint, Card>();

			// Dictionary.Add throws ArgumentException on a repeated ID, which escapes from
			// LoadData at this step and leaves the later tables unloaded.
			foreach (Card card in AllCards)
			{
				CardsData.Add(card.ID, card);
			}
		}

		private void loadBowlerData()
		{
			AllBowlers = this._Bowlers.Data;
			Bowlers = new Dictionary<uint, Bowler>();

            foreach (Bowler _bowler in AllBowlers)
            {
                Bowlers.Add(_bowler.ID, _bowler);
            }
		}

		private void loadBatsData()
		{
			AllBats = this._Bats.Data;
			Bats = new Dictionary<uint, Bat>();

			foreach (Bat bat in AllBats)
			{
				Bats.Add(bat.ID, bat);
			}
		}

		private void loadBowlerStatsData()
		{
			AllBowlerStats = this._BowlerStats.Data;
			BowlerStats = new Dictionary<uint, BowlerStats>();

			foreach (BowlerStats bowlerStat in AllBowlerStats)
			{
				BowlerStats.Add(bowlerStat.ID, bowlerStat);
			}

		}

		private void loadBatStatsData()
        {
            AllBatStats = this._BatStats.Data;
            BatStats = new Dictionary<uint, BatStats>();

            foreach (BatStats _batStat in AllBatStats)
            {
                BatStats.Add(_batStat.ID, _batStat);
            }
        }

        void loadStadiumData ()
		{
			AllStadiums = this._Stadiums.Data;
			StadiumData = new Dictionary<uint, Stadium>();

			foreach (Stadium stadium in AllStadiums)
			{
				StadiumData.Add(stadium.ID, stadium);
			}
		}

        void loadBoxesData ()
        {
            AllBoxes = this._Boxes.Data;
            Boxes = new Dictionary<uint, Box>();

            foreach (Box box in AllBoxes)
            {
                Boxes.Add(box.ID, box);
            }
        }

        void loadBoxCyclesData()
        {
            AllBoxCycles = this._BoxCycles.Data;
            BoxCycles = new Dictionary<uint, BoxCycle>();

            foreach (BoxCycle boxCycle in AllBoxCycles)
            {
                BoxCycles.Add(boxCycle.ID, boxCycle);
            }
        }

        void loadSoftCurrencyData()
        {
            AllSoftCurrency = _SoftCurrencies.Data;
            SoftCurrencies = new Dictionary<uint, SoftCurrencyData>();

            foreach (SoftCurrencyData data in AllSoftCurrency)
            {
                SoftCurrencies.Add(data.ID, data);
            }
        }

        void loadHardCurrencyData()
        {
            AllHardCurrency = _HardCurrencies.Data;
            HardCurrencies = new Dictionary<uint, HardCurrencyData>();

            foreach (HardCurrencyData data in AllHardCurrency)
            {
                HardCurrencies.Add(data.ID, data);
            }
        }

        void loadUniformData()
        {
            AllUniforms = _Uniforms.Data;
            UniformData = new Dictionary<uint, Uniform>();

            foreach (Uniform data in AllUniforms)
            {
                UniformData.Add(data.ID, data);
            }
        }

        void loadBoxCurrencyData()
        {
            AllBoxCurrency = _BoxCurrencies.Data;
            BoxCurrencies = new Dictionary<uint, BoxCurrencyData>();

            foreach (BoxCurrencyData data in AllBoxCurrency)
            {
                BoxCurrencies.Add(data.ID, data);
            }
        }
        /// <summary>
        /// Indexed the same way as the other tables; a duplicate ID here throws after every other
        /// table has already loaded.
        /// </summary>
        void loadBotSkillData()
        {
            AllBotSkillLevels = this._BotSkillLevels.Data;
            BotSkillLevelData = new Dictionary<uint, BotSkillLevel>();

            foreach (BotSkillLevel skillLevel in AllBotSkillLevels)
            {
                BotSkillLevelData.Add(skillLevel.ID, skillLevel);
            }
        }
	}
}
