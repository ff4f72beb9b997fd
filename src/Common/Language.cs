namespace Common
{
    /// <summary>
    /// The languages a conversation holds text for, as locale codes. Files and arrays index them
    /// from 0 to 5.
    /// </summary>
    public enum Language
    {
        enUS,
        deDE,
        frFR,
        esES,
        itIT,
        plPL,
    }
}
