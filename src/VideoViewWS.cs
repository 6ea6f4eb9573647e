namespace WebSailing
{
    /// <summary>
    /// A video plug-in in Video.wsd, handed the video URL by the video view menu.
    /// </summary>
    public interface VideoViewWS
    {
        /// <summary>
        /// Plays the video at the given absolute URL.
        /// </summary>
        void Run(string url);
    }
}
