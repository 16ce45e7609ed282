/*
 * A named, versioned save-data unit that writes and reads itself through serialisers.
 */
namespace PriveZa.Data
{
    public interface IDataModel
    {
        int Version { get; }

        string DataModelName { get; }

        void Serialise( ISerialiser serialiser );
        void Deserialise( IDeserialiser deserialiser );
    }
}
