/*
 * Sends a JSON payload by POST to a get or set endpoint chosen by the data model's name, signs the
 * body with a salted SHA-1 hash in a header, and hands the response body to a parser. The public
 * methods only build the URL, and makeRequest does the write and the read. On an HTTP error it
 * falls back to the error response's body, so a server error still yields JSON to parse.
 */
using System.Net;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Linq;
using Tech.General;
using PriveZa.Data;

namespace StickCricket.Logic.Data
{
	public static class RemoteDataWebRequest
	{
		/// <summary>
		/// Prepended to the payload before hashing, so the receiver must use the same value to
		/// check X-Signature.
		/// </summary>
		private const string Salt = "YOUR_SIGNATURE_SALT";
		private const string DevAuthorisation = "YOUR_BASIC_AUTH_CREDENTIALS";

		private const string BaseDevelopmentURL = "https://dev.example";

		private const string UnformattedGetURL = "https://dev.example/api/clash/{0}/get";
		private const string UnformattedSetURL = "https://dev.example/api/clash/{0}/set";

		private const string JsonContent = "application/json";

		public static RemoteDataResponse MakeGetRequest(string jsonPayload, IDataModel dataModel)
		{
			var url = string.Format(UnformattedGetURL, dataModel.DataModelName);
			return makeRequest(url, jsonPayload, dataModel);
		}

		public static RemoteDataResponse MakeSetRequest(string jsonPayload, IDataModel dataModel)
		{
			var url = string.Format(UnformattedSetURL, dataModel.DataModelName);
			return makeRequest(url, jsonPayload, dataModel);
		}

		private static RemoteDataResponse makeRequest(string url, string jsonPayload, IDataModel dataModel)
		{
			Log.Info("Make request to url: " + url + " with json: " + jsonPayload, true);

			HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
			request.ContentType = JsonContent;
			request.Accept = JsonContent;
			request.Method = "POST";

			byte[] byteArray = Encoding.UTF8.GetBytes(jsonPayload);
			// The signature covers the same string whose UTF-8 bytes are sent, so changing the
			// payload after this point would break the match.
			var signature = generateSaltedSHA1(jsonPayload);

			request.Headers.Add("Authorization", "Basic " + DevAuthorisation);
			request.Headers.Add("X-Signature", signature);

			// The body is fully written and the stream closed before GetResponse is called.
			using (Stream dataStream = request.GetRequestStream())
			{
				dataStream.Write(byteArray, 0, byteArray.Length);
			}

			string resultingJson = string.Empty;
			try
			{
				HttpWebResponse httpWebResponse = (HttpWebResponse)request.GetResponse();
				Log.Info(httpWebResponse.StatusDescription, true);
				using (Stream stream = httpWebResponse.GetResponseStream())
				{
					using (StreamReader sr = new StreamReader(stream))
					{
						resultingJson = sr.ReadToEnd();
					}
				}
			}
			catch (WebException ex)
			{
				Log.Error(ex);
				// A WebException with no response, such as a connection failure, leaves
				// resultingJson empty, and that empty string goes to the parser.
				if (ex.Response != null)
				{
					using (Stream stream2 = ex.Response.GetResponseStream())
					{
						using (StreamReader sr2 = new StreamReader(stream2))
						{
							resultingJson = sr2.ReadToEnd();
						}
					}
				}
			}

			Log.Info("Response: " + resultingJson, true);

			return RemoteDataResponseParser.GetRemoteDataResponseFromJsonResponse(resultingJson);
		}

		private static string generateSaltedSHA1(string toSalt)
		{
			var saltedString = Salt + toSalt;
			// Each hash byte becomes two lowercase hex digits, giving 40 characters; byte 10
			// becomes "0a".
			return string.Join(string.Empty, SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(saltedString)).Select(x => x.ToString("x2")));
		}
	}
}
