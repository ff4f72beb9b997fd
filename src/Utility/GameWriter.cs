/*
 * Wraps a BinaryWriter over the caller's stream; the length-prefixed string layouts match
 * GameReader's.
 */
using System.IO;
using System.Text;

namespace Utility
{
    /// <summary>
    /// Writes what GameReader reads, in the same little-endian layout and string encodings.
    /// </summary>
    public class GameWriter
    {
        private BinaryWriter writer;

        public GameWriter( Stream stream )
        {
            this.writer = new BinaryWriter( stream );
        }

        public void WriteMagic( char a, char b, char c, char d )
        {
            // Each char is cut to its low byte, which is what ReadMagic compares.
            this.writer.Write( new byte[] { (byte)a, (byte)b, (byte)c, (byte)d } );
        }

        public void WriteInt32( int value )
        {
            this.writer.Write( value );
        }

        public void WriteUInt32( uint value )
        {
            this.writer.Write( value );
        }

        public void WriteString( string text )
        {
            // Code page 28591 is Latin-1, one byte per character, so the byte count written equals
            // the character count.
            byte[] bytes = Encoding.GetEncoding( 28591 ).GetBytes( text );
            this.writer.Write( bytes.Length );
            this.writer.Write( bytes );
        }

        public void WriteWString( string text )
        {
            // The prefix counts characters, not bytes; ReadWString reads twice that many bytes.
            this.writer.Write( text.Length );
            this.writer.Write( Encoding.Unicode.GetBytes( text ) );
        }

        public uint Tell()
        {
            return (uint)this.writer.BaseStream.Position;
        }

        public void Seek( uint position )
        {
            this.writer.BaseStream.Position = position;
        }
    }
}
