using System;

namespace DORSAFEN.WebSailing
{
    /// <summary>
    /// Carries the status code of a failed navigation, from WSEBrowser.NavigateError.
    /// </summary>
    public class WebBrowserNavigateErrorEventArgs : EventArgs
    {
        /// <summary>
        /// The HTTP status or error code that the page engine reported.
        /// </summary>
        public int StatusCode { get; private set; }

        public WebBrowserNavigateErrorEventArgs(int statusCode)
        {
            StatusCode = statusCode;
        }
    }
}
