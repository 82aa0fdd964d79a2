using System;
using System.Text;
using System.Windows.Forms;

namespace DorraLor.Core.Forms
{
    /// <summary>
    /// Message boxes of the FENLEREN programs. The caption comes first, then the text; an exception
    /// is shown with its message and the messages of its inner exceptions.
    /// </summary>
    public static class FENLERENMessageBox
    {
        public static DialogResult Show(Exception exception)
        {
            return Show(Application.ProductName, exception);
        }

        public static DialogResult Show(string caption, Exception exception)
        {
            return Show(caption, null, exception, false);
        }

        /// <summary>With details, the exception type and stack trace are shown too.</summary>
        public static DialogResult Show(string caption, string text, Exception exception, bool details)
        {
            StringBuilder message = new StringBuilder();
            if (!string.IsNullOrEmpty(text))
                message.AppendLine(text);
            for (Exception ex = exception; ex != null; ex = ex.InnerException)
            {
                message.AppendLine(details ? string.Format("{0}: {1}", ex.GetType().FullName, ex.Message) : ex.Message);
            }
            if (details && exception != null)
                message.AppendLine().Append(exception.StackTrace);
            return Show(caption, message.ToString().TrimEnd(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult Show(string caption, string text)
        {
            return Show(caption, text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult Show(string caption, string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(caption, text, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string caption, string text, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }
    }
}
