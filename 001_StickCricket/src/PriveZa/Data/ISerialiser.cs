/*
 * Writes typed values and arrays into saved data. It is IDisposable, so the caller ends a write by
 * disposing it. It matches IDeserialiser type for type, and IDataModel uses the pair to save and
 * load itself.
 */
using System;

namespace PriveZa.Data
{
    public interface ISerialiser : IDisposable
    {
        /// <summary>
        /// The value comes first, and the optional paramaterName follows, empty by default.
        /// </summary>
        void WriteUInt( uint value, string paramaterName = "" );
        void WriteInt( int value, string paramaterName = "" );
        void WriteLong( long value, string paramaterName = "" );
        void WriteFloat( float value, string paramaterName = "" );
        void WriteDouble( double value, string paramaterName = "" );
        void WriteBool( bool value, string paramaterName = "" );
        void WriteString( string value, string paramaterName = "" );
        void WriteChar( char value, string paramaterName = "" );
        void WriteByte( byte value, string paramaterName = "" );
        
        /// <summary>
        /// The array writers cover the same nine types as the scalar writers and pair with the
        /// array readers.
        /// </summary>
        void WriteUIntArray( uint[] value, string paramaterName = "" );
        void WriteIntArray( int[] value, string paramaterName = "" );
        void WriteLongArray( long[] value, string paramaterName = "" );
        void WriteFloatArray( float[] value, string paramaterName = "" );
        void WriteDoubleArray( double[] value, string paramaterName = "" );
        void WriteBoolArray( bool[] value, string paramaterName = "" );
        void WriteStringArray( string[] value, string paramaterName = "" );
        void WriteCharArray( char[] value, string paramaterName = "" );
        void WriteByteArray( byte[] value, string paramaterName = "" );
    }
}
