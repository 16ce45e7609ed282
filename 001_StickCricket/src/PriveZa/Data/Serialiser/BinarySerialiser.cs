/*
 * Writes values to a file stream with BinaryWriter, in the exact order called, for
 * BinaryDeserialiser to read back in that same order. Parameter names are ignored, so the byte
 * stream carries only the values themselves. Each array writer writes an Int32 element count
 * followed by every element through the matching scalar writer. Disposing the writer flushes it
 * and closes the file stream.
 */
using System.IO;

namespace PriveZa.Data.Serialiser
{
    public class BinarySerialiser : ISerialiser
    {
        BinaryWriter Writer;

        public BinarySerialiser(FileStream fileStream)
        {
            Writer = new BinaryWriter(fileStream);
        }

        public void Dispose()
        {
            Writer.Dispose();
        }

        /// <summary>
        /// These are fixed-size little-endian writes: 4 bytes for uint, int and float, 8 for long
        /// and double, and 1 for bool and byte.
        /// </summary>
        public void WriteUInt(uint value, string paramaterName = "")
        {
            Writer.Write(value);
        }

        public void WriteInt(int value, string paramaterName = "")
        {
            Writer.Write(value);
        }

        public void WriteLong(long value, string paramaterName = "")
        {
            Writer.Write(value);
        }

        public void WriteFloat(float value, string paramaterName = "")
        {
            Writer.Write(value);
        }

        public void WriteDouble(double value, string paramaterName = "")
        {
            Writer.Write(value);
        }

        public void WriteBool(bool value, string paramaterName = "")
        {
            Writer.Write(value);
        }

        /// <summary>
        /// BinaryWriter puts the byte length before the encoded text and throws
        /// ArgumentNullException for a null string.
        /// </summary>
        public void WriteString(string value, string paramaterName = "")
        {
            Writer.Write(value);
        }

        /// <summary>
        /// The char is written as its UTF-8 bytes, one to three for a single char, which
        /// BinaryDeserialiser decodes with the same default encoding.
        /// </summary>
        public void WriteChar(char value, string paramaterName = "")
        {
            Writer.Write(value);
        }

        public void WriteByte(byte value, string paramaterName = "")
        {
            Writer.Write(value);
        }

        public void WriteUIntArray(uint[] value, string paramaterName = "")
        {
            // Reading a null array's Length throws NullReferenceException before anything is
            // written; for [7, 9] this writes count 2 and then the two values, 12 bytes in all.
            WriteInt(value.Length, string.Empty);
            for (int i = 0; i < value.Length; i++)
            {
                WriteUInt(value[i], string.Empty);
            }
        }

        public void WriteIntArray(int[] value, string paramaterName = "")
        {
            WriteInt(value.Length, string.Empty);
            for (int i = 0; i < value.Length; i++)
            {
                WriteInt(value[i], string.Empty);
            }
        }

        public void WriteLongArray(long[] value, string paramaterName = "")
        {
            // Each long takes 8 bytes, so n elements take 4 + 8n bytes.
            WriteInt(value.Length, string.Empty);
            for (int i = 0; i < value.Length; i++)
            {
                WriteLong(value[i], string.Empty);
            }
        }

        public void WriteFloatArray(float[] value, string paramaterName = "")
        {
            WriteInt(value.Length, string.Empty);
            for (int i = 0; i < value.Length; i++)
            {
                WriteFloat(value[i], string.Empty);
            }
        }

        public void WriteDoubleArray(double[] value, string paramaterName = "")
        {
            WriteInt(value.Length, string.Empty);
            for (int i = 0; i < value.Length; i++)
            {
                WriteDouble(value[i], string.Empty);
            }
        }

        public void WriteBoolArray(bool[] value, string paramaterName = "")
        {
            WriteInt(value.Length, string.Empty);
            for (int i = 0; i < value.Length; i++)
            {
                WriteBool(value[i], string.Empty);
            }
        }

        public void WriteStringArray(string[] value, string paramaterName = "")
        {
            // A null element reaches WriteString and throws there, after the count and any earlier
            // elements have already been written.
            WriteInt(value.Length, string.Empty);
            for (int i = 0; i < value.Length; i++)
            {
                WriteString(value[i], string.Empty);
            }
        }

        public void WriteCharArray(char[] value, string paramaterName = "")
        {
            WriteInt(value.Length, string.Empty);
            for (int i = 0; i < value.Length; i++)
            {
                WriteChar(value[i], string.Empty);
            }
        }

        public void WriteByteArray(byte[] value, string paramaterName = "")
        {
            // Writes the bytes one call at a time after the count, so an array of n bytes takes 4
            // + n bytes.
            WriteInt(value.Length, string.Empty);
            for (int i = 0; i < value.Length; i++)
            {
                WriteByte(value[i], string.Empty);
            }
        }
    }
}
