/*
 * Reads typed values and arrays back from saved data. It is IDisposable, so a using block can end
 * the read.
 */
using System;

namespace PriveZa.Data
{
    public interface IDeserialiser : IDisposable
    {
        /// <summary>
        /// Each reader takes an optional paramaterName that defaults to an empty string, so values
        /// can be read without naming them.
        /// </summary>
        uint ReadUInt( string paramaterName = "" );
        int ReadInt( string paramaterName = "" );
        /// <summary>
        /// The name spells long in lower case, unlike WriteLong on ISerialiser, and callers must
        /// match it exactly.
        /// </summary>
        long Readlong( string paramaterName = "" );
        float ReadFloat( string paramaterName = "" );
        double ReadDouble( string paramaterName = "" );
        bool ReadBool( string paramaterName = "" );
        string ReadString( string paramaterName = "" );
        char ReadChar( string paramaterName = "" );
        byte ReadByte( string paramaterName = "" );
        
        /// <summary>
        /// The array readers match the scalar readers one for one, across the same nine types.
        /// </summary>
        uint[] ReadUIntArray( string paramaterName = "" );
        int[] ReadIntArray( string paramaterName = "" );
        long[] ReadlongArray( string paramaterName = "" );
        float[] ReadFloatArray( string paramaterName = "" );
        double[] ReadDoubleArray( string paramaterName = "" );
        bool[] ReadBoolArray( string paramaterName = "" );
        string[] ReadStringArray( string paramaterName = "" );
        char[] ReadCharArray( string paramaterName = "" );
        byte[] ReadByteArray( string paramaterName = "" );
    }
}
