/*
 * Decides who receives deliveries and which bowling actions a bowler sends. Normal deliveries are
 * drawn at random using the five weights in the bowler's level-1 stats entry. The drawn slot index
 * is mapped through the bowler's DeliveryIDs to an entry in AllBowlingActions. Tutorial overs
 * instead use fixed slot sequences.
 */
using Tech.General;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Generated.Game.Data;
using StickCricket.Logic.Meta.Data.Bowlers;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Game.PlayerView;

namespace StickCricket.Logic.Game.BowlerSelection
{
    public static class DeliveryCalculator
    {

        /// <summary>
        /// Returns the next player after playerIndex, wrapping to the first. Example: with 2
        /// players, index 1 gives index 0.
        /// </summary>
        public static T GetOpponentPlayerToReceiveDelievries<T>(T[] allPlayers, int playerIndex) where T : IPlayerView
        {
            int newIndex = playerIndex + 1;
            if (newIndex >= allPlayers.Length)
            {
                newIndex = 0;
            }

            return allPlayers[newIndex];
        }

        /// <summary>
        /// Each delivery is drawn independently; a count of 0 gives an empty array.
        /// </summary>
        public static BowlingAction[] CalculateDeliveriesForBowler(Bowler bowler, int numberOfDeliveries)
        {
            BowlingAction[] bowlingActions = new BowlingAction[numberOfDeliveries];

            for (int i = 0; i < bowlingActions.Length; ++i)
            {
                bowlingActions[i] = getNextBowlingAction(bowler);
            }

            return bowlingActions;
        }



        private static BowlingAction getNextBowlingAction(Bowler selectedBowler)
        {
            BowlerStats stats = MetaData.Instance.BowlerStats[selectedBowler.ID];


            // Held at 1, so the level-1 stats entry is always the one used here.
            int playerLevel = 1;

            BowlerStatsEntry entry = stats.Entries.Find(
                delegate(BowlerStatsEntry currentEntry)
                {
                    return currentEntry.Level == playerLevel;
                });

            int deliveryIndex = 0;

            bool IsProbability = false;
            // Slots 0–3 hold the four stock-ball weights; the special-ball weight maps to slot 4.
            int[] ballSpecialRoll = { entry.StockBall1Probability, entry.StockBall2Probability, entry.StockBall3Probability, entry.StockBall4Probability };

            int probabilityMax = 0;
            for (int i = 0; i < ballSpecialRoll.Length; ++i)
            {
                probabilityMax += ballSpecialRoll[i];
            }

            probabilityMax += entry.SpecialBallProbability;
            int probabilityRoll = Random.NextInt(0, probabilityMax); // random max value of probability is not inclusive

            // Walks the running total until it exceeds the roll. Example: weights 30, 30, 20, 10
            // and special 10 total 100. A roll of 65 passes 30 and 60 and stops at 80, giving slot
            // 2. A roll of 95 passes all stock slots at 90, and adding the special weight reaches
            // 100, giving slot 4.
            int tempProbabilityMax = 0;
            for (int i = 0; i < ballSpecialRoll.Length; ++i)
            {
                tempProbabilityMax += ballSpecialRoll[i];
                if (tempProbabilityMax > probabilityRoll)
                {
                    deliveryIndex = i;
                    IsProbability = true;
                    break;
                }
            }

            if (!IsProbability)
            {
                tempProbabilityMax += entry.SpecialBallProbability;
                if (tempProbabilityMax > probabilityRoll)
                {
                    deliveryIndex = 4;
                    IsProbability = true;
                }
            }


            int bowlerDeliveryCode = selectedBowler.DeliveryIDs[deliveryIndex];


            BowlingAction bowlingAction = AllBowlingActions.BowlingActions[bowlerDeliveryCode];

            Log.Info("Selected bowling action " + bowlingAction + " at roll " + probabilityRoll);

            return bowlingAction;
        }

        public static bool IsActionSpecialDeliveryForBowler(Bowler bowler, BowlingAction bowlingAction)
        {
            return false;
        }
        /// <summary>
        /// Six fixed deliveries per over for tutorial overs 1 to 3, chosen by slot index. Any other
        /// over count returns six entries left at their default values.
        /// </summary>
        public static BowlingAction[] GetDeliveriesForTutorial(Bowler bowlerData, uint overCount)
        {
            BowlingAction[] toReturn = new BowlingAction[6];

            switch (overCount)
            {
                case 1:
                    toReturn[0] = AllBowlingActions.BowlingActions[bowlerData.DeliveryIDs[1]];
                    toReturn[1] = AllBowlingActions.BowlingActions[bowlerData.DeliveryIDs[3]];
                    toReturn[2] = AllBowlingActions.BowlingActions[bowlerData.DeliveryIDs[1]];
                    toReturn[3] = AllBowlingActions.BowlingActions[bowlerData.DeliveryIDs[3]];
                    toReturn[4] = AllBowlingActions.BowlingActions[bowlerData.DeliveryIDs[3]];
                    toReturn[5] = AllBowlingActions.BowlingActions[bowlerData.DeliveryIDs[2]];
                    break;

                case 2:
                    toReturn[0] = AllBowlingActions.BowlingActions[bowlerData.DeliveryIDs[2]];
                    toReturn[1] = AllBowlingActions.BowlingActions[bowlerData.DeliveryIDs[1]];
                    toReturn[2] = AllBowlingActions.BowlingActions[bowlerData.DeliveryIDs[0]];
                    toReturn[3] = AllBowlingActions.BowlingActions[bowlerData.DeliveryIDs[3]];
                    toReturn[4] = AllBowlingActions.BowlingActions[bowlerData.DeliveryIDs[1]];
                    toReturn[5] = AllBowlingActions.BowlingActions[bowlerData.DeliveryIDs[2]];
                    break;

                case 3:
                    toReturn[0] = AllBowlingActions.BowlingActions[bowlerData.DeliveryIDs[1]];
                    toReturn[1] = AllBowlingActions.BowlingActions[bowlerData.DeliveryIDs[1]];
                    toReturn[2] = AllBowlingActions.BowlingActions[bowlerData.DeliveryIDs[1]];
                    toReturn[3] = AllBowlingActions.BowlingActions[bowlerData.DeliveryIDs[3]];
                    toReturn[4] = AllBowlingActions.BowlingActions[bowlerData.DeliveryIDs[3]];
                    toReturn[5] = AllBowlingActions.BowlingActions[bowlerData.DeliveryIDs[2]];
                    break;
            }

            return toReturn;
        }
    }
}
