/*
 * Reads values back from a single JSON object written by JsonSerialiser and checks as it goes that
 * each token is the one expected. The constructor consumes the opening brace and Dispose consumes
 * the closing one, so every value in between must be read, in order, before disposing. Scalar
 * reads go through validateProperty, which moves past a property name that must equal the
 * requested name and stops on its value. Arrays go through readArray, and byte arrays come back
 * from a hex string. Any unexpected token or name raises InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace PriveZa.Data.Deserialiser
{
    public class JsonDeserialiser : IDeserialiser
    {
        readonly StreamReader StreamReader;
        readonly JsonTextReader Reader;

        public JsonDeserialiser(Stream stream)
        {
            StreamReader = new StreamReader(stream);
            Reader = new JsonTextReader(StreamReader);
            // Keeps date-like strings as strings; otherwise the reader would return a DateTime and
            // the string cast in stringParser would throw.
            Reader.DateParseHandling = DateParseHandling.None;

            Reader.Read();
            validateData(JsonToken.StartObject, null);
        }

        public void Dispose()
        {
            // Throws if any property is left unread, because the next token would then be a
            // property name rather than the end of the object.
            Reader.Read();
            validateData(JsonToken.EndObject, null);

            Reader.Close();
            StreamReader.Dispose();
        }

        void validateData(JsonToken token, object expectedValue)
        {
            var IsValid = true;
            IsValid &= Reader.TokenType == token;
            // Compares through ToString, so a boxed number or name matches its expected value by
            // text; null on both sides counts as equal, which is how the start, end and array
            // tokens pass.
            IsValid &= Reader.Value?.ToString() == expectedValue?.ToString();

            if (!IsValid)
            {
                var Message = $"Data does not match. Actual Token:{Reader.TokenType}, Actual Value:{Reader.Value}. Expected Token:{token}, Expected Value:{expectedValue}";
                throw new InvalidOperationException(Message);
            }
        }

        /// <summary>
        /// When readNextLine is true, this leaves Reader on the value token, where every scalar
        /// Read method then takes Reader.Value from; with false it stays on the property name.
        /// </summary>
        void validateProperty(string paramaterName, bool readNextLine = true)
        {
            Reader.Read();
            validateData(JsonToken.PropertyName, paramaterName);
            if (readNextLine)
                Reader.Read();
        }

        void validateStartOfArray(string paramaterName)
        {
            Reader.Read();
            validateData(JsonToken.PropertyName, paramaterName);

            // Leaves Reader on the StartArray token, so readArray's first Read moves onto the
            // first element.
            Reader.Read();
            validateData(JsonToken.StartArray, null);
        }

        public uint ReadUInt(string paramaterName = "")
        {
            validateProperty(paramaterName);
            return uintParser(Reader.Value);
        }

        public int ReadInt(string paramaterName = "")
        {
            validateProperty(paramaterName);
            return intParser(Reader.Value);
        }

        public long Readlong(string paramaterName = "")
        {
            validateProperty(paramaterName);
            return longParser(Reader.Value);
        }

        public float ReadFloat(string paramaterName = "")
        {
            validateProperty(paramaterName);
            return floatParser(Reader.Value);
        }

        public double ReadDouble(string paramaterName = "")
        {
            validateProperty(paramaterName);
            return doubleParser(Reader.Value);
        }

        public bool ReadBool(string paramaterName = "")
        {
            validateProperty(paramaterName);
            return boolParser(Reader.Value);
        }

        public string ReadString(string paramaterName = "")
        {
            validateProperty(paramaterName);
            return stringParser(Reader.Value);
        }

        public char ReadChar(string paramaterName = "")
        {
            validateProperty(paramaterName);
            return charParser(Reader.Value);
        }

        public byte ReadByte(string paramaterName = "")
        {
            validateProperty(paramaterName);
            return byteParser(Reader.Value);
        }

        T[] readArray<T>(string arrayName, Func<object, T> parser)
        {
            validateStartOfArray(arrayName);

            var
            list = new List<T>();
            // For [1, 2] the loop reads 1 and 2, then reads EndArray and breaks; for [] the first
            // Read already gives EndArray, and an empty array is returned.
            while (Reader.TokenType != JsonToken.EndArray)
            {
                Reader.Read();
                if (Reader.TokenType == JsonToken.EndArray)
                    break;

                list.Add(parser(Reader.Value));
            }
            return list.ToArray();
        }

        public uint[] ReadUIntArray(string paramaterName = "")
        {
            return readArray(paramaterName, uintParser);
        }

        public int[] ReadIntArray(string paramaterName = "")
        {
            return readArray(paramaterName, intParser);
        }

        public long[] ReadlongArray(string paramaterName = "")
        {
            return readArray(paramaterName, longParser);
        }

        public float[] ReadFloatArray(string paramaterName = "")
        {
            return readArray(paramaterName, floatParser);
        }

        public double[] ReadDoubleArray(string paramaterName = "")
        {
            return readArray(paramaterName, doubleParser);
        }

        public bool[] ReadBoolArray(string paramaterName = "")
        {
            return readArray(paramaterName, boolParser);
        }

        public string[] ReadStringArray(string paramaterName = "")
        {
            return readArray(paramaterName, stringParser);
        }

        public char[] ReadCharArray(string paramaterName = "")
        {
            return readArray(paramaterName, charParser);
        }

        /// <summary>
        /// Matches the serialiser, which writes two hex digits per byte.
        /// </summary>
        public byte[] ReadByteArray(string paramaterName = "")
        {
            var hex = ReadString(paramaterName);

            // Integer division drops an odd trailing digit, so "0117" gives two bytes, 1 and 23,
            // while "011" gives one byte.
            var array = new byte[hex.Length / 2];
            for (int i = 0; i < array.Length; i++)
            {
                // Convert.ToByte with base 16 accepts upper or lower case hex digits and throws
                // FormatException on any other character.
                array[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }

            return array;
        }

        uint uintParser(object value)
        {
            // JsonTextReader returns integers as a boxed long and decimals as a double, so each
            // parser goes through text: a stored 5 becomes "5" and int.Parse returns 5, while a
            // value outside the target type's range throws OverflowException.
            return uint.Parse(value.ToString());
        }

        int intParser(object value)
        {
            return int.Parse(value.ToString());
        }

        long longParser(object value)
        {
            return long.Parse(value.ToString());
        }

        float floatParser(object value)
        {
            return float.Parse(value.ToString());
        }

        double doubleParser(object value)
        {
            return double.Parse(value.ToString());
        }

        bool boolParser(object value)
        {
            // A JSON true is a boxed bool whose text is "True", which bool.Parse accepts.
            return bool.Parse(value.ToString());
        }

        string stringParser(object value)
        {
            return (string)Reader.Value;
        }

        char charParser(object value)
        {
            // JsonSerialiser writes a char as a one-character string; char.Parse throws unless the
            // text is exactly one character long.
            return char.Parse(value.ToString());
        }

        byte byteParser(object value)
        {
            return byte.Parse(value.ToString());
        }
    }
}
