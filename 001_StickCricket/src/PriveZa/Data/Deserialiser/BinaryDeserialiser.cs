/*
 * Reads values back from a binary file with BinaryReader, in the exact order BinarySerialiser
 * wrote them. Parameter names are ignored, so nothing in the stream marks which value is which,
 * and reading in a different order yields wrong values or an end-of-stream exception. Each array
 * reader first reads an Int32 element count and then that many elements with the matching scalar
 * reader. Disposing the reader also closes the file stream.
 */
using System.IO;

namespace PriveZa.Data.Deserialiser
{
    public class BinaryDeserialiser : IDeserialiser
    {
        readonly BinaryReader Reader;

        public BinaryDeserialiser(FileStream fileSrream)
        {
            Reader = new BinaryReader(fileSrream);
        }

        public void Dispose()
        {
            Reader.Dispose();
        }

        /// <summary>
        /// Each scalar read consumes a fixed number of bytes (4 for uint, int and float, 8 for long
        /// and double, 1 for bool and byte), and reading past the end throws EndOfStreamException.
        /// </summary>
        public uint ReadUInt(string paramaterName = "")
        {
            return Reader.ReadUInt32();
        }

        public int ReadInt(string paramaterName = "")
        {
            return Reader.ReadInt32();
        }

        public long Readlong(string paramaterName = "")
        {
            return Reader.ReadInt64();
        }

        public float ReadFloat(string paramaterName = "")
        {
            return Reader.ReadSingle();
        }

        public double ReadDouble(string paramaterName = "")
        {
            return Reader.ReadDouble();
        }

        public bool ReadBool(string paramaterName = "")
        {
            return Reader.ReadBoolean();
        }

        /// <summary>
        /// Reads BinaryWriter's length-prefixed string format: a variable-length byte count
        /// followed by the encoded text.
        /// </summary>
        public string ReadString(string paramaterName = "")
        {
            return Reader.ReadString();
        }

        /// <summary>
        /// A char takes one or more bytes depending on the reader's encoding, which here is the
        /// BinaryReader default of UTF-8.
        /// </summary>
        public char ReadChar(string paramaterName = "")
        {
            return Reader.ReadChar();
        }

        public byte ReadByte(string paramaterName = "")
        {
            return Reader.ReadByte();
        }

        public uint[] ReadUIntArray(string paramaterName = "")
        {
            // A count of 0 returns an empty array, and a negative count makes the allocation throw
            // OverflowException.
            var length = ReadInt(string.Empty);
            var array = new uint[length];
            // For [7, 9] the stream holds a 4-byte count of 2 and then two 4-byte values, 12 bytes
            // in all.
            for (var i = 0; i < length; i++)
            {
                array[i] = ReadUInt(string.Empty);
            }
            return array;
        }

        public int[] ReadIntArray(string paramaterName = "")
        {
            var length = ReadInt(string.Empty);
            var array = new int[length];
            for (var i = 0; i < length; i++)
            {
                array[i] = ReadInt(string.Empty);
            }
            return array;
        }

        public long[] ReadlongArray(string paramaterName = "")
        {
            var length = ReadInt(string.Empty);
            var array = new long[length];
            for (var i = 0; i < length; i++)
            {
                array[i] = Readlong(string.Empty);
            }
            return array;
        }

        public float[] ReadFloatArray(string paramaterName = "")
        {
            var length = ReadInt(string.Empty);
            var array = new float[length];
            for (var i = 0; i < length; i++)
            {
                array[i] = ReadFloat(string.Empty);
            }
            return array;
        }

        public double[] ReadDoubleArray(string paramaterName = "")
        {
            var length = ReadInt(string.Empty);
            var array = new double[length];
            for (var i = 0; i < length; i++)
            {
                array[i] = ReadDouble(string.Empty);
            }
            return array;
        }

        public bool[] ReadBoolArray(string paramaterName = "")
        {
            var length = ReadInt(string.Empty);
            var array = new bool[length];
            for (var i = 0; i < length; i++)
            {
                array[i] = ReadBool(string.Empty);
            }
            return array;
        }

        public string[] ReadStringArray(string paramaterName = "")
        {
            // Each element is itself length-prefixed, so a string array is a count followed by
            // that many prefixed strings.
            var length = ReadInt(string.Empty);
            var array = new string[length];
            for (var i = 0; i < length; i++)
            {
                array[i] = ReadString(string.Empty);
            }
            return array;
        }

        public char[] ReadCharArray(string paramaterName = "")
        {
            var length = ReadInt(string.Empty);
            var array = new char[length];
            for (var i = 0; i < length; i++)
            {
                array[i] = ReadChar(string.Empty);
            }
            return array;
        }

        public byte[] ReadByteArray(string paramaterName = "")
        {
            // Reads the bytes one at a time after the count, matching
            // BinarySerialiser.WriteByteArray, which also writes them one at a time.
            var length = ReadInt(string.Empty);
            var array = new byte[length];
            for (var i = 0; i < length; i++)
            {
                array[i] = ReadByte(string.Empty);
            }
            return array;
        }
    }
}
