/*
 * Base for saved data models: the base methods write Version and read it back into
 * DeserialisedVersion, so overrides that call them first keep the version as the leading value in
 * both directions.
 */
namespace PriveZa.Data
{
    public abstract class BaseDataModel : IDataModel
    {
        public virtual string DataModelName { get { return string.Empty; } }
        public int DeserialisedVersion { get; private set; }

        public abstract int Version { get; }

        public virtual void Serialise(ISerialiser serialiser)
        {
            serialiser.WriteInt(Version, string.Empty);
        }

        public virtual void Deserialise(IDeserialiser deserialiser)
        {
            DeserialisedVersion = deserialiser.ReadInt(string.Empty);
        }
    }
}
