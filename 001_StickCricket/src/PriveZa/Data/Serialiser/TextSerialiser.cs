/*
 * Writes values as plain text, one per line, to a StreamWriter opened over the FileStream passed
 * in. Each scalar writer hands its value straight to WriteLine. Each array writer first writes the
 * element count with WriteInt and then writes every element through the matching scalar writer, so
 * a reader must take the count line before the element lines. Nothing is flushed explicitly, so
 * the text reaches the file through the StreamWriter's own buffering and Dispose.
 */
namespace PriveZa.Data.Serialiser
{
    using System.IO;

    public class TextSerialiser : ISerialiser
    {
        /// <summary>
        /// Owned by this serialiser: disposing it in Dispose also closes the FileStream it wraps,
        /// so the caller should not use that stream afterwards.
        /// </summary>
        private readonly StreamWriter Writer;

        public TextSerialiser(FileStream fileStream)
        {
            // With no encoding given, StreamWriter writes UTF-8 without a byte order mark.
            this.Writer = new StreamWriter(fileStream);
        }

        public void Dispose()
        {
            // Call this once all writes are done; disposing the writer flushes any buffered text
            // to the file.
            this.Writer.Dispose();
        }

        /// <summary>
        ///     <para>unsigned 32 bit integer.</para>
        /// </summary>
        public void WriteUInt(uint value, string paramaterName = "")
        {
            this.Writer.WriteLine(value);
        }

        /// <summary>
        ///     <para>signed 32 bit integer.</para>
        /// </summary>
        public void WriteInt(int value, string paramaterName = "")
        {
            this.Writer.WriteLine(value);
        }

        /// <summary>
        ///     <para>signed 64 bit integer.</para>
        /// </summary>
        public void WriteLong(long value, string paramaterName = "")
        {
            this.Writer.WriteLine(value);
        }

        /// <summary>
        ///     <para>signed 32 bit floating point.</para>
        /// </summary>
        public void WriteFloat(float value, string paramaterName = "")
        {
            // StreamWriter formats floats and doubles with the current culture, so the decimal
            // separator can differ between machines, for example 1.5 or 1,5.
            this.Writer.WriteLine(value);
        }

        /// <summary>
        ///     <para>signed 64 bit floating point.</para>
        /// </summary>
        public void WriteDouble(double value, string paramaterName = "")
        {
            this.Writer.WriteLine(value);
        }

        /// <summary>
        ///     <para>Simple 8 bit bool. (either true or false)</para>
        /// </summary>
        public void WriteBool(bool value, string paramaterName = "")
        {
            // Writes the text True or False, not 1 or 0.
            this.Writer.WriteLine(value);
        }

        /// <summary>
        ///     <para>Pretty self explanatory. Use UTF-8</para>
        /// </summary>
        public void WriteString(string value, string paramaterName = "")
        {
            this.Writer.WriteLine(value);
        }

        /// <summary>
        ///     <para>Utf-16 character.</para>
        /// </summary>
        public void WriteChar(char value, string paramaterName = "")
        {
            // Writes the single character followed by the line terminator.
            this.Writer.WriteLine(value);
        }

        /// <summary>
        ///     <para>unsigned 8 bit integer.</para>
        /// </summary>
        public void WriteByte(byte value, string paramaterName = "")
        {
            this.Writer.WriteLine(value);
        }

        public void WriteUIntArray(uint[] value, string paramaterName = "")
        {
            this.WriteInt(value.Length);
            for (var i = 0; i < value.Length; i++) this.WriteUInt(value[i]);
        }

        public void WriteIntArray(int[] value, string paramaterName = "")
        {
            this.WriteInt(value.Length);
            for (var i = 0; i < value.Length; i++) this.WriteInt(value[i]);
        }

        public void WriteLongArray(long[] value, string paramaterName = "")
        {
            this.WriteInt(value.Length);
            for (var i = 0; i < value.Length; i++) this.WriteLong(value[i]);
        }

        public void WriteFloatArray(float[] value, string paramaterName = "")
        {
            this.WriteInt(value.Length);
            for (var i = 0; i < value.Length; i++) this.WriteFloat(value[i]);
        }

        public void WriteDoubleArray(double[] value, string paramaterName = "")
        {
            this.WriteInt(value.Length);
            for (var i = 0; i < value.Length; i++) this.WriteDouble(value[i]);
        }

        public void WriteBoolArray(bool[] value, string paramaterName = "")
        {
            this.WriteInt(value.Length);
            for (var i = 0; i < value.Length; i++) this.WriteBool(value[i]);
        }

        /// <summary>
        /// Each string goes through WriteString, so a null element is written as an empty line.
        /// </summary>
        public void WriteStringArray(string[] value, string paramaterName = "")
        {
            this.WriteInt(value.Length);
            for (var i = 0; i < value.Length; i++) this.WriteString(value[i]);
        }

        public void WriteCharArray(char[] value, string paramaterName = "")
        {
            this.WriteInt(value.Length);
            for (var i = 0; i < value.Length; i++) this.WriteChar(value[i]);
        }

        public void WriteByteArray(byte[] value, string paramaterName = "")
        {
            this.WriteInt(value.Length);
            for (var i = 0; i < value.Length; i++) this.WriteByte(value[i]);
        }
    }
}
