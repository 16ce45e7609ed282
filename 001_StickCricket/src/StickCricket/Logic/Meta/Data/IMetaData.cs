/*
 * Meta data items expose a read-only unsigned ID.
 */
namespace StickCricket.Logic.Meta.Data
{
    public interface IMetaData
    {
        public uint ID { get; }
    }
}
