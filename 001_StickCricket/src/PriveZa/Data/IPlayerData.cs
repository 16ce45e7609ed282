namespace PriveZa.Data
{
    public interface IPlayerData
    {
        void Save();
        void Load();

        /// <summary>
        /// Looks up a stored model by its type.
        /// </summary>
        T GetDataModel<T>() where T : IDataModel;
    }
}
