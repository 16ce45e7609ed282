/*
 * Builds, once in the static constructor, a table of eight AI skill entries keyed 0 to 7, each
 * with a display name and seven integer Chance_ values. The dictionary is filled in a local and
 * assigned to the field last, and the static constructor finishes before any access, so readers
 * never see a partly filled table.
 */
using System.Collections.Generic;
using StickCricket.Logic.Game.Data;

namespace StickCricket.Logic.Generated.Game.Data
{
    public static class AllAISkillData {
      public static readonly Dictionary<int, AISkillData> AISkillData;
      
      
      static AllAISkillData() {
        Dictionary<int, AISkillData> dictionary = new Dictionary<int, AISkillData>();
        // Each key equals the ID passed to the AISkillData constructor, and Dictionary.Add throws
        // on a repeated key, so a new entry needs an unused key. Totals differ per entry: Easy 1
        // sums to 5+5+8+10+3+3+0 = 34 and Hard 1 to 75, so the values are not scaled to a common
        // total.
        dictionary.Add(0, new AISkillData(0, "Easy 1") {
              Chance_W = 5,
              Chance_0 = 5,
              Chance_1 = 8,
              Chance_2 = 10,
              Chance_3 = 3,
              Chance_4 = 3,
              Chance_6 = 0});
        dictionary.Add(1, new AISkillData(1, "Easy 2") {
              Chance_W = 5,
              Chance_0 = 3,
              Chance_1 = 5,
              Chance_2 = 8,
              Chance_3 = 5,
              Chance_4 = 3,
              Chance_6 = 1});
        dictionary.Add(2, new AISkillData(2, "Medium 1") {
              Chance_W = 5,
              Chance_0 = 5,
              Chance_1 = 5,
              Chance_2 = 8,
              Chance_3 = 5,
              Chance_4 = 5,
              Chance_6 = 5});
        dictionary.Add(3, new AISkillData(3, "Hard 1") {
              Chance_W = 5,
              Chance_0 = 5,
              Chance_1 = 5,
              Chance_2 = 20,
              Chance_3 = 20,
              Chance_4 = 10,
              Chance_6 = 10});
        // Entries 4 and 5 each have a single nonzero value, Chance_4 and Chance_1 respectively,
        // with every other value zero.
        dictionary.Add(4, new AISkillData(4, "FourMcGee") {
              Chance_W = 0,
              Chance_0 = 0,
              Chance_1 = 0,
              Chance_2 = 0,
              Chance_3 = 0,
              Chance_4 = 1,
              Chance_6 = 0});
        dictionary.Add(5, new AISkillData(5, "OneMcGee") {
              Chance_W = 0,
              Chance_0 = 0,
              Chance_1 = 1,
              Chance_2 = 0,
              Chance_3 = 0,
              Chance_4 = 0,
              Chance_6 = 0});
        // Medium 2 and Hard 2 come after keys 4 and 5, so key order does not track the difficulty
        // in the names.
        dictionary.Add(6, new AISkillData(6, "Medium 2") {
              Chance_W = 5,
              Chance_0 = 2,
              Chance_1 = 2,
              Chance_2 = 8,
              Chance_3 = 8,
              Chance_4 = 5,
              Chance_6 = 8});
        dictionary.Add(7, new AISkillData(7, "Hard 2") {
              Chance_W = 10,
              Chance_0 = 5,
              Chance_1 = 5,
              Chance_2 = 20,
              Chance_3 = 5,
              Chance_4 = 20,
              Chance_6 = 20});
        AISkillData = dictionary;
      }
    }
}
