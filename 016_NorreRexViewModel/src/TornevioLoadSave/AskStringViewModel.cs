/*
 * Backs a dialog that asks the user for a string. OK sets RetValue to 1 and Cancel sets it to 0,
 * then each sets CloseSignal, whose setter broadcasts the text and RetValue as a StringIntMsg
 * under the AskStringViewModel messenger token.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;

using NorreRex.ViewModel.TornevioLoadSave.Messages;
using NorreRex.Model.FppLoadSave;
using FppLogManager;


namespace NorreRex.ViewModel.TornevioLoadSave
{
    public class AskStringViewModel : ViewModelBase
    {
        #region AskStringViewModel

        #region MemberVariables
        private bool _closeSignal;
        private string _stringDefined;
        /// <summary>
        /// Must be assigned before CloseSignal, because the setter copies it into the message; 1
        /// means OK, 0 means cancelled or unset.
        /// </summary>
        public int RetValue;
        #endregion MemberVariables

        #region Commands

        public RelayCommand OkCommand { get; private set; }
        public RelayCommand CancelCommand { get; private set; }

        public void _OkCommand() { RetValue = 1; CloseSignal = true; }
        public void _CancelCommand() { RetValue = 0; CloseSignal = true; }

        /// <summary>
        /// OK is enabled only for non-empty text; the constructor starts the text empty, so OK
        /// starts disabled.
        /// </summary>
        public bool _Can_OkCommand() { return StringDefined.Length > 0; }
        public bool _Can_CancelCommand() { return true; }

        #endregion Commands

        #region Properties

        public bool CloseSignal
        {
            get { return _closeSignal; }
            set
            {
                _closeSignal = value;
                base.RaisePropertyChanged("CloseSignal");
                // Sent on every assignment, including false, with the current text.
                Messenger.Default.Send<StringIntMsg>(new StringIntMsg() { m_StringDefined = StringDefined, m_IntDefined = RetValue },
                    GenericConstants.MessengerToken_AskStringViewModel);
            }
        }

        /// <summary>
        /// Property: text entered by the user
        /// </summary>
        public string StringDefined
        {
            get { return _stringDefined; }
            set { _stringDefined = value; base.RaisePropertyChanged("StringDefined"); }
        }

        #endregion Properties

        #region Constructor

        public AskStringViewModel()
        {
            //-- set
            OkCommand = new RelayCommand(_OkCommand, _Can_OkCommand);
            CancelCommand = new RelayCommand(_CancelCommand, _Can_CancelCommand);

            //-- init
            _stringDefined = "";
            RetValue = 0;
        }
        #endregion //-- Constructor

        #endregion AskStringViewModel
    }
}
