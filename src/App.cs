using System;
using System.IO;
using Common;
using Utility;

namespace ConversationEditor
{
    /// <summary>
    /// Holds the one open conversation, its file path, whether it changed since it was opened or
    /// saved, and the language being edited.
    /// </summary>
    public static class App
    {
        private static Conversation conversation;
        private static string path;
        private static bool changed;
        private static Language language = Localizer.defaultLanguage;

        /// <summary>
        /// False when the file is missing, unreadable or not a conversation; the open one stays
        /// open then.
        /// </summary>
        public static bool Open( string filePath )
        {
            Conversation read = new Conversation();
            try
            {
                GameReader reader = new GameReader( filePath );
                if ( !reader.IsOpen() || !read.Read( reader ) )
                {
                    return false;
                }
            }
            catch ( Exception )
            {
                return false;
            }
            conversation = read;
            path = filePath;
            changed = false;
            return true;
        }

        /// <summary>
        /// A conversation with only a root whose title is empty.
        /// </summary>
        public static void New()
        {
            New( new Conversation( language, "" ) );
        }

        /// <summary>
        /// The conversation is new and unsaved, with no path.
        /// </summary>
        public static void New( Conversation newConversation )
        {
            conversation = newConversation;
            path = null;
            changed = true;
        }

        public static bool Save()
        {
            return SaveAs( path );
        }

        /// <summary>
        /// False when the file can't be written; the path then stays as it was.
        /// </summary>
        public static bool SaveAs( string filePath )
        {
            try
            {
                using ( FileStream stream = File.Create( filePath ) )
                {
                    conversation.Write( new GameWriter( stream ) );
                }
            }
            catch ( Exception )
            {
                return false;
            }
            path = filePath;
            changed = false;
            return true;
        }

        public static void Close()
        {
            conversation = null;
            path = null;
            changed = false;
        }

        public static bool IsOpen()
        {
            return conversation != null;
        }

        public static bool IsSaved()
        {
            return !changed;
        }

        public static void SetChanged()
        {
            changed = true;
        }

        public static string GetPath()
        {
            return path;
        }

        public static Conversation GetConversation()
        {
            return conversation;
        }

        public static Language GetLanguage()
        {
            return language;
        }

        public static void SetLanguage( Language newLanguage )
        {
            language = newLanguage;
        }
    }

    /// <summary>
    /// What an inline condition or action editor does: change the cell's item, edit one of the
    /// items, or remove one.
    /// </summary>
    public enum EditMode
    {
        Change,
        Edit,
        Remove,
    }
}
