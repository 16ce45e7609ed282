/*
 * Checks that the booted game tables agree. Each generated game table and its logic dictionary
 * must hold the same IDs, and each box other than ID 0 must give at least one card when rolled
 * through the gacha factory.
 */
using System.Collections.Generic;
using System.Linq;
using StickCricket.Generated.Meta.Data;
using StickCricket.Logic.Data;
using StickCricket.Logic.Gacha;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Boxes;
using Xunit;
using static Game.Tests.TestBoot;

namespace Game.Tests
{
    /// <summary>
    /// The game tables as the boot loads and combines them.
    /// </summary>
    public class MetaDataTests : IsolatedTest
    {
        private static void assertSameIDs(IEnumerable<uint> gameIDs, IEnumerable<uint> logicIDs)
        {
            // Both sides are sorted before the comparison, so order is ignored but a missing,
            // extra or duplicated ID fails.
            Assert.Equal(gameIDs.OrderBy(x => x), logicIDs.OrderBy(x => x));
        }

        [Fact]
        public void EveryGameRow_PairsWithALogicRow()
        {
            Boot();
            MetaData data = MetaData.Instance;
            assertSameIDs(Cards_Game.Data.Select(x => x.ID), data.CardsData.Keys);
            assertSameIDs(Bowlers_Game.Data.Select(x => x.ID), data.Bowlers.Keys);
            assertSameIDs(Bats_Game.Data.Select(x => x.ID), data.Bats.Keys);
            assertSameIDs(Stadiums_Game.Data.Select(x => x.ID), data.StadiumData.Keys);
            assertSameIDs(Boxes_Game.Data.Select(x => x.ID), data.Boxes.Keys);
            assertSameIDs(Uniforms_Game.Data.Select(x => x.ID), data.UniformData.Keys);
            assertSameIDs(BotSkills_Game.Data.Select(x => x.ID), data.BotSkillLevelData.Keys);
        }

        [Fact]
        public void EveryBoxAStadiumCanGive_HoldsACard()
        {
            Boot();
            var inventory = new CardInventoryDataModel();
            // Box ID 0 is left out. Every other box is rolled once against a freshly made
            // inventory, and the roll must hold at least one card.
            foreach (Box box in MetaData.Instance.AllBoxes.Where(b => b.ID != 0))
            {
                GachaData gacha = GachaFactory.CreateGacha(box.BoxType, (int)box.Level, inventory);
                Assert.NotEmpty(gacha.Rewards.Cards);
            }
        }
    }
}
