using System.Text;

namespace Common
{
    /// <summary>
    /// 32-bit FNV-1 hash of a text's UTF-8 bytes.
    /// </summary>
    public static class FNV1
    {
        /// <summary>
        /// With lowerCase the text is lowered first, so the hash ignores case.
        /// </summary>
        public static uint Hash( string text, bool lowerCase )
        {
            if ( lowerCase )
            {
                text = text.ToLowerInvariant();
            }
            uint hash = 2166136261;
            byte[] bytes = Encoding.UTF8.GetBytes( text );
            for ( int i = 0; i < bytes.Length; ++i )
            {
                hash *= 16777619;
                hash ^= bytes[i];
            }
            return hash;
        }
    }
}
