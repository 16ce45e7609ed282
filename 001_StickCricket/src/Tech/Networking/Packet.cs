/*
 * Serialises network packets as a four-byte ID followed by the payload, and parses them back.
 * NetworkMessage pairs a parsed packet with the end point it came from. PacketException carries
 * the raw bytes and sender of a packet that failed, and appends a hex dump of those bytes to its
 * message.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Tech.Networking
{
    public struct NetworkMessage
    {
        public System.Net.IPEndPoint Sender;
        public Packet Packet;
        
        public NetworkMessage( System.Net.IPEndPoint sender, Packet packet )
        {
            Sender = sender;
            Packet = packet;
        }
    }

    public class Packet
    {
        public readonly uint PacketID;
        public byte[] Payload { get; protected set; }

        public Packet( uint packetID )
        {
            PacketID = packetID;
            Payload = new byte[0];
        }

        public Packet( byte[] bytes )
        {
            int readOffset = 0;
            
            // Needs at least four bytes, or BitConverter throws. The ID is read in the machine's
            // byte order, matching GetBytes.
            PacketID = BitConverter.ToUInt32( bytes, readOffset );
            readOffset += sizeof(uint);
            
            // Everything after the ID is the payload, so a four-byte input gives an empty payload.
            Payload = bytes.Skip( readOffset ).ToArray();
        }

        public byte[] GetBytes()
        {
            int packetIdSize = sizeof(uint);
            int payLoadSize = Payload.Length;
            // An ID with a three-byte payload serialises to seven bytes: four for the ID, then the
            // payload.
            byte[] serializedPacket = new byte[ packetIdSize + payLoadSize];
            
            int writingIndex = 0;
            
            BitConverter.GetBytes( PacketID ).CopyTo( serializedPacket, writingIndex );
            writingIndex += packetIdSize;
            
            Payload.CopyTo( serializedPacket, writingIndex );
            writingIndex += payLoadSize;
            
            return serializedPacket;
        }
        
        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            return string.Format("[Packet: id = {0}, payload size = {1}]", PacketID, Payload.Length);
        }
    }
    
    public class PacketException : Exception
    {
        public readonly byte[] RawPacketBytes;
        public readonly System.Net.IPEndPoint Sender;

        public PacketException( byte[] rawPacketBytes, System.Net.IPEndPoint sender, string message, Exception innerException )
            : base( message, innerException )
        {
            RawPacketBytes = rawPacketBytes;
            Sender = sender;
        }
        
        public override string Message
        {
            get
            {
                return base.Message + "\nRawBytes:\n" + getReadablePacketBytes() + "\nSender:\n" + Sender;
            }
        }

        private string getReadablePacketBytes()
        {
            string readablePacketBytes = string.Empty;
            int byteCountForLine = 0;
            int maxBytesPerLine = 16;
            
            // Prints sixteen bytes per line with an extra space after the eighth. Each byte is two
            // hex digits, so 0x0A prints as 0A.
            for( int i = 0; i < RawPacketBytes.Length; ++i )
            {
                if( byteCountForLine == 8 )
                {
                    readablePacketBytes += " ";
                }

                if( byteCountForLine >= maxBytesPerLine )
                {
                    // Set to 1, not 0, because the byte about to be written is the first one on
                    // the new line.
                    byteCountForLine = 1;
                    readablePacketBytes += "\n";
                }
                else
                {
                    ++byteCountForLine;
                }
                
                byte byteForConversion = RawPacketBytes[i];
                if( byteForConversion < 16 )
                {
                    readablePacketBytes += "0";
                }

                readablePacketBytes += byteForConversion.ToString("X") + " ";
            }

            return readablePacketBytes;
        }
    }
}
