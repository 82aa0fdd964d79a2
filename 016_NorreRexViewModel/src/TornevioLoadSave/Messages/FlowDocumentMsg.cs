/*
 * Wraps a single WPF FlowDocument in a settable property so it travels as one object.
 */
using System.Windows.Documents;

namespace NorreRex.ViewModel.TornevioLoadSave.Messages
{
    public class FlowDocumentMsg
    {
        #region properties
        public FlowDocument m_FlowDocument
        {
            get;
            set;
        }
        #endregion

    }
}
