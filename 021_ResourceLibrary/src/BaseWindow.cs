using System;
using System.Collections.Generic;
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using ResourceLibrary.Messages;

namespace ResourceLibrary
{
    /// <summary>
    /// Base of the modules' windows. The first open window shows the modules' common messages
    /// sent without a token (ShowMessageBoxMessage, and ConfirmMessage with its Yes/No answer).
    /// </summary>
    public class BaseWindow : Window
    {
        /// <summary>
        /// Message types already registered by a window, shared by all windows.
        /// </summary>
        private static List<Type> _listMessageAttachedToChildForm = new List<Type>();

        public BaseWindow()
        {
            AttachMessage<ShowMessageBoxMessage>(msg => MessageBox.Show(msg.Text));
            AttachMessage<ConfirmMessage>(ShowQuestion);
        }

        public List<Type> GetListMessageAttachedToChildForm()
        {
            return _listMessageAttachedToChildForm;
        }

        /// <summary>
        /// Registers the action for T unless an open window already has; when this window closes
        /// it gives T up, so the next window opened registers it again.
        /// </summary>
        protected void AttachMessage<T>(Action<T> action)
        {
            if (_listMessageAttachedToChildForm.Contains(typeof(T)))
                return;
            _listMessageAttachedToChildForm.Add(typeof(T));
            Messenger.Default.Register<T>(this, action);
            Closed += (s, e) =>
            {
                Messenger.Default.Unregister<T>(this);
                _listMessageAttachedToChildForm.Remove(typeof(T));
            };
        }

        private void ShowQuestion(ConfirmMessage msg)
        {
            MessageBoxResult answer = MessageBox.Show(msg.Text, msg.Title, MessageBoxButton.YesNo, MessageBoxImage.Question);
            Action callback = answer == MessageBoxResult.Yes ? msg.Yes : msg.No;
            if (callback != null)
                callback();
        }
    }
}
