using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace Common
{
    /// <summary>
    /// Finds the Lua functions of the base game or of a mod: those defined in the main script and in
    /// the other .lua files of its folder and below. The base game's scripts are under the resource
    /// path, a mod's under resourcePath/mods/modName. Files are read again on every call.
    /// </summary>
    public class ScriptViewer
    {
        public class FunctionInfo
        {
            /// <summary>
            /// The script's path below the base game's or the mod's folder, as GetScript takes it.
            /// </summary>
            public string file;

            /// <summary>
            /// Character offset of the definition in the text GetScript returns.
            /// </summary>
            public int location;
        }

        /// <summary>
        /// "function Name(", where a name may hold dots and colons (Table.Name, Object:Name).
        /// </summary>
        private static Regex definition = new Regex( @"\bfunction\s+([A-Za-z_][A-Za-z0-9_.:]*)\s*\(" );

        private string resourcePath;
        private string mainScript;

        /// <summary>
        /// mainScript is relative to the resource path or to a mod's folder. Its separators may be
        /// backslashes; they are turned into the system's own.
        /// </summary>
        public ScriptViewer( string resourcePath, string mainScript )
        {
            this.resourcePath = resourcePath;
            this.mainScript = mainScript.Replace( '\\', Path.DirectorySeparatorChar ).Replace( '/', Path.DirectorySeparatorChar );
        }

        private string GetRoot( string modName )
        {
            if ( modName == "" )
            {
                return this.resourcePath;
            }
            return Path.Combine( Path.Combine( this.resourcePath, "mods" ), modName );
        }

        /// <summary>
        /// The main script first, if it exists, then the other .lua files of its folder and below in
        /// path order; all relative to the root.
        /// </summary>
        private List<string> GetFiles( string root )
        {
            var files = new List<string>();
            string main = Path.Combine( root, this.mainScript );
            string folder = Path.GetDirectoryName( main );
            if ( !Directory.Exists( folder ) )
            {
                return files;
            }
            if ( File.Exists( main ) )
            {
                files.Add( this.mainScript );
            }
            string[] paths = Directory.GetFiles( folder, "*.lua", SearchOption.AllDirectories );
            Array.Sort( paths, StringComparer.Ordinal );
            for ( int i = 0; i < paths.Length; ++i )
            {
                string file = paths[i].Substring( root.Length ).TrimStart( Path.DirectorySeparatorChar );
                if ( file != this.mainScript )
                {
                    files.Add( file );
                }
            }
            return files;
        }

        /// <summary>
        /// Line ends are made "\n", as a RichTextBox keeps them, so that offsets into this text
        /// match the box's.
        /// </summary>
        private static string Read( string root, string file )
        {
            return File.ReadAllText( Path.Combine( root, file ) ).Replace( "\r\n", "\n" );
        }

        /// <summary>
        /// Every defined name with its first definition, in file order.
        /// </summary>
        private Dictionary<string, FunctionInfo> GetFunctions( string modName )
        {
            var functions = new Dictionary<string, FunctionInfo>();
            string root = this.GetRoot( modName );
            List<string> files = this.GetFiles( root );
            for ( int i = 0; i < files.Count; ++i )
            {
                MatchCollection matches = definition.Matches( Read( root, files[i] ) );
                for ( int j = 0; j < matches.Count; ++j )
                {
                    string name = matches[j].Groups[1].Value;
                    if ( !functions.ContainsKey( name ) )
                    {
                        FunctionInfo info = new FunctionInfo();
                        info.file = files[i];
                        info.location = matches[j].Index;
                        functions.Add( name, info );
                    }
                }
            }
            return functions;
        }

        /// <summary>
        /// Sorted names without repeats; an empty list where there are no scripts. modName "" is
        /// the base game.
        /// </summary>
        public List<string> GetFunctionNames( string modName )
        {
            var names = new List<string>( this.GetFunctions( modName ).Keys );
            names.Sort( StringComparer.Ordinal );
            return names;
        }

        /// <summary>
        /// null for a name that no script defines.
        /// </summary>
        public FunctionInfo GetFunctionInfo( string modName, string name )
        {
            FunctionInfo info;
            this.GetFunctions( modName ).TryGetValue( name, out info );
            return info;
        }

        public string GetScript( string modName, string file )
        {
            return Read( this.GetRoot( modName ), file );
        }
    }
}
