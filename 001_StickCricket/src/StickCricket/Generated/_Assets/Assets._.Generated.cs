/*
 * Names game assets as enum members grouped by category, with nested namespaces such as
 * _CardSprites, _Game._Batter and _Menus._PlayerProfile holding finer groups. No member has an
 * explicit value, so each takes its zero-based position in its enum. Members are listed in
 * case-insensitive character order, not by any number inside their names, so a value often differs
 * from the digits in the name. Inserting a member, or renaming one so that it sorts elsewhere,
 * shifts the value of every later member in that enum. Any stored integer would then resolve to a
 * different asset name.
 */
namespace StickCricket.Generated._Assets {
    /// <summary>
    /// Nineteen sound names run from ambient_large at 0 to tick at 18. ding and ding1 are separate
    /// members, and cheering_T20 follows cheering_medium because the ordering ignores case.
    /// </summary>
    public enum Audio {
        ambient_large,
        ball_body,
        ball_pitch,
        bat_whoosh,
        button,
        buzzer,
        cheering_large,
        cheering_medium,
        cheering_T20,
        crowd_boo,
        ding,
        ding1,
        heart_beat_loop,
        hit,
        hit_big,
        stumps,
        swipe,
        thud,
        tick,
    }
    /// <summary>
    /// TutorialBot is the only member, so it is 0 and is also the enum's default value.
    /// </summary>
    public enum Avatars {
        TutorialBot,
    }
    /// <summary>
    /// Each of the four members ends in _sml, and their values run from 0 to 3.
    /// </summary>
    public enum BatsmenAvatars {
        AryanKapoor_sml,
        DavidJohnson_sml,
        Sticky_sml,
        TyroneHenderson_sml,
    }
    /// <summary>
    /// The collected backs are at 0 and 1 and the uncollected backs at 2 and 3, with bat before
    /// bowler in each pair.
    /// </summary>
    public enum CardSprites {
        card_bat_back,
        card_bowler_back,
        card_uncollected_bat_back,
        card_uncollected_bowler_back,
    }
    /// <summary>
    /// Level entries take 0 to 2 and mode entries 3 to 5, each group ordered as settings, carousel,
    /// then item.
    /// </summary>
    public enum Carousel {
        LevelCarouselSettings,
        LevelSelectCarousel,
        LevelSelectCarouselItem,
        ModeCarouselSettings,
        ModeSelectCarousel,
        ModeSelectCarouselItem,
    }
    public enum DailyReward {
        DailyRewardPanel,
    }
    /// <summary>
    /// box_free at 3 and box_trophy at 4 sit between the buy and win groups because the list is
    /// alphabetical, so these values do not follow BoxTypes.
    /// </summary>
    public enum GachaSprites {
        box_buy1,
        box_buy2,
        box_buy3,
        box_free,
        box_trophy,
        box_win1,
        box_win2,
        box_win3,
        box_win4,
    }
    /// <summary>
    /// This is a different type from _Assets._Menus.Game, even though the name is the same. The
    /// namespace in a using directive decides which one a bare Game refers to.
    /// </summary>
    public enum Game {
        Game_Camera,
    }
    /// <summary>
    /// Level0_Caribbean is 0, so each value equals the digit after Level. Each member shares its
    /// name with an enum in the _Levels namespace.
    /// </summary>
    public enum Levels {
        Level0_Caribbean,
        Level1_HPCA,
        Level2_SCG3,
        Level3_Dubai,
        Level4_Bowl,
    }
    /// <summary>
    /// The suffix digits 0 to 4 equal the values, because single digits sort in numeric order.
    /// </summary>
    public enum LevelSelectIcons {
        LOGO_EVENT_id_0,
        LOGO_EVENT_id_1,
        LOGO_EVENT_id_2,
        LOGO_EVENT_id_3,
        LOGO_EVENT_id_4,
    }
    /// <summary>
    /// _AspectRatios and _SafeAreas come last, at 15 and 16, because underscore sorts after letters
    /// when case is ignored.
    /// </summary>
    public enum Menus {
        AttributesPanel,
        BottomNavigationButtons,
        CreditsScreen,
        DisclaimerScreen,
        FloatingConsumablesHUD,
        LoadingScreen,
        MainMenu,
        OnBoardingMenuScreen,
        PlayerCharacterScreen,
        SettingsScreen,
        ShopScreen,
        SlotPanel,
        Spotlight,
        TopConsumablesMainScreen,
        TopConsumablesScreen,
        _AspectRatios,
        _SafeAreas,
    }
    public enum PlayerCharacter {
        Batsman_Menu_Animator,
        Character_Colour_Data,
        UniformDataCollection,
        UniformSwatch,
    }
    public enum Players {
        Player_Identities_Data,
        ProfilePic_default,
    }
    public enum Settings {
        PlayerListSettings,
    }
    public enum Shaders {
        Character,
    }
    /// <summary>
    /// The four CurrencyItem variants take 0 to 3, GachaItem is 4 and ShopScroller is 5.
    /// </summary>
    public enum ShopUI {
        CurrencyItem,
        CurrencyItemBox,
        CurrencyItemHard,
        CurrencyItemSoft,
        GachaItem,
        ShopScroller,
    }
}
namespace StickCricket.Generated._Assets._CardSprites {
    /// <summary>
    /// Rarity runs common, rare, epic at 0, 1, 2, and BordersStandard and BordersUnCollected use
    /// the same order. One rarity index therefore picks the same tier in all three enums.
    /// </summary>
    public enum BordersGame {
        card_border_game_1common,
        card_border_game_2rare,
        card_border_game_3epic,
    }
    public enum BordersStandard {
        card_border_1common,
        card_border_2rare,
        card_border_3epic,
    }
    public enum BordersUnCollected {
        card_border_1_common_uncollected,
        card_border_2_rare_uncollected,
        card_border_3_epic_uncollected,
    }
    /// <summary>
    /// Names sort as text, so card_bowler_10 to card_bowler_12 sit at 8 to 10 and card_bowler_2 is
    /// 11. A bowler's number is therefore not its value minus a fixed offset.
    /// </summary>
    public enum CollectedCardVisual {
        card_bat_1,
        card_bat_2,
        card_bat_3,
        card_bat_4,
        card_bat_5,
        card_bat_6,
        card_bat_7,
        card_bowler_1,
        card_bowler_10,
        card_bowler_11,
        card_bowler_12,
        card_bowler_2,
        card_bowler_3,
        card_bowler_4,
        card_bowler_5,
        card_bowler_6,
        card_bowler_7,
        card_bowler_8,
        card_bowler_9,
    }
    /// <summary>
    /// Here card_bowler_10_uncollected precedes card_bowler_1_uncollected because the digit 0 sorts
    /// before underscore. Bowler 1 is therefore 7 in CollectedCardVisual but 10 here. Bat entries 0
    /// to 6 match across the two enums, but bowler entries do not match by value.
    /// </summary>
    public enum UnCollectedCardVisual {
        card_bat_1_uncollected,
        card_bat_2_uncollected,
        card_bat_3_uncollected,
        card_bat_4_uncollected,
        card_bat_5_uncollected,
        card_bat_6_uncollected,
        card_bat_7_uncollected,
        card_bowler_10_uncollected,
        card_bowler_11_uncollected,
        card_bowler_12_uncollected,
        card_bowler_1_uncollected,
        card_bowler_2_uncollected,
        card_bowler_3_uncollected,
        card_bowler_4_uncollected,
        card_bowler_5_uncollected,
        card_bowler_6_uncollected,
        card_bowler_7_uncollected,
        card_bowler_8_uncollected,
        card_bowler_9_uncollected,
    }
}
namespace StickCricket.Generated._Assets._Game {
    /// <summary>
    /// Comparison ignores case, so "BatterObj" sorts before "BatTrail". That is why the three
    /// BatterObj entries take 0 to 2 and the trails take 3 and 4.
    /// </summary>
    public enum Batter {
        BatterObj,
        BatterObj_Collapsed,
        BatterObj_old,
        BatTrail_Special,
        BatTrail_Standard,
        HitBallObj,
    }
    /// <summary>
    /// Miss_Shot is last at 5, after the five CricketShot entries at 0 to 4.
    /// </summary>
    public enum BattingActions {
        CricketShot_101_off_drive,
        CricketShot_103_pull,
        CricketShot_104_cut,
        CricketShot_105_hook,
        CricketShot_106_straight_drive,
        Miss_Shot,
    }
    public enum Bowler {
        BowledBall,
        BowlerObj,
        BowlerObj_Collapsed,
        BowlerObj_original,
    }
}
namespace StickCricket.Generated._Assets._Game._Batter {
    /// <summary>
    /// Bat_8_2 sits between Bat_8 and Bat_9. Bat_1 to Bat_8 have values 0 to 7, but Bat_9 is 9 and
    /// Bat_9_2 is 10.
    /// </summary>
    public enum Bats {
        Bat_1,
        Bat_2,
        Bat_3,
        Bat_4,
        Bat_5,
        Bat_6,
        Bat_7,
        Bat_8,
        Bat_8_2,
        Bat_9,
        Bat_9_2,
    }
    public enum BatterStats {
        DefaultBatterStats,
    }
    /// <summary>
    /// This enum has the same four member names, in the same order, as Characters_NoHelmet.
    /// Batter_3 is 2 in both, so a value converts between the two unchanged.
    /// </summary>
    public enum Characters {
        Batter_1,
        Batter_2,
        Batter_3,
        Batter_4,
    }
    public enum Characters_NoHelmet {
        Batter_1,
        Batter_2,
        Batter_3,
        Batter_4,
    }
}
namespace StickCricket.Generated._Assets._Game._Batter._Prefabs {
    public enum Effects {
        FireworkBlueCluster_1,
        FlashParticle,
    }
    /// <summary>
    /// GameTargetReferences and Game_Target_References are separate members, at 2 and 4, because
    /// 'T' sorts before underscore.
    /// </summary>
    public enum Stadium {
        Colliders,
        Environment,
        GameTargetReferences,
        Game_Camera_References,
        Game_Target_References,
    }
}
namespace StickCricket.Generated._Assets._Game._BattingActions {
    /// <summary>
    /// CricketShot_102_LegsideSlog comes first at 0, then 201 to 208 take values 1 to 8.
    /// </summary>
    public enum Alternate_Shots {
        CricketShot_102_LegsideSlog,
        CricketShot_201_bouncer_ramp,
        CricketShot_202_reverse_sweep,
        CricketShot_203_square_drive,
        CricketShot_204_frontfoot_pull,
        CricketShot_205_frontfoot_cut,
        CricketShot_206_frontfoot_hook,
        CricketShot_207_fine_hook,
        CricketShot_208_scoop,
    }
}
namespace StickCricket.Generated._Assets._Game._Bowler {
    /// <summary>
    /// The two-digit suffixes keep text order equal to numeric order, so BowlerObj_NN has the value
    /// NN minus 1. For example, BowlerObj_15 is 14.
    /// </summary>
    public enum BowlerCharacters {
        BowlerObj_01,
        BowlerObj_02,
        BowlerObj_03,
        BowlerObj_04,
        BowlerObj_05,
        BowlerObj_06,
        BowlerObj_07,
        BowlerObj_08,
        BowlerObj_09,
        BowlerObj_10,
        BowlerObj_11,
        BowlerObj_12,
        BowlerObj_13,
        BowlerObj_14,
        BowlerObj_15,
    }
}
namespace StickCricket.Generated._Assets._Levels {
    /// <summary>
    /// Each level enum in this namespace lists LightingData at 0 and its skybox at 1.
    /// </summary>
    public enum Level0_Caribbean {
        LightingData,
        Skybox_Caribbean2jpg,
    }
    public enum Level1_HPCA {
        LightingData,
        Skybox_HPCA2,
    }
    public enum Level2_SCG3 {
        LightingData,
        Skybox_SCG2,
    }
    public enum Level3_Dubai {
        LightingData,
        Skybox_Dubai2,
    }
    public enum Level4_Bowl {
        LightingData,
        Skybox_Bowl2,
    }
}
namespace StickCricket.Generated._Assets._Menus {
    public enum Gacha {
        CardGachaRewardCard,
        GachaRewardsScreen,
        HardGachaRewardCard,
        SoftGachaRewardCard,
    }
    /// <summary>
    /// Ten in-game panel and screen names, from BallScorePanel at 0 to TimingPanel at 9.
    /// </summary>
    public enum Game {
        BallScorePanel,
        ControlsPanel,
        EmojiPanel,
        EndRoundPlayerPanel,
        GameWonScreen,
        LeaderboardNamePanel,
        OnBoardingGameScreen,
        PlayerPanel,
        RoundWonScreen,
        TimingPanel,
    }
    public enum GameClash {
        BatterCardUI,
        BowlerCardUI,
        BowlerSelectCard,
        BowlerSelectPanel,
        IntroScreen,
        OverInterstitialScreen,
    }
    /// <summary>
    /// Eighteen card UI names, ending with UncollectedCardBat at 16 and UncollectedCardBowler at
    /// 17.
    /// </summary>
    public enum Inventory {
        CardBack,
        CardBat,
        CardBatDetail,
        CardBatGacha,
        CardBatInGame,
        CardBowler,
        CardBowlerDetail,
        CardBowlerGacha,
        CardBowlerInGame,
        CardDetail,
        CardDetailCompare,
        CardDetailCompareBowler,
        CardHardCurrency,
        CardInventoryScreen,
        CardSoftCurrency,
        CardsScreen,
        UncollectedCardBat,
        UncollectedCardBowler,
    }
    public enum LevelSelect {
        LevelInfoScreen,
        LevelSelectScreen,
    }
    public enum Lobby {
        BattingRoyaleLobbyScreen,
        LobbyCashObject,
        LobbyScreen,
        PlayerLobbyPanel1,
        PlayerLobbyPanel2,
    }
    public enum PlayerCustomisation {
        ChangePlayerCharacterScreen,
        ChangePlayerScreen,
        ChangePlayerUniformScreen,
        CharacterSelectItem,
        CharactersList,
        MainMenuCharacterBackground,
        SingleCharacterBackground,
        UniformsList,
    }
    public enum PlayerProfile {
        AvatarPanel,
        FlagList,
        PlayerProfileDisplayScreen,
        PlayerProfileSetupScreen,
    }
    public enum PopUps {
        BoxSlotPopup,
        ConfirmGachaPurchasePopUpScreen,
        ConfirmSoftPurchasePopUpScreen,
        FlagPopUp,
        ForceStorePopUpScreen,
        FreeBagPopUpScreen,
        GoPopUpScreen,
        MaintenancePopUp,
        OKPopUpScreen,
        RunsBagPopUpScreen,
        UpdateRewardsPopUpScreen,
        YesNoPopUpScreen,
    }
}
namespace StickCricket.Generated._Assets._Menus._Game {
    /// <summary>
    /// The cash and star objects sit between the two rewards screens, at 1 and 2, so head-to-head
    /// is 3 here.
    /// </summary>
    public enum GameRewardsScreen {
        BattleRoyalGameRewardsScreen,
        GameRewardsCashObject,
        GameRewardsStarObject,
        HeadToHeadGameRewardsScreen,
    }
    /// <summary>
    /// GameplayScreen, IntroScreen and ResultScreen each hold a battle royale entry at 0 and a
    /// head-to-head entry at 1.
    /// </summary>
    public enum GameplayScreen {
        BattleRoyaleGameplayScreen,
        HeadToHeadGameplayScreen,
    }
    public enum IntroScreen {
        BattingRoyaleIntroScreen,
        HeadToHeadIntroScreen,
    }
    public enum ResultScreen {
        BattleRoyalEndResultScreenScreen,
        HeadToHeadEndResultScreenScreen,
    }
}
namespace StickCricket.Generated._Assets._Menus._LevelSelect {
    /// <summary>
    /// Stadium1_Background is 0, so each value is the stadium digit minus 1.
    /// </summary>
    public enum StadiumBackgrounds {
        Stadium1_Background,
        Stadium2_Background,
        Stadium3_Background,
        Stadium4_Background,
        Stadium5_Background,
    }
}
namespace StickCricket.Generated._Assets._Menus._PlayerProfile {
    /// <summary>
    /// 173 two-letter members are listed alphabetically, so the first is 0 and the last is 172.
    /// Inserting one renumbers every member after it.
    /// </summary>
    public enum Flags {
        AD,
        AE,
        AF,
        AG,
        AI,
        AM,
        AO,
        AR,
        AT,
        AU,
        AZ,
        BA,
        BB,
        BD,
        BE,
        BG,
        BH,
        BM,
        BN,
        BO,
        BQ,
        BR,
        BS,
        BW,
        BY,
        BZ,
        CA,
        CH,
        CI,
        CL,
        CM,
        CN,
        CO,
        CR,
        CU,
        CY,
        CZ,
        DE,
        DK,
        DO,
        DZ,
        EC,
        EE,
        EG,
        ES,
        ET,
        FI,
        FJ,
        FR,
        GB,
        GD,
        GE,
        GH,
        GL,
        GN,
        GR,
        GT,
        GU,
        GY,
        HK,
        HN,
        HR,
        HT,
        HU,
        ID,
        IE,
        IL,
        IN,
        IQ,
        IR,
        IS,
        IT,
        JM,
        JO,
        JP,
        KE,
        KG,
        KH,
        KN,
        KP,
        KR,
        KW,
        KY,
        KZ,
        LA,
        LB,
        LC,
        LI,
        LK,
        LR,
        LT,
        LU,
        LV,
        LY,
        MA,
        MC,
        MD,
        ME,
        MG,
        MK,
        MM,
        MN,
        MO,
        MT,
        MU,
        MV,
        MW,
        MX,
        MY,
        MZ,
        NA,
        NC,
        NE,
        NG,
        NI,
        NL,
        NO,
        NP,
        NZ,
        OM,
        PA,
        PE,
        PF,
        PG,
        PH,
        PK,
        PL,
        PR,
        PS,
        PT,
        PY,
        QA,
        RO,
        RS,
        RU,
        RW,
        SA,
        SD,
        SE,
        SG,
        SI,
        SK,
        SL,
        SN,
        SO,
        SS,
        SV,
        SY,
        SZ,
        TD,
        TG,
        TH,
        TM,
        TN,
        TO,
        TR,
        TT,
        TW,
        TZ,
        UA,
        UG,
        US,
        UY,
        UZ,
        VE,
        VI,
        VN,
        VU,
        WS,
        YE,
        ZA,
        ZM,
        ZW,
    }
}
namespace StickCricket.Generated._Assets._PlayerCharacter {
    /// <summary>
    /// Character_1 to Character_4 have values 0 to 3.
    /// </summary>
    public enum Character_Data {
        Character_1,
        Character_2,
        Character_3,
        Character_4,
    }
    /// <summary>
    /// There are 24 swatches grouped by T number: eight in T1, six in T2, and five each in T3 and
    /// T4. Swatch_T2U1 is therefore 8, Swatch_T3U1 is 14 and Swatch_T4U5 is 23.
    /// </summary>
    public enum Uniform_Swatches {
        Swatch_T1U1,
        Swatch_T1U2,
        Swatch_T1U3,
        Swatch_T1U4,
        Swatch_T1U5,
        Swatch_T1U6,
        Swatch_T1U7,
        Swatch_T1U8,
        Swatch_T2U1,
        Swatch_T2U2,
        Swatch_T2U3,
        Swatch_T2U4,
        Swatch_T2U5,
        Swatch_T2U6,
        Swatch_T3U1,
        Swatch_T3U2,
        Swatch_T3U3,
        Swatch_T3U4,
        Swatch_T3U5,
        Swatch_T4U1,
        Swatch_T4U2,
        Swatch_T4U3,
        Swatch_T4U4,
        Swatch_T4U5,
    }
    /// <summary>
    /// There are twenty entries, five per hundreds digit, so UniformData_XYY has the value (X minus
    /// 1) times 5 plus YY minus 1. For example, UniformData_203 is 5 plus 2, which is 7.
    /// </summary>
    public enum Uniforms {
        UniformData_101,
        UniformData_102,
        UniformData_103,
        UniformData_104,
        UniformData_105,
        UniformData_201,
        UniformData_202,
        UniformData_203,
        UniformData_204,
        UniformData_205,
        UniformData_301,
        UniformData_302,
        UniformData_303,
        UniformData_304,
        UniformData_305,
        UniformData_401,
        UniformData_402,
        UniformData_403,
        UniformData_404,
        UniformData_405,
    }
}
namespace StickCricket.Generated._Assets._ShopUI._CurrencyItems {
    /// <summary>
    /// Hard and Soft each have six entries with two-digit suffixes, so _01 is 0 and _06 is 5 in
    /// both.
    /// </summary>
    public enum Hard {
        HUD_currency_gems_01,
        HUD_currency_gems_02,
        HUD_currency_gems_03,
        HUD_currency_gems_04,
        HUD_currency_gems_05,
        HUD_currency_gems_06,
    }
    public enum Soft {
        HUD_currency_cash_01,
        HUD_currency_cash_02,
        HUD_currency_cash_03,
        HUD_currency_cash_04,
        HUD_currency_cash_05,
        HUD_currency_cash_06,
    }
}
