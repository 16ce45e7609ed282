/*
 * View-side uniform entry that carries nothing beyond its read-only ID.
 */
using StickCricket.Logic.Meta.Data;

namespace StickCricket.View.Meta.Game.Data.Uniforms
{
    public class Uniform_Game : IMetaData
    {
        private readonly uint _ID;
        public uint ID => _ID;

        public Uniform_Game(uint id) {
            _ID = id;
        }
    }
}
