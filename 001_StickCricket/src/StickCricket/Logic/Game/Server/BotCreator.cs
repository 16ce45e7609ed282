/*
 * Builds AI opponents for a stadium. It walks the ServerBots table from a starting index until it
 * finds a bot whose name no excluded player uses. It then rolls a trophy count around a target and
 * picks a uniform, character, skin and hair that fit that count. The card deck comes from the
 * stadium and the opposition's deck. The result is a new AI PlayerData whose player ID is a fresh
 * GUID.
 */
using System;
using System.Collections.Generic;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Player;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data;
using StickCricket.Logic.Meta.Data.Cards;
using StickCricket.Logic.Meta.Data.Stadiums;
using StickCricket.Logic.PlayerCharacter;
using Tech.General;
using Random = Tech.General.Random;

namespace StickCricket.Logic.Game.Server
{
    public static class BotCreator
    {
        public static PlayerData PickRandomBotForSlotIndex(GameSettings gameSettings, int slotIndex,
            List<PlayerData> excludedData, PlayerCardDeck oppositionCardDeck, int targetTrophyCount, int botIndex)
        {
            Log.Info("Pick Random Bot for stadium id: " + gameSettings.StadiumData.ID, true);
            var stadiumTrophyCount = 0;
            var botPlayerData = createRandomBotForStadium(gameSettings.StadiumData, excludedData, oppositionCardDeck,
                targetTrophyCount, botIndex);

            botPlayerData.BotID = stadiumTrophyCount;

            return botPlayerData;
        }

        private static PlayerData createRandomBotForStadium(Meta.Data.Stadiums.Stadium stadium, List<PlayerData> excludedData,
            PlayerCardDeck oppositionCardDeck, int targetTrophyCount, int botIndex)
        {
            ServerBotData botData = null;
            var isApplicable = false;

            // Loops until a bot is found whose name is not in excludedData, moving to the next
            // index after each clash.
            do
            {
                if (ServerBots.ServerBotsData.ContainsKey(botIndex))
                {
                    botData = ServerBots.ServerBotsData[botIndex];
                    isApplicable = true;
                    foreach (var playerData in excludedData)
                    {
                        if (playerData.PlayerName == botData.Name)
                        {
                            isApplicable = false;
                            break;
                        }
                    }

                    if (!isApplicable)
                    {
                        botIndex++;
                    }
                }
                else
                {
                    // A missing key moves on and wraps to 1 once past the table's Count. With 10
                    // entries, index 11 becomes 1, and a missing index 4 becomes 5.
                    botIndex = botIndex > ServerBots.ServerBotsData.Count ? 1 : botIndex + 1;
                }
            } while (!isApplicable);

            // The trophy count is rolled first because the uniform and character choices are both
            // gated by it.
            var trophyCount = getRandomNumberOfStarsForStadium(stadium, targetTrophyCount);
            var uniformID = getRandomUniformID(trophyCount);
            var characterID = getRandomCharacterIDForTrophyLevel(trophyCount);
            var skinIndex = getRandomSkinIndex();
            var hairIndex = getRandomHairIndex();
            var customisationData = new CustomisationData((CharacterType) characterID,
                uniformID, skinIndex, hairIndex);

            // The bot's deck is derived from the stadium ID and the opposition's deck.
            var cardDeck = PlayerCardDeck.CreateRandomPlayerDeckForOppositionPlayer(stadium.ID, oppositionCardDeck);

            // Every bot is created as PlayerType.AI and InGame with -1 passed in, and each call
            // gets a new GUID as its player ID.
            return new PlayerData(botData.Name, Guid.NewGuid().ToString(), botData.Avatar, botData.CountryCode,
                trophyCount, customisationData, cardDeck, PlayerType.AI, -1, PlayerState.InGame);
        }

        private static int getRandomNumberOfStarsForStadium(Meta.Data.Stadiums.Stadium stadium, int targetTrophyCount)
        {
            // The window runs from the target minus loss × modifier, floored at 0, to the target
            // plus win × modifier. For example, target 100, loss 10, win 15 and modifier 2 give 80
            // and 130.
            var minTrophyCount = Math.Max(0, targetTrophyCount - (stadium.TrophiesLoss * stadium.SecondSweepModifier));
            var maxTrophyCount = targetTrophyCount + (stadium.TrophiesWin * stadium.SecondSweepModifier);

            return Random.NextInt(minTrophyCount, maxTrophyCount);
        }

        private static int getRandomCharacterIDForTrophyLevel(int trophyCount)
        {
            var possibilities = new List<int>();
            possibilities.Add((int) CharacterType.Old);
            // Old is always possible, and each threshold reached adds one more. For example, 60
            // trophies allows Old, Geek and Yooda.
            if (trophyCount >= 20)
            {
                possibilities.Add((int) CharacterType.Geek);
            }

            if (trophyCount >= 50)
            {
                possibilities.Add((int) CharacterType.Yooda);
            }

            if (trophyCount >= 100)
            {
                possibilities.Add((int) CharacterType.Cenon);
            }

            return Random.RandomItem(possibilities);
        }

        public static readonly int[] AllUniformIDs =
            {101, 102, 103, 104, 105, 201, 202, 203, 204, 205, 301, 302, 303, 304, 305, 401, 402, 403, 404, 405};

        private static int getRandomUniformID(int trophyCount)
        {
            var possibilities = new List<uint>();
            for (int i = 0; i < MetaData.Instance.AllUniforms.Count; i++)
            {
                // Any uniform whose unlock is at or below the trophy count qualifies.
                if (MetaData.Instance.AllUniforms[i].TrophyUnlock <= trophyCount)
                {
                    possibilities.Add(MetaData.Instance.AllUniforms[i].ID);
                }
            }

            return (int) Random.RandomItem(possibilities);
        }

        private static int getRandomSkinIndex()
        {
            return Random.NextInt(0, 4);
        }

        private static int getRandomHairIndex()
        {
            return Random.NextInt(0, 4);
        }
    }
}
