/*
 * A Yes/No question, as ConfirmMessage, that also carries the argument for its Yes action.
 */
using System;

namespace ResourceLibrary.Messages
{
    /// <summary>
    /// Yes/No question whose Yes action receives YesActionParameter.
    /// </summary>
    public class ConfirmMessageWithParam : ShowMessageBoxMessage
    {
        public string Title { get; set; }

        public Action<object> Yes { get; set; }

        /// <summary>
        /// Kept beside Yes; nothing here passes it to Yes.
        /// </summary>
        public object YesActionParameter { get; set; }

        public Action No { get; set; }

        public ConfirmMessageWithParam(string title, string text)
            : base(text)
        {
            Title = title;
        }
    }
}
