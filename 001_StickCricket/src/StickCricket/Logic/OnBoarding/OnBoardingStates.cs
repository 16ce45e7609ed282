namespace StickCricket.Logic.OnBoarding
{
    /// <summary>
    /// Declaration order follows the tutorial flow. Values are implicit from zero, so inserting or
    /// reordering members shifts every later value.
    /// </summary>
    public enum OnBoardingStates
    {
        GameStart,
        Loading,
        GameIntro,
        First_Ball_Pause,
        Second_Ball_Pause,
        Player_In_Control_Pause,
        End_Of_Over_1_Results,
        Wicket_Ball_Pause,
        End_Of_Over_2_Results,
        Victory_UI,
        /// <summary>
        /// The last in-game step: states up to here restart the match tutorial when loaded.
        /// </summary>
        End_Of_Match_Results_Stats = Victory_UI,
        Game_Rewards_UI,
        Menu_Loading,
        MainMenu_1_Open_Gacha,
        MainMenu_1_Bag_Wait,
        MainMenu_1_Bag_Ready,
        Gacha_Reveal,
        MainMenu_2_Go_Inventory,
        Inventory_NewBat,
        Inventory_UseBat,
        Profile_Popup,
        MainMenu_3_NewMatch,
        Tutorial_Complete,
    }
}
