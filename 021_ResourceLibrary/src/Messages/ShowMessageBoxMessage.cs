using System;

namespace ResourceLibrary.Messages
{
    /// <summary>
    /// Sent by a view model that wants a message box; the view registered on the token shows Text.
    /// </summary>
    public class ShowMessageBoxMessage
    {
        public string Text { get; set; }

        public ShowMessageBoxMessage(string text)
        {
            Text = text;
        }
    }
}
