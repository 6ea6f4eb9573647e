namespace WSPlugin
{
    /// <summary>
    /// A command plug-in. The console runs every type implementing this in the DLL named after
    /// the typed command.
    /// </summary>
    public interface WPlugin
    {
        /// <summary>
        /// The plug-in's name, shown when its Main fails.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Runs the command with the typed arguments and returns the text to print.
        /// </summary>
        string Main(string args);
    }
}
