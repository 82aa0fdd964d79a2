/*
 * Walks the MRX wizard one page at a time with its Next button, from the machine and series it
 * selects at start to the MRX file written at the finish. The Dal configuration provides the
 * series, the profile codes of S60, the machining types and the codes of type 1. The M1 machine
 * folder provides the operation and parameter chosen on page 4. Each page is filled in before Next
 * is pressed, and the final assert compares the saved file line by line with those choices.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraWizard;
using FppUI_cs;
using Xunit;

namespace Enterprise.Tests.FppUIcs
{
    public class WizardMRXTests
    {
        /// <summary>
        /// FPPDAL section: two series, two profile codes of S60, two machining types and two codes
        /// of type 1, each written as id:name and separated by '|'.
        /// </summary>
        private const string Dal =
            "[FPPDAL]\nSERIE=S60|S70\nPROF_S60=100101:Frame|100102:Sash\nMACH_TYPES=1:Drilling|2:Milling\nMACH_1=7:Handle hole:0:0:0|8:Lock:0:0:0\n";

        [Fact]
        public void Wizard_FromMachineAndSerieToTheWrittenMrx()
        {
            using (var host = new HostIni(Dal))
            {
                host.Machine("M1", "FORO|Drill\n", "DIAM\n");
                using (var form = new WizardMRX_Form())
                using (var answers = new DialogAnswers(form))
                {
                    form.Show();
                    var wizard = DialogAnswers.Field<WizardControl>(form, "wizardControl1");
                    // With M1 the only machine folder and S60 listed first, the combos start on
                    // these two entries.
                    Assert.Equal("M1", DialogAnswers.Field<ComboBox>(form, "comboBox1_Machine").SelectedItem);
                    Assert.Equal("S60", DialogAnswers.Field<ComboBox>(form, "comboBox1_Serie").SelectedItem);

                    // Page 1: a new MRX file in the machine's series folder, and its description.
                    answers.Then("Input_Form", f => { DialogAnswers.Set(f, "textBox_Input", "test.1"); DialogAnswers.Click(f, "button_Ok"); });
                    // The input test.1 becomes TEST_1.MRX, inside the S60 folder of machine M1.
                    DialogAnswers.Click(form, "button1_FileNew");
                    string mrx = Path.Combine(host.PvcRoot, "M1", "S60", "TEST_1.MRX");
                    Assert.True(File.Exists(mrx));
                    DialogAnswers.Field<TextBox>(form, "textBox1_FileDescr").Text = "Handle hole of the sash";
                    // The Next button belongs to the wizard control, not the form; reaching page 2
                    // shows that page 1 was accepted.
                    DialogAnswers.Click(wizard, "NextButton");
                    Assert.Same(DialogAnswers.Field<WizardPage>(form, "wizardPage2"), wizard.SelectedPage);

                    // Page 2: a profile code of the series, from FppDAL.
                    answers.Then("SelectProfileCode_Form", f => { ((ComboBox)f.Controls.Find("comboBox_ProfileCode", true).Single()).SelectedIndex = 1; DialogAnswers.Click(f, "button_Ok"); });
                    DialogAnswers.Click(form, "button2_ProfileCodeAdd");
                    DialogAnswers.Click(wizard, "NextButton");

                    // Page 3: machining type and code.
                    var types = DialogAnswers.Field<ComboBox>(form, "comboBox3_TipiLav");
                    // The type is chosen by its text; Drilling has id 1, which gives TYPE=1 and
                    // fills the code list from MACH_1.
                    types.SelectedIndex = types.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "Drilling");
                    var codes = DialogAnswers.Field<ListBox>(form, "listBox3_CodeLav");
                    // Codes are shown padded to four digits with their names; index 0 leads to
                    // CODE=7.
                    Assert.Equal(new[] { "0007 : Handle hole", "0008 : Lock" }, codes.Items.Cast<object>().Select(i => i.ToString()));
                    codes.SelectedIndex = 0;
                    DialogAnswers.Click(wizard, "NextButton");
                    Assert.Same(DialogAnswers.Field<WizardPage>(form, "wizardPage4"), wizard.SelectedPage);

                    // Page 4: an operation of the machine with one parameter.
                    answers.Then("SelectOperation_Form", f => { ((ComboBox)f.Controls.Find("comboBox_Operation", true).Single()).SelectedIndex = 0; DialogAnswers.Click(f, "button_Ok"); });
                    DialogAnswers.Click(form, "button4_OperationAdd");
                    // DIAM with value 8 becomes the parameter of the FORO operation added just
                    // before.
                    answers.Then("SelectParameter_Form", f => { ((ComboBox)f.Controls.Find("comboBox_Parameter", true).Single()).SelectedIndex = 0; DialogAnswers.Set(f, "textBox_Value", "8"); DialogAnswers.Click(f, "button_Ok"); });
                    DialogAnswers.Click(form, "button4_ParameterAdd");
                    DialogAnswers.Click(wizard, "NextButton");
                    Assert.Same(DialogAnswers.Field<WizardPage>(form, "wizardPage5"), wizard.SelectedPage);

                    // Finish, confirming the save: FppPVC writes the MRX.
                    answers.Then("MessageBoxForm", f => f.DialogResult = DialogResult.Yes);
                    // Next on page 5 finishes the wizard; answering Yes to the confirmation saves
                    // the file and hides the form.
                    DialogAnswers.Click(wizard, "NextButton");
                    Assert.True(answers.AllAnswered);
                    Assert.Empty(answers.Unexpected);
                    Assert.False(form.Visible);

                    // The OP line holds M1's FORO and Drill, then DIAM and the value 8 given on
                    // page 4, separated by tabs.
                    Assert.Equal(new[]
                    {
                        "[MRX]", "DESCR=Handle hole of the sash", "NEED_QUOTE=0", "TYPE=1", "CODE=7", "SYMMETRY=0",
                        "PROFILE=S60\t100102\tSash",
                        "[symmetry_none]", "OP=1\tFORO\tDrill\tDIAM\t8",
                    }, File.ReadAllLines(mrx));
                }
            }
        }
    }
}
