/*
 * Writes values as properties of a single JSON object for JsonDeserialiser to read back. The
 * constructor opens the object and Dispose closes it, so every write must happen between them, and
 * Dispose must run for the output to be complete JSON. Scalar writers add a property name only
 * when one is given. Array writers always write a property name and then a JSON array of bare
 * values, and byte arrays are written as one hex string.
 */
using System.IO;
using Newtonsoft.Json;

namespace PriveZa.Data.Serialiser
{
    public class JsonSerialiser : ISerialiser
    {

        readonly StreamWriter StreamWriter;
        readonly JsonTextWriter Writer;

        public JsonSerialiser(Stream stream)
        {
            StreamWriter = new StreamWriter(stream);
            Writer = new JsonTextWriter(StreamWriter);

            // Opens the root object that JsonDeserialiser's constructor expects as its first
            // token.
            Writer.WriteStartObject();
        }

        public void Dispose()
        {
            // Closes the root object before closing the writer, so the output ends with the token
            // that JsonDeserialiser.Dispose checks for.
            Writer.WriteEndObject();

            Writer.Close();
            StreamWriter.Dispose();
        }

        void writeParamaterNameIfPossible(string paramaterName)
        {
            // Skips the name when it is null or empty, which lets the array writers emit elements
            // as bare values inside the JSON array.
            if (!string.IsNullOrEmpty(paramaterName))
                Writer.WritePropertyName(paramaterName);
        }

        public void WriteUInt(uint value, string paramaterName = "")
        {
            writeParamaterNameIfPossible(paramaterName);
            Writer.WriteValue(value);
        }

        public void WriteInt(int value, string paramaterName = "")
        {
            writeParamaterNameIfPossible(paramaterName);
            Writer.WriteValue(value);
        }

        public void WriteLong(long value, string paramaterName = "")
        {
            writeParamaterNameIfPossible(paramaterName);
            Writer.WriteValue(value);
        }

        public void WriteFloat(float value, string paramaterName = "")
        {
            writeParamaterNameIfPossible(paramaterName);
            Writer.WriteValue(value);
        }

        public void WriteDouble(double value, string paramaterName = "")
        {
            writeParamaterNameIfPossible(paramaterName);
            Writer.WriteValue(value);
        }

        public void WriteBool(bool value, string paramaterName = "")
        {
            writeParamaterNameIfPossible(paramaterName);
            Writer.WriteValue(value);
        }

        public void WriteString(string value, string paramaterName = "")
        {
            writeParamaterNameIfPossible(paramaterName);
            Writer.WriteValue(value);
        }

        public void WriteChar(char value, string paramaterName = "")
        {
            writeParamaterNameIfPossible(paramaterName);
            // A char is written as a one-character JSON string, which JsonDeserialiser turns back
            // into a char with char.Parse.
            Writer.WriteValue(value);
        }

        public void WriteByte(byte value, string paramaterName = "")
        {
            writeParamaterNameIfPossible(paramaterName);
            Writer.WriteValue(value);
        }

        public void WriteUIntArray(uint[] value, string paramaterName = "")
        {
            // Unlike the scalar writers, this writes the name even when it is empty; elements are
            // then written with string.Empty, so no names appear inside the array, which JSON does
            // not allow.
            Writer.WritePropertyName(paramaterName);
            Writer.WriteStartArray();
            // A null array throws NullReferenceException here, after the name and opening bracket
            // have been written; an empty array gives [].
            for (int i = 0; i < value.Length; i++)
            {
                WriteUInt(value[i], string.Empty);
            }
            Writer.WriteEndArray();

        }

        public void WriteIntArray(int[] value, string paramaterName = "")
        {
            Writer.WritePropertyName(paramaterName);
            Writer.WriteStartArray();
            for (int i = 0; i < value.Length; i++)
            {
                WriteInt(value[i], string.Empty);
            }
            Writer.WriteEndArray();
        }

        public void WriteLongArray(long[] value, string paramaterName = "")
        {
            Writer.WritePropertyName(paramaterName);
            Writer.WriteStartArray();
            for (int i = 0; i < value.Length; i++)
            {
                WriteLong(value[i], string.Empty);
            }
            Writer.WriteEndArray();
        }

        public void WriteFloatArray(float[] value, string paramaterName = "")
        {
            Writer.WritePropertyName(paramaterName);
            Writer.WriteStartArray();
            for (int i = 0; i < value.Length; i++)
            {
                WriteFloat(value[i], string.Empty);
            }
            Writer.WriteEndArray();
        }

        public void WriteDoubleArray(double[] value, string paramaterName = "")
        {
            Writer.WritePropertyName(paramaterName);
            Writer.WriteStartArray();
            for (int i = 0; i < value.Length; i++)
            {
                WriteDouble(value[i], string.Empty);
            }
            Writer.WriteEndArray();
        }

        public void WriteBoolArray(bool[] value, string paramaterName = "")
        {
            Writer.WritePropertyName(paramaterName);
            Writer.WriteStartArray();
            for (int i = 0; i < value.Length; i++)
            {
                WriteBool(value[i], string.Empty);
            }
            Writer.WriteEndArray();
        }

        public void WriteStringArray(string[] value, string paramaterName = "")
        {
            Writer.WritePropertyName(paramaterName);
            Writer.WriteStartArray();
            for (int i = 0; i < value.Length; i++)
            {
                WriteString(value[i], string.Empty);
            }
            Writer.WriteEndArray();
        }

        public void WriteCharArray(char[] value, string paramaterName = "")
        {
            Writer.WritePropertyName(paramaterName);
            Writer.WriteStartArray();
            for (int i = 0; i < value.Length; i++)
            {
                WriteChar(value[i], string.Empty);
            }
            Writer.WriteEndArray();
        }

        /// <summary>
        /// Stored as a string of two hex digits per byte, so [1, 23] becomes "0117".
        /// </summary>
        public void WriteByteArray(byte[] value, string paramaterName = "")
        {
            // BitConverter.ToString gives uppercase pairs joined by dashes, such as "01-17", and
            // removing the dashes leaves the two-digit form; an empty array gives an empty string.
            string hex = System.BitConverter.ToString(value).Replace("-", string.Empty);
            // Going through WriteString gives the hex text the same optional-name handling as any
            // other string.
            WriteString(hex, paramaterName);
        }
    }
}
