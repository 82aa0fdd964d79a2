/*
 * Collects test command-line arguments, one per line, in a modal OK/Annulla dialog. The caller
 * reads them from _arg after the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FPOffer.Form
{
    /// <summary>
    /// Test form: takes a command line (one argument per line) to run the program with, and shows
    /// the styles; OK hands the lines back in _arg.
    /// </summary>
    public class XtraForm_Test : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Stays an empty array unless the form closes with OK, so a cancelled dialog gives back no
        /// arguments.
        /// </summary>
        public string[] _arg = new string[0];
        private readonly TextBox textBoxArgs = new TextBox();

        public XtraForm_Test()
        {
            this.Text = FPOffer.Properties.Resources.NOME_APPLICAZIONE + " - TEST";
            this.Size = new Size(600, 400);
            this.StartPosition = FormStartPosition.CenterScreen;
            textBoxArgs.Multiline = true;
            textBoxArgs.Dock = DockStyle.Fill;
            textBoxArgs.ScrollBars = ScrollBars.Vertical;
            DevExpress.XtraEditors.SimpleButton ok = new DevExpress.XtraEditors.SimpleButton { Text = "OK", DialogResult = DialogResult.OK };
            DevExpress.XtraEditors.SimpleButton cancel = new DevExpress.XtraEditors.SimpleButton { Text = "Annulla", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            this.Controls.Add(textBoxArgs);
            this.Controls.Add(buttons);
            this.AcceptButton = ok;
            this.CancelButton = cancel;
            this.FormClosing += (s, e) =>
            {
                // The text is split on CRLF or LF and empty lines are dropped, so "a\r\n\r\nb"
                // gives {"a", "b"}; lines are not trimmed, so a line of spaces is kept.
                if (this.DialogResult == DialogResult.OK)
                    _arg = textBoxArgs.Text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            };
        }
    }
}
