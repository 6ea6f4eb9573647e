namespace WSCMD
{
    /// <summary>
    /// A console that other parts of the program can write to.
    /// </summary>
    public interface WSCMDHost
    {
        /// <summary>
        /// Writes one line of text to the console.
        /// </summary>
        void WriteText(string text);
    }
}
