/*
 * A fixed-size, read-only panel that shows one quality check. Assigning Check copies its fields
 * into the text boxes, picks a translated status text and icon, and decides whether the document
 * button can be used. RootDocument gives the folder in which the check's attachment is looked up.
 * Both setters recompute the button state, so they can be assigned in either order.
 * SetStatusImageVisible makes the status box and icon share one strip of width, and the click
 * handler opens the attachment with the program the system associates with it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.DataSources;


namespace DorraLor.FPQuality.Controls.Check
{
    public partial class CheckPropertyControl : UserControl
    {
        /// <summary>
        /// Prefix joined to each status key before translation: the prefix plus "STATUSCOMPLIANT"
        /// gives the key CHECKPROPERTYFORM_STATUSCOMPLIANT.
        /// </summary>
        const string _labelFormPrefix = "CHECKPROPERTYFORM_";

        string _rootDocument = null;
        JobQualityHistoryCheckDataSource _check = null;
        /// <summary>
        /// True while the status icon is hidden and the status box has been widened over its space.
        /// It starts false to match the designer layout, where the icon is shown.
        /// </summary>
        bool _statusImageHidden = false;


        [Browsable(false)]
        public string RootDocument
        {
            get { return _rootDocument; }
            set
            {
                _rootDocument = value;

                try
                {
                    // The button is enabled only when a folder, a current check and an attachment
                    // name are all set and the combined path exists. Any exception from building
                    // or testing the path, such as invalid path characters, leaves the button
                    // disabled.
                    if (!string.IsNullOrEmpty(_rootDocument) && _check != null && !string.IsNullOrEmpty(_check.DocumentAttachment))
                        btnDocument.Enabled = File.Exists(Path.Combine(_rootDocument, _check.DocumentAttachment));
                    else
                        btnDocument.Enabled = false;
                }
                catch
                { btnDocument.Enabled = false; }
            }
        }

        [Browsable(false)]
        public JobQualityHistoryCheckDataSource Check
        {
            get { return _check; }
            set
            {
                _check = value;

                // A null check clears every field and disables the document button, leaving the
                // control blank.
                if (_check == null)
                {
                    tbxName.Clear();
                    tbxDescription.Clear();
                    tbxVerificationDate.Clear();

                    SetStatusImageVisible(false);
                    tbxStatus.Clear();

                    tbxSampling.Clear();
                    tbxFeature.Clear();
                    tbxAcceptance.Clear();
                    tbxDocument.Clear();
                    btnDocument.Enabled = false;
                    tbxUtensil.Clear();

                    tbxUtensilExpiration.Clear();
                    tbxNonconformity.Clear();
                    tbxNonconformitySolution.Clear();

                    tbxNote.Clear();

                    return;
                }

                tbxName.Text = _check.Name;
                tbxDescription.Text = _check.Description;
                tbxVerificationDate.Text = _check.VerificationDate.ToString();

                // Each of the four known statuses shows its translated text and its icon. Any
                // other value hides the icon and shows the STATUSNONE text instead.
                switch (_check.Status)
                {
                    case JobQualityCheckStatus.Compliant :
                        SetStatusImageVisible(true);
                        tbxStatus.Text = Translator.Run(string.Concat(_labelFormPrefix , "STATUSCOMPLIANT"));

                        // If loading the resource image throws, the picture box falls back to its
                        // own error image, so the status text still appears.
                        try
                        { pbxStatus.Image = Properties.Resources.ok; }
                        catch
                        { pbxStatus.Image = pbxStatus.ErrorImage; }

                        break;

                    case JobQualityCheckStatus.NotCompliant :
                        SetStatusImageVisible(true);
                        tbxStatus.Text = Translator.Run(string.Concat(_labelFormPrefix, "STATUSNOTCOMPLIANT"));

                        try
                        { pbxStatus.Image = Properties.Resources.error; }
                        catch
                        { pbxStatus.Image = pbxStatus.ErrorImage; }

                        break;

                    case JobQualityCheckStatus.NotCompliantSolved :
                        SetStatusImageVisible(true);
                        tbxStatus.Text = Translator.Run(string.Concat(_labelFormPrefix, "STATUSNOTCOMPLIANTSOLVED"));

                        try
                        { pbxStatus.Image = Properties.Resources.solution; }
                        catch
                        { pbxStatus.Image = pbxStatus.ErrorImage; }

                        break;

                    case JobQualityCheckStatus.NotVerified:
                        SetStatusImageVisible(true);
                        tbxStatus.Text = Translator.Run(string.Concat(_labelFormPrefix, "STATUSNOTVERIFIED"));

                        try
                        { pbxStatus.Image = Properties.Resources.square; }
                        catch
                        { pbxStatus.Image = pbxStatus.ErrorImage; }

                        break;

                    default:
                        SetStatusImageVisible(false);
                        tbxStatus.Text = Translator.Run(string.Concat(_labelFormPrefix, "STATUSNONE"));
                        break;
                }
                
                tbxSampling.Text = _check.Sampling;
                tbxFeature.Text = _check.Feature;
                tbxAcceptance.Text = _check.Acceptance;
                // Code and description are shown as "{0}: {1}", so the values "A" and "B" give "A:
                // B". With both empty, only ": " remains.
                tbxDocument.Text = string.Format("{0}: {1}", _check.Document, _check.DocumentDescription);

                try
                {
                    // Same rule as in RootDocument, recomputed here because a new check may carry
                    // a different attachment name.
                    if (!string.IsNullOrEmpty(_rootDocument) && !string.IsNullOrEmpty(_check.DocumentAttachment))
                        btnDocument.Enabled = File.Exists(Path.Combine(_rootDocument, _check.DocumentAttachment));
                    else
                        btnDocument.Enabled = false;
                }
                catch
                { btnDocument.Enabled = false; }

                tbxUtensil.Text = string.Format("{0}: {1}", _check.Utensil, _check.UtensilDescription);
                // The expiration date is shown in the current culture's long date format only when
                // the check marks it valid. Otherwise the box is emptied.
                if (_check.UtensilIsExpirationValid)
                    tbxUtensilExpiration.Text = _check.UtensilExpiration.ToLongDateString();
                else
                    tbxUtensilExpiration.Clear();

                tbxNonconformity.Text = _check.NonconformityFullDescription;
                tbxNonconformitySolution.Text = _check.NonconformitySolutionFullDescription;
                tbxNote.Text = _check.Note;
            }
        }


        public CheckPropertyControl() : base()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Returns early when the icon is already in the requested state, so the width change below
        /// is applied once per switch. With the designer sizes, the status box is 175 wide with the
        /// icon shown and 195 when hidden, which brings it to the control's right edge.
        /// </summary>
        private void SetStatusImageVisible(bool visible)
        {
            if (visible != _statusImageHidden)
                return;

            _statusImageHidden = !visible;
            pbxStatus.Visible = visible;
            if (visible)
                tbxStatus.Width -= pbxStatus.Width;
            else
                tbxStatus.Width += pbxStatus.Width;
        }

        /// <summary>
        /// The handler checks again that the file exists, since it may have been removed after the
        /// button was enabled. Any failure from building the path or starting the process is shown
        /// in an error message box rather than thrown.
        /// </summary>
        private void btnDocument_Click(object sender, EventArgs e)
        {
            try
            {
                string strFilename = Path.Combine(_rootDocument, _check.DocumentAttachment);
                if (File.Exists(strFilename))
                    Process.Start(strFilename);
            }
            catch (Exception err)
            {
                FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, err);
            }
        }
    }
}
