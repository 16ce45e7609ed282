/*
 * Screen model with no data: version 0, an empty model name and no-op serialisation. Screen models
 * that save no state derive from it.
 */
using PriveZa.Data;
using PriveZa.Screens.Models;
using UnityEngine;

namespace StickCricket.Logic.Screens
{
	public class EmptyScreenModel : IScreenModel
	{
		public int Version => 0;

		public string DataModelName => string.Empty;

		public void Serialise(ISerialiser serialiser)
		{
		   
		}
		
		public void Deserialise(IDeserialiser deserialiser)
		{
		   
		}
	}
}
