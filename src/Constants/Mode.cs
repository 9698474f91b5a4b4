namespace Ls13ModCommander.Constants
{
    /// <summary>
    /// The game versions the program manages; the value is the year's last two digits of the game's folder.
    /// </summary>
    public enum Mode
    {
        LS13 = 13,
        LS11 = 11
    }
}
