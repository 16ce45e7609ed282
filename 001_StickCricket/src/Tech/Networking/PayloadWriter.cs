/*
 * Builds a byte payload by appending each Put or PutArray value, in call order, to one
 * NetDataWriter owned by the instance. GetPayload returns a copy of everything written so far and
 * does not clear the writer. Further Puts therefore extend the same buffer, and a later GetPayload
 * includes the earlier bytes as well. A reader must consume the fields in the same order, using
 * the matching PayloadReader methods.
 */
using System.Diagnostics.CodeAnalysis;
using LiteNetLib.Utils;

namespace Tech.Networking
{
    [ExcludeFromCodeCoverage]
    public class PayloadWriter
    {
        private readonly NetDataWriter Writer = new NetDataWriter();

        public void Put(bool value)
        {
            Writer.Put(value);
        }

        public void Put(char value)
        {
            Writer.Put(value);
        }

        public void Put(string value)
        {
            Writer.Put(value);
        }

        public void Put(short value)
        {
            Writer.Put(value);
        }

        public void Put(ushort value)
        {
            Writer.Put(value);
        }

        public void Put(int value)
        {
            Writer.Put(value);
        }

        public void Put(uint value)
        {
            Writer.Put(value);
        }

        public void Put(float value)
        {
            Writer.Put(value);
        }

        public void Put(double value)
        {
            Writer.Put(value);
        }

        public void Put(byte value)
        {
            Writer.Put(value);
        }

        public void PutArray(bool[] value)
        {
            Writer.PutArray(value);
        }

        public void PutArray(string[] value)
        {
            // Writes the count as an int and then each string, the exact layout
            // PayloadReader.GetStringArray expects; a null array throws here at value.Length.
            Writer.Put(value.Length);
            for (int i = 0; i < value.Length; i++)
            {
                Writer.Put(value[i]);
            }
        }

        public void PutArray(short[] value)
        {
            Writer.PutArray(value);
        }

        public void PutArray(ushort[] value)
        {
            Writer.PutArray(value);
        }

        public void PutArray(int[] value)
        {
            Writer.PutArray(value);
        }

        public void PutArray(uint[] value)
        {
            Writer.PutArray(value);
        }

        public void PutArray(float[] value)
        {
            Writer.PutArray(value);
        }

        public void PutArray(double[] value)
        {
            Writer.PutArray(value);
        }

        public void PutArray(byte[] value)
        {
            // Written with a length prefix, which PayloadReader.GetByteArray reads back through
            // GetBytesWithLength.
            Writer.PutBytesWithLength(value);
        }

        public byte[] GetPayload()
        {
            return Writer.CopyData();
        }
    }
}
