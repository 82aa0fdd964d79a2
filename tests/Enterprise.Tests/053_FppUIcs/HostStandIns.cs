using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Enterprise.Tests.FppUIcs
{
    /// <summary>
    /// A machine root for the host stand-ins (FppPVC, FppDAL): FP_PRO.INI under a fresh
    /// ApplicationData folder (XDG_CONFIG_HOME), restored on Dispose.
    /// </summary>
    public sealed class HostIni : IDisposable
    {
        /// <summary>
        /// Read when the object is built, before the constructor replaces it, so Dispose can put
        /// back the old value, null included.
        /// </summary>
        private readonly string _oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        public TempDir Dir { get; } = new TempDir();
        public string PvcRoot { get; }

        public HostIni(string extra)
        {
            PvcRoot = Path.Combine(Dir.Path, "PVC");
            Directory.CreateDirectory(PvcRoot);
            string iniDir = Path.Combine(Dir.Path, "config", "DorraLor", "FP_PRO");
            Directory.CreateDirectory(iniDir);
            // extra is appended after the SYSTEM keys, so it belongs to that section unless it
            // opens one of its own; lines end with "\n".
            File.WriteAllText(Path.Combine(iniDir, "FP_PRO.INI"),
                "[SYSTEM]\nPVC_PATH=" + PvcRoot + "\nDXF_PATH=" + Dir.Path + "\nPRESENT_MACHINE=M1\nPRESENT_SERIE=S60\n" + extra);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Dir.Path, "config"));
        }

        /// <summary>
        /// Makes one machine folder under PVC_PATH holding the two text files, and returns its
        /// path.
        /// </summary>
        public string Machine(string name, string operations, string parameters)
        {
            string dir = Path.Combine(PvcRoot, name);
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "Operations.txt"), operations);
            File.WriteAllText(Path.Combine(dir, "Parameters.txt"), parameters);
            return dir;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _oldConfig);
            Dir.Dispose();
        }
    }

    /// <summary>
    /// Answers the modal dialogs that a click opens, in order, from a timer of the message loop
    /// the dialog runs; any other window that stays open closes after a few seconds, so no test
    /// can hang on a dialog.
    /// </summary>
    public sealed class DialogAnswers : IDisposable
    {
        /// <summary>
        /// A Windows Forms timer ticks on the thread's message loop, which keeps running inside a
        /// modal ShowDialog, so the answers reach the dialog while the click is still blocked.
        /// </summary>
        private readonly Timer _timer = new Timer { Interval = 50 };
        private readonly Queue<KeyValuePair<string, Action<Form>>> _answers = new Queue<KeyValuePair<string, Action<Form>>>();
        private readonly Form _owner;
        private DateTime _since = DateTime.Now;
        public List<string> Unexpected { get; } = new List<string>();

        public DialogAnswers(Form owner)
        {
            _owner = owner;
            _timer.Tick += OnTick;
            _timer.Start();
        }

        public void Then(string formType, Action<Form> answer)
        {
            _answers.Enqueue(new KeyValuePair<string, Action<Form>>(formType, answer));
        }

        public bool AllAnswered { get { return _answers.Count == 0; } }

        private void OnTick(object sender, EventArgs e)
        {
            // The last visible modal form other than the owner is taken as the dialog on top.
            Form open = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != _owner && f.Visible && f.Modal);
            // With no dialog open, the clock restarts, so the five seconds count only while a
            // dialog stays unanswered.
            if (open == null) { _since = DateTime.Now; return; }
            // Only the head of the queue is checked, by type name without namespace; a dialog of
            // any other type waits out the five seconds.
            if (_answers.Count > 0 && open.GetType().Name == _answers.Peek().Key)
            {
                _answers.Dequeue().Value(open);
                _since = DateTime.Now;
            }
            else if ((DateTime.Now - _since).TotalSeconds > 5)
            {
                Unexpected.Add(open.GetType().Name + ": " + open.Text);
                // Setting DialogResult on a modal form closes it.
                open.DialogResult = DialogResult.Cancel;
                _since = DateTime.Now;
            }
        }

        /// <summary>
        /// Find searches nested controls too, and Single fails unless exactly one control has that
        /// name.
        /// </summary>
        public static void Click(Control owner, string name)
        {
            ((Button)owner.Controls.Find(name, true).Single()).PerformClick();
        }

        public static void Set(Control owner, string name, string text)
        {
            owner.Controls.Find(name, true).Single().Text = text;
        }

        public static T Field<T>(object o, string name)
        {
            // Only fields declared on the object's own runtime type are found, not private fields
            // of its base classes.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
        }
    }
}
