/*
 * Keeps the file's lines in memory in their original order and answers reads by scanning them,
 * while writes edit that list in place and rewrite the whole file. Find is the shared lookup: the
 * Read methods return their default when it finds no key, and Write uses the header index it
 * reports to choose where a new key goes. Section and key names match ignoring case and
 * surrounding spaces.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Common
{
    /// <summary>
    /// A plain INI text file: [Section] lines followed by key=value lines. It is read when made,
    /// and every Write saves it at once.
    /// </summary>
    public class IniFile
    {
        private string path;
        private List<string> lines = new List<string>();

        public IniFile( string filePath )
        {
            this.path = filePath;
            if ( File.Exists( filePath ) )
            {
                this.lines.AddRange( File.ReadAllLines( filePath ) );
            }
        }

        /// <summary>
        /// Index of the key's line in the section, or -1. section gets the index of the section's
        /// header, or -1.
        /// </summary>
        private int Find( string section, string key, out int sectionLine )
        {
            sectionLine = -1;
            for ( int i = 0; i < this.lines.Count; ++i )
            {
                string line = this.lines[i].Trim();
                if ( line.StartsWith( "[" ) && line.EndsWith( "]" ) )
                {
                    // Only the first header naming the section counts: the scan stops at the next
                    // header, so keys under a repeated [Section] later in the file are never
                    // found.
                    if ( sectionLine >= 0 )
                    {
                        break;
                    }
                    if ( string.Equals( line.Substring( 1, line.Length - 2 ).Trim(), section, StringComparison.OrdinalIgnoreCase ) )
                    {
                        sectionLine = i;
                    }
                }
                else if ( sectionLine >= 0 )
                {
                    int equals = line.IndexOf( '=' );
                    // equals > 0 skips lines with no '=' or one at the start; " Speech = 5 "
                    // matches key "speech".
                    if ( equals > 0 && string.Equals( line.Substring( 0, equals ).Trim(), key, StringComparison.OrdinalIgnoreCase ) )
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        public string Read( string section, string key, string defaultValue )
        {
            int sectionLine;
            int index = this.Find( section, key, out sectionLine );
            if ( index < 0 )
            {
                return defaultValue;
            }
            string line = this.lines[index];
            // The value is everything after the first '=', trimmed, so "a=b=c" reads as "b=c".
            return line.Substring( line.IndexOf( '=' ) + 1 ).Trim();
        }

        /// <summary>
        /// A missing key reads as "".
        /// </summary>
        public string Read( string section, string key )
        {
            return this.Read( section, key, "" );
        }

        public int ReadInt( string section, string key, int defaultValue )
        {
            int value;
            // A missing key reads as "", which TryParse rejects, so an absent or unparsable value
            // both give defaultValue.
            if ( int.TryParse( this.Read( section, key, "" ), out value ) )
            {
                return value;
            }
            return defaultValue;
        }

        public bool ReadBool( string section, string key, bool defaultValue )
        {
            bool value;
            if ( bool.TryParse( this.Read( section, key, "" ), out value ) )
            {
                return value;
            }
            return defaultValue;
        }

        /// <summary>
        /// Replaces the key's value or adds it at the end of its section, then saves the file,
        /// creating its folder.
        /// </summary>
        public void Write( string section, string key, string value )
        {
            int sectionLine;
            int index = this.Find( section, key, out sectionLine );
            if ( index >= 0 )
            {
                // The line is rewritten with the caller's key spelling, losing its old spacing and
                // case.
                this.lines[index] = key + "=" + value;
            }
            else if ( sectionLine >= 0 )
            {
                // Inserted before the next header, or at the end of the list: with the header at
                // index 2 and the next header at 5, the key lands at 5, after any blank lines.
                int end = sectionLine + 1;
                while ( end < this.lines.Count && !this.lines[end].Trim().StartsWith( "[" ) )
                {
                    ++end;
                }
                this.lines.Insert( end, key + "=" + value );
            }
            else
            {
                this.lines.Add( "[" + section + "]" );
                this.lines.Add( key + "=" + value );
            }
            Directory.CreateDirectory( Path.GetDirectoryName( Path.GetFullPath( this.path ) ) );
            File.WriteAllLines( this.path, this.lines.ToArray() );
        }

        public void Write( string section, string key, int value )
        {
            this.Write( section, key, value.ToString() );
        }

        public void Write( string section, string key, bool value )
        {
            // bool.ToString writes "True" or "False", which ReadBool's bool.TryParse reads back.
            this.Write( section, key, value.ToString() );
        }
    }
}
