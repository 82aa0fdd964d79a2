/*
 * Sets up each test of the quality program. It makes two databases from dlkdata.sql, writes a
 * DLKIT.INI in a temporary folder that points at them, sets the program's static switches, loads
 * its translations and empties its event hub. The main form is opened on first use. Tests drive
 * the form through helpers that find controls by name, click buttons and tool items, and read or
 * select grid rows; each helper calls Application.DoEvents so the form handles the action before
 * the test looks again. While no MessageBoxAnswer waits for a message box, a one-second watchdog
 * closes any visible message box and records it. Dispose restores WINDIR, drops both databases and
 * then fails the test if anything was recorded.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DorraLor.Core.Device;
using DorraLor.Core.Globalization;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Forms;
using MySql.Data.MySqlClient;

namespace Enterprise.Tests.FPQuality
{
    /// <summary>
    /// A fresh quality database (fp_test_quality) and a source database of FP PRO jobs
    /// (fp_test_quality_src), both from the shipped schema, with DLKIT.INI pointing at them; and the
    /// main form opened behind the dongle check, as Program.Main would open it.
    /// </summary>
    public abstract class QualityTestBase : IDisposable
    {
        /// <summary>
        /// Connection string with no database. Sql with a null database, and the DLKIT.INI entries,
        /// append ";database=" to it.
        /// </summary>
        protected const string Server = "server=127.0.0.1;port=3306;user id=fpuser;password=fpuser;SslMode=None;AllowPublicKeyRetrieval=true";
        // Named after the process, so that test runs side by side do not share them.
        protected static readonly string QualityDb = "fp_test_quality_" + System.Diagnostics.Process.GetCurrentProcess().Id;
        /// <summary>
        /// Static readonly, so both names are computed once per process and every test in a run
        /// uses the same two databases; that is why the constructor drops them before creating
        /// them.
        /// </summary>
        protected static readonly string SourceDb = "fp_test_quality_src_" + System.Diagnostics.Process.GetCurrentProcess().Id;

        /// <summary>
        /// Holds DLKIT.INI, and its path serves as both WINDIR and QUALITY_ROOT for the test;
        /// Dispose removes it after WINDIR is put back.
        /// </summary>
        protected readonly TempDir Dir = new TempDir();
        /// <summary>
        /// A field initializer runs before the constructor body changes WINDIR, so this keeps the
        /// value Dispose must restore, or null if the variable was unset.
        /// </summary>
        private readonly string _oldWinDir = Environment.GetEnvironmentVariable("WINDIR");
        /// <summary>
        /// Stays null until a test first reads Form, so Dispose only disposes a form that was
        /// opened.
        /// </summary>
        private MainForm _form;
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the test's thread and only while messages are
        /// pumped, as in a modal box's own loop or in DoEvents.
        /// </summary>
        private readonly Timer _watchdog = new Timer { Interval = 1000 };
        /// <summary>
        /// Caption and text of each box the watchdog closed; Dispose throws with all of them joined
        /// by " / ".
        /// </summary>
        private readonly System.Collections.Generic.List<string> _unexpected = new System.Collections.Generic.List<string>();

        protected QualityTestBase()
        {
            // Drop then create, so each test starts from the bare schema whatever an earlier test
            // in this process left behind.
            foreach (string db in new[] { QualityDb, SourceDb })
            {
                Sql(null, "DROP DATABASE IF EXISTS " + db);
                Sql(null, "CREATE DATABASE " + db);
                // The whole schema script is sent as one command on a connection opened on the new
                // database.
                Sql(db, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dlkdata.sql")));
            }
            // DRIVER turns quality on with full import from FP PRO, DATA points at the quality
            // database and the temporary folder, and FPPRO points at the source database.
            Dir.File("DLKIT.INI",
                "[DRIVER]\nQUALITY_ENABLED=YES\nIMPORT_LEVEL=Fully\nDATA_MANAGER=FPPRO\nSTART_PATH=" + AppDomain.CurrentDomain.BaseDirectory + "\n" +
                "[DATA]\nCONN_STRING=" + Server + ";database=" + QualityDb + "\nQUALITY_ROOT=" + Dir.Path + "\n" +
                "[FPPRO]\nCONN_STRING=" + Server + ";database=" + SourceDb + "\n");
            // DLKIT.INI is read by its bare name, which the INI functions look up in WINDIR.
            Environment.SetEnvironmentVariable("WINDIR", Dir.Path);
            // Private static fields of the program are set by reflection before any form exists,
            // so the screens see full quality management and the full FP PRO version.
            SetProgram("_useFullQualityManagement", true);
            SetProgram("_fpProVersion", AladdinHardLock.FPProVersion.Full);
            LoadTranslations();
            ResetEventsProxy();
            // A message box that no test answers (an error shown by the screens) is closed and
            // fails the test, instead of waiting for a click.
            _watchdog.Tick += (sender, e) =>
            {
                // A box that a test waits to answer is left to that answer.
                if (MessageBoxAnswer.Waiting > 0)
                    return;
                // Matched by type name because the message box class is not referenced here.
                // ToList copies the forms first, since Close removes a box from
                // Application.OpenForms during the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                {
                    // If msgbox_text is absent, GetField gives null and only the caption is
                    // recorded, as "caption: ".
                    FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    _unexpected.Add(box.Text + ": " + (text == null ? null : text.GetValue(box)));
                    // Closing the box ends its modal loop, so the code that showed it carries on
                    // and the test does not hang.
                    box.Close();
                }
            };
            _watchdog.Start();
        }

        /// <summary>
        /// Looked up by name in the form's assembly; if the type is absent, GetType returns null
        /// and SetProgram fails on it.
        /// </summary>
        protected static Type ProgramType
        {
            get { return typeof(MainForm).Assembly.GetType("DorraLor.FPQuality.Program"); }
        }

        protected static void SetProgram(string field, object value)
        {
            // The target is null because the field is static. A misspelt field name makes GetField
            // return null, so the call throws here.
            ProgramType.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
        }

        /// <summary>
        /// The event hub lives as long as the program; each test starts, as a program does, with
        /// no screen listening to it (the screens of earlier tests are gone).
        /// </summary>
        private static void ResetEventsProxy()
        {
            Type proxy = typeof(MainForm).Assembly.GetType("DorraLor.FPQuality.Events.EventsProxy");
            object manager = proxy.GetProperty("Manager", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Manager is the one hub instance. Setting each private delegate-typed instance field
            // (the event backing fields) to null removes every handler at once.
            foreach (FieldInfo field in proxy.GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
                if (typeof(Delegate).IsAssignableFrom(field.FieldType))
                    field.SetValue(manager, null);
        }

        private static void LoadTranslations()
        {
            // As Translator.Load does, from the program's folder (here the tests' folder).
            FENLERENTranslator.Load("FPQUALITY", new FENLERENTranslator(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FPQUALITY.msg")));
        }

        /// <summary>
        /// Runs one non-query, on the bare server when db is null, which CREATE and DROP DATABASE
        /// need.
        /// </summary>
        protected static void Sql(string db, string sql, params object[] parameters)
        {
            using (MySqlConnection connection = new MySqlConnection(Server + (db == null ? "" : ";database=" + db)))
            {
                connection.Open();
                MySqlCommand command = new MySqlCommand(sql, connection);
                // Parameters come in name, value pairs: ("@id", 5, "@code", null) adds @id = 5 and
                // @code = NULL. A trailing name with no value fails the i + 1 test and is ignored.
                for (int i = 0; i + 1 < parameters.Length; i += 2)
                    command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1] ?? DBNull.Value);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Pairs parameters like Sql, but db is required and values are passed unchanged. Returns
        /// the first column of the first row, or null when there is no row.
        /// </summary>
        protected static object Scalar(string db, string sql, params object[] parameters)
        {
            using (MySqlConnection connection = new MySqlConnection(Server + ";database=" + db))
            {
                connection.Open();
                MySqlCommand command = new MySqlCommand(sql, connection);
                for (int i = 0; i + 1 < parameters.Length; i += 2)
                    command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1]);
                return command.ExecuteScalar();
            }
        }

        /// <summary>A data source on the quality database, to look at what the screens stored.</summary>
        protected DLKitDataSource Data
        {
            // A new data source is built on every get, from the configuration read after the
            // constructor has set WINDIR and written DLKIT.INI.
            get { return DLKitDataSource.Create(DLKitDataConfiguration.ReadIniConfiguration(), true, AladdinHardLock.FPProVersion.Full); }
        }

        protected MainForm Form
        {
            get
            {
                // Created on first use, so a test can still change data or settings before the
                // form loads them.
                if (_form == null)
                {
                    _form = new MainForm(AladdinHardLock.FPProVersion.Full);
                    _form.Show();
                    // Lets the form handle the messages Show posts (load, first paint) before the
                    // test looks at its controls.
                    Application.DoEvents();
                }
                return _form;
            }
        }

        protected TabStrip Tabs
        {
            // Searched again on each get; Find throws if the form has no tab strip of that name.
            get { return Find<TabStrip>(Form, "tsTabStrip"); }
        }

        /// <summary>The control of the selected tab.</summary>
        protected Control Current
        {
            get { return ((TabStripItem)Tabs.SelectedItem).DisplayControl; }
        }

        /// <summary>
        /// Searches the whole tree under root by name. A missing control, or one of another type,
        /// throws with the root's name in the message.
        /// </summary>
        protected static T Find<T>(Control root, string name) where T : class
        {
            T found = root.Controls.Find(name, true).FirstOrDefault() as T;
            if (found == null)
                throw new InvalidOperationException(name + " not found in " + root.Name);
            return found;
        }

        protected static T Field<T>(object owner, string name) where T : class
        {
            // Only private fields declared on the owner's own type are found, since GetField does
            // not return private fields of base classes. A missing name throws
            // NullReferenceException, and a wrong T throws InvalidCastException.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        protected void ClickMenu(string taskItem)
        {
            // taskItem is the name of a button anywhere on the main form.
            Find<Button>(Form, taskItem).PerformClick();
            Application.DoEvents();
        }

        protected static void Click(Control control, string button)
        {
            Find<Button>(control, button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Tool items are not controls, so Controls.Find cannot reach them; they are searched
        /// through the strips instead.
        /// </summary>
        protected static void ClickTool(Control control, string item)
        {
            FindToolItem(control, item).PerformClick();
            Application.DoEvents();
        }

        private static ToolStripItem FindToolItem(Control root, string name)
        {
            // Strips are tried in the order All yields them, and the first strip holding the name
            // wins.
            foreach (ToolStrip strip in All<ToolStrip>(root))
            {
                ToolStripItem found = FindToolItem(strip.Items, name);
                if (found != null)
                    return found;
            }
            throw new InvalidOperationException(name + " not found");
        }

        /// <summary>
        /// Depth first: each item's own name is checked before its drop-down items. Returns null
        /// rather than throwing, so the caller can move on to the next strip.
        /// </summary>
        private static ToolStripItem FindToolItem(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripItem item in items)
            {
                if (item.Name == name)
                    return item;
                ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
                ToolStripItem inner = dropDown == null ? null : FindToolItem(dropDown.DropDownItems, name);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        /// <summary>
        /// Lazy, depth-first and pre-order: a control comes before its children, and controls
        /// nested inside a match are yielded as well.
        /// </summary>
        protected static System.Collections.Generic.IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                if (child is T)
                    yield return (T)child;
                foreach (T inner in All<T>(child))
                    yield return inner;
            }
        }

        /// <summary>Selects the grid row whose first cell shows the text.</summary>
        protected static void SelectRow(Control control, string text)
        {
            // Uses the first grid in tree order; First throws if control holds no grid.
            DataGridView grid = All<DataGridView>(control).First();
            // Lets pending messages run, so the rows reflect the last action before they are read.
            Application.DoEvents();
            // Convert.ToString turns a null cell into "", so an empty text matches a null cell.
            // First throws when no row matches.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[0].Value) == text);
            // Clearing first leaves only this row selected, even in a grid that allows multiple
            // selection.
            grid.ClearSelection();
            row.Selected = true;
            Application.DoEvents();
        }

        protected static string[] GridTexts(Control control)
        {
            DataGridView grid = All<DataGridView>(control).First();
            Application.DoEvents();
            // Includes the new-row placeholder, as "", when the grid shows one.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[0].Value)).ToArray();
        }

        public virtual void Dispose()
        {
            // The timer stops first so it cannot tick on a disposed form. WINDIR is restored
            // before the folder goes. The databases are dropped even when boxes were recorded, and
            // the throw comes last so all cleanup runs before the test fails.
            _watchdog.Stop();
            _watchdog.Dispose();
            if (_form != null)
                _form.Dispose();
            Environment.SetEnvironmentVariable("WINDIR", _oldWinDir);
            Dir.Dispose();
            foreach (string db in new[] { QualityDb, SourceDb })
                Sql(null, "DROP DATABASE IF EXISTS " + db);
            if (_unexpected.Count > 0)
                throw new InvalidOperationException("Unexpected message: " + string.Join(" / ", _unexpected));
        }
    }

    /// <summary>
    /// Answers the next modal window of the given type (by default a message box) with the given
    /// result, after keeping its caption and, for a message box, its text.
    /// </summary>
    public sealed class MessageBoxAnswer : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 50 };
        private readonly DialogResult _result;
        private readonly string _formType;
        /// <summary>
        /// True while this answer counts in Waiting. Only answers for message boxes count, so the
        /// watchdog still closes stray message boxes while a test waits on another window type.
        /// </summary>
        private bool _waiting;

        /// <summary>Answers to a message box that are made and not yet used.</summary>
        internal static int Waiting;

        public string Caption { get; private set; }
        public string Text { get; private set; }
        public Form Window { get; private set; }
        public bool Shown { get; private set; }
        /// <summary>
        /// Called with the window before it is closed, so its controls can still be read.
        /// </summary>
        public Action<Form> Inspect { get; set; }

        public MessageBoxAnswer(DialogResult result, string formType = "MessageBoxForm")
        {
            _result = result;
            _formType = formType;
            _waiting = formType == "MessageBoxForm";
            if (_waiting)
                Waiting++;
            // Polling starts at once, so an answer must be made before the code that shows the
            // window; the window's modal loop then drives the timer.
            _timer.Tick += OnTick;
            _timer.Start();
        }

        private void OnTick(object sender, EventArgs e)
        {
            // ToList because Close changes OpenForms. Only the first visible match is answered,
            // since polling stops there; a second window needs a second answer.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType().Name == _formType && form.Visible)
                {
                    Shown = true;
                    Caption = form.Text;
                    // Mono's message box keeps its text in a field of its own.
                    System.Reflection.FieldInfo text = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    // Null when the window has no msgbox_text field.
                    Text = text == null ? null : (string)text.GetValue(form);
                    if (Inspect != null)
                        Inspect(form);
                    // Stopped before closing so this object answers one window only, and Waiting
                    // drops as soon as the answer is used.
                    Stop();
                    // DialogResult is set before Close, so the ShowDialog that opened the window
                    // returns _result.
                    form.DialogResult = _result;
                    form.Close();
                    return;
                }
            }
        }

        /// <summary>
        /// Clearing _waiting means Waiting is lowered at most once, whether Stop runs from a tick
        /// or from Dispose.
        /// </summary>
        private void Stop()
        {
            _timer.Stop();
            if (_waiting)
                Waiting--;
            _waiting = false;
        }

        public void Dispose()
        {
            // Disposing an answer that was never used still lowers Waiting, so the watchdog
            // resumes.
            Stop();
            _timer.Dispose();
        }
    }
}
