using System;
using Microsoft.Win32;

namespace Common
{
    /// <summary>
    /// Registers a file extension under the registry's classes root, so that the system opens its
    /// files with an application.
    /// </summary>
    public static class FileAssociation
    {
        /// <summary>
        /// extension (".cnv") points at progId, which gets the description, the default icon
        /// ("path,index") and the open command "application" "%1". Throws when a key cannot be
        /// written; on Windows that needs administrator rights.
        /// </summary>
        public static void Associate( string extension, string progId, string description, string icon, string application )
        {
            SetDefaultValue( extension, progId );
            SetDefaultValue( progId, description );
            SetDefaultValue( progId + @"\DefaultIcon", icon );
            SetDefaultValue( progId + @"\shell\open\command", "\"" + application + "\" \"%1\"" );
        }

        private static void SetDefaultValue( string keyName, string value )
        {
            using ( RegistryKey key = Registry.ClassesRoot.CreateSubKey( keyName ) )
            {
                if ( key == null )
                {
                    throw new UnauthorizedAccessException( "Unable to create registry key " + keyName );
                }
                key.SetValue( "", value );
            }
        }
    }
}
