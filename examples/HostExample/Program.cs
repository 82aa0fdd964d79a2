// The host's part, as the native host does it: the job panel FppForms_cs.DlgJobPanel on a window
// of its own, the job it works on, and the panel's Call* methods with that job; the machine setup
// (FppUI_cs.SetupMRX.Visualizza) and the MRX wizard (FppUI_cs.WizardMRX_Form).
// Usage: HostExample.exe [job [labels]]
using System;
using System.Windows.Forms;
using FppForms_cs;
using FppUI_cs;

namespace HostExample
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            // The job defaults to "J1" when no argument is given, and every panel call below uses
            // this job.
            string job = args.Length > 0 ? args[0] : "J1";
            // With one argument or none, an empty labels string is passed to the calls that take
            // labels.
            string labels = args.Length > 1 ? args[1] : "";

            Application.EnableVisualStyles();
            var form = new Form { Text = "Host - " + job, Width = 1000, Height = 650 };
            var panel = new DlgJobPanel { Dock = DockStyle.Fill };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            // The Fill panel must be added before the Top button bar. WinForms docks the most
            // recently added control first, so the bar takes its strip and the panel fills what is
            // left below it.
            form.Controls.Add(panel);
            form.Controls.Add(buttons);
            // The panel gets the form's window handle on Load, once the window exists.
            form.Load += (s, e) => panel.setParentWnd(form.Handle);
            // Each resize passes the new client width and height to the panel, so it follows the
            // form.
            form.Resize += (s, e) => panel.onSize(0, form.ClientSize.Width, form.ClientSize.Height);

            Add(buttons, "Report", () => panel.CallFpReport(job, null, labels));
            Add(buttons, "Transmittance", () => panel.CallFpReportTT(job, null, "", "", "", "", true));
            Add(buttons, "Workshop", () => panel.CallFpWorkShop(job, null, labels));
            Add(buttons, "Job lists", () => panel.CallFppVisualize(job, "Job " + job, "", labels, ""));
            Add(buttons, "CE documents", () => panel.CallFppDocCE(job, labels));
            // The string returned by the web service call is shown as it is.
            Add(buttons, "ANFIT label", () => MessageBox.Show(form, panel.CallFppCallWS(job, labels, FppCallWS.FppWSType.Anfit), "ANFIT"));
            Add(buttons, "Load structure", () =>
            {
                string fileName = "", filePath = "";
                int result = 0;
                // The call fills fileName, filePath and result through the ref arguments, and the
                // next line shows what came back.
                panel.CallFppLoadSave("", "STR", false, false, ref fileName, ref filePath, ref result, "");
                MessageBox.Show(form, result + " " + filePath + " " + fileName, "Load");
            });
            Add(buttons, "Facade to DXF", () => panel.CallFppFacXMLInfo("", "", "", "", "", "", 1, 1, 1, 0, "", "", "", 0,
                1, 1, 1, 1, 1, 0, "", "", 0, 1, 1, false, false, 0));
            Add(buttons, "Graphic contacts", () => panel.CallFpContactGP());
            Add(buttons, "Startup", () => panel.CallFppStartup(""));
            Add(buttons, "Nodes", () => panel.CallFppNodManagement("", ""));
            Add(buttons, "BIM", () => panel.CallFpBIM("BIM - " + job));
            Add(buttons, "Export BIM", () => panel.CallFpExportBIM());
            // These run in order on one click. If one of them throws, the ones after it are
            // skipped, and the error is shown by Add.
            Add(buttons, "Composite profile", () =>
            {
                panel.CallAddMntTrv("");
                panel.CallAddDist("");
                panel.CallAddPress("");
                panel.CallAddCart("");
                panel.CallFppCompAuto("", "", "", "");
            });
            Add(buttons, "Machines setup", () => SetupMRX.Visualizza());
            Add(buttons, "MRX wizard", () =>
            {
                // The wizard is modal over the form and is disposed once it closes.
                using (var wizard = new WizardMRX_Form())
                    wizard.ShowDialog(form);
            });

            // Blocks in the message loop until the form is closed.
            Application.Run(form);
        }

        /// <summary>
        /// A button for one call; an error of the call is shown, as the host shows a failed COM call.
        /// </summary>
        private static void Add(Control buttons, string text, Action call)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += (s, e) =>
            {
                // Catching here keeps a failing call from reaching WinForms' unhandled-exception
                // handling. The message is shown with the button's text as the caption.
                try { call(); }
                catch (Exception ex) { MessageBox.Show(buttons.FindForm(), ex.Message, text); }
            };
            buttons.Controls.Add(button);
        }
    }
}
