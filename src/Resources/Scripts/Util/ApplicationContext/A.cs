/**
 * A.cs
 * 
 * Sets the application constants
 */

using UnityEngine;

/**
 * A application constants class for the final project 
 * */
public static class A
{
    // Timestep
    public const float TIMESTEP = 0.2f;                                  // In second

    // Power up state
    public enum PowState
    {
        /// <summary>
        /// Standby is 0, the default value of any unassigned PowState field; Fired is 1.
        /// </summary>
        Standby,
        Fired,
    }

    //Game State
    public enum State
    {
        // Package
        Entry,
        /// <summary>
        /// The values are implicit, starting at Entry = 0 and Tutorial = 1, so inserting or
        /// reordering a member renumbers every later one, including any value stored as an int.
        /// </summary>
        Tutorial,
        MyStuff,
        ItemShop,
        HighScores,
        MoreApps,
        Settings,
        StackSelection,
        ExitPrompt,
        BuyFullMode,
        Feedback,
        SuccessBuyFullGame,
        SuccessBuyTicket,
        BuyTickets,
        BuyBall,
        BuyCourt,
        BuyPowup,
        InsufficientFunds,
        RateApp,
        DlFree,
        TrophyRoom,
        LockerRoom,
        PrizesLockerRoom,
        EquipLockerRoom,
        ViewingItem,
        /// <summary>
        /// The four stack selections are consecutive, 25 to 28.
        /// </summary>
        SelectedStack1,
        SelectedStack2,
        SelectedStack3,
        SelectedStack4,

        // Mode
        PlayingModes,
        /// <summary>
        /// The mode states run from PlayingModes at 29 to PlayingPractice at 35.
        /// </summary>
        PlayingArcade,
        PlayingArcadeNew,
        PlayingArcadeContinue,
        PlayingBonus,
        PlayingChallenge,
        PlayingPractice,

        // Game
        GameStarting,
        TimesUp,
        ArcadeCleared,
        BonusFinished,
        StackCleared,
        PregameAds,
        Objectives,
        GameResult,
        PausedArcade,
        PausedBonus,
        PausedPractice,
        PausedChallenge,
        /// <summary>
        /// Timeup (48) is a separate value from TimesUp (37), so a check for one does not match the
        /// other.
        /// </summary>
        Timeup,
        GameOver,
        GameOverChallenge,
        Splash,

        //Straight transition
        Welcome,
        Loading,
        /// <summary>
        /// UserNameInput is the last member, with value 54.
        /// </summary>
        UserNameInput,
    }
}
