/*
 * Reads values from a text file that holds one value per line, taking lines strictly in the order
 * the values were written; parameter names are ignored. Each scalar reader parses one line with
 * the type's Parse method. Each array reader first reads a line holding the element count and then
 * one line per element. Disposing the reader also closes the file stream.
 */
using System.IO;

namespace PriveZa.Data.Deserialiser
{
    public class TextDeserialiser : IDeserialiser
    {

        readonly StreamReader Reader;

        public TextDeserialiser(FileStream fileStream)
        {
            Reader = new StreamReader(fileStream);
        }

        public void Dispose()
        {
            Reader.Dispose();
        }

        /// <summary>
        /// At end of file ReadLine returns null, and each Parse call then throws
        /// ArgumentNullException, while ReadString just returns null.
        /// </summary>
        public bool ReadBool(string paramaterName = "")
        {
            return bool.Parse(Reader.ReadLine());
        }

        /// <summary>
        /// A byte is one decimal number per line from 0 to 255; a value outside that range throws
        /// OverflowException.
        /// </summary>
        public byte ReadByte(string paramaterName = "")
        {
            return byte.Parse(Reader.ReadLine());
        }

        public char ReadChar(string paramaterName = "")
        {
            // The line must hold exactly one character; an empty line or a longer one throws
            // FormatException.
            return char.Parse(Reader.ReadLine());
        }

        public double ReadDouble(string paramaterName = "")
        {
            // Number parsing uses the current thread culture, so the expected decimal separator
            // depends on the device settings.
            return double.Parse(Reader.ReadLine());
        }

        public float ReadFloat(string paramaterName = "")
        {
            return float.Parse(Reader.ReadLine());
        }

        public int ReadInt(string paramaterName = "")
        {
            // int.Parse allows surrounding spaces, but any other text on the line throws
            // FormatException.
            return int.Parse(Reader.ReadLine());
        }

        public long Readlong(string paramaterName = "")
        {
            return long.Parse(Reader.ReadLine());
        }

        public string ReadString(string paramaterName = "")
        {
            // Returns the line without its line break, so a string that itself contains a line
            // break would be split, and the rest would be read as the next value.
            return Reader.ReadLine();
        }

        public uint ReadUInt(string paramaterName = "")
        {
            return uint.Parse(Reader.ReadLine());
        }

        public uint[] ReadUIntArray(string paramaterName = "")
        {
            // For [7, 9] the file holds three lines, "2", "7" and "9"; a count of 0 reads no more
            // lines, and a negative count throws OverflowException during allocation.
            var length = ReadInt(string.Empty);
            var array = new uint[length];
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
            var length = ReadInt(string.Empty);
            var array = new string[length];
            for (var i = 0; i < length; i++)
            {
                // Each string element takes one line, so the count line tells how many lines
                // follow.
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
