using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WeCantSpell.Hunspell;

namespace Common
{
    /// <summary>
    /// English (en_US) spelling through Hunspell, plus a custom dictionary of words the user added.
    /// A word is a run of ASCII letters, as formMain.boxText_MouseDown splits them.
    /// </summary>
    public class SpellChecker
    {
        /// <summary>
        /// Debian's hunspell-en-us; the .aff file is found beside it.
        /// </summary>
        private const string DictionaryPath = "/usr/share/hunspell/en_US.dic";

        private WordList wordList;
        private List<string> customWords = new List<string>();

        public SpellChecker()
        {
            try
            {
                this.wordList = WordList.CreateFromFiles( DictionaryPath );
            }
            catch ( IOException )
            {
                this.wordList = null;
            }
        }

        /// <summary>
        /// false when the dictionary could not be loaded; every word then counts as right.
        /// </summary>
        public bool IsEnabled()
        {
            return this.wordList != null;
        }

        /// <summary>
        /// Reads the custom dictionary, one word a line. Throws when the file is missing.
        /// </summary>
        public void Read( string path )
        {
            this.customWords.Clear();
            string[] lines = File.ReadAllLines( path );
            for ( int i = 0; i < lines.Length; ++i )
            {
                string word = lines[i].Trim();
                if ( word != "" && !this.customWords.Contains( word ) )
                {
                    this.customWords.Add( word );
                }
            }
        }

        /// <summary>
        /// Saves the custom dictionary, one word a line, creating its folder.
        /// </summary>
        public void Write( string path )
        {
            Directory.CreateDirectory( Path.GetDirectoryName( Path.GetFullPath( path ) ) );
            File.WriteAllLines( path, this.customWords.ToArray() );
        }

        private static bool IsLetter( char c )
        {
            return ( c >= 'a' && c <= 'z' ) || ( c >= 'A' && c <= 'Z' );
        }

        /// <summary>
        /// Gives the whole text the box's own font and colour, then underlines each misspelled word
        /// in red. The selection and caret are put back as they were.
        /// </summary>
        public void Check( RichTextBox box )
        {
            int selectionStart = box.SelectionStart;
            int selectionLength = box.SelectionLength;
            string text = box.Text;
            Font marked = new Font( box.Font, FontStyle.Underline );

            box.SelectAll();
            box.SelectionFont = box.Font;
            box.SelectionColor = box.ForeColor;

            int start = 0;
            while ( start < text.Length )
            {
                int end = start;
                while ( end < text.Length && IsLetter( text[end] ) )
                {
                    ++end;
                }
                if ( end > start && !this.Check( text.Substring( start, end - start ) ) )
                {
                    box.Select( start, end - start );
                    box.SelectionFont = marked;
                    box.SelectionColor = Color.Red;
                }
                start = end + 1;
            }

            box.Select( selectionStart, selectionLength );
        }

        /// <summary>
        /// true for a word of the dictionary or of the custom dictionary.
        /// </summary>
        public bool Check( string word )
        {
            return this.wordList == null || this.customWords.Contains( word ) || this.wordList.Check( word );
        }

        public List<string> GetSuggestions( string word )
        {
            return new List<string>( this.wordList.Suggest( word ) );
        }

        public void AddToDictionary( string word )
        {
            if ( !this.customWords.Contains( word ) )
            {
                this.customWords.Add( word );
            }
        }

        /// <summary>
        /// A copy of the custom words, in the order they were added.
        /// </summary>
        public List<string> GetCustomDictionary()
        {
            return new List<string>( this.customWords );
        }

        public void RemoveFromDictionary( List<string> words )
        {
            for ( int i = 0; i < words.Count; ++i )
            {
                this.customWords.Remove( words[i] );
            }
        }
    }
}
