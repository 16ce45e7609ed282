/*
 * Turns a server's JSON reply into a result value plus a data string. The reply's "result" field
 * is parsed case-insensitively into RemoteDataResult, and "data" is returned as text. The combined
 * parse catches every exception and returns a Failed response with "{}", while the two
 * single-field helpers let exceptions through.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Tech.General;

namespace StickCricket.Logic.Data
{
	public struct RemoteDataResponse
	{
		public readonly RemoteDataResult Result;
		public readonly string JsonData;

		public RemoteDataResponse(RemoteDataResult result, string jsonData)
		{
			Result = result;
			JsonData = jsonData;
		}
	}

	public static class RemoteDataResponseParser
	{
		public static RemoteDataResponse GetRemoteDataResponseFromJsonResponse(string jsonResponse)
		{
			try
			{
				var containerObj = JObject.Parse(jsonResponse);

				var result = getResultFromJsonResponse(containerObj);
				// Any result other than Success is discarded and replaced with the default
				// failure, so callers only see Success or Failed here.
				if (result == RemoteDataResult.Success)
				{
					var jsonData = getJsonDataFromJsonResponse(containerObj);
					return new RemoteDataResponse(RemoteDataResult.Success, jsonData);
				}
				else
				{
					return getDefaultFailedResponse();
				}
			}
			catch (Exception e)
			{
				Log.Error(e);
				return getDefaultFailedResponse();
			}
		}

		public static RemoteDataResult GetResultFromJsonResponse(string jsonResponse)
		{
			var containerObj = JObject.Parse(jsonResponse);
			return getResultFromJsonResponse(containerObj);
		}

		public static string GetJsonDataFromJsonResponse(string jsonResponse)
		{
			var containerObj = JObject.Parse(jsonResponse);
			return getJsonDataFromJsonResponse(containerObj);
		}

		private static RemoteDataResult getResultFromJsonResponse(JObject jObject)
		{
			var resultToken = jObject["result"];
			// A missing "result" field or an unknown name throws here; in the combined parse that
			// ends as a Failed response.
			return (RemoteDataResult)Enum.Parse(typeof(RemoteDataResult), resultToken.ToString(), true);
		}

		private static string getJsonDataFromJsonResponse(JObject jObject)
		{
			var dataToken = jObject["data"];

			if (dataToken == null)
			{
				return string.Empty;
			}

			// A string value is returned unquoted, other values as compact JSON: {"data":{"a":1}}
			// gives {"a":1}, {"data":"x"} gives x.
			return dataToken.Type == JTokenType.String ? (string)dataToken : dataToken.ToString(Formatting.None);
		}

		private static RemoteDataResponse getDefaultFailedResponse()
		{
			return new RemoteDataResponse(RemoteDataResult.Failed, "{}");
		}
	}
}
