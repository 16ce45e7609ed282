/*
 * Reads typed values back out of a byte payload through one LiteNetLib NetDataReader, whose read
 * position advances with every Get call. Values come out only in the order and types they were
 * written, so a sequence of Get calls has to mirror the PayloadWriter calls that built the
 * payload. Most methods pass straight through to the reader. String arrays use their own layout,
 * an int count followed by that many strings, matching PayloadWriter.PutArray(string[]).
 */
using System;
using System.Diagnostics.CodeAnalysis;
using LiteNetLib.Utils;

namespace Tech.Networking
{
    [ExcludeFromCodeCoverage]
    public class PayloadReader
    {
        /// <summary>
        /// The reader's position into the source bytes is the only state, and it only moves
        /// forward.
        /// </summary>
        private readonly NetDataReader Reader;

        public PayloadReader(byte[] source)
        {
            Reader = new NetDataReader(source);
        }

        public bool GetBool()
        {
            return Reader.GetBool();
        }

        public char GetChar()
        {
            return Reader.GetChar();
        }

        public string GetString()
        {
            return Reader.GetString();
        }

        public short GetShort()
        {
            return Reader.GetShort();
        }

        public ushort GetUShort()
        {
            return Reader.GetUShort();
        }

        public int GetInt()
        {
            return Reader.GetInt();
        }

        public uint GetUInt()
        {
            return Reader.GetUInt();
        }

        public float GetFloat()
        {
            return Reader.GetFloat();
        }

        public double GetDouble()
        {
            return Reader.GetDouble();
        }

        public byte GetByte()
        {
            return Reader.GetByte();
        }

        public bool[] GetBoolArray() => Reader.GetBoolArray();

        public string[] GetStringArray()
        {
            int length = Reader.GetInt();
            // The count is checked against the bytes left before the array is allocated, so a bad
            // count fails at once. For example, a count of 500 with 40 bytes remaining throws
            // instead of allocating 500 slots, and a negative count also throws.
            if (length < 0 || length > Reader.AvailableBytes)
            {
                throw new ArgumentOutOfRangeException(nameof(length), length,
                    "String array length does not fit in the remaining payload.");
            }

            var result = new string[length];
            for (int i = 0; i < length; i++)
            {
                result[i] = Reader.GetString();
            }

            return result;
        }

        public short[] GetShortArray() => Reader.GetShortArray();

        public ushort[] GetUShortArray() => Reader.GetUShortArray();

        public int[] GetIntArray() => Reader.GetIntArray();

        public uint[] GetUIntArray() => Reader.GetUIntArray();

        public float[] GetFloatArray() => Reader.GetFloatArray();

        public double[] GetDoubleArray() => Reader.GetDoubleArray();

        public byte[] GetByteArray() => Reader.GetBytesWithLength();
    }
}
