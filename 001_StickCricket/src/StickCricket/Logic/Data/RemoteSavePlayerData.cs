/*
 * Saves and loads each registered data model through remote requests instead of local storage.
 * Every model is serialised to JSON in memory and sent with a set request on save. On load the
 * same JSON is sent with a get request, and a successful reply's data is deserialised back into
 * the model; on failure the model keeps its current values.
 */
using System.IO;
using System.Text;
using PriveZa.Data;
using PriveZa.Data.Deserialiser;
using PriveZa.Data.Serialiser;
using Tech.General;

namespace StickCricket.Logic.Data
{
	public class RemoteSavePlayerData : BaseSavePlayerData
	{
		public RemoteSavePlayerData() : base()
		{

		}

		public override void Save()
		{
			foreach (var keyValuePair in DataModels)
			{
				saveDataModel(keyValuePair.Value);
			}
		}

		public override void Load()
		{
			foreach (var keyValuePair in DataModels)
			{
				loadDataModel(keyValuePair.Value);
			}
		}

		private void saveDataModel(IDataModel dataModel)
		{
			var json = buildJsonForDataModel(dataModel);
			RemoteDataWebRequest.MakeSetRequest(json, dataModel);
		}

		private void loadDataModel(IDataModel dataModel)
		{
			var json = buildJsonForDataModel(dataModel);
			// The current state of the model is sent with the get request.
			var response = RemoteDataWebRequest.MakeGetRequest(json, dataModel);
			if (response.Result == RemoteDataResult.Success)
			{
				loadDataModel(dataModel, response.JsonData);
			}
		}

		private string buildJsonForDataModel(IDataModel dataModel)
		{
			var json = string.Empty;

			using (var memoryStream = new MemoryStream())
			{
				using (var serialiser = new JsonSerialiser(memoryStream))
				{
					dataModel.Serialise(serialiser);
				}

				// The buffer is read only after the serialiser's using block ends, so anything it
				// writes on dispose is included.
				json = System.Text.Encoding.UTF8.GetString(memoryStream.ToArray());
			}

			return json;
		}

		private void loadDataModel(IDataModel dataModel, string json)
		{
			using (var memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(json)))
			{
				using (var deserialiser = new JsonDeserialiser(memoryStream))
				{
					dataModel.Deserialise(deserialiser);
				}
			}
		}
	}
}
