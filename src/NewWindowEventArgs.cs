using System;

namespace WebSailing
{
    /// <summary>
    /// Carries the URL that WSE.NewWindow asks to open in a new window.
    /// </summary>
    public class NewWindowEventArgs : EventArgs
    {
        /// <summary>
        /// The URL to open.
        /// </summary>
        public string Url { get; private set; }

        public NewWindowEventArgs(string url)
        {
            Url = url;
        }
    }
}
