using System.IO;
using System.Text;

namespace Utility
{
    /// <summary>
    /// Reads the little-endian game file layouts. Strings are an Int32 length followed by the
    /// characters: String is one Latin-1 byte a character, WString two UTF-16LE bytes a character,
    /// and UnicodeString (older localization blocks) UTF-8 bytes, its length counted in bytes.
    /// </summary>
    public class GameReader
    {
        private BinaryReader reader;

        /// <summary>
        /// The whole file is read into memory, so no handle stays open. A missing file leaves the
        /// reader closed.
        /// </summary>
        public GameReader( string path )
        {
            if ( File.Exists( path ) )
            {
                this.reader = new BinaryReader( new MemoryStream( File.ReadAllBytes( path ) ) );
            }
        }

        /// <summary>
        /// Reading starts at the stream's beginning whatever its position.
        /// </summary>
        public GameReader( Stream stream )
        {
            this.reader = new BinaryReader( stream );
            this.Reset();
        }

        public bool IsOpen()
        {
            return this.reader != null;
        }

        public void Reset()
        {
            this.reader.BaseStream.Position = 0;
        }

        /// <summary>
        /// Reads four bytes and tells whether they are the given characters.
        /// </summary>
        public bool ReadMagic( char a, char b, char c, char d )
        {
            byte[] magic = this.reader.ReadBytes( 4 );
            return magic.Length == 4 && magic[0] == a && magic[1] == b && magic[2] == c && magic[3] == d;
        }

        public int ReadInt32()
        {
            return this.reader.ReadInt32();
        }

        public uint ReadUInt32()
        {
            return this.reader.ReadUInt32();
        }

        public string ReadString()
        {
            int length = this.reader.ReadInt32();
            return Encoding.GetEncoding( 28591 ).GetString( this.ReadBytes( length ) );
        }

        public string ReadWString()
        {
            int length = this.reader.ReadInt32();
            return Encoding.Unicode.GetString( this.ReadBytes( length * 2 ) );
        }

        public string ReadUnicodeString()
        {
            int length = this.reader.ReadInt32();
            return Encoding.UTF8.GetString( this.ReadBytes( length ) );
        }

        /// <summary>
        /// A length beyond the end of the data is an error, not a short string.
        /// </summary>
        private byte[] ReadBytes( int count )
        {
            if ( count < 0 || count > this.reader.BaseStream.Length - this.reader.BaseStream.Position )
            {
                throw new EndOfStreamException();
            }
            return this.reader.ReadBytes( count );
        }
    }
}
