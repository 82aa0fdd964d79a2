/*
 * Carries one string, one int and an owner object together as plain settable properties, with no
 * checks or defaults beyond the language's own.
 */
namespace NorreRex.ViewModel.TornevioLoadSave.Messages
{
    public class StringIntMsg
    {
        #region properties
        public string m_StringDefined
        {
            get;
            set;
        }
        public int m_IntDefined
        {
            get;
            set;
        }
        public object m_Owner
        {
            get;
            set;
        }
        #endregion

    }
}
