/*
 * Fills the about dialog when it is built. The caption and product label come from the translator
 * and the running assembly's version, and the timestamp comes from the assembly file's last write
 * time. The hard-lock label comes from the version passed in, and the description gets two
 * clickable links whose handler opens their target.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DorraLor.Core.Device;
using DorraLor.Core.Forms;
using DorraLor.FPQuality.Properties;

namespace DorraLor.FPQuality.Forms
{
    /// <summary>
    /// Finestra di dialogo "Info su"
    /// </summary>
    internal partial class AboutBoxForm : Form
    {
        public AboutBoxForm(AladdinHardLock.FPProVersion fpproHardLockVersion)
        {
            InitializeComponent();

            Text = Translator.Run("ABOUTBOXFORM_CAPTION");
            Assembly appAssembly = Assembly.GetExecutingAssembly();
            Version appVersion = appAssembly.GetName().Version;
            if (appVersion.Revision == 0)
                lblProduct.Text = string.Format("FP Quality {0}.{1}/{2}", appVersion.Major, appVersion.Minor, appVersion.Build);
            else
                lblProduct.Text = string.Format("FP Quality {0}.{1}/{2}R{3}", appVersion.Major, appVersion.Minor, appVersion.Build, appVersion.Revision);
            // A failure while reading the assembly file blanks the timestamp instead of stopping
            // the dialog, and a missing file leaves the designer's empty text.
            try
            {
                FileInfo appFile = new FileInfo(appAssembly.Location);
                if (appFile.Exists)
                    lblProductTimestamp.Text = string.Format("({0})", appFile.LastWriteTime);
            }
            catch
            {
                lblProductTimestamp.Text = string.Empty;
            }
            lblHardLock.Text = string.Format("FPPRO - {0}", fpproHardLockVersion.ToString().ToUpper());

            lblDescription.Text =
            #region ...
"Copyright© 1996-2010 DORRALOR s.r.l.\r\n" +
"All rights reserved\r\n" +
"Via Esempio, 1\r\n" +
"00000 Sample Town Italy\r\n" +
"Tel. +39 0000000000 Fax. +39 0000000001\r\n" +
"Internet: www.dorralor.example\r\n" +
"E-mail: info@dorralor.example";
            #endregion
            // Each link is found by searching the description text, so the searched strings must
            // match that text exactly; any exception here is swallowed and the dialog opens
            // without links.
            try
            {
                lblDescription.Links.Add(lblDescription.Text.IndexOf("www.dorralor.example"), "www.dorralor.example".Length, "www.dorralor.example");
                lblDescription.Links.Add(lblDescription.Text.IndexOf("info@dorralor.example"), "info@dorralor.example".Length, "mailto:info@dorralor.example");
                lblDescription.LinkClicked +=LinkClicked;
            }
            catch
            { }
        }

        private void LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string url = e.Link.LinkData as string;
                if (url != null)
                    System.Diagnostics.Process.Start(url);

                // This line is reached only when starting the target did not throw, so a failed
                // launch is not marked as visited.
                lblDescription.Links[lblDescription.Links.IndexOf(e.Link)].Visited = true;
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
        }
    }
}
