/*
 * Bundles two path strings, a flag, an int, an owner object and a title into one object, as plain
 * settable properties with no checks.
 */
namespace NorreRex.ViewModel.TornevioLoadSave.Messages
{
    public class FileNameAndPathMsg
    {
        #region properties
        public string m_MainPath
        {
            get;
            set;
        }
        public string m_FileNameAndPath
        {
            get;
            set;
        }
        public bool m_IsBlock
        {
            get;
            set;
        }
        /// <summary>
        /// The property is settable, so any holder of the same instance can write a value back.
        /// </summary>
        public int m_RetValue
        {
            get;
            set;
        }
        public object m_Owner
        {
            get;
            set;
        }
        public string m_TitleString
        {
            get;
            set;
        }
        #endregion

    }
}
