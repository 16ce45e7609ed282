/*
 * Persists every data model to one binary file under Unity's persistent data path. Save writes the
 * model count, then for each model its type name followed by that model's own Serialise output.
 * Load reads the same layout back, creates each model from its type name and replaces any instance
 * already held. Load does nothing when the file does not exist, so models are then created fresh
 * on first request.
 */
using System.IO;
using PriveZa.Data;
using PriveZa.Data.Deserialiser;
using PriveZa.Data.Serialiser;
using Tech.General;
using UnityEngine;

namespace StickCricket.Logic.Data
{
    public class LocalSavePlayerData : BaseSavePlayerData
    {
        public static string SaveFilePath => Application.persistentDataPath + "/LocalSavePlayerData.sav";

        public override void Save()
        {
            Log.Info("Save profile data at: " + SaveFilePath);
            using (var fileStream = File.Open(SaveFilePath, FileMode.OpenOrCreate))
            {
                saveAsync(fileStream);
            }
            Log.Info("Finish Save");
        }

        public override void Load()
        {
            if (File.Exists(SaveFilePath))
            {
                Log.Info("Start Load...");            
                using (var fileStream = File.Open(SaveFilePath, FileMode.Open))
                {
                    loadAsync(fileStream);
                }
                Log.Info("Finish Load");
            } 
        }

        private void saveAsync(FileStream fileStream)
        {
            using (var serialiser = createSerialiser(fileStream))
            {
                saveAsync(serialiser);
            }
        }
        /// <summary>
        /// Each model must write exactly what its Deserialise reads, or every model after it is
        /// read from the wrong position.
        /// </summary>
        private void saveAsync(ISerialiser serialiser)
        {
            serialiser.WriteInt(DataModels.Count, string.Empty);
            foreach (var dataModel in DataModels)
            {
                serialiser.WriteString(dataModel.Key.ToString(), string.Empty);
                dataModel.Value.Serialise(serialiser);
            }
        }

        private void loadAsync(FileStream fileStream)
        {
            using (var deserialiser = createDeserialiser(fileStream))
            {
                loadAsync(deserialiser);
            }
        }
        private void loadAsync(IDeserialiser deserialiser)
        {
            int dataModelCount = deserialiser.ReadInt(string.Empty);
            for (var i = 0; i < dataModelCount; i++)
            {
                // The stored name is Type.ToString(), the namespace-qualified name, which
                // Type.GetType resolves when the type is in the calling assembly.
                var type = System.Type.GetType(deserialiser.ReadString(string.Empty));
                var dataModel = CreateDataModel(type);
                dataModel.Deserialise(deserialiser);
                // Indexer assignment replaces a model created before Load instead of throwing on a
                // duplicate key.
                DataModels[type] = dataModel;
            }
        }

        private ISerialiser createSerialiser(FileStream fileStream)
        {
            return new BinarySerialiser(fileStream);
        }
        private IDeserialiser createDeserialiser(FileStream fileStream)
        {
            return new BinaryDeserialiser(fileStream);
        }
    }
}
