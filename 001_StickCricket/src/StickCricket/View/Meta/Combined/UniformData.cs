/*
 * Pairs a logic-side Uniform with its view-side Uniform_Game so both travel as one IMetaData
 * entry, whose ID is taken from the Uniform.
 */
using StickCricket.Logic.Meta.Data;
using StickCricket.Logic.Meta.Data.Uniforms;
using StickCricket.View.Meta.Game.Data.Uniforms;

namespace StickCricket.View.Meta.Combined
{
    public class UniformData : IMetaData
    {
        public readonly Uniform       Data;
        public readonly Uniform_Game  GameData;
        
        public UniformData(Uniform data,Uniform_Game gameData)
        {
            Data = data;
            GameData = gameData;
        }

        public uint ID => Data.ID;
    }
}
