/*
 * Marks a request to open a new view for adding a profile.
 */
using ResourceLibrary.Messages;

namespace FppArchivi.ViewModel.FppCorrection.Message
{
    public class AddNewProfileMessage:OpenNewViewMessage
    {
        public AddNewProfileMessage()
            : base()
        {
        }
    }
}
