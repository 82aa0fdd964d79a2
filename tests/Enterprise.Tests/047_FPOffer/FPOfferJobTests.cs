/*
 * Runs FPOffer's jobs end to end against the local database that FPOfferEnv prepares, calling the
 * program's entry methods directly: report listing, desktop preview, web PDF, configurator forms
 * and the connection start check. The windows these jobs open are answered by FormDriver and
 * MessageBoxCloser timers while the call blocks. Results are read back from files under
 * FPOfferEnv.Root or from the database through FPOfferEnv.Query. Private controls and handlers of
 * the forms are reached by reflection through Field, Click and Call. Every test shares one
 * database, so tests that change rows or static flags put them back in finally blocks.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FPOffer;
using FPOffer.ConnectionUtility;
using FPOffer.DATA_EXCHANGE;
using FPOffer.Form;
using FPOffer.Stampa;
using Xunit;

namespace Enterprise.Tests.FPOffer047
{
    /// <summary>The jobs of FPOffer (047) on its MySQL path, against MariaDB.</summary>
    public class FPOfferJobTests
    {
        /// <summary>
        /// xUnit builds a new instance for each fact, so this runs before every test.
        /// EnsureDatabase caches its first result, so only the first test pays for creating the
        /// database.
        /// </summary>
        public FPOfferJobTests()
        {
            Assert.True(FPOfferEnv.EnsureDatabase());
        }

        [Fact]
        public void FirstRunCreatesTheDatabaseAndLoadsTheDefaultRows()
        {
            DataTable tables = FPOfferEnv.Query("SHOW TABLES");
            // SHOW TABLES returns one row per table, so this pins the table count left by the
            // first-run creation together with the start upgrade.
            Assert.Equal(12, tables.Rows.Count);
            Assert.Equal("Offerta", FPOfferEnv.Query("SELECT DescReportType FROM reporttype WHERE IdReportType = 1").Rows[0][0]);
        }

        [Fact]
        public void StartUpgradeGivesTheReportModelAndTheSeriesTheColumnsTheCodeReads()
        {
            // Naming each column makes the query fail if the upgrade has not added any one of
            // them. Rows[0] also needs at least one reportmodel row to exist.
            Assert.Equal("0", FPOfferEnv.Query("SELECT Fascicola, ShowLogoSCF, ShowLogoSCB, ShowLogoSP, TitleSizeSCF, TitleSizeSCB, TitleColorSCF, TitleColorSCB FROM reportmodel").Rows[0]["Fascicola"].ToString());
            // Seven columns are named, so seven come back only if every one of them exists in
            // serie.
            Assert.Equal(7, FPOfferEnv.Query("SELECT StampaAP1, ImmagineAP1, StampaAP2, ImmagineAP2, StampaAP3, ImmagineAP3, HeightImgST FROM serie").Columns.Count);
        }

        [Fact]
        public void GetDataWritesTheListOfReports()
        {
            // Deleting the folder first shows that GET_LIST_REPORTS_FPPRO creates DATA_EXCHANGE
            // itself before it writes the list.
            Directory.Delete(Path.Combine(FPOfferEnv.Root, "DATA_EXCHANGE"), true);
            new FPReportsMain().GET_LIST_REPORTS_FPPRO("0");

            DataSet list = new DataSet();
            list.ReadXml(Path.Combine(FPOfferEnv.Root, "DATA_EXCHANGE", "ListReports_FPPRO.xml"));
            // Single requires exactly one ReportType row. Its label joins the type description
            // with the language code in brackets.
            DataRow row = list.Tables["ReportType"].Rows.Cast<DataRow>().Single();
            Assert.Equal("Offerta - (ITA)", row["DescReportType"]);
            Assert.Equal("ITA", row["IdLanguage"]);
        }

        [Fact]
        public void ShowRepAsksTheTextsAndShowsTheOfferInThePreview()
        {
            // The offer file is named after the current user, the name the desktop run reads.
            FPOfferEnv.CopyOffer(Environment.UserName);
            string preview = null;
            // Forms are answered in whatever order they appear: the texts form is confirmed with
            // OK and the quick print settings form is closed. The preview's text is captured
            // before that form is closed too, so the report call can return.
            using (FormDriver.Start(f =>
            {
                if (f is DocumentiRtf)
                    FormDriver.Find<DevExpress.XtraEditors.SimpleButton>(f, b => b.Text == "OK").PerformClick();
                else if (f is XtraForm_QuickSettingsPrint)
                    f.Close();
                else if (f is RibbonForm_Preview)
                {
                    // An always-true match returns the first TextBox found in a depth-first walk
                    // of the preview's controls.
                    preview = FormDriver.Find<TextBox>(f, t => true).Text;
                    f.Close();
                }
            }))
                new FPReportsMain().SHOW_REPORT_FPPRO("1", "ITA");

            Assert.Contains("SERIE: ", preview);
            Assert.Contains("P-2026-0042", preview);
            // The company line's dash (RTF \u8211, set in Tahoma through the rich-edit box) prints as the dash alone.
            Assert.Matches("(?m)^Serramenti Esempio srl \u2013 Via Industria 5 40100 Bologna BO\r?$", preview);
            // Each item of the series under its own number, with only its own note and its own line total.
            Assert.Matches(@"(?s)\n1\r?\n.*Finestra due ante.*Vetro basso emissivo.*1400,00.*\n2\r?\n.*Portafinestra un'anta.*900,00", preview);
            // Exactly one match shows that the glass note printed under the first item is not
            // carried into the second item.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(preview, "Vetro basso emissivo"));
            // The covers are pages of their own: the footers number the pages between them.
            Assert.Equal(new[] { "1 / 5", "2 / 5", "3 / 5", "4 / 5", "5 / 5" }, System.Text.RegularExpressions.Regex.Matches(preview, @"(?m)^\d+ / \d+(?=\r?$)").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Value));
            // A single documentitestirtf row for this offer and language model 0 shows that
            // confirming the texts form stored them once.
            Assert.Equal(1, FPOfferEnv.Query("SELECT * FROM documentitestirtf WHERE IdPrev = 'P-2026-0042' AND IdLanguageModel = 0").Rows.Count);
        }

        [Fact]
        public void ShowRepInWebModeWritesThePdfWithTheAttachedPdfAppended()
        {
            // The one key names the copied offer, the attached PDF and the expected output PDF.
            const string key = "k047";
            FPOfferEnv.CopyOffer(key);
            // Run is two levels above Root, where the web print looks for ATTACHED_PDF.
            string attached = Path.Combine(FPOfferEnv.Run, "ATTACHED_PDF");
            Directory.CreateDirectory(attached);
            using (FileStream fs = new FileStream(Path.Combine(attached, key + ".pdf"), FileMode.Create))
            {
                // The attachment is A5 so its page can be told apart from the A4 report pages in
                // the merged output.
                iTextSharp.text.Document doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A5);
                iTextSharp.text.pdf.PdfWriter.GetInstance(doc, fs);
                doc.Open();
                doc.Add(new iTextSharp.text.Paragraph("Scheda tecnica"));
                doc.Close();
            }
            // Both flags are statics shared with every other test, so they are set only around the
            // call and reset in finally, even if the call throws.
            Program._IS_WEB_APPLICATION = true;
            Program._KEY_MASTER = key;
            try
            {
                new FPReportsMain().SHOW_REPORT_MIVEMEX("1", "ITA");
            }
            finally
            {
                Program._IS_WEB_APPLICATION = false;
                Program._KEY_MASTER = "";
            }

            iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(Path.Combine(FPOfferEnv.Root, "PREVIEW_PDF", key + ".pdf"));
            int pages = reader.NumberOfPages;
            float firstHeight = reader.GetPageSize(1).Height, lastHeight = reader.GetPageSize(pages).Height;
            reader.Close();
            // The first page must be A4 from the report and the last page A5 from the attachment,
            // which takes at least two pages.
            Assert.True(pages >= 2);
            Assert.Equal(iTextSharp.text.PageSize.A4.Height, firstHeight);
            Assert.Equal(iTextSharp.text.PageSize.A5.Height, lastHeight);
            // Only the keyed PDF may stay in PREVIEW_PDF: any other file left there by the job
            // fails the test.
            Assert.Empty(Directory.GetFiles(Path.Combine(FPOfferEnv.Root, "PREVIEW_PDF")).Where(f => !f.EndsWith(key + ".pdf")));
        }

        [Fact]
        public void ShowConfOpensTheStylesOfTheReportTypes()
        {
            // The closer dismisses any confirmation the configurator shows while it loads.
            using (MessageBoxCloser.Start())
            using (RibbonFormConfigurator configurator = new RibbonFormConfigurator(global::FPOffer.Utility.Utility.SOFTWARE_CHIAMANTE.FP_PRO))
            {
                configurator.Show();
                // DoEvents lets the shown form run its Load and pending messages before its
                // controls are read.
                Application.DoEvents();
                ConfStyle conf = configurator.Controls.OfType<ConfStyle>().Single();
                // The tab control and its pages are private fields, so the style tab is selected
                // through reflection; the next DoEvents lets the tab change fill the tree.
                DevExpress.XtraTab.XtraTabControl tabs = (DevExpress.XtraTab.XtraTabControl)Field(conf, "xtraTabControl1");
                tabs.SelectedTabPage = (DevExpress.XtraTab.XtraTabPage)Field(conf, "xtraTabPageReportStyle");
                Application.DoEvents();

                DevExpress.XtraTreeList.TreeList styles = (DevExpress.XtraTreeList.TreeList)Field(conf, "treeListReportStyle");
                // After the tab opens, the focused node must be the Standard style.
                Assert.Equal("Standard", styles.FocusedNode.GetValue("DescReportStyle"));
                configurator.Close();
            }
        }

        [Fact]
        public void ShowStyleHandsBackTheArgumentsTyped()
        {
            using (XtraForm_Test form = new XtraForm_Test())
            {
                form.Show();
                // Each line of the box is one argument, so three lines are expected to give three
                // strings.
                form.Controls.OfType<TextBox>().Single().Text = "FPPRO\r\nGET_DATA\r\n0";
                // The assertion expects _arg to be filled when the form closes with DialogResult
                // OK.
                form.DialogResult = DialogResult.OK;
                form.Close();
                Assert.Equal(new[] { "FPPRO", "GET_DATA", "0" }, form._arg);
            }
        }

        [Fact]
        public void ConfDbMssqlShowsTheCallerArgumentsInTheStylesForm()
        {
            string[] args = { "MIVEMEX", "CONF_DBMSSQL_FPOFFERDB", "ITA", "1" };
            using (ConfStyle form = new ConfStyle(true, args))
            {
                form.Show();
                Application.DoEvents();
                // The form is expected to show the caller's arguments one per line, joined with
                // Environment.NewLine.
                Assert.Equal(string.Join(Environment.NewLine, args), ((TextBox)Field(form, "textBoxArgs")).Text);
                form.Close();
            }
        }

        [Fact]
        public void ConfStyleSavesTheEditedTitleSizeOfTheBackCover()
        {
            using (MessageBoxCloser.Start())
            using (ConfStyle form = new ConfStyle())
            {
                form.Show();
                Application.DoEvents();
                // The private fill and select methods are called directly, in place of the form's
                // own events, so the editors hold the back cover row before the new size is set.
                Call(form, "fillLookUpEditTitleFontSizeSCB");
                Call(form, "selectStyleCoverBack");
                ((DevExpress.XtraEditors.LookUpEdit)Field(form, "lookUpEditTitleFontSizeSCB")).EditValue = 16;
                // Click runs the handler with a null sender.
                Click(form, "Update_SCB_Click");
                form.Close();
            }
            // Convert.ToInt64 accepts whichever integer type the driver returns for the column.
            Assert.Equal(16L, Convert.ToInt64(FPOfferEnv.Query("SELECT TitleFontSizeSCB FROM stylecoverback WHERE IdSCB = 1").Rows[0][0]));
        }

        [Fact]
        public void ConfStyleSavesTheEditedCompanyFooterSizeOfThePageStyle()
        {
            // The finally block puts both footer sizes of page style 1 back to 8, because other
            // tests print with this style.
            try
            {
                using (MessageBoxCloser.Start())
                using (ConfStyle form = new ConfStyle())
                {
                    form.Show();
                    Application.DoEvents();
                    Call(form, "filllookUpEditFooterPageValueFontSizeSP");
                    Call(form, "selectStylePage");
                    ((DevExpress.XtraEditors.LookUpEdit)Field(form, "lookUpEditFooterPageCompanyFontSizeSP")).EditValue = 9;
                    Click(form, "Update_SP_Click");
                    form.Close();
                }
                Assert.Equal(9L, Convert.ToInt64(FPOfferEnv.Query("SELECT FooterPageCompanyFontSizeSP FROM stylepage WHERE IdSP = 1").Rows[0][0]));
            }
            finally
            {
                FPOfferEnv.Exec(FPOfferEnv.Db, "UPDATE stylepage SET FooterPageNumberFontSizeSP = 8, FooterPageCompanyFontSizeSP = 8 WHERE IdSP = 1");
            }
        }

        [Fact]
        public void AWrongPasswordOpensConfigDbWhereTheRightOneIsTyped()
        {
            // The stored connection is loaded first so that it can be changed and then read back.
            ConnectionRepository.InizializeConnection();
            Connection stored = ConnectionRepository.GetCurrentConnection();
            // The wrong password makes the start check fail to connect, which should make it open
            // ConfigDB.
            stored.DBPassword = "wrong";
            ConnectionList list = new ConnectionList();
            list.AddConnection(stored);
            list.serializeConnection(true);
            bool reachable = false;
            using (MessageBoxCloser.Start())
            using (FormDriver.Start(f =>
            {
                if (!(f is ConfigDB)) return;
                TextBox password = (TextBox)Field(f, "textEdit_Password");
                // This is true only when the password box lies inside its parent and no other
                // visible sibling covers it, so a user could reach it and type.
                reachable = password.Parent.ClientRectangle.Contains(password.Bounds)
                    && !password.Parent.Controls.Cast<Control>().Any(c => c != password && c.Visible && c.Bounds.IntersectsWith(password.Bounds));
                // The right password is typed, then TEST and OK are clicked, in that order.
                password.Text = "fpuser";
                ((Button)Field(f, "simpleButton_TEST")).PerformClick();
                ((Button)Field(f, "simpleButton_OK")).PerformClick();
            },
            // ConfigDB's Load pumps messages before it fills in the stored password: answer it after that.
            f => !(f is ConfigDB) || ((TextBox)Field(f, "textEdit_Password")).Text == "wrong"))
                Assert.True(Program.CHECK_CONNECTION_TO_DB_MYSQL());
            // Checked after the using block, because reachable is set inside the timer handler.
            Assert.True(reachable);
            // The password typed in ConfigDB must have been saved as the current connection's
            // password.
            Assert.Equal("fpuser", ConnectionRepository.GetCurrentConnection().DBPassword);
        }

        [Fact]
        public void TheOpeningTextPreviewOpensWithoutAnOfferText()
        {
            // Set only when the preview window actually opens.
            bool shown = false;
            using (FormDriver.Start(f =>
            {
                if (!(f is RibbonForm_Preview)) return;
                shown = true;
                f.Close();
            }))
            using (global::FPOffer.Preview.XtraReport_TestoIniziale report = new global::FPOffer.Preview.XtraReport_TestoIniziale(null, new TemplateReport { FontModel = "Arial" }))
                report.preview();
            // The report was built with a null offer text and must still reach the preview.
            Assert.True(shown);
        }

        [Fact]
        public void TheSalesConditionsPreviewOpensWithoutTheConditionsPage()
        {
            bool shown = false;
            using (FormDriver.Start(f =>
            {
                if (!(f is RibbonForm_Preview)) return;
                shown = true;
                f.Close();
            }))
            using (global::FPOffer.Preview.XtraReport_CondizioniGenerali report = new global::FPOffer.Preview.XtraReport_CondizioniGenerali(null, new TemplateReport { FontModel = "Arial" }))
                report.preview();
            // Same check as the opening text, here for the sales conditions report with no
            // conditions page.
            Assert.True(shown);
        }

        [Fact]
        public void ANewModelSavedTwiceIsUpdatedTheSecondTime()
        {
            ConnectionRepository.InizializeConnection();
            // The test relies on report type 7 having no model row yet, so the first save has to
            // insert one.
            TemplateReport model = new TemplateReport { FKIdReportTypeModel = 7, FKIdReportStyleModel = 1, FKIdStyleCoverFront = 1, FKIdStyleCoverBack = 1, FKIdStylePage = 1, FontModel = "Arial", TitleSCF = "OFFERTA" };
            try
            {
                Assert.Equal(global::FPOffer.Utility.Utility.SAVE_TYPE_MODEL.INSERT_INTO, model.saveConfigurazione());
                model.TitleSCF = "OFFERTA 2";
                // Saving the same object again must update its row rather than insert a second
                // one; Single below confirms there is one.
                Assert.Equal(global::FPOffer.Utility.Utility.SAVE_TYPE_MODEL.UPDATE, model.saveConfigurazione());
                DataTable rows = FPOfferEnv.Query("SELECT TitleSCF FROM reportmodel WHERE FKIdReportTypeModel = 7");
                Assert.Single(rows.Rows);
                Assert.Equal("OFFERTA 2", rows.Rows[0][0]);
            }
            finally
            {
                // Removes the model row so the next run starts again with no type 7 row.
                FPOfferEnv.Exec(FPOfferEnv.Db, "DELETE FROM reportmodel WHERE FKIdReportTypeModel = 7");
            }
        }

        [Fact]
        public void TheReducedOfferCopiesEachModelOfTheOfferUnderItsOwnId()
        {
            ConnectionRepository.InizializeConnection();
            try
            {
                // Model 901 gives report type 1 a second language, so the copy has to bring over
                // more than one model.
                FPOfferEnv.Exec(FPOfferEnv.Db, "INSERT INTO reportmodel (IdReportModel, FKIdReportTypeModel, FKIdReportStyleModel, FKIdStyleCoverFront, FKIdStyleCoverBack, FKIdStylePage, IdLanguageModel) VALUES (901, 1, 1, 1, 1, 1, 1)");
                TemplateReport.saveConfigurazione_OffertaPerIlClienteRidotta();
                // The language lists of type 1 and type 2, both sorted, must match one for one.
                Assert.Equal(FPOfferEnv.Query("SELECT IdLanguageModel FROM reportmodel WHERE FKIdReportTypeModel = 1 ORDER BY IdLanguageModel").Rows.Cast<DataRow>().Select(r => r[0].ToString()),
                    FPOfferEnv.Query("SELECT IdLanguageModel FROM reportmodel WHERE FKIdReportTypeModel = 2 ORDER BY IdLanguageModel").Rows.Cast<DataRow>().Select(r => r[0].ToString()));
            }
            finally
            {
                // Deletes the added model and every copy, and any serie rows of type 2, so the
                // test can be run again.
                FPOfferEnv.Exec(FPOfferEnv.Db, "DELETE FROM reportmodel WHERE IdReportModel = 901 OR FKIdReportTypeModel = 2");
                FPOfferEnv.Exec(FPOfferEnv.Db, "DELETE FROM serie WHERE FKIdReportType = 2");
            }
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelt field fails with a
        /// NullReferenceException here.
        /// </summary>
        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        private static void Click(object form, string handler)
        {
            // The handler is called with a null sender and EventArgs.Empty, so it must not read
            // its sender.
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        private static void Call(object form, string method)
        {
            // Only parameterless instance methods can be called this way.
            form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
        }
    }
}
