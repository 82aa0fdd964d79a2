/*
 * Starts the application once it has loaded translations and passed two checks: the hard lock must
 * report a nonzero version and the driver settings must enable quality. It records the version and
 * the full-import flag in static properties, then runs the main form. Startup failures and
 * unhandled UI-thread exceptions are traced and shown in a message box, and the latter also close
 * the application.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using DorraLor.Core.Device;
using DorraLor.Core.Diagnostics;
using DorraLor.Core.Exceptions;
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Forms;

namespace DorraLor.FPQuality
{
    internal static class Program
    {
        private static bool _useFullQualityManagement;
        public static bool UseFullQualityManagement
        {
            get { return _useFullQualityManagement; }
        }

        private static AladdinHardLock.FPProVersion _fpProVersion;
        public static AladdinHardLock.FPProVersion FpProVersion
        {
            get { return _fpProVersion;}
        }

        [STAThread]
        private static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Makes relative paths resolve against the executable's folder, whatever directory
                // the program was launched from.
                Environment.CurrentDirectory = Application.StartupPath;

                // Loaded before the checks below because their error messages come from the
                // translator.
                Translator.Load();

                AladdinHardLock.FPProVersion hlVersion = 0;
                try
                {
                    hlVersion = AladdinHardLock.TestFPPro();
                    _fpProVersion = hlVersion;
                    // A version of zero means no usable key; the finally below still releases the
                    // hard lock before the exception leaves, and any error from releasing is
                    // ignored.
                    if (hlVersion == 0)
                        throw new FENLERENException(Translator.ErrorLabelHARDLOCK);
                }
                finally
                {
                    try { AladdinHardLock.Release(); }
                    catch { }
                }

                if (!DLKitIni.Driver.QualityEnabled)
                    throw new FENLERENException(Translator.ErrorLabelQUALITYUNABLED);
                // True only when the driver import level is Fully; every other level leaves it
                // false.
                _useFullQualityManagement = DLKitIni.Driver.ImportLevel == JobImportType.Fully;

                // Hooked up only after every startup check has passed, and removed in the finally
                // once the message loop ends or startup fails.
                Application.ThreadException +=Application_ThreadException;
                Application.Run(new MainForm(hlVersion));

                return;
            }
            catch (Exception ex)
            {
                FENLERENTracer.TraceEvent(TraceEventType.Critical, ex);
                string msgBoxCaption = null;
                // Falls back to the product name when the translator itself is what failed, such
                // as a language file that did not load.
                try { msgBoxCaption = Translator.ErrorMsgBoxCaption; }
                catch { msgBoxCaption = Application.ProductName; }
                FENLERENMessageBox.Show(msgBoxCaption, ex);
            }
            finally
            {
                Application.ThreadException -= Application_ThreadException;
            }
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Safe exception unhandling of Forms applications
            try
            {
                FENLERENTracer.TraceEvent(TraceEventType.Critical, e.Exception);
                string msgBoxCaption = null;
                string msgBoxText = null;
                try
                {
                    msgBoxCaption = Translator.ErrorMsgBoxCaption;
                    msgBoxText = Translator.ErrorLabelAPPEXCEPTION;
                }
                catch
                {
                    msgBoxCaption = Application.ProductName;
                    msgBoxText = string.Empty;
                }
                FENLERENMessageBox.Show(msgBoxCaption, msgBoxText, e.Exception, true);
            }
            catch (Exception ex)
            {
                FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
            }

            // Exits after every UI-thread exception, even when showing it failed; that failure is
            // only traced as an error.
            Application.Exit();
        }
    }
}
