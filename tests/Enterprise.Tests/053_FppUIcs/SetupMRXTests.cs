/*
 * Drives the machine setup form through its buttons and checks the files and folders it writes
 * under the host's PVC root. Each modal dialog the form opens is answered ahead of time with
 * DialogAnswers.Then. HostIni provides a configuration listing CONF1 and a machine folder M1
 * holding one operation and one parameter. The steps depend on one another and must run in this
 * order: add an operation, delete one, add a parameter, then create, rename and delete a machine.
 * CSLanguageTests separately checks message lookup in id mode.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FppUI_cs;
using Xunit;

namespace Enterprise.Tests.FppUIcs
{
    public class SetupMRXTests
    {
        /// <summary>
        /// Answer for the confirmation box: on a modal form, setting DialogResult closes it, and
        /// Yes lets the delete buttons go ahead.
        /// </summary>
        private static void Yes(Form box) { box.DialogResult = DialogResult.Yes; }

        [Fact]
        public void SetupMRX_EditsMachineFoldersOperationsAndParameters()
        {
            // CONF1 comes only from CONF_MACHINES in this file, yet the test expects it in the
            // machine list next to the M1 folder.
            using (var host = new HostIni("[PVC]\nCONF_MACHINES=CONF1\n"))
            {
                // m1 is the machine folder's path; Operations.txt and Parameters.txt are read back
                // from it after each edit.
                string m1 = host.Machine("M1", "FORO|Drill\n", "DIAM\n");
                using (var form = new SetupMRX_Form())
                using (var answers = new DialogAnswers(form))
                {
                    form.Show();
                    var machines = DialogAnswers.Field<ListBox>(form, "listBox_Machine");
                    var operations = DialogAnswers.Field<ListView>(form, "listView_Operation");
                    // CONF1 is listed before M1, and M1 is selected from the start, so the
                    // operation list already shows FORO.
                    Assert.Equal(new[] { "CONF1", "M1" }, machines.Items.Cast<string>());
                    Assert.Equal("M1", machines.SelectedItem);
                    Assert.Equal("FORO", operations.Items[0].Text.Trim());

                    // A new operation: its code goes upper case, '|' becomes ':'.
                    answers.Then("Input2_Form", f => { DialogAnswers.Set(f, "textBox_Input1", "fresa|a"); DialogAnswers.Set(f, "textBox_Input2", "Milling"); DialogAnswers.Click(f, "button_Ok"); });
                    DialogAnswers.Click(form, "button_OperationNew");
                    Assert.Equal(new[] { "FORO|Drill", "FRESA:A|Milling" }, File.ReadAllLines(Path.Combine(m1, "Operations.txt")));

                    // Deleting the selected operation, confirmed.
                    operations.SelectedItems.Clear();
                    // Only FORO is selected, so the FRESA:A line added just before must survive
                    // the delete.
                    operations.Items.Cast<ListViewItem>().First(i => i.Text.Trim() == "FORO").Selected = true;
                    answers.Then("MessageBoxForm", Yes);
                    DialogAnswers.Click(form, "button_OperationDel");
                    Assert.Equal(new[] { "FRESA:A|Milling" }, File.ReadAllLines(Path.Combine(m1, "Operations.txt")));

                    // The spaces around LENGTH do not reach the file, and the new name is appended
                    // after DIAM.
                    answers.Then("Input_Form", f => { DialogAnswers.Set(f, "textBox_Input", " LENGTH "); DialogAnswers.Click(f, "button_Ok"); });
                    DialogAnswers.Click(form, "button_ParameterNew");
                    Assert.Equal(new[] { "DIAM", "LENGTH" }, File.ReadAllLines(Path.Combine(m1, "Parameters.txt")));

                    // A new machine folder, renamed, then deleted.
                    answers.Then("Input_Form", f => { DialogAnswers.Set(f, "textBox_Input", "m2"); DialogAnswers.Click(f, "button_Ok"); });
                    // Lower-case m2 becomes the folder M2, and the new machine is selected, which
                    // the rename below relies on.
                    DialogAnswers.Click(form, "button_MachineNew");
                    Assert.True(Directory.Exists(Path.Combine(host.PvcRoot, "M2")));
                    Assert.Equal("M2", machines.SelectedItem);

                    answers.Then("Input_Form", f => { DialogAnswers.Set(f, "textBox_Input", "m3"); DialogAnswers.Click(f, "button_Ok"); });
                    // The edit renames the selected M2 folder in place, so afterwards only M3
                    // exists.
                    DialogAnswers.Click(form, "button_MachineEdit");
                    Assert.False(Directory.Exists(Path.Combine(host.PvcRoot, "M2")));
                    Assert.True(Directory.Exists(Path.Combine(host.PvcRoot, "M3")));

                    answers.Then("MessageBoxForm", Yes);
                    // With M3 gone, the list is back to its starting two entries.
                    DialogAnswers.Click(form, "button_MachineDel");
                    Assert.False(Directory.Exists(Path.Combine(host.PvcRoot, "M3")));
                    Assert.Equal(new[] { "CONF1", "M1" }, machines.Items.Cast<string>());

                    // AllAnswered shows that every queued answer was used, and Unexpected that no
                    // dialog opened without one.
                    Assert.True(answers.AllAnswered);
                    Assert.Empty(answers.Unexpected);
                    form.Close();
                }
            }
        }
    }

    /// <summary>
    /// Checks CSLanguage in id mode: a caption made only of digits is looked up as a message id,
    /// and any other caption comes back unchanged.
    /// </summary>
    public class CSLanguageTests
    {
        [Fact]
        public void Message_InIdMode_LooksUpNumericCaptionsAsIds()
        {
            using (var dir = new TempDir())
            {
                // The language file has two entries, keyed CODICE_3 and 10; the true argument
                // gives the id mode this test is named for.
                var language = new CSLanguage(dir.File("fp_pro.msg", "CODICE_3 Code\n10 Ten\n"), true);
                language.LoadStrings();

                Assert.Equal("Ten", language.Message("10"));
                // 5 mm is not all digits, so it is returned as given instead of being looked up.
                Assert.Equal("5 mm", language.Message("5 mm"));
            }
        }
    }
}
