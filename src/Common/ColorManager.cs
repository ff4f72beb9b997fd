using System.Drawing;

namespace Common
{
    /// <summary>
    /// The kinds of text and rows that take a colour of their own.
    /// </summary>
    public enum ManagedColor
    {
        Speech,
        Continue,
        Accept,
        Decline,
        End,
        Generic,
        Link,
        Condition,
        Action,
        Objective,
        Reward,
        Warning,
    }

    /// <summary>
    /// The current colour of each ManagedColor, kept in the settings file's Colors section.
    /// </summary>
    public class ColorManager
    {
        private Color[] colors;

        public ColorManager()
        {
            this.ResetToDefaults();
        }

        public void ResetToDefaults()
        {
            this.colors = new Color[]
            {
                Color.Black,            // Speech
                Color.DarkBlue,         // Continue
                Color.DarkGreen,        // Accept
                Color.DarkRed,          // Decline
                Color.Purple,           // End
                Color.Gray,             // Generic
                Color.Teal,             // Link
                Color.MediumBlue,       // Condition
                Color.SaddleBrown,      // Action
                Color.Blue,             // Objective
                Color.Green,            // Reward
                Color.LightPink,        // Warning
            };
        }

        public Color GetColor( ManagedColor color )
        {
            return this.colors[(int)color];
        }

        public void SetColor( ManagedColor color, Color value )
        {
            this.colors[(int)color] = value;
        }

        /// <summary>
        /// A colour missing from the file keeps its current value.
        /// </summary>
        public void Read( IniFile file )
        {
            for ( int i = 0; i < this.colors.Length; ++i )
            {
                int argb = file.ReadInt( "Colors", ( (ManagedColor)i ).ToString(), this.colors[i].ToArgb() );
                this.colors[i] = Color.FromArgb( argb );
            }
        }

        public void Write( IniFile file )
        {
            for ( int i = 0; i < this.colors.Length; ++i )
            {
                file.Write( "Colors", ( (ManagedColor)i ).ToString(), this.colors[i].ToArgb() );
            }
        }
    }
}
