using System;

namespace ResourceLibrary.Messages
{
    /// <summary>
    /// Asks the view to open the view named ViewName, modal or not.
    /// </summary>
    public class OpenNewViewMessage
    {
        public string ViewName { get; set; }

        public bool Modal { get; set; }

        /// <summary>
        /// The view model that sent the message.
        /// </summary>
        public object ParentViewModel { get; set; }

        public OpenNewViewMessage()
        {
        }
    }
}
