using System;

namespace ResourceLibrary.Messages
{
    /// <summary>
    /// Yes/No question; the view runs Yes or No according to the answer (a null action does
    /// nothing).
    /// </summary>
    public class ConfirmMessage : ShowMessageBoxMessage
    {
        public string Title { get; set; }

        public Action Yes { get; set; }

        public Action No { get; set; }

        public ConfirmMessage(string title, string text)
            : base(text)
        {
            Title = title;
        }
    }
}
