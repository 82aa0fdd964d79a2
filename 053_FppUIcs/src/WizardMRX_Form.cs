/*
 * Runs a five-page wizard that creates, renames, deletes and edits .MRX files kept in
 * machine\series folders under the machines root. Every choice is held in the shared WizardInfo
 * object until Finish writes it back. Page one picks machine, series and file, and selecting a
 * file loads it through ReadMRX; page two edits the profile codes; page three sets machining type,
 * code, relative or absolute mode and symmetry; page four is shown once for each active symmetry
 * type to edit operations and their parameters; page five is a read-only summary.
 * SelectedPageChanging refreshes each incoming page from WizardInfo, while control handlers and
 * PageValidating handlers copy edits back into it. WizardSymmetryPage, moved by the Next and Prev
 * handlers, keeps page four on screen until every active symmetry type has been visited.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace FppUI_cs
{
    //================================================================================================
    public class WizardMRX_Form : System.Windows.Forms.Form
    {

        /// <summary>
        /// Loaded from the message file in the constructor; every caption, title and prompt below
        /// is looked up through its Message method by key.
        /// </summary>
        CSLanguage MyLanguage;

        // files .txt associati alla macchina attuale
        string OperationsFile;
        /// <summary>
        /// Filled together with OperationsFile in comboBox1_Machine_SelectedIndexChanged: both
        /// point into the selected machine's folder under the machines root, one at Operations.txt
        /// and this one at Parameters.txt.
        /// </summary>
        string ParametersFile;
        /// <summary>
        /// This array and MachinesPVC hold uppercased machine names from the configuration list and
        /// from the machines folder list; Update_listBox1_Machine merges them, without duplicates,
        /// into the machine combo.
        /// </summary>
        string[] MachinesConf;
        string[] MachinesPVC;

        // Percorsi dove trovare files .dxf e macchine
        System.Text.StringBuilder DXFRootPath;
        /// <summary>
        /// Filled once in the constructor, like DXFRootPath above, with a 256-character buffer.
        /// DXFRootPath locates profile drawings for the page-two preview, and this root locates the
        /// machine\series folders that Update_listBox1_File scans.
        /// </summary>
        System.Text.StringBuilder MachinesRootPath;

        // Info lavorazioni
        ItemData TipoLav;
        /// <summary>
        /// TipoLav and CodeLav are copies of the type and code items selected on page three.
        /// CodeLav is reset to null whenever the type changes, and Enable_Controls_wizardPage3,
        /// wizardPage3_PageValidating and the summary page all treat null as nothing chosen.
        /// </summary>
        ItemDataLav CodeLav;
        //================================================================================================
        private WizardData WizardInfo = new WizardData();
        /// <summary>
        /// Position among the active symmetry types while page four is shown: -1 before it, 0 to
        /// Count-1 on it, Count after leaving it forward. Example with two active types: Next from
        /// page three gives 0, Next gives 1, Next gives 2 and page five appears; Prev from page
        /// five gives 1 and page four shows the second type again.
        /// </summary>
        private int WizardSymmetryPage = -1;
        /// <summary>
        /// Maps each page-four position to the index of the operation lists it edits: 1 for
        /// symmetry_x, 2 for symmetry_v, 3 for symmetry_xv, 0 for anything else. A slot is filled
        /// when its page is shown, and the four slots bound how many symmetry positions can be
        /// indexed.
        /// </summary>
        private int[] WizardSymmetryIndex = new int[4];
        /// <summary>
        /// Series names in the case the database returned them, sorted in the same order as
        /// comboBox1_Serie's uppercased items, so a combo index reads the original name from here.
        /// </summary>
        private System.Collections.ArrayList SerieList = new System.Collections.ArrayList();
        /// <summary>
        /// Full paths of the .MRX files in the current machine\series folder, sorted; listBox1_File
        /// shows their names uppercased and without extension in the same order.
        /// </summary>
        private System.Collections.ArrayList FilesList = new System.Collections.ArrayList();
        /// <summary>
        /// This list and OperationsDescrList are rebuilt with the trimmed uppercase names and
        /// trimmed descriptions of the operations each time Update_listView4_Operation refills the
        /// operation list.
        /// </summary>
        private System.Collections.ArrayList OperationsNameList = new System.Collections.ArrayList();
        private System.Collections.ArrayList OperationsDescrList = new System.Collections.ArrayList();
        /// <summary>
        /// Set when Finish is handled so that the close which follows skips the exit confirmation
        /// in FormClosing.
        /// </summary>
        private bool bFinish = false;
        /// <summary>
        /// Result of opening the database in Load: -1 stops Load early, and only 1 makes FormClosed
        /// close the database again.
        /// </summary>
        private int OpenDbRet = -1;
        /// <summary>
        /// Turned on by WizardMRX_EnableFacadeData; while false, machining types with an ID of 100
        /// or more are left out of the type combo.
        /// </summary>
        private bool bUseFacadeData = false;
        //================================================================================================
        public WizardMRX_Form()
        {
            // The controls must exist before the language texts are applied to this window and
            // before the Enable_Controls methods below read and change them.
            InitializeComponent();


            // Texts come from fp_pro.msg and are applied to the dialog through its window handle;
            // reading Handle here makes the form create that handle during construction.
            MyLanguage = new CSLanguage("fp_pro.msg", true);
            MyLanguage.LoadStrings();
            MyLanguage.CompileDialogStrings(this.Handle);

            //Percorso DXF
            DXFRootPath = new System.Text.StringBuilder(256);
            // The DXF root and machines root are read once here; the file buttons on page one
            // still fetch the machines root again on every click.
            FileMRX.DXF_GetDXFPath(DXFRootPath);
            //Percorso PVC
            MachinesRootPath = new System.Text.StringBuilder(256);
            FileMRX.PVC_GetMachinesRootPath(MachinesRootPath);

            // Nothing is selected yet, so each call disables the controls and the Next button that
            // need a selection; Load and the selection handlers re-run them as choices are made.
            Enable_Controls_wizardPage1();
            Enable_Controls_wizardPage2();
            Enable_Controls_wizardPage3();
            Enable_Controls_wizardPage4();
            Enable_Controls_wizardPage5();           
        }
        /// <summary>
        /// Has an effect only if called before the form loads, because the type combo is filled
        /// once, in Load, and reads this flag at that moment.
        /// </summary>
        public void WizardMRX_EnableFacadeData()
        {
            bUseFacadeData = true;
        }
        //--------------------------------------------------------------------------------------
        private void WizardMRX_Form_Load(object sender, System.EventArgs e)
        {
            // A return of -1 skips the rest of Load, leaving every combo empty and the column
            // headers and wizard button captions unset.
            OpenDbRet = Database.dalOpenDatabase("");
            if (OpenDbRet == -1) return;

            // Setting SelectedIndex fires comboBox1_Machine_SelectedIndexChanged, which stores the
            // machine, creates its folder and clears the series and file state, so the machine is
            // chosen before the series combo is filled. A machine already in WizardInfo wins,
            // otherwise the present machine from FileMRX is used, and a name that is not found
            // falls back to the first item. FindStringExact ignores case, so a stored name in any
            // case still matches the uppercased items.
            Update_listBox1_Machine();
            if (comboBox1_Machine.Items.Count > 0)
            {
                if (WizardInfo.Machine.Length > 0)
                    comboBox1_Machine.SelectedIndex = comboBox1_Machine.FindStringExact(WizardInfo.Machine);
                else
                {
                    System.Text.StringBuilder machine = new System.Text.StringBuilder(256);
                    FileMRX.MRX_GetPresentMachine(machine);
                    comboBox1_Machine.SelectedIndex = comboBox1_Machine.FindStringExact(machine.ToString());
                }
                if (comboBox1_Machine.SelectedIndex < 0) comboBox1_Machine.SelectedIndex = 0;
            }

            // Filled only after a machine is chosen, because selecting a series builds the
            // machine\series folder path and lists its files; the same order applies: stored
            // value, present value from FileMRX, then the first item.
            Update_comboBox1_Serie();
            if (comboBox1_Serie.Items.Count > 0)
            {
                if (WizardInfo.ProfileSerie.Length > 0)
                    comboBox1_Serie.SelectedIndex = comboBox1_Serie.FindStringExact(WizardInfo.ProfileSerie);
                else
                {
                    System.Text.StringBuilder serie = new System.Text.StringBuilder(256);
                    FileMRX.MRX_GetPresentSerie(serie);
                    comboBox1_Serie.SelectedIndex = comboBox1_Serie.FindStringExact(serie.ToString());
                }
                if (comboBox1_Serie.SelectedIndex < 0) comboBox1_Serie.SelectedIndex = 0;
            }

            // Filled once, so WizardMRX_EnableFacadeData must already have been called; the
            // headers below are also added only here, which gives each list view exactly one set
            // of columns.
            Update_comboBox3_TipiLav();

            // intestazione listView
            ColumnHeader hd = new ColumnHeader();
            hd.Text = MyLanguage.Message("CODICE_3");
            hd.TextAlign = HorizontalAlignment.Left;
            listView2_ProfileCodeDescr.Columns.Add(hd);
            hd = new ColumnHeader();
            hd.Text = MyLanguage.Message("DESCRIZIONE_6");
            hd.TextAlign = HorizontalAlignment.Left;
            listView2_ProfileCodeDescr.Columns.Add(hd);
            hd = new ColumnHeader();
            hd.Text = MyLanguage.Message("CODICE_3");
            hd.TextAlign = HorizontalAlignment.Left;
            listView4_Operation.Columns.Add(hd);
            hd = new ColumnHeader();
            hd.Text = MyLanguage.Message("DESCRIZIONE_6");
            hd.TextAlign = HorizontalAlignment.Left;
            listView4_Operation.Columns.Add(hd);
            hd = new ColumnHeader();
            hd.Text = MyLanguage.Message("DESCRIZIONE_6");
            hd.TextAlign = HorizontalAlignment.Left;
            listView4_Parameter.Columns.Add(hd);
            hd = new ColumnHeader();
            hd.Text = MyLanguage.Message("VALORE_4");
            hd.TextAlign = HorizontalAlignment.Left;
            listView4_Parameter.Columns.Add(hd);

            // The wizard's own button captions are replaced by texts from the message file.
            wizardControl1.PreviousText = MyLanguage.Message("INDIETRO_2");
            wizardControl1.NextText = MyLanguage.Message("AVANTI_2");
            wizardControl1.CancelText = MyLanguage.Message("ANNULLA");
            wizardControl1.FinishText = MyLanguage.Message("FINE");
        }
        //--------------------------------------------------------------------------------------
        private void WizardMRX_Form_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // After Finish the form closes without asking; otherwise answering No sets Cancel and
            // keeps the wizard open with its data intact.
            if (bFinish) return;
            string s = MyLanguage.Message("VUOI_USCIRE_DAL_WIZARD");
            string cap = MyLanguage.Message("USCITA");
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            if (MessageBox.Show(this, s, cap, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                e.Cancel = true;
        }

        //--------------------------------------------------------------------------------------
        private void WizardMRX_Form_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Closes only a database that this form's Load opened with result 1.
            if (OpenDbRet == 1) Database.dalCloseDatabase();
        }

        //--------------------------------------------------------------------------------------
        private void wizardControl1_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
            // While the position lies inside the active symmetry types, any requested page is
            // replaced by page four, so Next and Prev step through the symmetry pages before
            // reaching page five or page three. Example with one active type: Next on page three
            // makes the position 0 and page four shows; Next again makes it 1, outside the range,
            // and page five is allowed.
            ArrayList SymmetryTypeList = WizardInfo.GetSymmetryTypeList();
            if (WizardSymmetryPage >= 0 && WizardSymmetryPage < SymmetryTypeList.Count)
                e.Page = wizardPage4;

            // Each branch below refreshes the incoming page's read-only boxes and lists from
            // WizardInfo and then recomputes which controls and whether Next are enabled.
            if (e.Page == wizardPage1)
            {
                textBox1_FileDescr.Text = WizardInfo.FileDescr;
                Enable_Controls_wizardPage1();
            }
                
            if (e.Page == wizardPage2)
            {
                textBox2_Machine.Text = WizardInfo.Machine;
                textBox2_Serie.Text = WizardInfo.ProfileSerie;
                textBox2_FileName.Text = WizardInfo.FileName;
                textBox2_FileDescr.Text = WizardInfo.FileDescr;
                textBox2_ProfileSerie.Text = WizardInfo.ProfileSerie;

                // Rebuilding the list view also sorts ProfileCodeDescr, which keeps view rows in
                // the same order as the stored entries.
                Update_listView2_ProfileCodeDescr();
                Enable_Controls_wizardPage2();
            }

            if (e.Page == wizardPage3)
            {
                textBox3_Machine.Text = WizardInfo.Machine;
                textBox3_Serie.Text = WizardInfo.ProfileSerie;
                textBox3_FileName.Text = WizardInfo.FileName;
                textBox3_FileDescr.Text = WizardInfo.FileDescr;

                // Checking a mode button fires its handler, which updates the symmetry buttons and
                // MrxNeedQuote. The type is selected before the code because selecting a type
                // clears CodeLav and rebuilds the code list that the inner loop searches. A
                // negative MrxType or an MrxCode of 0 or less leaves those selections as they are.
                if (WizardInfo.MrxNeedQuote == 1)
                    radioButton3_Relativa.Checked = true;
                else
                    radioButton3_Assoluta.Checked = true;
                if (WizardInfo.MrxType >= 0 && comboBox3_TipiLav.Items.Count > 0)
                {
                    int i;
                    ItemData id;
                    for (i = 0; i < comboBox3_TipiLav.Items.Count; i++)
                    {
                        id = (ItemData)comboBox3_TipiLav.Items[i];
                        if (WizardInfo.MrxType == id.ID)
                        {
                            comboBox3_TipiLav.SelectedIndex = i;
                            if (WizardInfo.MrxCode > 0 && listBox3_CodeLav.Items.Count > 0)
                            {
                                int k;
                                ItemDataLav il;
                                for (k = 0; k < listBox3_CodeLav.Items.Count; k++)
                                {
                                    il = (ItemDataLav)listBox3_CodeLav.Items[k];
                                    if (WizardInfo.MrxCode == il.Info.codLav)
                                    {
                                        listBox3_CodeLav.SelectedIndex = k;
                                        break;
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
                Enable_Controls_wizardPage3();
            }

            // The position is clamped into 0..Count-1 so that the list read and the
            // WizardSymmetryIndex write below stay in range.
            if (e.Page == wizardPage4)
            {
                if (WizardSymmetryPage > SymmetryTypeList.Count - 1) WizardSymmetryPage = SymmetryTypeList.Count - 1;
                if (WizardSymmetryPage < 0) WizardSymmetryPage = 0;
                e.Page.Text = MyLanguage.Message("DEFINIZIONE_OPERAZIONE_E_PARAMETRI");
                // The symmetry type name sets both the page title suffix and which operation lists
                // this position edits; any name other than the three symmetry names uses index 0.
                if (((string)(SymmetryTypeList[WizardSymmetryPage])).Equals("symmetry_x"))
                {
                    e.Page.Text += " ";
                    e.Page.Text += MyLanguage.Message("RIBALTAMENTO_IN_X");
                    WizardSymmetryIndex[WizardSymmetryPage] = 1;
                }
                else if (((string)SymmetryTypeList[WizardSymmetryPage]).Equals("symmetry_v"))
                {
                    e.Page.Text += " ";
                    e.Page.Text += MyLanguage.Message("RIBALTAMENTO_IN_V");
                    WizardSymmetryIndex[WizardSymmetryPage] = 2;
                }
                else if (((string)SymmetryTypeList[WizardSymmetryPage]).Equals("symmetry_xv"))
                {
                    e.Page.Text += " ";
                    e.Page.Text += MyLanguage.Message("RIBALTAMENTO_IN_XV");
                    WizardSymmetryIndex[WizardSymmetryPage] = 3;
                }
                else
                {
                    e.Page.Text += " ";
                    e.Page.Text += MyLanguage.Message("STANDARD_2");
                    WizardSymmetryIndex[WizardSymmetryPage] = 0;
                }

                textBox4_Machine.Text = WizardInfo.Machine;
                textBox4_Serie.Text = WizardInfo.ProfileSerie;
                textBox4_FileName.Text = WizardInfo.FileName;
                textBox4_FileDescr.Text = WizardInfo.FileDescr;

                // Selecting the first operation fires its selection handler, which fills the
                // parameter list; with no operations the parameter list is cleared directly
                // instead.
                Update_listView4_Operation();
                if (listView4_Operation.Items.Count > 0)
                {
                    listView4_Operation.Items[0].Selected = true;
                    listView4_Operation.Items[0].EnsureVisible();
                }
                else
                    Update_listView4_Parameter();

                // Copying from the previous page is disabled on position 0 because
                // button4_CopiaPrecedente_Click reads the slot at WizardSymmetryPage - 1.
                if (WizardSymmetryPage == 0)
                    button4_CopiaPrecedente.Enabled = false;
                else
                    button4_CopiaPrecedente.Enabled = true;
                Enable_Controls_wizardPage4();

            }

            // Page five only displays values; each read-only box is given an explicit white
            // background.
            if (e.Page == wizardPage5)
            {
                Color defColor = Color.White;

                textBox5_Machine.Text = WizardInfo.Machine;
                textBox5_Machine.BackColor = defColor;
                textBox5_Serie.Text = WizardInfo.ProfileSerie;
                textBox5_Serie.BackColor = defColor;
                textBox5_FileName.Text = WizardInfo.FileName;
                textBox5_FileName.BackColor = defColor;
                textBox5_FileDescr.Text = WizardInfo.FileDescr;
                textBox5_FileDescr.BackColor = defColor;
                textBox5_ProfileSerie.Text = WizardInfo.ProfileSerie;
                textBox5_ProfileSerie.BackColor = defColor;

                // Each code is shown as the part before '|', uppercased and trimmed; an entry
                // without '|' is shown whole. Example: "ab12|Frame" appears as AB12.
                WizardInfo.ProfileCodeDescr.Sort();
                listBox5_ProfileCode.Items.Clear();
                if (WizardInfo.ProfileCodeDescr.Count > 0)
                {
                    string code = "";
                    listBox5_ProfileCode.BeginUpdate();
                    foreach (string s in WizardInfo.ProfileCodeDescr)
                    {
                        int p = s.IndexOf('|');
                        if (p >= 0) code = s.Substring(0, p).ToUpper().Trim();
                        else code = s.ToUpper().Trim();
                        listBox5_ProfileCode.Items.Add(code);
                    }
                    listBox5_ProfileCode.EndUpdate();
                }
                listBox5_ProfileCode.BackColor = defColor;

                // The code and type texts come from the items chosen on page three, or stay empty
                // when none was chosen.
                textBox5_LavCode.Text = CodeLav != null ? CodeLav.Text : "";
                textBox5_LavCode.BackColor = defColor;
                textBox5_LavTipo.Text = TipoLav != null ? TipoLav.Text : "";
                textBox5_LavTipo.BackColor = defColor;
                if (WizardInfo.MrxNeedQuote == 1)
                    textBox5_LavRelAbs.Text = this.radioButton3_Relativa.Text;
                else
                    textBox5_LavRelAbs.Text = this.radioButton3_Assoluta.Text;
                textBox5_LavRelAbs.BackColor = defColor;

                // The numbers match those stored by wizardPage3_PageValidating: 0 S, 1 AA, 2 X, 3
                // V, 4 XV, 5 AA_AR_V; any other value leaves the box empty.
                switch (WizardInfo.MrxSymmetry)
                {
                    case 0: textBox5_Symmetry.Text = this.radioButton3_S.Text; break;
                    case 1: textBox5_Symmetry.Text = this.radioButton3_AA.Text; break;
                    case 2: textBox5_Symmetry.Text = this.radioButton3_X.Text; break;
                    case 3: textBox5_Symmetry.Text = this.radioButton3_V.Text; break;
                    case 4: textBox5_Symmetry.Text = this.radioButton3_XV.Text; break;
                    case 5: textBox5_Symmetry.Text = this.radioButton3_AA_AR_V.Text; break;
                    default: textBox5_Symmetry.Text = ""; break;
                }
                textBox5_Symmetry.BackColor = defColor;

                Enable_Controls_wizardPage5();
            }
        }
        //--------------------------------------------------------------------------------------
        private void wizardControl1_NextClick(object sender, DevExpress.XtraWizard.WizardCommandButtonClickEventArgs e)
        {
            // Changes the counter that SelectedPageChanging reads: Next from page three starts the
            // symmetry pages at 0, and Next from page four moves to the following symmetry type
            // or, past the last one, lets page five through.
            if (e.Page == wizardPage3 || e.Page == wizardPage4)
                WizardSymmetryPage++;
        }

        //--------------------------------------------------------------------------------------
        private void wizardControl1_PrevClick(object sender, DevExpress.XtraWizard.WizardCommandButtonClickEventArgs e)
        {
            // Prev from page five returns to the last symmetry type; Prev from page four steps
            // back one type, and at -1 page three is shown.
            if (e.Page == wizardPage4 || e.Page == wizardPage5)
                WizardSymmetryPage--;
        }

        //--------------------------------------------------------------------------------------
        private void wizardControl1_FinishClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Saving is optional; bFinish is set whichever answer is given, so the close that
            // follows asks nothing more.
            string s = string.Format(MyLanguage.Message("VUOI_SALVARE_IL_FILE_0"), WizardInfo.FileName + ".MRX");
            string cap = MyLanguage.Message("SALVA_FILE");
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            if (MessageBox.Show(this, s, cap, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                WriteMRX();
            bFinish = true;
        }

        //--------------------------------------------------------------------------------------
        private void wizardControl1_CancelClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        //--------------------------------------------------------------------------------------
        private void ReadMRX()
        {
            // Fills WizardInfo from the file named by Machine, ProfileSerie and FileName; every
            // read below happens between MRX_Edit_Open and MRX_Edit_Close.
            FileMRX.MRX_Edit_Open(WizardInfo.Machine, WizardInfo.ProfileSerie, WizardInfo.FileName);

            System.Text.StringBuilder descr = new System.Text.StringBuilder(256);
            // The description and the four machining values come back from one call, the integers
            // written through ref directly into WizardInfo.
            FileMRX.MRX_Edit_GetMachiningInfo(descr, ref WizardInfo.MrxNeedQuote, ref WizardInfo.MrxType, ref WizardInfo.MrxCode, ref WizardInfo.MrxSymmetry);
            WizardInfo.FileDescr = descr.ToString();
            System.Text.StringBuilder serie = new System.Text.StringBuilder(256);
            System.Text.StringBuilder prCode = new System.Text.StringBuilder(256);
            System.Text.StringBuilder prDescr = new System.Text.StringBuilder(256);
            WizardInfo.ProfileCodeDescr.Clear();
            // First and Next walk the profile records until the status is no longer 1; only
            // records whose series equals the selected one, compared with case, are kept, stored
            // as code|descr strings.
            int status = FileMRX.MRX_Edit_GetProfileInfo_First(serie, prCode, prDescr);
            while (status == 1)
            {
                if (WizardInfo.ProfileSerie.Equals(serie.ToString()))
                    WizardInfo.ProfileCodeDescr.Add(prCode.ToString() + '|' + prDescr.ToString());
                status = FileMRX.MRX_Edit_GetProfileInfo_Next(serie, prCode, prDescr);
            }

            int start = 0;
            System.Text.StringBuilder opName = new System.Text.StringBuilder(256);
            System.Text.StringBuilder opDescr = new System.Text.StringBuilder(256);
            System.Text.StringBuilder paramName = new System.Text.StringBuilder(256);
            System.Text.StringBuilder paramValue = new System.Text.StringBuilder(256);
            // The lists of every symmetry type are cleared first, so types that are not active for
            // this file keep no rows from a file loaded earlier.
            for (int i = 0; i < WizardInfo.SymmetryType.Count; i++)
            {
                WizardInfo.OpStart[i].Clear();
                WizardInfo.OpName[i].Clear();
                WizardInfo.OpDescr[i].Clear();
                WizardInfo.ParamName[i].Clear();
                WizardInfo.ParamValue[i].Clear();
            }
            ArrayList symmetryTypeList = WizardInfo.GetSymmetryTypeList();
            // Each row read appends one entry at the same index in all five parallel lists. The
            // start flag is stored as the string "1" when the row opens a new operation and "0"
            // when it adds another parameter to the operation above it.
            foreach (string s in WizardInfo.SymmetryType)
            {
                if (symmetryTypeList.Contains(s))
                {
                    int n = WizardInfo.SymmetryType.IndexOf(s);
                    status = FileMRX.MRX_Edit_GetSymmetryInfo_First(s, ref start, opName, opDescr, paramName, paramValue);
                    while (status == 1)
                    {
                        WizardInfo.OpStart[n].Add(start == 1 ? "1" : "0");
                        WizardInfo.OpName[n].Add(opName.ToString());
                        WizardInfo.OpDescr[n].Add(opDescr.ToString());
                        WizardInfo.ParamName[n].Add(paramName.ToString());
                        WizardInfo.ParamValue[n].Add(paramValue.ToString());
                        status = FileMRX.MRX_Edit_GetSymmetryInfo_Next(ref start, opName, opDescr, paramName, paramValue);
                    }
                }
            }

            FileMRX.MRX_Edit_Close();
        }

        //--------------------------------------------------------------------------------------
        private void WriteMRX()
        {
            // Any existing file at the target path is deleted before writing, so the result holds
            // only what WizardInfo contains now.
            System.Text.StringBuilder PVCRootPath = new System.Text.StringBuilder(256);
            FileMRX.PVC_GetMachinesRootPath(PVCRootPath);
            string file = System.IO.Path.Combine(PVCRootPath.ToString(), WizardInfo.Machine);
            file = System.IO.Path.Combine(file, WizardInfo.ProfileSerie);
            file = System.IO.Path.Combine(file, WizardInfo.FileName + ".MRX");
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);

            FileMRX.MRX_Edit_Open(WizardInfo.Machine, WizardInfo.ProfileSerie, WizardInfo.FileName);

            // The description and the machining values are written in one call before the profile
            // and symmetry sections.
            FileMRX.MRX_Edit_SetMachiningInfo(WizardInfo.FileDescr, WizardInfo.MrxNeedQuote, WizardInfo.MrxType, WizardInfo.MrxCode, WizardInfo.MrxSymmetry);

            // Profiles are written as one First call, Next for each further code and a closing
            // Last; with no codes no profile call is made. Codes are uppercased and both parts
            // trimmed, as on the summary page.
            if (WizardInfo.ProfileCodeDescr.Count > 0)
            {
                bool first = true;
                string prCode = "";
                string prDescr = "";
                foreach (string s in WizardInfo.ProfileCodeDescr)
                {
                    int p = s.IndexOf('|');
                    if (p >= 0)
                    {
                        prCode = s.Substring(0, p).ToUpper().Trim();
                        prDescr = s.Substring(p + 1).Trim();
                    }
                    else
                    {
                        prCode = s.ToUpper().Trim();
                        prDescr = "";
                    }
                    if (first)
                    {
                        first = false;
                        FileMRX.MRX_Edit_SetProfileInfo_First(WizardInfo.ProfileSerie, prCode, prDescr);
                    }
                    else
                        FileMRX.MRX_Edit_SetProfileInfo_Next(WizardInfo.ProfileSerie, prCode, prDescr);
                }
                FileMRX.MRX_Edit_SetProfileInfo_Last();
            }

            // Only active symmetry types that have at least one row are written, each again as
            // First, Next and Last; the stored "1"/"0" flag is turned back into 1 or 0.
            ArrayList symmetryTypeList = WizardInfo.GetSymmetryTypeList();
            foreach (string s in WizardInfo.SymmetryType)
            {
                if (symmetryTypeList.Contains(s))
                {
                    int n = WizardInfo.SymmetryType.IndexOf(s);
                    if (WizardInfo.OpStart[n].Count > 0)
                    {
                        for (int i = 0; i < WizardInfo.OpStart[n].Count; i++)
                        {
                            int start = WizardInfo.OpStart[n][i].ToString().Equals("1") ? 1 : 0;
                            if (i == 0)
                                FileMRX.MRX_Edit_SetSymmetryInfo_First(s, start, (string)WizardInfo.OpName[n][i], (string)WizardInfo.OpDescr[n][i], (string)WizardInfo.ParamName[n][i], (string)WizardInfo.ParamValue[n][i]);
                            else
                                FileMRX.MRX_Edit_SetSymmetryInfo_Next(start, (string)WizardInfo.OpName[n][i], (string)WizardInfo.OpDescr[n][i], (string)WizardInfo.ParamName[n][i], (string)WizardInfo.ParamValue[n][i]);
                        }
                        FileMRX.MRX_Edit_SetSymmetryInfo_Last();
                    }
                }
            }

            // Write stores what was set above, and Close ends the edit session opened by
            // MRX_Edit_Open.
            FileMRX.MRX_Edit_Write();
            FileMRX.MRX_Edit_Close();
        }

        //--------------------------------------------------------------------------------------
        private int GetSymmetryIndex()
        {
            // Valid only while WizardSymmetryPage is 0..3 and its slot has been filled by showing
            // that page; all page-four editing reaches the lists through this index. Example: if
            // the second active type is symmetry_v, position 1 maps to 2 and edits OpStart[2] and
            // its sibling lists.
            return WizardSymmetryIndex[WizardSymmetryPage];
        }

        //--------------------------------------------------------------------------------------
        //---- wizardPage1
        //--------------------------------------------------------------------------------------
        private void Enable_Controls_wizardPage1()
        {
            // Enabling cascades from top to bottom: no machine disables the series and file
            // controls, a machine without a series disables the file controls, and Edit, Delete
            // and Next also need a selected file.
            bool enable = true;

            if (comboBox1_Machine.SelectedIndex < 0)
            {
                enable = false;
                groupBox1_Serie.Enabled = enable;
                comboBox1_Serie.Enabled = enable;
                groupBox1_File.Enabled = enable;
                listBox1_File.Enabled = enable;
                button1_FileNew.Enabled = enable;
                button1_FileEdit.Enabled = enable;
                button1_FileDel.Enabled = enable;
                label1_FileDescr.Enabled = enable;
                textBox1_FileDescr.Enabled = enable;
            }
            else
            {
                enable = true;
                groupBox1_Serie.Enabled = enable;
                comboBox1_Serie.Enabled = enable;
                if (comboBox1_Serie.SelectedIndex < 0)
                {
                    enable = false;
                    groupBox1_File.Enabled = enable;
                    listBox1_File.Enabled = enable;
                    button1_FileNew.Enabled = enable;
                    button1_FileEdit.Enabled = enable;
                    button1_FileDel.Enabled = enable;
                    label1_FileDescr.Enabled = enable;
                    textBox1_FileDescr.Enabled = enable;
                }
                else
                {
                    enable = true;
                    groupBox1_File.Enabled = enable;
                    listBox1_File.Enabled = enable;
                    button1_FileNew.Enabled = enable;
                    button1_FileEdit.Enabled = enable;
                    button1_FileDel.Enabled = enable;
                    label1_FileDescr.Enabled = enable;
                    textBox1_FileDescr.Enabled = enable;
                    if (listBox1_File.SelectedIndex < 0)
                        enable = false;
                    else
                        enable = true;
                }
            }

            button1_FileEdit.Enabled = enable;
            button1_FileDel.Enabled = enable;
            wizardPage1.AllowNext = enable;
        }

        //--------------------------------------------------------------------------------------
        private void Update_listBox1_Machine()
        {
            // Both name lists arrive as one string split on '|' and NUL characters with empty
            // pieces dropped; uppercasing before the merge makes names that differ only in case
            // collapse into one item, and the merged list is sorted.
            System.Text.StringBuilder macs = new System.Text.StringBuilder(2048);
            FileMRX.Conf_GetMachinesList(macs);
            MachinesConf = macs.ToString().ToUpper().Split(new char[] { '|', '\0' }, System.StringSplitOptions.RemoveEmptyEntries);
            System.Text.StringBuilder pvcs = new System.Text.StringBuilder(2048);
            FileMRX.PVC_GetMachinesList(pvcs);
            MachinesPVC = pvcs.ToString().ToUpper().Split(new char[] { '|', '\0' }, System.StringSplitOptions.RemoveEmptyEntries);
            System.Collections.ArrayList macArr = new System.Collections.ArrayList();
            for (int i = 0; i < MachinesConf.Length; i++)
                if (macArr.IndexOf(MachinesConf[i]) < 0) macArr.Add(MachinesConf[i]);
            for (int i = 0; i < MachinesPVC.Length; i++)
                if (macArr.IndexOf(MachinesPVC[i]) < 0) macArr.Add(MachinesPVC[i]);
            macArr.Sort();
            comboBox1_Machine.Items.Clear();
            comboBox1_Machine.BeginUpdate();
            foreach (string s in macArr) comboBox1_Machine.Items.Add(s);
            comboBox1_Machine.EndUpdate();
        }

        //--------------------------------------------------------------------------------------
        private void comboBox1_Machine_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A cleared selection does nothing. The machine folder is created when missing, and an
            // empty machine name stops before any state is reset.
            if (comboBox1_Machine.SelectedIndex < 0) return;
            WizardInfo.Machine = comboBox1_Machine.SelectedItem.ToString();
            System.Text.StringBuilder relPath = new System.Text.StringBuilder(256);
            FileMRX.PVC_GetMachinesRootPath(relPath);
            OperationsFile = System.IO.Path.Combine(relPath.ToString(), WizardInfo.Machine);
            if (!System.IO.Directory.Exists(OperationsFile) && WizardInfo.Machine.Length > 0)
                System.IO.Directory.CreateDirectory(OperationsFile);
            else if (WizardInfo.Machine.Length == 0) return;
            ParametersFile = OperationsFile;
            OperationsFile = System.IO.Path.Combine(OperationsFile, "Operations.txt");
            ParametersFile = System.IO.Path.Combine(ParametersFile, "Parameters.txt");

            // Series, profile codes and files belong to the previous machine and are dropped; the
            // series combo keeps its items, which come from the database and not from the machine.
            comboBox1_Serie.SelectedIndex = -1;
            WizardInfo.ProfileSerie = "";
            WizardInfo.ProfileCodeDescr.Clear();
            listBox1_File.Items.Clear();
            textBox1_FileDescr.Text = "";
            Enable_Controls_wizardPage1();
        }

        //--------------------------------------------------------------------------------------
        private void Update_comboBox1_Serie()
        {
            // Series are read from the database with a 256-character buffer until a call returns 0
            // or less; SerieList is sorted before the uppercased items are added so that combo and
            // list indices match.
            comboBox1_Serie.Items.Clear();
            System.Text.StringBuilder serie = new System.Text.StringBuilder(256);

            SerieList.Clear();
            int ret = Database.dalGet_serie_prof_first(serie, 256);
            while (ret > 0)
            {
                SerieList.Add(serie.ToString());
                ret = Database.dalGet_serie_prof_next(serie, 256, 0);
            }
            SerieList.Sort();
            comboBox1_Serie.BeginUpdate();
            foreach (string s in SerieList) comboBox1_Serie.Items.Add(s.ToUpper());
            comboBox1_Serie.EndUpdate();
        }

        //--------------------------------------------------------------------------------------
        private void comboBox1_Serie_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (comboBox1_Serie.SelectedIndex < 0) return;

            // The original-case name is read from SerieList by combo index. The machine\series
            // folder is created when missing, so the file listing below always finds a directory;
            // an empty machine name stops here.
            WizardInfo.ProfileSerie = (string)SerieList[comboBox1_Serie.SelectedIndex];

            System.Text.StringBuilder MachRoot = new System.Text.StringBuilder(256);
            FileMRX.PVC_GetMachinesRootPath(MachRoot);
            string MachPath = System.IO.Path.Combine(MachRoot.ToString(), WizardInfo.Machine);
            MachPath = System.IO.Path.Combine(MachPath, WizardInfo.ProfileSerie);
            if (!System.IO.Directory.Exists(MachPath) && WizardInfo.Machine.Length > 0)
                System.IO.Directory.CreateDirectory(MachPath);
            else if (WizardInfo.Machine.Length == 0) return;

            Update_listBox1_File();
            // A stored file name is reselected, which fires listBox1_File_SelectedIndexChanged and
            // loads that file through ReadMRX.
            if (WizardInfo.FileName.Length > 0)
                listBox1_File.SelectedIndex = listBox1_File.FindStringExact(WizardInfo.FileName);
            Enable_Controls_wizardPage1();
        }

        //--------------------------------------------------------------------------------------
        private void Update_listBox1_File()
        {
            // Only *.MRX files are listed; the description box is cleared because the rebuilt list
            // has no selection.
            listBox1_File.Items.Clear();
            string MachPath = System.IO.Path.Combine(MachinesRootPath.ToString(), WizardInfo.Machine);
            MachPath = System.IO.Path.Combine(MachPath, WizardInfo.ProfileSerie);
            FilesList.Clear();
            FilesList.AddRange(System.IO.Directory.GetFiles(MachPath, "*.MRX"));
            FilesList.Sort();
            listBox1_File.BeginUpdate();
            foreach (string s in FilesList)
                listBox1_File.Items.Add(System.IO.Path.GetFileNameWithoutExtension(s).ToUpper());
            listBox1_File.EndUpdate();
            textBox1_FileDescr.Text = "";
        }

        //--------------------------------------------------------------------------------------
        private void listBox1_File_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (listBox1_File.SelectedIndex < 0) return;
            // Loading the selected file replaces the description, machining values, profile codes
            // and operation rows held in WizardInfo.
            WizardInfo.FileName = listBox1_File.SelectedItem.ToString();
            ReadMRX();
            textBox1_FileDescr.Text = WizardInfo.FileDescr;
            Enable_Controls_wizardPage1();
        }

        //--------------------------------------------------------------------------------------
        private void button1_FileNew_Click(object sender, System.EventArgs e)
        {
            Input_Form f = new Input_Form();
            f.Text = MyLanguage.Message("NUOVO_FILE");
            f.StartPosition = FormStartPosition.CenterParent;
            f.ShowDialog(this);
            if (f.DialogResult == DialogResult.OK)
            {
                // The name is uppercased and trimmed, dots and commas become underscores,
                // directory parts are dropped by GetFileNameWithoutExtension and .MRX is appended.
                // Example: " frame.1,a " gives FRAME_1_A.MRX.
                string file = f.Input_String.ToUpper().Trim();
                file = file.Replace('.', '_');
                file = file.Replace(',', '_');
                file = System.IO.Path.GetFileNameWithoutExtension(file) + ".MRX";
                System.Text.StringBuilder MachinesRootPath = new System.Text.StringBuilder(256);
                FileMRX.PVC_GetMachinesRootPath(MachinesRootPath);
                string path = System.IO.Path.Combine(MachinesRootPath.ToString(), WizardInfo.Machine);
                path = System.IO.Path.Combine(path, WizardInfo.ProfileSerie);
                path = System.IO.Path.Combine(path, file);
                // An empty file is created only when none exists; either way the name is then
                // selected, which runs ReadMRX on it.
                if (!System.IO.File.Exists(path))
                {
                    System.IO.StreamWriter ow = new System.IO.StreamWriter(path, true);
                    ow.Close();
                    Update_listBox1_File();
                }
                listBox1_File.SelectedIndex = listBox1_File.FindStringExact(System.IO.Path.GetFileNameWithoutExtension(path).ToUpper());
            }
        }

        //--------------------------------------------------------------------------------------
        private void button1_FileEdit_Click(object sender, System.EventArgs e)
        {
            if (listBox1_File.SelectedIndex < 0) return;
            Input_Form f = new Input_Form();
            f.Text = MyLanguage.Message("MODIFICA_FILE");
            f.StartPosition = FormStartPosition.CenterParent;
            f.Input_String = listBox1_File.SelectedItem.ToString();
            f.ShowDialog(this);
            if (f.DialogResult == DialogResult.OK)
            {
                // The new name is normalized as in button1_FileNew_Click; when a file with that
                // name already exists, nothing is renamed and the selection is unchanged.
                string file = f.Input_String.ToUpper().Trim();
                file = file.Replace('.', '_');
                file = file.Replace(',', '_');
                file = System.IO.Path.GetFileNameWithoutExtension(file) + ".MRX";
                System.Text.StringBuilder MachinesRootPath = new System.Text.StringBuilder(256);
                FileMRX.PVC_GetMachinesRootPath(MachinesRootPath);
                string path = System.IO.Path.Combine(MachinesRootPath.ToString(), WizardInfo.Machine);
                path = System.IO.Path.Combine(path, WizardInfo.ProfileSerie);
                path = System.IO.Path.Combine(path, listBox1_File.SelectedItem.ToString() + ".MRX");
                string newpath = System.IO.Path.Combine(MachinesRootPath.ToString(), WizardInfo.Machine);
                newpath = System.IO.Path.Combine(newpath, WizardInfo.ProfileSerie);
                newpath = System.IO.Path.Combine(newpath, file);
                if (!System.IO.File.Exists(newpath))
                {
                    // After the move the list is rebuilt and the new name selected, which reloads
                    // the file through ReadMRX.
                    System.IO.File.Move(path, newpath);
                    Update_listBox1_File();
                    listBox1_File.SelectedIndex = listBox1_File.FindStringExact(System.IO.Path.GetFileNameWithoutExtension(newpath).ToUpper());
                }
            }
        }

        //--------------------------------------------------------------------------------------
        private void button1_FileDel_Click(object sender, System.EventArgs e)
        {
            // After a confirmed delete the first remaining file is selected and loaded; with none
            // left, only the enabled state is refreshed.
            if (listBox1_File.SelectedIndex < 0) return;
            string s = string.Format(MyLanguage.Message("VUOI_CANCELLARE_IL_FILE_0"), listBox1_File.SelectedItem.ToString() + ".MRX");
            string cap = MyLanguage.Message("CANCELLA_FILE");
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            if (MessageBox.Show(this, s, cap, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                System.Text.StringBuilder MachinesRootPath = new System.Text.StringBuilder(256);
                FileMRX.PVC_GetMachinesRootPath(MachinesRootPath);
                string path = System.IO.Path.Combine(MachinesRootPath.ToString(), WizardInfo.Machine);
                path = System.IO.Path.Combine(path, WizardInfo.ProfileSerie);
                path = System.IO.Path.Combine(path, listBox1_File.SelectedItem.ToString() + ".MRX");
                if (System.IO.File.Exists(path))
                {
                    System.IO.File.Delete(path);
                    Update_listBox1_File();
                    if (listBox1_File.Items.Count > 0)
                    {
                        listBox1_File.SelectedIndex = 0;
                        return;
                    }
                    else
                        Enable_Controls_wizardPage1();
                }
            }
        }

        //--------------------------------------------------------------------------------------
        private void wizardPage1_PageCommit(object sender, System.EventArgs e)
        {
        }

        //--------------------------------------------------------------------------------------
        private void wizardPage1_PageRollback(object sender, System.EventArgs e)
        {
        }

        //--------------------------------------------------------------------------------------
        private void wizardPage1_PageValidating(object sender, DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
        {
            // The description typed on page one is copied into WizardInfo when the page is
            // validated, and WriteMRX stores it later.
            WizardInfo.FileDescr = textBox1_FileDescr.Text;
        }

        //--------------------------------------------------------------------------------------
        //---- wizardPage2
        //--------------------------------------------------------------------------------------
        private void Enable_Controls_wizardPage2()
        {
            // Add needs a selected series; Delete and the preview need a selected code row, and
            // the preview image is dropped when it is disabled. Next requires at least one profile
            // code.
            bool enable = true;

            if (comboBox1_Serie.SelectedIndex < 0)
            {
                enable = false;
                groupBox2_ProfileCode.Enabled = enable;
                listView2_ProfileCodeDescr.Enabled = enable;
                button2_ProfileCodeAdd.Enabled = enable;
            }
            else
            {
                enable = true;
                groupBox2_ProfileCode.Enabled = enable;
                listView2_ProfileCodeDescr.Enabled = enable;
                button2_ProfileCodeAdd.Enabled = enable;
                enable = false;
                for (int i = 0; i < listView2_ProfileCodeDescr.Items.Count; i++)
                {
                    if (listView2_ProfileCodeDescr.Items[i].Selected)
                    {
                        enable = true;
                        break;
                    }
                }
            }

            button2_ProfileCodeDel.Enabled = enable;
            pictureBox2_ProfileDXF.Enabled = enable;
            if (!pictureBox2_ProfileDXF.Enabled) pictureBox2_ProfileDXF.Image = null;

            if (listView2_ProfileCodeDescr.Items.Count > 0)
                wizardPage2.AllowNext = true;
            else
                wizardPage2.AllowNext = false;
        }

        //--------------------------------------------------------------------------------------
        private void Update_listView2_ProfileCodeDescr()
        {
            // Sorting ProfileCodeDescr before filling keeps row i of the view equal to entry i of
            // the list, which button2_ProfileCodeDel and button2_ProfileCodeAdd rely on. The Tag
            // holds the bare uppercase code; trailing spaces widen the visible texts before the
            // columns are sized to content, or to the headers when empty.
            listView2_ProfileCodeDescr.Items.Clear();
            if (WizardInfo.ProfileCodeDescr.Count > 0)
            {
                WizardInfo.ProfileCodeDescr.Sort();
                listView2_ProfileCodeDescr.BeginUpdate();
                ListViewItem lvItem;
                ListViewItem.ListViewSubItem lvSubItem;
                string code = "";
                string descr = "";
                foreach (string s in WizardInfo.ProfileCodeDescr)
                {
                    int p = s.IndexOf('|');
                    if (p >= 0)
                    {
                        code = s.Substring(0, p).ToUpper().Trim();
                        descr = s.Substring(p + 1).Trim();
                    }
                    else
                    {
                        code = s.ToUpper().Trim();
                        descr = "";
                    }
                    lvItem = new ListViewItem();
                    lvItem.Text = code + "   ";
                    lvItem.Tag = code;
                    lvSubItem = new ListViewItem.ListViewSubItem();
                    lvSubItem.Text = descr + "                ";
                    lvItem.SubItems.Add(lvSubItem);
                    listView2_ProfileCodeDescr.Items.Add(lvItem);
                }
                listView2_ProfileCodeDescr.EndUpdate();
            }
            if (listView2_ProfileCodeDescr.Items.Count > 0)
                listView2_ProfileCodeDescr.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            else
                listView2_ProfileCodeDescr.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        //--------------------------------------------------------------------------------------
        private void listView2_ProfileCodeDescr_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The drawing is loaded from the DXF root, then the series folder, then CODE.DXF,
            // using the Tag of the first selected row, and rendered at the picture box size; no
            // selection leaves the image as it is.
            string code = "";
            for (int i = 0; i < listView2_ProfileCodeDescr.Items.Count; i++)
            {
                if (listView2_ProfileCodeDescr.Items[i].Selected)
                {
                    code = listView2_ProfileCodeDescr.Items[i].Tag.ToString();
                    break;
                }
            }
            if (code.Length == 0) return;

            string dxf = System.IO.Path.Combine(DXFRootPath.ToString(), WizardInfo.ProfileSerie);
            dxf = System.IO.Path.Combine(dxf, code + ".DXF");
            pictureBox2_ProfileDXF.Image = FPProDXFFile.CreateImageFromFile(dxf, pictureBox2_ProfileDXF.Width, pictureBox2_ProfileDXF.Height, true, false, false, 0d);
            Enable_Controls_wizardPage2();
        }

        //--------------------------------------------------------------------------------------
        private void button2_ProfileCodeAdd_Click(object sender, System.EventArgs e)
        {
            string code = "";
            for (int i = 0; i < listView2_ProfileCodeDescr.Items.Count; i++)
            {
                if (listView2_ProfileCodeDescr.Items[i].Selected)
                {
                    code = listView2_ProfileCodeDescr.Items[i].Tag.ToString();
                    break;
                }
            }

            // The dialog opens on the currently selected code.
            SelectProfileCode_Form f = new SelectProfileCode_Form();
            f.Text = MyLanguage.Message("AGGIUNGI_CODICE_PROFILO");
            f.StartPosition = FormStartPosition.CenterParent;
            f.SelectedProfileSerie = WizardInfo.ProfileSerie;
            f.SelectedProfileCode = code;
            f.SelectedProfileDescr = "";
            f.ShowDialog(this);

            int codeDescrIndex;
            string codeDescr;
            if (f.DialogResult == DialogResult.OK)
            {
                // A non-empty returned code is added as code|descr only when that exact string is
                // not yet stored; the list is then rebuilt, and the entry's position in the
                // re-sorted list selects the matching row.
                if (f.SelectedProfileCode.Length > 0 && !WizardInfo.ProfileCodeDescr.Contains(f.SelectedProfileCode))
                {
                    codeDescr = f.SelectedProfileCode + "|" + f.SelectedProfileDescr;
                    if (WizardInfo.ProfileCodeDescr.IndexOf(codeDescr) < 0)
                    {
                        WizardInfo.ProfileCodeDescr.Add(codeDescr);
                        Update_listView2_ProfileCodeDescr();
                    }
                    codeDescrIndex = WizardInfo.ProfileCodeDescr.IndexOf(codeDescr);
                    listView2_ProfileCodeDescr.Items[codeDescrIndex].Selected = true;
                    listView2_ProfileCodeDescr.Items[codeDescrIndex].EnsureVisible();
                }
            }
        }

        //--------------------------------------------------------------------------------------
        private void button2_ProfileCodeDel_Click(object sender, System.EventArgs e)
        {
            string code = "";
            string codeDescr = "";
            for (int i = 0; i < listView2_ProfileCodeDescr.Items.Count; i++)
            {
                if (listView2_ProfileCodeDescr.Items[i].Selected)
                {
                    code = listView2_ProfileCodeDescr.Items[i].Tag.ToString();
                    // The stored entry is taken by the selected row's index, which matches because
                    // the view was built from the sorted list in the same order.
                    codeDescr = WizardInfo.ProfileCodeDescr[i].ToString();
                    break;
                }
            }
            if (code.Length == 0) return;

            string s = string.Format(MyLanguage.Message("VUOI_CANCELLARE_IL_CODICE_PROFILO_0"), code);
            string cap = MyLanguage.Message("CANCELLA_CODICE_PROFILO");
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            // After removal the first remaining row is selected, which redraws the preview; when
            // none remain, the controls are refreshed and Next is blocked.
            if (MessageBox.Show(this, s, cap, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                int codeDescrIndex = WizardInfo.ProfileCodeDescr.IndexOf(codeDescr);
                if (codeDescrIndex >= 0)
                {
                    WizardInfo.ProfileCodeDescr.RemoveAt(codeDescrIndex);
                    Update_listView2_ProfileCodeDescr();
                    if (listView2_ProfileCodeDescr.Items.Count > 0)
                    {
                        listView2_ProfileCodeDescr.Items[0].Selected = true;
                        listView2_ProfileCodeDescr.Items[0].EnsureVisible();
                        return;
                    }
                    else
                        Enable_Controls_wizardPage2();
                }
            }
        }

        //--------------------------------------------------------------------------------------
        private void wizardPage2_PageValidating(object sender, DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
        {
        }


        //--------------------------------------------------------------------------------------
        //---- wizardPage3
        //--------------------------------------------------------------------------------------
        private void Enable_Controls_wizardPage3()
        {
            // Next stays blocked until a type is chosen and, for any type whose ID is not 0, also
            // until a code is chosen.
            bool enable = true;
            if (TipoLav == null || (TipoLav != null && TipoLav.ID > 0 && CodeLav == null))
                enable = false;
            wizardPage3.AllowNext = enable;
        }

        //--------------------------------------------------------------------------------------
        private void Update_comboBox3_TipiLav()
        {
            // ID 0 is always first; it needs no machining code and produces an empty code list.
            comboBox3_TipiLav.Items.Add(new ItemData(0, MyLanguage.Message("INDEFINITA")));
            int Mach_tipo_id = 0;
            System.Text.StringBuilder Tipo_descr = new System.Text.StringBuilder(256);
            int status = Database.dalGetMachTypeAll_first(ref Mach_tipo_id, Tipo_descr);
            while (status > 0)
            {
                // Type IDs of 100 and above are added only when facade data has been enabled.
                if (bUseFacadeData || Mach_tipo_id < 100)
                    comboBox3_TipiLav.Items.Add(new ItemData(Mach_tipo_id, Tipo_descr.ToString()));
                status = Database.dalGetMachTypeAll_next(ref Mach_tipo_id, Tipo_descr);
            }
        }

        //--------------------------------------------------------------------------------------
        private void comboBox3_TipiLav_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (comboBox3_TipiLav.SelectedIndex < 0) return;

            // A copy of the selected item is kept; the previous code is dropped because the code
            // list is rebuilt for the new type.
            TipoLav = new ItemData((ItemData)comboBox3_TipiLav.SelectedItem);
            CodeLav = null;

            Update_radioButton3_Symmetry();

            Update_listBox3_CodeLav();

            Enable_Controls_wizardPage3();
        }
        //--------------------------------------------------------------------------------------
        private void Update_radioButton3_Symmetry()
        {
            // Only S stays enabled unless relative mode is on and both a type and a code are set.
            // Then the code's mano value decides: 1 or 2 enables X; 3 or 4 V; 5 or 6 X, V and XV;
            // 7 or 8 AA and AA_AR_V; 0 or less AA; other positive values add nothing.
            radioButton3_S.Enabled = true;
            radioButton3_AA.Enabled = false;
            radioButton3_X.Enabled = false;
            radioButton3_V.Enabled = false;
            radioButton3_XV.Enabled = false;
            radioButton3_AA_AR_V.Enabled = false;

            if (radioButton3_Relativa.Checked)
            {
                if (TipoLav != null && CodeLav != null)
                {
                    Database.TIPOLAV ml = CodeLav.Info;
                    if (ml.mano > 0)
                    {
                        if (ml.mano == 1 || ml.mano == 2)
                        {
                            radioButton3_X.Enabled = true;
                        }
                        else if (ml.mano == 3 || ml.mano == 4)
                        {
                            radioButton3_V.Enabled = true;
                        }
                        else if (ml.mano == 5 || ml.mano == 6)
                        {
                            radioButton3_X.Enabled = true;
                            radioButton3_V.Enabled = true;
                            radioButton3_XV.Enabled = true;
                        }
                        else if (ml.mano == 7 || ml.mano == 8)
                        {
                            radioButton3_AA.Enabled = true;
                            radioButton3_AA_AR_V.Enabled = true;
                        }
                    }
                    else
                    {
                        radioButton3_AA.Enabled = true;
                    }
                }
            }

            // The stored MrxSymmetry is checked again if its button is still enabled; otherwise S
            // is checked. Example: MrxSymmetry 3 with mano 1 enables only X besides S, so V cannot
            // be kept and S becomes checked.
            bool check = true;
            switch (WizardInfo.MrxSymmetry)
            {
                case 0: if (radioButton3_S.Enabled) { radioButton3_S.Checked = true; check = false; } break;
                case 1: if (radioButton3_AA.Enabled) { radioButton3_AA.Checked = true; check = false; } break;
                case 2: if (radioButton3_X.Enabled) { radioButton3_X.Checked = true; check = false; } break;
                case 3: if (radioButton3_V.Enabled) { radioButton3_V.Checked = true; check = false; } break;
                case 4: if (radioButton3_XV.Enabled) { radioButton3_XV.Checked = true; check = false; } break;
                case 5: if (radioButton3_AA_AR_V.Enabled) { radioButton3_AA_AR_V.Checked = true; check = false; } break;
            }

            if (check) radioButton3_S.Checked = true;
        }
        //--------------------------------------------------------------------------------------
        private void Update_listBox3_CodeLav()
        {
            // Codes are read only for types with a positive ID; each is shown as a four-digit code
            // and its description, so codLav 7 appears as "0007 : " followed by the description.
            listBox3_CodeLav.Items.Clear();
            int type = TipoLav.ID;
            if (type > 0)
            {
                Database.TIPOLAV wlav;
                wlav = new Database.TIPOLAV();

                int status = Database.dalGetMachInfoByType_first(type, ref wlav);
                while (status > 0)
                {
                    string s = string.Format("{0:D4} : {1}", wlav.codLav, wlav.descr);
                    listBox3_CodeLav.Items.Add(new ItemDataLav(wlav, s));
                    status = Database.dalGetMachInfoByType_next(ref wlav);
                }

            }
        }

        //--------------------------------------------------------------------------------------
        private void listBox3_CodeLav_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (listBox3_CodeLav.SelectedIndex < 0) return;

            // The selected item is copied, and the symmetry options are recomputed because they
            // depend on the code's mano value.
            CodeLav = new ItemDataLav((ItemDataLav)listBox3_CodeLav.SelectedItem);
            Update_radioButton3_Symmetry();
            Enable_Controls_wizardPage3();
        }

        //--------------------------------------------------------------------------------------
        private void radioButton3_Relativa_CheckedChanged(object sender, System.EventArgs e)
        {
            // Relative and absolute modes set MrxNeedQuote to 1 and 0; the symmetry buttons are
            // updated because only relative mode can enable options beyond S.
            RadioButton rb = (RadioButton)sender;
            if (rb.Checked)
            {
                Update_radioButton3_Symmetry();
                WizardInfo.MrxNeedQuote = 1;
            }
        }

        //--------------------------------------------------------------------------------------
        private void radioButton3_Assoluta_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            if (rb.Checked)
            {
                Update_radioButton3_Symmetry();
                WizardInfo.MrxNeedQuote = 0;
            }
        }

        //--------------------------------------------------------------------------------------
        private void wizardPage3_PageValidating(object sender, DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
        {
            // A missing type or code is stored as -1. The symmetry number follows the same order
            // as the switch on the summary page.
            WizardInfo.MrxType = TipoLav != null ? TipoLav.ID : -1;
            WizardInfo.MrxCode = CodeLav != null ? CodeLav.Info.codLav : -1;
            if (radioButton3_AA.Checked) WizardInfo.MrxSymmetry = 1;
            else if (radioButton3_X.Checked) WizardInfo.MrxSymmetry = 2;
            else if (radioButton3_V.Checked) WizardInfo.MrxSymmetry = 3;
            else if (radioButton3_XV.Checked) WizardInfo.MrxSymmetry = 4;
            else if (radioButton3_AA_AR_V.Checked) WizardInfo.MrxSymmetry = 5;
            else WizardInfo.MrxSymmetry = 0;

            // The lists of symmetry types that are no longer active are cleared, so WriteMRX finds
            // no rows left from an earlier symmetry choice.
            ArrayList symTypeList = WizardInfo.GetSymmetryTypeList();
            foreach (string s in WizardInfo.SymmetryType)
            {
                if (!symTypeList.Contains(s))
                {
                    int i = WizardInfo.SymmetryType.IndexOf(s);
                    WizardInfo.OpStart[i].Clear();
                    WizardInfo.OpName[i].Clear();
                    WizardInfo.OpDescr[i].Clear();
                    WizardInfo.ParamName[i].Clear();
                    WizardInfo.ParamValue[i].Clear();
                }
            }

        }

        //--------------------------------------------------------------------------------------
        //---- wizardPage4
        //--------------------------------------------------------------------------------------
        private void Enable_Controls_wizardPage4()
        {
            // With no operations, Delete and the parameter buttons are off and Next is blocked.
            // Otherwise Delete and Add parameter need a selected operation, and Edit and Delete
            // parameter also need a selected parameter.
            bool enable = true;

            if (listView4_Operation.Items.Count == 0)
            {
                enable = false;
                button4_OperationDel.Enabled = enable;
                button4_ParameterAdd.Enabled = enable;
                button4_ParameterEdit.Enabled = enable;
                button4_ParameterDel.Enabled = enable;
            }
            else
            {
                bool enable_op = false;
                bool enable_par = false;
                for (int i = 0; i < listView4_Operation.Items.Count; i++)
                {
                    if (listView4_Operation.Items[i].Selected)
                    {
                        enable_op = true;
                        for (int j = 0; j < listView4_Parameter.Items.Count; j++)
                        {
                            if (listView4_Parameter.Items[j].Selected)
                            {
                                enable_par = true;
                                break;
                            }
                        }
                        break;
                    }
                }
                button4_OperationDel.Enabled = enable_op;
                button4_ParameterAdd.Enabled = enable_op;
                button4_ParameterEdit.Enabled = enable_par;
                button4_ParameterDel.Enabled = enable_par;
            }

            wizardPage4.AllowNext = enable;
        }

        //--------------------------------------------------------------------------------------
        private void Update_listView4_Operation()
        {
            // Each stored row holds one parameter; only rows flagged "1" open an operation and
            // become items here. The Tag keeps that row's index in the current symmetry's lists,
            // which the other handlers use to find the operation's group of rows.
            listView4_Operation.Items.Clear();
            OperationsNameList.Clear();
            OperationsDescrList.Clear();
            listView4_Operation.BeginUpdate();
            ListViewItem lvItem;
            ListViewItem.ListViewSubItem lvSubItem;
            for (int i = 0; i < WizardInfo.OpStart[GetSymmetryIndex()].Count; i++)
            {
                if (WizardInfo.OpStart[GetSymmetryIndex()][i].ToString().Equals("1"))
                {
                    string opn = WizardInfo.OpName[GetSymmetryIndex()][i].ToString().ToUpper().Trim();
                    string opd = WizardInfo.OpDescr[GetSymmetryIndex()][i].ToString().Trim();
                    OperationsNameList.Add(opn);
                    OperationsDescrList.Add(opd);
                    lvItem = new ListViewItem();
                    lvItem.Text = opn + "   ";
                    lvItem.Tag = string.Format("{0:D}", i);
                    lvSubItem = new ListViewItem.ListViewSubItem();
                    lvSubItem.Text = opd + "   "; ;
                    lvItem.SubItems.Add(lvSubItem);
                    listView4_Operation.Items.Add(lvItem);
                }
            }
            listView4_Operation.EndUpdate();
            if (listView4_Operation.Items.Count > 0)
                listView4_Operation.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            else
                listView4_Operation.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        //--------------------------------------------------------------------------------------
        private void button4_OperationAdd_Click(object sender, System.EventArgs e)
        {
            // The dialog is prefilled with the selected operation's name and description.
            string opName = "";
            string opDescr = "";
            int opIndex = -1;
            for (int i = 0; i < listView4_Operation.Items.Count; i++)
            {
                if (listView4_Operation.Items[i].Selected)
                {
                    opIndex = Convert.ToInt16(listView4_Operation.Items[i].Tag.ToString());
                    opName = ((string)WizardInfo.OpName[GetSymmetryIndex()][opIndex]).ToUpper().Trim();
                    opDescr = ((string)WizardInfo.OpDescr[GetSymmetryIndex()][opIndex]).Trim();
                    break;
                }
            }

            SelectOperation_Form f = new SelectOperation_Form();
            f.Text = MyLanguage.Message("AGGIUNGI_OPERAZIONE");
            f.StartPosition = FormStartPosition.CenterParent;
            f.SelectedOperationName = opName;
            f.SelectedOperationDescr = opDescr;
            f.SelectedMachine = WizardInfo.Machine;
            f.ShowDialog(this);
            if (f.DialogResult == DialogResult.OK)
            {
                opName = f.SelectedOperationName.ToUpper().Trim();
                opDescr = f.SelectedOperationDescr.Trim();
                // A non-empty result is appended as a new start row with an empty parameter name
                // and value, so the operation exists before any parameter is added; it is then
                // selected as the last item.
                if (opName.Length > 0)
                {
                    WizardInfo.OpStart[GetSymmetryIndex()].Add("1");
                    WizardInfo.OpName[GetSymmetryIndex()].Add(opName);
                    WizardInfo.OpDescr[GetSymmetryIndex()].Add(opDescr);
                    WizardInfo.ParamName[GetSymmetryIndex()].Add("");
                    WizardInfo.ParamValue[GetSymmetryIndex()].Add("");
                    Update_listView4_Operation();
                    int i = listView4_Operation.Items.Count - 1;
                    listView4_Operation.Items[i].Selected = true;
                    listView4_Operation.Items[i].EnsureVisible();
                }
            }
        }

        //--------------------------------------------------------------------------------------
        private void button4_OperationDel_Click(object sender, System.EventArgs e)
        {
            string opName = "";
            int opIndex = -1;
            for (int i = 0; i < listView4_Operation.Items.Count; i++)
            {
                if (listView4_Operation.Items[i].Selected)
                {
                    opIndex = Convert.ToInt16(listView4_Operation.Items[i].Tag.ToString());
                    opName = ((string)WizardInfo.OpName[GetSymmetryIndex()][opIndex]).ToUpper().Trim();
                    ((string)WizardInfo.OpDescr[GetSymmetryIndex()][opIndex]).Trim();
                    break;
                }
            }
            if (opIndex < 0) return;


            string s = string.Format(MyLanguage.Message("VUOI_ELIMINARE_L_OPERAZIONE_0"), opName);
            string cap = MyLanguage.Message("CANCELLA_OPERAZIONE");
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            if (MessageBox.Show(this, s, cap, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Collects the start row and every following "0" row up to the next start, then
                // removes them from the highest index down so earlier indices stay valid. Example:
                // rows 2, 3 and 4 are removed in the order 4, 3, 2.
                ArrayList delList = new ArrayList();
                for (int i = opIndex; i < WizardInfo.OpStart[GetSymmetryIndex()].Count; i++)
                {
                    if (i != opIndex && WizardInfo.OpStart[GetSymmetryIndex()][i].ToString().Equals("1")) break;
                    delList.Add(i);
                }
                int index = 0;
                for (int i = delList.Count - 1; i >= 0; i--)
                {
                    index = Convert.ToInt16(delList[i]);
                    WizardInfo.OpStart[GetSymmetryIndex()].RemoveAt(index);
                    WizardInfo.OpName[GetSymmetryIndex()].RemoveAt(index);
                    WizardInfo.OpDescr[GetSymmetryIndex()].RemoveAt(index);
                    WizardInfo.ParamName[GetSymmetryIndex()].RemoveAt(index);
                    WizardInfo.ParamValue[GetSymmetryIndex()].RemoveAt(index);
                }
                Update_listView4_Operation();
                // After a delete the first operation is selected; with none left, the parameter
                // list is cleared and the controls refreshed.
                if (listView4_Operation.Items.Count > 0)
                {
                    listView4_Operation.Items[0].Selected = true;
                    listView4_Operation.Items[0].EnsureVisible();
                    return;
                }
                else
                {
                    Update_listView4_Parameter();
                    Enable_Controls_wizardPage4();
                }
            }
        }

        //--------------------------------------------------------------------------------------
        private void listView4_Operation_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A cleared selection leaves the parameter list as it is; selecting an operation
            // rebuilds it.
            bool selected = false;
            for (int i = 0; i < listView4_Operation.Items.Count; i++)
            {
                if (listView4_Operation.Items[i].Selected)
                {
                    selected = true;
                    break;
                }
            }
            if (!selected) return;

            Update_listView4_Parameter();
            Enable_Controls_wizardPage4();
        }

        //--------------------------------------------------------------------------------------
        private void Update_listView4_Parameter()
        {
            // Walks from the operation's start row up to the next start row, listing only rows
            // with both a name and a value; an operation without parameters keeps one blank row,
            // which shows nothing. Tags again store row indices.
            listView4_Parameter.Items.Clear();
            int opIndex = -1;
            for (int i = 0; i < listView4_Operation.Items.Count; i++)
            {
                if (listView4_Operation.Items[i].Selected)
                {
                    opIndex = Convert.ToInt16(listView4_Operation.Items[i].Tag.ToString());
                    break;
                }
            }

            if (opIndex >= 0)
            {
                listView4_Parameter.BeginUpdate();
                ListViewItem lvItem;
                ListViewItem.ListViewSubItem lvSubItem;
                for (int i = opIndex; i < WizardInfo.OpStart[GetSymmetryIndex()].Count; i++)
                {
                    if (i != opIndex && WizardInfo.OpStart[GetSymmetryIndex()][i].ToString().Equals("1")) break;
                    string prName = ((string)WizardInfo.ParamName[GetSymmetryIndex()][i]).Trim();
                    string prValue = ((string)WizardInfo.ParamValue[GetSymmetryIndex()][i]).ToUpper().Trim();
                    if (prName.Length > 0 && prValue.Length > 0)
                    {
                        lvItem = new ListViewItem();
                        lvItem.Text = prName + "   ";
                        lvItem.Tag = string.Format("{0:D}", i);
                        lvSubItem = new ListViewItem.ListViewSubItem();
                        lvSubItem.Text = prValue + "                ";
                        lvItem.SubItems.Add(lvSubItem);
                        listView4_Parameter.Items.Add(lvItem);
                    }
                }
                listView4_Parameter.EndUpdate();
            }
            if (listView4_Parameter.Items.Count > 0)
                listView4_Parameter.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            else
                listView4_Parameter.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        //--------------------------------------------------------------------------------------
        private void button4_ParameterAdd_Click(object sender, System.EventArgs e)
        {
            int opIndex = -1;
            for (int i = 0; i < listView4_Operation.Items.Count; i++)
            {
                if (listView4_Operation.Items[i].Selected)
                {
                    opIndex = Convert.ToInt16(listView4_Operation.Items[i].Tag.ToString());
                    break;
                }
            }
            if (opIndex < 0) return;

            string prName = "";
            string prValue = "";
            int prIndex = -1;
            for (int i = 0; i < listView4_Parameter.Items.Count; i++)
            {
                if (listView4_Parameter.Items[i].Selected)
                {
                    prIndex = Convert.ToInt16(listView4_Parameter.Items[i].Tag.ToString());
                    prName = ((string)WizardInfo.ParamName[GetSymmetryIndex()][prIndex]).Trim();
                    prValue = ((string)WizardInfo.ParamValue[GetSymmetryIndex()][prIndex]).ToUpper().Trim();
                    break;
                }
            }

            // The dialog is prefilled with the selected parameter's name but an empty value.
            SelectParameter_Form f = new SelectParameter_Form();
            f.Text = MyLanguage.Message("AGGIUNGI_PARAMETRO");
            f.StartPosition = FormStartPosition.CenterParent;
            f.SelectedParameterName = prName;
            f.SelectedParameterValue = "";
            f.SelectedMachine = WizardInfo.Machine;
            f.ShowDialog(this);
            if (f.DialogResult == DialogResult.OK)
            {
                prName = f.SelectedParameterName;
                prValue = f.SelectedParameterValue.ToUpper().Trim();
                if (prName.Length > 0 && prValue.Length > 0)
                {
                    // A blank start row takes the first parameter in place. Otherwise a "0" row
                    // repeating the operation's name and description goes after the group's last
                    // row. Example: rows 0 A p1 start, 1 A p2, 2 B start; adding to A moves k from
                    // 1 to 2, inserts there and shifts B to row 3.
                    if (((string)WizardInfo.ParamName[GetSymmetryIndex()][opIndex]).Length == 0)
                    {
                        WizardInfo.ParamName[GetSymmetryIndex()].RemoveAt(opIndex);
                        WizardInfo.ParamName[GetSymmetryIndex()].Insert(opIndex, prName);
                        WizardInfo.ParamValue[GetSymmetryIndex()].RemoveAt(opIndex);
                        WizardInfo.ParamValue[GetSymmetryIndex()].Insert(opIndex, prValue);
                    }
                    else
                    {
                        string opn = (string)WizardInfo.OpName[GetSymmetryIndex()][opIndex];
                        string opd = (string)WizardInfo.OpDescr[GetSymmetryIndex()][opIndex];
                        int k = opIndex + 1;
                        for (int i = k; i < WizardInfo.OpStart[GetSymmetryIndex()].Count; i++)
                        {
                            if (WizardInfo.OpStart[GetSymmetryIndex()][i].ToString().Equals("1")) break;
                            k++;
                        }
                        if (k < WizardInfo.OpStart[GetSymmetryIndex()].Count)
                        {
                            WizardInfo.OpStart[GetSymmetryIndex()].Insert(k, "0");
                            WizardInfo.OpName[GetSymmetryIndex()].Insert(k, opn);
                            WizardInfo.OpDescr[GetSymmetryIndex()].Insert(k, opd);
                            WizardInfo.ParamName[GetSymmetryIndex()].Insert(k, prName);
                            WizardInfo.ParamValue[GetSymmetryIndex()].Insert(k, prValue);
                        }
                        else
                        {
                            WizardInfo.OpStart[GetSymmetryIndex()].Add("0");
                            WizardInfo.OpName[GetSymmetryIndex()].Add(opn);
                            WizardInfo.OpDescr[GetSymmetryIndex()].Add(opd);
                            WizardInfo.ParamName[GetSymmetryIndex()].Add(prName);
                            WizardInfo.ParamValue[GetSymmetryIndex()].Add(prValue);
                        }
                    }

                    // Rows before opIndex never move, so its value still finds the operation's
                    // item; the new parameter is the last of its group and is selected.
                    Update_listView4_Operation();
                    for (int i = 0; i < listView4_Operation.Items.Count; i++)
                    {
                        if (opIndex == Convert.ToInt16(listView4_Operation.Items[i].Tag.ToString()))
                        {
                            listView4_Operation.Items[i].Selected = true;
                            listView4_Operation.Items[i].EnsureVisible();
                            break;
                        }
                    }
                    int j = listView4_Parameter.Items.Count - 1;
                    listView4_Parameter.Items[j].Selected = true;
                    listView4_Parameter.Items[j].EnsureVisible();
                }
            }

        }

        //--------------------------------------------------------------------------------------
        private void button4_ParameterEdit_Click(object sender, System.EventArgs e)
        {
            // Editing acts only on a displayed parameter, whose name and value are both non-empty.
            int opIndex = -1;
            for (int i = 0; i < listView4_Operation.Items.Count; i++)
            {
                if (listView4_Operation.Items[i].Selected)
                {
                    opIndex = Convert.ToInt16(listView4_Operation.Items[i].Tag.ToString());
                    break;
                }
            }
            if (opIndex < 0) return;

            string prName = "";
            string prValue = "";
            int prIndexView = -1;
            int prIndex = -1;
            for (int i = 0; i < listView4_Parameter.Items.Count; i++)
            {
                if (listView4_Parameter.Items[i].Selected)
                {
                    prIndexView = i;
                    prIndex = Convert.ToInt16(listView4_Parameter.Items[i].Tag.ToString());
                    prName = ((string)WizardInfo.ParamName[GetSymmetryIndex()][prIndex]).Trim();
                    prValue = ((string)WizardInfo.ParamValue[GetSymmetryIndex()][prIndex]).ToUpper().Trim();
                    break;
                }
            }
            if (prName.Length == 0 || prValue.Length == 0) return;




            SelectParameter_Form f = new SelectParameter_Form();
            f.Text = MyLanguage.Message("MODIFICA_PARAMETRO");
            f.StartPosition = FormStartPosition.CenterParent;
            f.SelectedParameterName = prName;
            f.SelectedParameterValue = prValue;
            f.SelectedMachine = WizardInfo.Machine;
            f.ShowDialog(this);
            if (f.DialogResult == DialogResult.OK)
            {
                prName = f.SelectedParameterName;
                prValue = f.SelectedParameterValue.ToUpper().Trim();
                if (prName.Length > 0 && prValue.Length > 0)
                {
                    // The row is replaced in place, so both its stored index and its position in
                    // the parameter view stay the same and prIndexView can reselect it.
                    WizardInfo.ParamName[GetSymmetryIndex()].RemoveAt(prIndex);
                    WizardInfo.ParamName[GetSymmetryIndex()].Insert(prIndex, prName);
                    WizardInfo.ParamValue[GetSymmetryIndex()].RemoveAt(prIndex);
                    WizardInfo.ParamValue[GetSymmetryIndex()].Insert(prIndex, prValue);
                    Update_listView4_Parameter();
                    listView4_Parameter.Items[prIndexView].Selected = true;
                    listView4_Parameter.Items[prIndexView].EnsureVisible();
                }
            }

        }

        //--------------------------------------------------------------------------------------
        private void button4_ParameterDel_Click(object sender, System.EventArgs e)
        {
            int opIndex = -1;
            for (int i = 0; i < listView4_Operation.Items.Count; i++)
            {
                if (listView4_Operation.Items[i].Selected)
                {
                    opIndex = Convert.ToInt16(listView4_Operation.Items[i].Tag.ToString());
                    break;
                }
            }
            if (opIndex < 0) return;

            string prName = "";
            string prValue = "";
            int prIndex = -1;
            for (int i = 0; i < listView4_Parameter.Items.Count; i++)
            {
                if (listView4_Parameter.Items[i].Selected)
                {
                    prIndex = Convert.ToInt16(listView4_Parameter.Items[i].Tag.ToString());
                    prName = ((string)WizardInfo.ParamName[GetSymmetryIndex()][prIndex]).Trim();
                    prValue = ((string)WizardInfo.ParamValue[GetSymmetryIndex()][prIndex]).ToUpper().Trim();
                    break;
                }
            }
            if (prName.Length == 0 || prValue.Length == 0) return;

            string s = string.Format(MyLanguage.Message("VUOI_ELIMINARE_IL_PARAMETRO_0_VALORE_1"), prName, prValue);
            string cap = MyLanguage.Message("CANCELLA_PARAMETRO");
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            if (MessageBox.Show(this, s, cap, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // When the view shows a single parameter, its row is blanked instead of removed,
                // so the operation's start row survives. Otherwise the row is removed, and if it
                // was the start row, the next row, now at opIndex, is flagged "1" to keep the
                // operation.
                if (listView4_Parameter.Items.Count == 1)
                {
                    WizardInfo.ParamName[GetSymmetryIndex()].RemoveAt(prIndex);
                    WizardInfo.ParamName[GetSymmetryIndex()].Insert(prIndex, "");
                    WizardInfo.ParamValue[GetSymmetryIndex()].RemoveAt(prIndex);
                    WizardInfo.ParamValue[GetSymmetryIndex()].Insert(prIndex, "");
                }
                else
                {
                    WizardInfo.OpStart[GetSymmetryIndex()].RemoveAt(prIndex);
                    WizardInfo.OpName[GetSymmetryIndex()].RemoveAt(prIndex);
                    WizardInfo.OpDescr[GetSymmetryIndex()].RemoveAt(prIndex);
                    WizardInfo.ParamName[GetSymmetryIndex()].RemoveAt(prIndex);
                    WizardInfo.ParamValue[GetSymmetryIndex()].RemoveAt(prIndex);
                    if (prIndex == opIndex)
                    {
                        WizardInfo.OpStart[GetSymmetryIndex()].RemoveAt(opIndex);
                        WizardInfo.OpStart[GetSymmetryIndex()].Insert(opIndex, "1");
                    }
                }
                // The operation is reselected by its start index and the first remaining parameter
                // is selected; with none left, only the controls are refreshed.
                Update_listView4_Operation();
                for (int i = 0; i < listView4_Operation.Items.Count; i++)
                {
                    if (opIndex == Convert.ToInt16(listView4_Operation.Items[i].Tag.ToString()))
                    {
                        listView4_Operation.Items[i].Selected = true;
                        listView4_Operation.Items[i].EnsureVisible();
                        break;
                    }
                }
                if (listView4_Parameter.Items.Count > 0)
                {
                    listView4_Parameter.Items[0].Selected = true;
                    listView4_Parameter.Items[0].EnsureVisible();
                    return;
                }
                else
                    Enable_Controls_wizardPage4();
            }
        }

        //--------------------------------------------------------------------------------------
        private void listView4_Parameter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            bool selected = false;
            for (int i = 0; i < listView4_Parameter.Items.Count; i++)
            {
                if (listView4_Parameter.Items[i].Selected)
                {
                    selected = true;
                    break;
                }
            }
            if (!selected) return;

            Enable_Controls_wizardPage4();
        }

        //--------------------------------------------------------------------------------------
        private void wizardPage4_PageValidating(object sender, DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
        {
        }

        //--------------------------------------------------------------------------------------
        private void button4_CopiaPrecedente_Click(object sender, System.EventArgs e)
        {
            // Replaces the current symmetry's rows with those of the previous position's symmetry
            // index; the button is disabled on position 0, so WizardSymmetryPage - 1 is at least 0
            // here.
            string s = MyLanguage.Message("VUOI_COPIARE_LE_OPERAZIONI_DALLA_PAGINA");
            string cap = MyLanguage.Message("COPIA_OPERAZIONI");
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            if (MessageBox.Show(this, s, cap, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                WizardInfo.OpStart[GetSymmetryIndex()].Clear();
                WizardInfo.OpName[GetSymmetryIndex()].Clear();
                WizardInfo.OpDescr[GetSymmetryIndex()].Clear();
                WizardInfo.ParamName[GetSymmetryIndex()].Clear();
                WizardInfo.ParamValue[GetSymmetryIndex()].Clear();
                int n = WizardSymmetryIndex[WizardSymmetryPage - 1];                
                WizardInfo.OpStart[GetSymmetryIndex()].InsertRange(0, WizardInfo.OpStart[n]);
                WizardInfo.OpName[GetSymmetryIndex()].InsertRange(0, WizardInfo.OpName[n]);
                WizardInfo.OpDescr[GetSymmetryIndex()].InsertRange(0, WizardInfo.OpDescr[n]);
                WizardInfo.ParamName[GetSymmetryIndex()].InsertRange(0, WizardInfo.ParamName[n]);
                WizardInfo.ParamValue[GetSymmetryIndex()].InsertRange(0, WizardInfo.ParamValue[n]);

                Update_listView4_Operation();
                if (listView4_Operation.Items.Count > 0)
                {
                    listView4_Operation.Items[0].Selected = true;
                    listView4_Operation.Items[0].EnsureVisible();
                }
            }
        }

        //--------------------------------------------------------------------------------------
        //---- wizardPage5
        //--------------------------------------------------------------------------------------
        private void Enable_Controls_wizardPage5()
        {
            // The summary page always allows finishing.
            bool enable = true;
            wizardPage5.AllowNext = enable;
        }

        //--------------------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container together with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //--------------------------------------------------------------------------------------
        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The five wizard pages, navigated in the order they are added to Pages in
        /// InitializeComponent.
        /// </summary>
        private DevExpress.XtraWizard.WizardPage wizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPage2;
        private DevExpress.XtraWizard.WizardPage wizardPage3;
        private DevExpress.XtraWizard.WizardPage wizardPage4;
        private DevExpress.XtraWizard.WizardPage wizardPage5;
        private System.Windows.Forms.GroupBox groupBox1_Machine;
        private System.Windows.Forms.ComboBox comboBox1_Machine;
        private System.Windows.Forms.GroupBox groupBox1_File;
        private System.Windows.Forms.TextBox textBox1_FileDescr;
        private System.Windows.Forms.Button button1_FileDel;
        private System.Windows.Forms.Label label1_FileDescr;
        private System.Windows.Forms.Button button1_FileEdit;
        private System.Windows.Forms.Button button1_FileNew;
        private System.Windows.Forms.ListBox listBox1_File;
        private System.Windows.Forms.GroupBox groupBox2_Profile;
        private System.Windows.Forms.PictureBox pictureBox2_ProfileDXF;
        private System.Windows.Forms.GroupBox groupBox2_ProfileCode;
        private System.Windows.Forms.Button button2_ProfileCodeDel;
        private System.Windows.Forms.Button button2_ProfileCodeAdd;
        private System.Windows.Forms.Label label2_ProfileSerie;
        private System.Windows.Forms.TextBox textBox2_FileName;
        private System.Windows.Forms.TextBox textBox2_FileDescr;
        private System.Windows.Forms.GroupBox groupBox2_Machine;
        private System.Windows.Forms.TextBox textBox2_Machine;
        private System.Windows.Forms.RadioButton radioButton3_Assoluta;
        private System.Windows.Forms.GroupBox groupBox3_Lav;
        private System.Windows.Forms.RadioButton radioButton3_Relativa;
        private System.Windows.Forms.ListBox listBox3_CodeLav;
        private System.Windows.Forms.Label label3_TipiLav;
        private System.Windows.Forms.GroupBox groupBox3_Symmetry;
        private System.Windows.Forms.RadioButton radioButton3_AA_AR_V;
        private System.Windows.Forms.RadioButton radioButton3_XV;
        private System.Windows.Forms.RadioButton radioButton3_V;
        private System.Windows.Forms.RadioButton radioButton3_X;
        private System.Windows.Forms.RadioButton radioButton3_AA;
        private System.Windows.Forms.RadioButton radioButton3_S;
        private System.Windows.Forms.ComboBox comboBox3_TipiLav;
        private System.Windows.Forms.GroupBox groupBox3_Machine;
        private System.Windows.Forms.TextBox textBox3_Machine;
        private System.Windows.Forms.TextBox textBox3_FileName;
        private System.Windows.Forms.TextBox textBox3_FileDescr;
        private System.Windows.Forms.TextBox textBox4_FileName;
        private System.Windows.Forms.TextBox textBox4_FileDescr;
        private System.Windows.Forms.GroupBox groupBox4_Machine;
        private System.Windows.Forms.TextBox textBox4_Machine;
        private System.Windows.Forms.TextBox textBox5_FileName;
        private System.Windows.Forms.TextBox textBox5_FileDescr;
        private System.Windows.Forms.GroupBox groupBox5_Machine;
        private System.Windows.Forms.TextBox textBox5_Machine;
        private System.Windows.Forms.GroupBox groupBox5_File;
        private System.Windows.Forms.GroupBox groupBox4_Operation;
        private System.Windows.Forms.Button button4_OperationDel;
        private System.Windows.Forms.Button button4_OperationAdd;
        private System.Windows.Forms.GroupBox groupBox4_Parameter;
        private System.Windows.Forms.Button button4_ParameterDel;
        private System.Windows.Forms.Button button4_ParameterAdd;
        private System.Windows.Forms.ListView listView4_Operation;
        private System.Windows.Forms.ListView listView4_Parameter;
        private System.Windows.Forms.Button button4_ParameterEdit;
        private System.Windows.Forms.Button button4_CopiaPrecedente;
        private System.Windows.Forms.GroupBox groupBox5_Lav;
        private System.Windows.Forms.GroupBox groupBox5_LavSymmetry;
        private System.Windows.Forms.TextBox textBox5_LavCode;
        private System.Windows.Forms.TextBox textBox5_LavTipo;
        private System.Windows.Forms.TextBox textBox5_LavRelAbs;
        private System.Windows.Forms.TextBox textBox5_Symmetry;
        private System.Windows.Forms.GroupBox groupBox5_Profile;
        private System.Windows.Forms.GroupBox groupBox5_ProfileCode;
        private System.Windows.Forms.Label label5_ProfileSerie;
        private System.Windows.Forms.ListBox listBox5_ProfileCode;
        private System.Windows.Forms.TextBox textBox5_ProfileSerie;
        /// <summary>
        /// Wizard host whose Next, Prev, Finish, Cancel and page-changing events drive the
        /// navigation handled above.
        /// </summary>
        private MyWizardControl wizardControl1;

        /// <summary>
        /// Builds and lays out all pages and controls and wires their events; captions are
        /// uppercase keys of the same kind passed to MyLanguage.Message. groupBox2_File,
        /// groupBox3_File and groupBox4_File are locals, reachable only through their pages'
        /// control collections.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox3_FileName = new System.Windows.Forms.TextBox();
            this.textBox3_FileDescr = new System.Windows.Forms.TextBox();
            this.textBox4_FileName = new System.Windows.Forms.TextBox();
            this.textBox4_FileDescr = new System.Windows.Forms.TextBox();
            this.textBox2_FileName = new System.Windows.Forms.TextBox();
            this.textBox2_FileDescr = new System.Windows.Forms.TextBox();
            this.wizardControl1 = new MyWizardControl();
            this.wizardPage1 = new DevExpress.XtraWizard.WizardPage();
            this.groupBox1_Serie = new System.Windows.Forms.GroupBox();
            this.comboBox1_Serie = new System.Windows.Forms.ComboBox();
            this.groupBox1_Machine = new System.Windows.Forms.GroupBox();
            this.comboBox1_Machine = new System.Windows.Forms.ComboBox();
            this.groupBox1_File = new System.Windows.Forms.GroupBox();
            this.textBox1_FileDescr = new System.Windows.Forms.TextBox();
            this.button1_FileDel = new System.Windows.Forms.Button();
            this.label1_FileDescr = new System.Windows.Forms.Label();
            this.button1_FileEdit = new System.Windows.Forms.Button();
            this.button1_FileNew = new System.Windows.Forms.Button();
            this.listBox1_File = new System.Windows.Forms.ListBox();
            this.wizardPage3 = new DevExpress.XtraWizard.WizardPage();
            this.groupBox3_Machine = new System.Windows.Forms.GroupBox();
            this.textBox3_Serie = new System.Windows.Forms.TextBox();
            this.textBox3_Machine = new System.Windows.Forms.TextBox();
            this.groupBox3_Lav = new System.Windows.Forms.GroupBox();
            this.listBox3_CodeLav = new System.Windows.Forms.ListBox();
            this.radioButton3_Assoluta = new System.Windows.Forms.RadioButton();
            this.label3_TipiLav = new System.Windows.Forms.Label();
            this.radioButton3_Relativa = new System.Windows.Forms.RadioButton();
            this.groupBox3_Symmetry = new System.Windows.Forms.GroupBox();
            this.radioButton3_XV = new System.Windows.Forms.RadioButton();
            this.radioButton3_V = new System.Windows.Forms.RadioButton();
            this.radioButton3_X = new System.Windows.Forms.RadioButton();
            this.radioButton3_AA = new System.Windows.Forms.RadioButton();
            this.radioButton3_AA_AR_V = new System.Windows.Forms.RadioButton();
            this.radioButton3_S = new System.Windows.Forms.RadioButton();
            this.comboBox3_TipiLav = new System.Windows.Forms.ComboBox();
            this.wizardPage4 = new DevExpress.XtraWizard.WizardPage();
            this.groupBox4_Parameter = new System.Windows.Forms.GroupBox();
            this.button4_ParameterEdit = new System.Windows.Forms.Button();
            this.listView4_Parameter = new System.Windows.Forms.ListView();
            this.button4_ParameterDel = new System.Windows.Forms.Button();
            this.button4_ParameterAdd = new System.Windows.Forms.Button();
            this.groupBox4_Operation = new System.Windows.Forms.GroupBox();
            this.button4_CopiaPrecedente = new System.Windows.Forms.Button();
            this.listView4_Operation = new System.Windows.Forms.ListView();
            this.button4_OperationDel = new System.Windows.Forms.Button();
            this.button4_OperationAdd = new System.Windows.Forms.Button();
            this.groupBox4_Machine = new System.Windows.Forms.GroupBox();
            this.textBox4_Serie = new System.Windows.Forms.TextBox();
            this.textBox4_Machine = new System.Windows.Forms.TextBox();
            this.wizardPage5 = new DevExpress.XtraWizard.WizardPage();
            this.groupBox5_Profile = new System.Windows.Forms.GroupBox();
            this.textBox5_ProfileSerie = new System.Windows.Forms.TextBox();
            this.groupBox5_ProfileCode = new System.Windows.Forms.GroupBox();
            this.listBox5_ProfileCode = new System.Windows.Forms.ListBox();
            this.label5_ProfileSerie = new System.Windows.Forms.Label();
            this.groupBox5_Lav = new System.Windows.Forms.GroupBox();
            this.textBox5_LavCode = new System.Windows.Forms.TextBox();
            this.textBox5_LavTipo = new System.Windows.Forms.TextBox();
            this.textBox5_LavRelAbs = new System.Windows.Forms.TextBox();
            this.groupBox5_LavSymmetry = new System.Windows.Forms.GroupBox();
            this.textBox5_Symmetry = new System.Windows.Forms.TextBox();
            this.groupBox5_File = new System.Windows.Forms.GroupBox();
            this.textBox5_FileName = new System.Windows.Forms.TextBox();
            this.textBox5_FileDescr = new System.Windows.Forms.TextBox();
            this.groupBox5_Machine = new System.Windows.Forms.GroupBox();
            this.textBox5_Serie = new System.Windows.Forms.TextBox();
            this.textBox5_Machine = new System.Windows.Forms.TextBox();
            this.wizardPage2 = new DevExpress.XtraWizard.WizardPage();
            this.groupBox2_Profile = new System.Windows.Forms.GroupBox();
            this.textBox2_ProfileSerie = new System.Windows.Forms.TextBox();
            this.pictureBox2_ProfileDXF = new System.Windows.Forms.PictureBox();
            this.groupBox2_ProfileCode = new System.Windows.Forms.GroupBox();
            this.listView2_ProfileCodeDescr = new System.Windows.Forms.ListView();
            this.button2_ProfileCodeDel = new System.Windows.Forms.Button();
            this.button2_ProfileCodeAdd = new System.Windows.Forms.Button();
            this.label2_ProfileSerie = new System.Windows.Forms.Label();
            this.groupBox2_Machine = new System.Windows.Forms.GroupBox();
            this.textBox2_Serie = new System.Windows.Forms.TextBox();
            this.textBox2_Machine = new System.Windows.Forms.TextBox();
            System.Windows.Forms.GroupBox groupBox3_File = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox4_File = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox2_File = new System.Windows.Forms.GroupBox();
            groupBox3_File.SuspendLayout();
            groupBox4_File.SuspendLayout();
            groupBox2_File.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            this.groupBox1_Serie.SuspendLayout();
            this.groupBox1_Machine.SuspendLayout();
            this.groupBox1_File.SuspendLayout();
            this.wizardPage3.SuspendLayout();
            this.groupBox3_Machine.SuspendLayout();
            this.groupBox3_Lav.SuspendLayout();
            this.groupBox3_Symmetry.SuspendLayout();
            this.wizardPage4.SuspendLayout();
            this.groupBox4_Parameter.SuspendLayout();
            this.groupBox4_Operation.SuspendLayout();
            this.groupBox4_Machine.SuspendLayout();
            this.wizardPage5.SuspendLayout();
            this.groupBox5_Profile.SuspendLayout();
            this.groupBox5_ProfileCode.SuspendLayout();
            this.groupBox5_Lav.SuspendLayout();
            this.groupBox5_LavSymmetry.SuspendLayout();
            this.groupBox5_File.SuspendLayout();
            this.groupBox5_Machine.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.groupBox2_Profile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2_ProfileDXF)).BeginInit();
            this.groupBox2_ProfileCode.SuspendLayout();
            this.groupBox2_Machine.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3_File
            // 
            groupBox3_File.Controls.Add(this.textBox3_FileName);
            groupBox3_File.Controls.Add(this.textBox3_FileDescr);
            groupBox3_File.Location = new System.Drawing.Point(215, 0);
            groupBox3_File.Name = "groupBox3_File";
            groupBox3_File.Size = new System.Drawing.Size(379, 85);
            groupBox3_File.TabIndex = 1;
            groupBox3_File.TabStop = false;
            groupBox3_File.Text = "NOME_MRX";
            // 
            // textBox3_FileName
            // 
            this.textBox3_FileName.Enabled = false;
            this.textBox3_FileName.Location = new System.Drawing.Point(6, 25);
            this.textBox3_FileName.Name = "textBox3_FileName";
            this.textBox3_FileName.Size = new System.Drawing.Size(132, 20);
            this.textBox3_FileName.TabIndex = 0;
            // 
            // textBox3_FileDescr
            // 
            this.textBox3_FileDescr.Enabled = false;
            this.textBox3_FileDescr.Location = new System.Drawing.Point(6, 51);
            this.textBox3_FileDescr.Name = "textBox3_FileDescr";
            this.textBox3_FileDescr.Size = new System.Drawing.Size(360, 20);
            this.textBox3_FileDescr.TabIndex = 1;
            // 
            // groupBox4_File
            // 
            groupBox4_File.Controls.Add(this.textBox4_FileName);
            groupBox4_File.Controls.Add(this.textBox4_FileDescr);
            groupBox4_File.Location = new System.Drawing.Point(215, 0);
            groupBox4_File.Name = "groupBox4_File";
            groupBox4_File.Size = new System.Drawing.Size(379, 85);
            groupBox4_File.TabIndex = 1;
            groupBox4_File.TabStop = false;
            groupBox4_File.Text = "NOME_MRX";
            // 
            // textBox4_FileName
            // 
            this.textBox4_FileName.Enabled = false;
            this.textBox4_FileName.Location = new System.Drawing.Point(6, 25);
            this.textBox4_FileName.Name = "textBox4_FileName";
            this.textBox4_FileName.Size = new System.Drawing.Size(132, 20);
            this.textBox4_FileName.TabIndex = 0;
            // 
            // textBox4_FileDescr
            // 
            this.textBox4_FileDescr.Enabled = false;
            this.textBox4_FileDescr.Location = new System.Drawing.Point(6, 51);
            this.textBox4_FileDescr.Name = "textBox4_FileDescr";
            this.textBox4_FileDescr.Size = new System.Drawing.Size(360, 20);
            this.textBox4_FileDescr.TabIndex = 1;
            // 
            // groupBox2_File
            // 
            groupBox2_File.Controls.Add(this.textBox2_FileName);
            groupBox2_File.Controls.Add(this.textBox2_FileDescr);
            groupBox2_File.Location = new System.Drawing.Point(215, 0);
            groupBox2_File.Name = "groupBox2_File";
            groupBox2_File.Size = new System.Drawing.Size(379, 85);
            groupBox2_File.TabIndex = 1;
            groupBox2_File.TabStop = false;
            groupBox2_File.Text = "NOME_MRX";
            // 
            // textBox2_FileName
            // 
            this.textBox2_FileName.Enabled = false;
            this.textBox2_FileName.Location = new System.Drawing.Point(6, 25);
            this.textBox2_FileName.Name = "textBox2_FileName";
            this.textBox2_FileName.Size = new System.Drawing.Size(132, 20);
            this.textBox2_FileName.TabIndex = 0;
            // 
            // textBox2_FileDescr
            // 
            this.textBox2_FileDescr.Enabled = false;
            this.textBox2_FileDescr.Location = new System.Drawing.Point(6, 51);
            this.textBox2_FileDescr.Name = "textBox2_FileDescr";
            this.textBox2_FileDescr.Size = new System.Drawing.Size(360, 20);
            this.textBox2_FileDescr.TabIndex = 1;
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.wizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPage3);
            this.wizardControl1.Controls.Add(this.wizardPage4);
            this.wizardControl1.Controls.Add(this.wizardPage5);
            this.wizardControl1.Controls.Add(this.wizardPage2);
            this.wizardControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.wizardControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.wizardControl1.LookAndFeel.UseWindowsXPTheme = true;
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.wizardPage1,
            this.wizardPage2,
            this.wizardPage3,
            this.wizardPage4,
            this.wizardPage5});
            this.wizardControl1.Text = "DEFINIZION_PROFILI_3";
            this.wizardControl1.PrevClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl1_PrevClick);
            this.wizardControl1.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardControl1_SelectedPageChanging);
            this.wizardControl1.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl1_NextClick);
            this.wizardControl1.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_CancelClick);
            // 
            // wizardPage1
            // 
            this.wizardPage1.Controls.Add(this.groupBox1_Serie);
            this.wizardPage1.Controls.Add(this.groupBox1_Machine);
            this.wizardPage1.Controls.Add(this.groupBox1_File);
            this.wizardPage1.DescriptionText = "";
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Size = new System.Drawing.Size(594, 525);
            this.wizardPage1.Text = "DEFINIZIONE_MACCHINA_E_NOME_MRX";
            this.wizardPage1.PageRollback += new System.EventHandler(this.wizardPage1_PageRollback);
            this.wizardPage1.PageCommit += new System.EventHandler(this.wizardPage1_PageCommit);
            this.wizardPage1.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.wizardPage1_PageValidating);
            // 
            // groupBox1_Serie
            // 
            this.groupBox1_Serie.Controls.Add(this.comboBox1_Serie);
            this.groupBox1_Serie.Location = new System.Drawing.Point(0, 69);
            this.groupBox1_Serie.Name = "groupBox1_Serie";
            this.groupBox1_Serie.Size = new System.Drawing.Size(268, 60);
            this.groupBox1_Serie.TabIndex = 1;
            this.groupBox1_Serie.TabStop = false;
            this.groupBox1_Serie.Text = "SERIE_4";
            // 
            // comboBox1_Serie
            // 
            this.comboBox1_Serie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1_Serie.FormattingEnabled = true;
            this.comboBox1_Serie.Location = new System.Drawing.Point(9, 25);
            this.comboBox1_Serie.Name = "comboBox1_Serie";
            this.comboBox1_Serie.Size = new System.Drawing.Size(254, 21);
            this.comboBox1_Serie.TabIndex = 0;
            this.comboBox1_Serie.SelectedIndexChanged += new System.EventHandler(this.comboBox1_Serie_SelectedIndexChanged);
            // 
            // groupBox1_Machine
            // 
            this.groupBox1_Machine.Controls.Add(this.comboBox1_Machine);
            this.groupBox1_Machine.Location = new System.Drawing.Point(0, 3);
            this.groupBox1_Machine.Name = "groupBox1_Machine";
            this.groupBox1_Machine.Size = new System.Drawing.Size(268, 60);
            this.groupBox1_Machine.TabIndex = 0;
            this.groupBox1_Machine.TabStop = false;
            this.groupBox1_Machine.Text = "MACCHINA";
            // 
            // comboBox1_Machine
            // 
            this.comboBox1_Machine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1_Machine.FormattingEnabled = true;
            this.comboBox1_Machine.Location = new System.Drawing.Point(9, 25);
            this.comboBox1_Machine.Name = "comboBox1_Machine";
            this.comboBox1_Machine.Size = new System.Drawing.Size(254, 21);
            this.comboBox1_Machine.TabIndex = 0;
            this.comboBox1_Machine.SelectedIndexChanged += new System.EventHandler(this.comboBox1_Machine_SelectedIndexChanged);
            // 
            // groupBox1_File
            // 
            this.groupBox1_File.Controls.Add(this.textBox1_FileDescr);
            this.groupBox1_File.Controls.Add(this.button1_FileDel);
            this.groupBox1_File.Controls.Add(this.label1_FileDescr);
            this.groupBox1_File.Controls.Add(this.button1_FileEdit);
            this.groupBox1_File.Controls.Add(this.button1_FileNew);
            this.groupBox1_File.Controls.Add(this.listBox1_File);
            this.groupBox1_File.Location = new System.Drawing.Point(0, 135);
            this.groupBox1_File.Name = "groupBox1_File";
            this.groupBox1_File.Size = new System.Drawing.Size(389, 280);
            this.groupBox1_File.TabIndex = 2;
            this.groupBox1_File.TabStop = false;
            this.groupBox1_File.Text = "NOME_MRX";
            // 
            // textBox1_FileDescr
            // 
            this.textBox1_FileDescr.Location = new System.Drawing.Point(9, 235);
            this.textBox1_FileDescr.Name = "textBox1_FileDescr";
            this.textBox1_FileDescr.Size = new System.Drawing.Size(360, 20);
            this.textBox1_FileDescr.TabIndex = 5;
            // 
            // button1_FileDel
            // 
            this.button1_FileDel.Location = new System.Drawing.Point(237, 159);
            this.button1_FileDel.Name = "button1_FileDel";
            this.button1_FileDel.Size = new System.Drawing.Size(90, 30);
            this.button1_FileDel.TabIndex = 3;
            this.button1_FileDel.Text = "CANCELLA_2";
            this.button1_FileDel.UseVisualStyleBackColor = true;
            this.button1_FileDel.Click += new System.EventHandler(this.button1_FileDel_Click);
            // 
            // label1_FileDescr
            // 
            this.label1_FileDescr.Location = new System.Drawing.Point(6, 212);
            this.label1_FileDescr.Name = "label1_FileDescr";
            this.label1_FileDescr.Size = new System.Drawing.Size(360, 20);
            this.label1_FileDescr.TabIndex = 4;
            this.label1_FileDescr.Text = "DESCRIZIONE_6";
            this.label1_FileDescr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button1_FileEdit
            // 
            this.button1_FileEdit.Location = new System.Drawing.Point(122, 159);
            this.button1_FileEdit.Name = "button1_FileEdit";
            this.button1_FileEdit.Size = new System.Drawing.Size(90, 30);
            this.button1_FileEdit.TabIndex = 2;
            this.button1_FileEdit.Text = "MODIFICA_2";
            this.button1_FileEdit.UseVisualStyleBackColor = true;
            this.button1_FileEdit.Click += new System.EventHandler(this.button1_FileEdit_Click);
            // 
            // button1_FileNew
            // 
            this.button1_FileNew.Location = new System.Drawing.Point(9, 159);
            this.button1_FileNew.Name = "button1_FileNew";
            this.button1_FileNew.Size = new System.Drawing.Size(90, 30);
            this.button1_FileNew.TabIndex = 1;
            this.button1_FileNew.Text = "NUOVO";
            this.button1_FileNew.UseVisualStyleBackColor = true;
            this.button1_FileNew.Click += new System.EventHandler(this.button1_FileNew_Click);
            // 
            // listBox1_File
            // 
            this.listBox1_File.FormattingEnabled = true;
            this.listBox1_File.Location = new System.Drawing.Point(9, 19);
            this.listBox1_File.Name = "listBox1_File";
            this.listBox1_File.Size = new System.Drawing.Size(318, 134);
            this.listBox1_File.TabIndex = 0;
            this.listBox1_File.SelectedIndexChanged += new System.EventHandler(this.listBox1_File_SelectedIndexChanged);
            // 
            // wizardPage3
            // 
            this.wizardPage3.Controls.Add(groupBox3_File);
            this.wizardPage3.Controls.Add(this.groupBox3_Machine);
            this.wizardPage3.Controls.Add(this.groupBox3_Lav);
            this.wizardPage3.DescriptionText = "";
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Size = new System.Drawing.Size(594, 525);
            this.wizardPage3.Text = "DEFINIZIONE_TIPO_DI_LAVORAZIONE";
            this.wizardPage3.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.wizardPage3_PageValidating);
            // 
            // groupBox3_Machine
            // 
            this.groupBox3_Machine.Controls.Add(this.textBox3_Serie);
            this.groupBox3_Machine.Controls.Add(this.textBox3_Machine);
            this.groupBox3_Machine.Location = new System.Drawing.Point(0, 0);
            this.groupBox3_Machine.Name = "groupBox3_Machine";
            this.groupBox3_Machine.Size = new System.Drawing.Size(209, 85);
            this.groupBox3_Machine.TabIndex = 0;
            this.groupBox3_Machine.TabStop = false;
            this.groupBox3_Machine.Text = "MACCHINA";
            // 
            // textBox3_Serie
            // 
            this.textBox3_Serie.Enabled = false;
            this.textBox3_Serie.Location = new System.Drawing.Point(6, 51);
            this.textBox3_Serie.Name = "textBox3_Serie";
            this.textBox3_Serie.Size = new System.Drawing.Size(197, 20);
            this.textBox3_Serie.TabIndex = 1;
            // 
            // textBox3_Machine
            // 
            this.textBox3_Machine.Enabled = false;
            this.textBox3_Machine.Location = new System.Drawing.Point(6, 25);
            this.textBox3_Machine.Name = "textBox3_Machine";
            this.textBox3_Machine.Size = new System.Drawing.Size(197, 20);
            this.textBox3_Machine.TabIndex = 0;
            // 
            // groupBox3_Lav
            // 
            this.groupBox3_Lav.Controls.Add(this.listBox3_CodeLav);
            this.groupBox3_Lav.Controls.Add(this.radioButton3_Assoluta);
            this.groupBox3_Lav.Controls.Add(this.label3_TipiLav);
            this.groupBox3_Lav.Controls.Add(this.radioButton3_Relativa);
            this.groupBox3_Lav.Controls.Add(this.groupBox3_Symmetry);
            this.groupBox3_Lav.Controls.Add(this.comboBox3_TipiLav);
            this.groupBox3_Lav.Location = new System.Drawing.Point(0, 91);
            this.groupBox3_Lav.Name = "groupBox3_Lav";
            this.groupBox3_Lav.Size = new System.Drawing.Size(594, 288);
            this.groupBox3_Lav.TabIndex = 2;
            this.groupBox3_Lav.TabStop = false;
            this.groupBox3_Lav.Text = "LAVORAZIONE";
            // 
            // listBox3_CodeLav
            // 
            this.listBox3_CodeLav.FormattingEnabled = true;
            this.listBox3_CodeLav.Location = new System.Drawing.Point(14, 109);
            this.listBox3_CodeLav.Name = "listBox3_CodeLav";
            this.listBox3_CodeLav.Size = new System.Drawing.Size(320, 160);
            this.listBox3_CodeLav.TabIndex = 4;
            this.listBox3_CodeLav.SelectedIndexChanged += new System.EventHandler(this.listBox3_CodeLav_SelectedIndexChanged);
            // 
            // radioButton3_Assoluta
            // 
            this.radioButton3_Assoluta.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButton3_Assoluta.Location = new System.Drawing.Point(14, 52);
            this.radioButton3_Assoluta.Name = "radioButton3_Assoluta";
            this.radioButton3_Assoluta.Size = new System.Drawing.Size(132, 16);
            this.radioButton3_Assoluta.TabIndex = 1;
            this.radioButton3_Assoluta.TabStop = true;
            this.radioButton3_Assoluta.Text = "ASSOLUTA";
            this.radioButton3_Assoluta.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButton3_Assoluta.UseVisualStyleBackColor = true;
            this.radioButton3_Assoluta.CheckedChanged += new System.EventHandler(this.radioButton3_Assoluta_CheckedChanged);
            // 
            // label3_TipiLav
            // 
            this.label3_TipiLav.Location = new System.Drawing.Point(347, 81);
            this.label3_TipiLav.Name = "label3_TipiLav";
            this.label3_TipiLav.Size = new System.Drawing.Size(225, 21);
            this.label3_TipiLav.TabIndex = 3;
            this.label3_TipiLav.Text = "TIPO_DI_LAVORAZIONE";
            this.label3_TipiLav.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioButton3_Relativa
            // 
            this.radioButton3_Relativa.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButton3_Relativa.Location = new System.Drawing.Point(14, 29);
            this.radioButton3_Relativa.Name = "radioButton3_Relativa";
            this.radioButton3_Relativa.Size = new System.Drawing.Size(132, 16);
            this.radioButton3_Relativa.TabIndex = 0;
            this.radioButton3_Relativa.TabStop = true;
            this.radioButton3_Relativa.Text = "RELATIVA";
            this.radioButton3_Relativa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButton3_Relativa.UseVisualStyleBackColor = true;
            this.radioButton3_Relativa.CheckedChanged += new System.EventHandler(this.radioButton3_Relativa_CheckedChanged);
            // 
            // groupBox3_Symmetry
            // 
            this.groupBox3_Symmetry.Controls.Add(this.radioButton3_AA_AR_V);
            this.groupBox3_Symmetry.Controls.Add(this.radioButton3_XV);
            this.groupBox3_Symmetry.Controls.Add(this.radioButton3_V);
            this.groupBox3_Symmetry.Controls.Add(this.radioButton3_X);
            this.groupBox3_Symmetry.Controls.Add(this.radioButton3_AA);
            this.groupBox3_Symmetry.Controls.Add(this.radioButton3_S);
            this.groupBox3_Symmetry.Location = new System.Drawing.Point(350, 109);
            this.groupBox3_Symmetry.Name = "groupBox3_Symmetry";
            this.groupBox3_Symmetry.Size = new System.Drawing.Size(225, 160);
            this.groupBox3_Symmetry.TabIndex = 5;
            this.groupBox3_Symmetry.TabStop = false;
            this.groupBox3_Symmetry.Text = "GESTIONE_SIMMETRIE";
            // 
            // radioButton3_XV
            // 
            this.radioButton3_XV.Location = new System.Drawing.Point(12, 112);
            this.radioButton3_XV.Name = "radioButton3_XV";
            this.radioButton3_XV.Size = new System.Drawing.Size(200, 17);
            this.radioButton3_XV.TabIndex = 4;
            this.radioButton3_XV.TabStop = true;
            this.radioButton3_XV.Text = "LAV_RIBALTABILE_XV";
            this.radioButton3_XV.UseVisualStyleBackColor = true;
            // 
            // radioButton3_V
            // 
            this.radioButton3_V.Location = new System.Drawing.Point(12, 89);
            this.radioButton3_V.Name = "radioButton3_V";
            this.radioButton3_V.Size = new System.Drawing.Size(200, 17);
            this.radioButton3_V.TabIndex = 3;
            this.radioButton3_V.TabStop = true;
            this.radioButton3_V.Text = "LAV_RIBALTABILE_V";
            this.radioButton3_V.UseVisualStyleBackColor = true;
            // 
            // radioButton3_X
            // 
            this.radioButton3_X.Location = new System.Drawing.Point(12, 66);
            this.radioButton3_X.Name = "radioButton3_X";
            this.radioButton3_X.Size = new System.Drawing.Size(200, 17);
            this.radioButton3_X.TabIndex = 2;
            this.radioButton3_X.TabStop = true;
            this.radioButton3_X.Text = "LAV_RIBALTABILE_X";
            this.radioButton3_X.UseVisualStyleBackColor = true;
            // 
            // radioButton3_AA
            // 
            this.radioButton3_AA.Location = new System.Drawing.Point(12, 43);
            this.radioButton3_AA.Name = "radioButton3_AA";
            this.radioButton3_AA.Size = new System.Drawing.Size(200, 17);
            this.radioButton3_AA.TabIndex = 1;
            this.radioButton3_AA.TabStop = true;
            this.radioButton3_AA.Text = "AUTOMATICA";
            this.radioButton3_AA.UseVisualStyleBackColor = true;
            // 
            // radioButton3_S
            // 
            this.radioButton3_S.Location = new System.Drawing.Point(12, 20);
            this.radioButton3_S.Name = "radioButton3_S";
            this.radioButton3_S.Size = new System.Drawing.Size(200, 17);
            this.radioButton3_S.TabIndex = 0;
            this.radioButton3_S.TabStop = true;
            this.radioButton3_S.Text = "NON_GESTITA";
            this.radioButton3_S.UseVisualStyleBackColor = true;
            // 
            // comboBox3_TipiLav
            // 
            this.comboBox3_TipiLav.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3_TipiLav.FormattingEnabled = true;
            this.comboBox3_TipiLav.Location = new System.Drawing.Point(14, 81);
            this.comboBox3_TipiLav.Name = "comboBox3_TipiLav";
            this.comboBox3_TipiLav.Size = new System.Drawing.Size(320, 21);
            this.comboBox3_TipiLav.TabIndex = 2;
            this.comboBox3_TipiLav.SelectedIndexChanged += new System.EventHandler(this.comboBox3_TipiLav_SelectedIndexChanged);
            // 
            // wizardPage4
            // 
            this.wizardPage4.Controls.Add(this.groupBox4_Parameter);
            this.wizardPage4.Controls.Add(this.groupBox4_Operation);
            this.wizardPage4.Controls.Add(groupBox4_File);
            this.wizardPage4.Controls.Add(this.groupBox4_Machine);
            this.wizardPage4.DescriptionText = "";
            this.wizardPage4.Name = "wizardPage4";
            this.wizardPage4.Size = new System.Drawing.Size(594, 525);
            this.wizardPage4.Text = "DEFINIZIONE_OPERAZIONI_E_PARAMETRI";
            this.wizardPage4.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.wizardPage4_PageValidating);
            // 
            // groupBox4_Parameter
            // 
            this.groupBox4_Parameter.Controls.Add(this.button4_ParameterEdit);
            this.groupBox4_Parameter.Controls.Add(this.listView4_Parameter);
            this.groupBox4_Parameter.Controls.Add(this.button4_ParameterDel);
            this.groupBox4_Parameter.Controls.Add(this.button4_ParameterAdd);
            this.groupBox4_Parameter.Location = new System.Drawing.Point(0, 311);
            this.groupBox4_Parameter.Name = "groupBox4_Parameter";
            this.groupBox4_Parameter.Size = new System.Drawing.Size(501, 214);
            this.groupBox4_Parameter.TabIndex = 3;
            this.groupBox4_Parameter.TabStop = false;
            this.groupBox4_Parameter.Text = "PARAMETRO_2";
            // 
            // button4_ParameterEdit
            // 
            this.button4_ParameterEdit.Location = new System.Drawing.Point(120, 167);
            this.button4_ParameterEdit.Name = "button4_ParameterEdit";
            this.button4_ParameterEdit.Size = new System.Drawing.Size(90, 30);
            this.button4_ParameterEdit.TabIndex = 2;
            this.button4_ParameterEdit.Text = "MODIFICA_2";
            this.button4_ParameterEdit.UseVisualStyleBackColor = true;
            this.button4_ParameterEdit.Click += new System.EventHandler(this.button4_ParameterEdit_Click);
            // 
            // listView4_Parameter
            // 
            this.listView4_Parameter.FullRowSelect = true;
            this.listView4_Parameter.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView4_Parameter.HideSelection = false;
            this.listView4_Parameter.LabelWrap = false;
            this.listView4_Parameter.Location = new System.Drawing.Point(6, 21);
            this.listView4_Parameter.MultiSelect = false;
            this.listView4_Parameter.Name = "listView4_Parameter";
            this.listView4_Parameter.Size = new System.Drawing.Size(480, 140);
            this.listView4_Parameter.TabIndex = 0;
            this.listView4_Parameter.UseCompatibleStateImageBehavior = false;
            this.listView4_Parameter.View = System.Windows.Forms.View.Details;
            this.listView4_Parameter.SelectedIndexChanged += new System.EventHandler(this.listView4_Parameter_SelectedIndexChanged);
            // 
            // button4_ParameterDel
            // 
            this.button4_ParameterDel.Location = new System.Drawing.Point(233, 167);
            this.button4_ParameterDel.Name = "button4_ParameterDel";
            this.button4_ParameterDel.Size = new System.Drawing.Size(90, 30);
            this.button4_ParameterDel.TabIndex = 3;
            this.button4_ParameterDel.Text = "CANCELLA_2";
            this.button4_ParameterDel.UseVisualStyleBackColor = true;
            this.button4_ParameterDel.Click += new System.EventHandler(this.button4_ParameterDel_Click);
            // 
            // button4_ParameterAdd
            // 
            this.button4_ParameterAdd.Location = new System.Drawing.Point(6, 167);
            this.button4_ParameterAdd.Name = "button4_ParameterAdd";
            this.button4_ParameterAdd.Size = new System.Drawing.Size(90, 30);
            this.button4_ParameterAdd.TabIndex = 1;
            this.button4_ParameterAdd.Text = "AGGIUNGI";
            this.button4_ParameterAdd.UseVisualStyleBackColor = true;
            this.button4_ParameterAdd.Click += new System.EventHandler(this.button4_ParameterAdd_Click);
            // 
            // groupBox4_Operation
            // 
            this.groupBox4_Operation.Controls.Add(this.button4_CopiaPrecedente);
            this.groupBox4_Operation.Controls.Add(this.listView4_Operation);
            this.groupBox4_Operation.Controls.Add(this.button4_OperationDel);
            this.groupBox4_Operation.Controls.Add(this.button4_OperationAdd);
            this.groupBox4_Operation.Location = new System.Drawing.Point(0, 91);
            this.groupBox4_Operation.Name = "groupBox4_Operation";
            this.groupBox4_Operation.Size = new System.Drawing.Size(498, 214);
            this.groupBox4_Operation.TabIndex = 2;
            this.groupBox4_Operation.TabStop = false;
            this.groupBox4_Operation.Text = "OPERAZIONE";
            // 
            // button4_CopiaPrecedente
            // 
            this.button4_CopiaPrecedente.Location = new System.Drawing.Point(286, 165);
            this.button4_CopiaPrecedente.Name = "button4_CopiaPrecedente";
            this.button4_CopiaPrecedente.Size = new System.Drawing.Size(200, 30);
            this.button4_CopiaPrecedente.TabIndex = 3;
            this.button4_CopiaPrecedente.Text = "COPIA_DALLA_PAGINA_PRECEDENTE";
            this.button4_CopiaPrecedente.UseVisualStyleBackColor = true;
            this.button4_CopiaPrecedente.Click += new System.EventHandler(this.button4_CopiaPrecedente_Click);
            // 
            // listView4_Operation
            // 
            this.listView4_Operation.FullRowSelect = true;
            this.listView4_Operation.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView4_Operation.HideSelection = false;
            this.listView4_Operation.LabelWrap = false;
            this.listView4_Operation.Location = new System.Drawing.Point(6, 19);
            this.listView4_Operation.MultiSelect = false;
            this.listView4_Operation.Name = "listView4_Operation";
            this.listView4_Operation.Size = new System.Drawing.Size(480, 140);
            this.listView4_Operation.TabIndex = 0;
            this.listView4_Operation.UseCompatibleStateImageBehavior = false;
            this.listView4_Operation.View = System.Windows.Forms.View.Details;
            this.listView4_Operation.SelectedIndexChanged += new System.EventHandler(this.listView4_Operation_SelectedIndexChanged);
            // 
            // button4_OperationDel
            // 
            this.button4_OperationDel.Location = new System.Drawing.Point(120, 165);
            this.button4_OperationDel.Name = "button4_OperationDel";
            this.button4_OperationDel.Size = new System.Drawing.Size(90, 30);
            this.button4_OperationDel.TabIndex = 2;
            this.button4_OperationDel.Text = "CANCELLA_2";
            this.button4_OperationDel.UseVisualStyleBackColor = true;
            this.button4_OperationDel.Click += new System.EventHandler(this.button4_OperationDel_Click);
            // 
            // button4_OperationAdd
            // 
            this.button4_OperationAdd.Location = new System.Drawing.Point(6, 165);
            this.button4_OperationAdd.Name = "button4_OperationAdd";
            this.button4_OperationAdd.Size = new System.Drawing.Size(90, 30);
            this.button4_OperationAdd.TabIndex = 1;
            this.button4_OperationAdd.Text = "AGGIUNGI";
            this.button4_OperationAdd.UseVisualStyleBackColor = true;
            this.button4_OperationAdd.Click += new System.EventHandler(this.button4_OperationAdd_Click);
            // 
            // groupBox4_Machine
            // 
            this.groupBox4_Machine.Controls.Add(this.textBox4_Serie);
            this.groupBox4_Machine.Controls.Add(this.textBox4_Machine);
            this.groupBox4_Machine.Location = new System.Drawing.Point(0, 0);
            this.groupBox4_Machine.Name = "groupBox4_Machine";
            this.groupBox4_Machine.Size = new System.Drawing.Size(209, 85);
            this.groupBox4_Machine.TabIndex = 0;
            this.groupBox4_Machine.TabStop = false;
            this.groupBox4_Machine.Text = "MACCHINA";
            // 
            // textBox4_Serie
            // 
            this.textBox4_Serie.Enabled = false;
            this.textBox4_Serie.Location = new System.Drawing.Point(6, 51);
            this.textBox4_Serie.Name = "textBox4_Serie";
            this.textBox4_Serie.Size = new System.Drawing.Size(197, 20);
            this.textBox4_Serie.TabIndex = 1;
            // 
            // textBox4_Machine
            // 
            this.textBox4_Machine.Enabled = false;
            this.textBox4_Machine.Location = new System.Drawing.Point(6, 25);
            this.textBox4_Machine.Name = "textBox4_Machine";
            this.textBox4_Machine.Size = new System.Drawing.Size(197, 20);
            this.textBox4_Machine.TabIndex = 0;
            // 
            // wizardPage5
            // 
            this.wizardPage5.Controls.Add(this.groupBox5_Profile);
            this.wizardPage5.Controls.Add(this.groupBox5_Lav);
            this.wizardPage5.Controls.Add(this.groupBox5_File);
            this.wizardPage5.Controls.Add(this.groupBox5_Machine);
            this.wizardPage5.DescriptionText = "";
            this.wizardPage5.Name = "wizardPage5";
            this.wizardPage5.Size = new System.Drawing.Size(594, 525);
            this.wizardPage5.Text = "RIEPILOGO_INFORMAZIONI";
            // 
            // groupBox5_Profile
            // 
            this.groupBox5_Profile.Controls.Add(this.textBox5_ProfileSerie);
            this.groupBox5_Profile.Controls.Add(this.groupBox5_ProfileCode);
            this.groupBox5_Profile.Controls.Add(this.label5_ProfileSerie);
            this.groupBox5_Profile.Location = new System.Drawing.Point(0, 91);
            this.groupBox5_Profile.Name = "groupBox5_Profile";
            this.groupBox5_Profile.Size = new System.Drawing.Size(594, 130);
            this.groupBox5_Profile.TabIndex = 2;
            this.groupBox5_Profile.TabStop = false;
            this.groupBox5_Profile.Text = "PROFILO";
            // 
            // textBox5_ProfileSerie
            // 
            this.textBox5_ProfileSerie.Enabled = false;
            this.textBox5_ProfileSerie.Location = new System.Drawing.Point(6, 49);
            this.textBox5_ProfileSerie.Name = "textBox5_ProfileSerie";
            this.textBox5_ProfileSerie.Size = new System.Drawing.Size(197, 20);
            this.textBox5_ProfileSerie.TabIndex = 1;
            // 
            // groupBox5_ProfileCode
            // 
            this.groupBox5_ProfileCode.Controls.Add(this.listBox5_ProfileCode);
            this.groupBox5_ProfileCode.Location = new System.Drawing.Point(212, 19);
            this.groupBox5_ProfileCode.Name = "groupBox5_ProfileCode";
            this.groupBox5_ProfileCode.Size = new System.Drawing.Size(376, 95);
            this.groupBox5_ProfileCode.TabIndex = 2;
            this.groupBox5_ProfileCode.TabStop = false;
            this.groupBox5_ProfileCode.Text = "CODICE_3";
            // 
            // listBox5_ProfileCode
            // 
            this.listBox5_ProfileCode.Enabled = false;
            this.listBox5_ProfileCode.FormattingEnabled = true;
            this.listBox5_ProfileCode.Location = new System.Drawing.Point(9, 19);
            this.listBox5_ProfileCode.MultiColumn = true;
            this.listBox5_ProfileCode.Name = "listBox5_ProfileCode";
            this.listBox5_ProfileCode.Size = new System.Drawing.Size(360, 56);
            this.listBox5_ProfileCode.TabIndex = 0;
            // 
            // label5_ProfileSerie
            // 
            this.label5_ProfileSerie.Location = new System.Drawing.Point(6, 25);
            this.label5_ProfileSerie.Name = "label5_ProfileSerie";
            this.label5_ProfileSerie.Size = new System.Drawing.Size(197, 21);
            this.label5_ProfileSerie.TabIndex = 0;
            this.label5_ProfileSerie.Text = "SERIE_4";
            this.label5_ProfileSerie.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox5_Lav
            // 
            this.groupBox5_Lav.Controls.Add(this.textBox5_LavCode);
            this.groupBox5_Lav.Controls.Add(this.textBox5_LavTipo);
            this.groupBox5_Lav.Controls.Add(this.textBox5_LavRelAbs);
            this.groupBox5_Lav.Controls.Add(this.groupBox5_LavSymmetry);
            this.groupBox5_Lav.Location = new System.Drawing.Point(0, 227);
            this.groupBox5_Lav.Name = "groupBox5_Lav";
            this.groupBox5_Lav.Size = new System.Drawing.Size(594, 140);
            this.groupBox5_Lav.TabIndex = 3;
            this.groupBox5_Lav.TabStop = false;
            this.groupBox5_Lav.Text = "LAVORAZIONE";
            // 
            // textBox5_LavCode
            // 
            this.textBox5_LavCode.Enabled = false;
            this.textBox5_LavCode.Location = new System.Drawing.Point(20, 107);
            this.textBox5_LavCode.Name = "textBox5_LavCode";
            this.textBox5_LavCode.Size = new System.Drawing.Size(414, 20);
            this.textBox5_LavCode.TabIndex = 3;
            // 
            // textBox5_LavTipo
            // 
            this.textBox5_LavTipo.Enabled = false;
            this.textBox5_LavTipo.Location = new System.Drawing.Point(20, 81);
            this.textBox5_LavTipo.Name = "textBox5_LavTipo";
            this.textBox5_LavTipo.Size = new System.Drawing.Size(414, 20);
            this.textBox5_LavTipo.TabIndex = 2;
            // 
            // textBox5_LavRelAbs
            // 
            this.textBox5_LavRelAbs.Enabled = false;
            this.textBox5_LavRelAbs.Location = new System.Drawing.Point(20, 38);
            this.textBox5_LavRelAbs.Name = "textBox5_LavRelAbs";
            this.textBox5_LavRelAbs.Size = new System.Drawing.Size(132, 20);
            this.textBox5_LavRelAbs.TabIndex = 0;
            // 
            // groupBox5_LavSymmetry
            // 
            this.groupBox5_LavSymmetry.Controls.Add(this.textBox5_Symmetry);
            this.groupBox5_LavSymmetry.Location = new System.Drawing.Point(212, 19);
            this.groupBox5_LavSymmetry.Name = "groupBox5_LavSymmetry";
            this.groupBox5_LavSymmetry.Size = new System.Drawing.Size(222, 47);
            this.groupBox5_LavSymmetry.TabIndex = 1;
            this.groupBox5_LavSymmetry.TabStop = false;
            this.groupBox5_LavSymmetry.Text = "GESTIONE_SIMMETRIE";
            // 
            // textBox5_Symmetry
            // 
            this.textBox5_Symmetry.Enabled = false;
            this.textBox5_Symmetry.Location = new System.Drawing.Point(9, 19);
            this.textBox5_Symmetry.Name = "textBox5_Symmetry";
            this.textBox5_Symmetry.Size = new System.Drawing.Size(200, 20);
            this.textBox5_Symmetry.TabIndex = 0;
            // 
            // groupBox5_File
            // 
            this.groupBox5_File.Controls.Add(this.textBox5_FileName);
            this.groupBox5_File.Controls.Add(this.textBox5_FileDescr);
            this.groupBox5_File.Location = new System.Drawing.Point(215, 0);
            this.groupBox5_File.Name = "groupBox5_File";
            this.groupBox5_File.Size = new System.Drawing.Size(379, 85);
            this.groupBox5_File.TabIndex = 1;
            this.groupBox5_File.TabStop = false;
            this.groupBox5_File.Text = "NOME_MRX";
            // 
            // textBox5_FileName
            // 
            this.textBox5_FileName.Enabled = false;
            this.textBox5_FileName.Location = new System.Drawing.Point(6, 25);
            this.textBox5_FileName.Name = "textBox5_FileName";
            this.textBox5_FileName.Size = new System.Drawing.Size(132, 20);
            this.textBox5_FileName.TabIndex = 0;
            // 
            // textBox5_FileDescr
            // 
            this.textBox5_FileDescr.Enabled = false;
            this.textBox5_FileDescr.Location = new System.Drawing.Point(6, 51);
            this.textBox5_FileDescr.Name = "textBox5_FileDescr";
            this.textBox5_FileDescr.Size = new System.Drawing.Size(360, 20);
            this.textBox5_FileDescr.TabIndex = 1;
            // 
            // groupBox5_Machine
            // 
            this.groupBox5_Machine.Controls.Add(this.textBox5_Serie);
            this.groupBox5_Machine.Controls.Add(this.textBox5_Machine);
            this.groupBox5_Machine.Location = new System.Drawing.Point(0, 0);
            this.groupBox5_Machine.Name = "groupBox5_Machine";
            this.groupBox5_Machine.Size = new System.Drawing.Size(209, 85);
            this.groupBox5_Machine.TabIndex = 0;
            this.groupBox5_Machine.TabStop = false;
            this.groupBox5_Machine.Text = "MACCHINA";
            // 
            // textBox5_Serie
            // 
            this.textBox5_Serie.Enabled = false;
            this.textBox5_Serie.Location = new System.Drawing.Point(6, 51);
            this.textBox5_Serie.Name = "textBox5_Serie";
            this.textBox5_Serie.Size = new System.Drawing.Size(197, 20);
            this.textBox5_Serie.TabIndex = 1;
            // 
            // textBox5_Machine
            // 
            this.textBox5_Machine.Enabled = false;
            this.textBox5_Machine.Location = new System.Drawing.Point(6, 25);
            this.textBox5_Machine.Name = "textBox5_Machine";
            this.textBox5_Machine.Size = new System.Drawing.Size(197, 20);
            this.textBox5_Machine.TabIndex = 0;
            // 
            // wizardPage2
            // 
            this.wizardPage2.Controls.Add(this.groupBox2_Profile);
            this.wizardPage2.Controls.Add(groupBox2_File);
            this.wizardPage2.Controls.Add(this.groupBox2_Machine);
            this.wizardPage2.DescriptionText = "";
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Size = new System.Drawing.Size(594, 525);
            this.wizardPage2.Text = "DEFINIZIONE_PROFILI_3";
            this.wizardPage2.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.wizardPage2_PageValidating);
            // 
            // groupBox2_Profile
            // 
            this.groupBox2_Profile.Controls.Add(this.textBox2_ProfileSerie);
            this.groupBox2_Profile.Controls.Add(this.pictureBox2_ProfileDXF);
            this.groupBox2_Profile.Controls.Add(this.groupBox2_ProfileCode);
            this.groupBox2_Profile.Controls.Add(this.label2_ProfileSerie);
            this.groupBox2_Profile.Location = new System.Drawing.Point(0, 91);
            this.groupBox2_Profile.Name = "groupBox2_Profile";
            this.groupBox2_Profile.Size = new System.Drawing.Size(594, 300);
            this.groupBox2_Profile.TabIndex = 2;
            this.groupBox2_Profile.TabStop = false;
            this.groupBox2_Profile.Text = "PROFILO";
            // 
            // textBox2_ProfileSerie
            // 
            this.textBox2_ProfileSerie.Enabled = false;
            this.textBox2_ProfileSerie.Location = new System.Drawing.Point(29, 50);
            this.textBox2_ProfileSerie.Name = "textBox2_ProfileSerie";
            this.textBox2_ProfileSerie.Size = new System.Drawing.Size(200, 20);
            this.textBox2_ProfileSerie.TabIndex = 1;
            // 
            // pictureBox2_ProfileDXF
            // 
            this.pictureBox2_ProfileDXF.Location = new System.Drawing.Point(329, 23);
            this.pictureBox2_ProfileDXF.Name = "pictureBox2_ProfileDXF";
            this.pictureBox2_ProfileDXF.Size = new System.Drawing.Size(255, 252);
            this.pictureBox2_ProfileDXF.TabIndex = 8;
            this.pictureBox2_ProfileDXF.TabStop = false;
            // 
            // groupBox2_ProfileCode
            // 
            this.groupBox2_ProfileCode.Controls.Add(this.listView2_ProfileCodeDescr);
            this.groupBox2_ProfileCode.Controls.Add(this.button2_ProfileCodeDel);
            this.groupBox2_ProfileCode.Controls.Add(this.button2_ProfileCodeAdd);
            this.groupBox2_ProfileCode.Location = new System.Drawing.Point(23, 85);
            this.groupBox2_ProfileCode.Name = "groupBox2_ProfileCode";
            this.groupBox2_ProfileCode.Size = new System.Drawing.Size(297, 193);
            this.groupBox2_ProfileCode.TabIndex = 2;
            this.groupBox2_ProfileCode.TabStop = false;
            this.groupBox2_ProfileCode.Text = "CODICE_3";
            // 
            // listView2_ProfileCodeDescr
            // 
            this.listView2_ProfileCodeDescr.FullRowSelect = true;
            this.listView2_ProfileCodeDescr.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView2_ProfileCodeDescr.HideSelection = false;
            this.listView2_ProfileCodeDescr.LabelWrap = false;
            this.listView2_ProfileCodeDescr.Location = new System.Drawing.Point(8, 22);
            this.listView2_ProfileCodeDescr.MultiSelect = false;
            this.listView2_ProfileCodeDescr.Name = "listView2_ProfileCodeDescr";
            this.listView2_ProfileCodeDescr.Size = new System.Drawing.Size(283, 120);
            this.listView2_ProfileCodeDescr.TabIndex = 0;
            this.listView2_ProfileCodeDescr.UseCompatibleStateImageBehavior = false;
            this.listView2_ProfileCodeDescr.View = System.Windows.Forms.View.Details;
            this.listView2_ProfileCodeDescr.SelectedIndexChanged += new System.EventHandler(this.listView2_ProfileCodeDescr_SelectedIndexChanged);
            // 
            // button2_ProfileCodeDel
            // 
            this.button2_ProfileCodeDel.Location = new System.Drawing.Point(126, 151);
            this.button2_ProfileCodeDel.Name = "button2_ProfileCodeDel";
            this.button2_ProfileCodeDel.Size = new System.Drawing.Size(90, 30);
            this.button2_ProfileCodeDel.TabIndex = 2;
            this.button2_ProfileCodeDel.Text = "CANCELLA_2";
            this.button2_ProfileCodeDel.UseVisualStyleBackColor = true;
            this.button2_ProfileCodeDel.Click += new System.EventHandler(this.button2_ProfileCodeDel_Click);
            // 
            // button2_ProfileCodeAdd
            // 
            this.button2_ProfileCodeAdd.Location = new System.Drawing.Point(6, 151);
            this.button2_ProfileCodeAdd.Name = "button2_ProfileCodeAdd";
            this.button2_ProfileCodeAdd.Size = new System.Drawing.Size(90, 30);
            this.button2_ProfileCodeAdd.TabIndex = 1;
            this.button2_ProfileCodeAdd.Text = "AGGIUNGI";
            this.button2_ProfileCodeAdd.UseVisualStyleBackColor = true;
            this.button2_ProfileCodeAdd.Click += new System.EventHandler(this.button2_ProfileCodeAdd_Click);
            // 
            // label2_ProfileSerie
            // 
            this.label2_ProfileSerie.Location = new System.Drawing.Point(29, 26);
            this.label2_ProfileSerie.Name = "label2_ProfileSerie";
            this.label2_ProfileSerie.Size = new System.Drawing.Size(200, 21);
            this.label2_ProfileSerie.TabIndex = 0;
            this.label2_ProfileSerie.Text = "SERIE_4";
            this.label2_ProfileSerie.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox2_Machine
            // 
            this.groupBox2_Machine.Controls.Add(this.textBox2_Serie);
            this.groupBox2_Machine.Controls.Add(this.textBox2_Machine);
            this.groupBox2_Machine.Location = new System.Drawing.Point(0, 0);
            this.groupBox2_Machine.Name = "groupBox2_Machine";
            this.groupBox2_Machine.Size = new System.Drawing.Size(209, 85);
            this.groupBox2_Machine.TabIndex = 0;
            this.groupBox2_Machine.TabStop = false;
            this.groupBox2_Machine.Text = "MACCHINA";
            // 
            // textBox2_Serie
            // 
            this.textBox2_Serie.Enabled = false;
            this.textBox2_Serie.Location = new System.Drawing.Point(6, 51);
            this.textBox2_Serie.Name = "textBox2_Serie";
            this.textBox2_Serie.Size = new System.Drawing.Size(197, 20);
            this.textBox2_Serie.TabIndex = 1;
            // 
            // textBox2_Machine
            // 
            this.textBox2_Machine.Enabled = false;
            this.textBox2_Machine.Location = new System.Drawing.Point(6, 25);
            this.textBox2_Machine.Name = "textBox2_Machine";
            this.textBox2_Machine.Size = new System.Drawing.Size(197, 20);
            this.textBox2_Machine.TabIndex = 0;
            // 
            // radioButton3_AA_AR_V
            // 
            this.radioButton3_AA_AR_V.Location = new System.Drawing.Point(12, 135);
            this.radioButton3_AA_AR_V.Name = "radioButton3_AAV";
            this.radioButton3_AA_AR_V.Size = new System.Drawing.Size(200, 17);
            this.radioButton3_AA_AR_V.TabIndex = 5;
            this.radioButton3_AA_AR_V.TabStop = true;
            this.radioButton3_AA_AR_V.Text = "LAV_AUTO_X_RIB_V";
            this.radioButton3_AA_AR_V.UseVisualStyleBackColor = true;
            // 
            // WizardMRX_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(626, 650);
            this.Controls.Add(this.wizardControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "WizardMRX_Form";
            this.Text = "CREAZIONE_FILE_MRX";
            this.Load += new System.EventHandler(this.WizardMRX_Form_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WizardMRX_Form_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WizardMRX_Form_FormClosing);
            groupBox3_File.ResumeLayout(false);
            groupBox3_File.PerformLayout();
            groupBox4_File.ResumeLayout(false);
            groupBox4_File.PerformLayout();
            groupBox2_File.ResumeLayout(false);
            groupBox2_File.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.wizardPage1.ResumeLayout(false);
            this.groupBox1_Serie.ResumeLayout(false);
            this.groupBox1_Machine.ResumeLayout(false);
            this.groupBox1_File.ResumeLayout(false);
            this.groupBox1_File.PerformLayout();
            this.wizardPage3.ResumeLayout(false);
            this.groupBox3_Machine.ResumeLayout(false);
            this.groupBox3_Machine.PerformLayout();
            this.groupBox3_Lav.ResumeLayout(false);
            this.groupBox3_Symmetry.ResumeLayout(false);
            this.wizardPage4.ResumeLayout(false);
            this.groupBox4_Parameter.ResumeLayout(false);
            this.groupBox4_Operation.ResumeLayout(false);
            this.groupBox4_Machine.ResumeLayout(false);
            this.groupBox4_Machine.PerformLayout();
            this.wizardPage5.ResumeLayout(false);
            this.groupBox5_Profile.ResumeLayout(false);
            this.groupBox5_Profile.PerformLayout();
            this.groupBox5_ProfileCode.ResumeLayout(false);
            this.groupBox5_Lav.ResumeLayout(false);
            this.groupBox5_Lav.PerformLayout();
            this.groupBox5_LavSymmetry.ResumeLayout(false);
            this.groupBox5_LavSymmetry.PerformLayout();
            this.groupBox5_File.ResumeLayout(false);
            this.groupBox5_File.PerformLayout();
            this.groupBox5_Machine.ResumeLayout(false);
            this.groupBox5_Machine.PerformLayout();
            this.wizardPage2.ResumeLayout(false);
            this.groupBox2_Profile.ResumeLayout(false);
            this.groupBox2_Profile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2_ProfileDXF)).EndInit();
            this.groupBox2_ProfileCode.ResumeLayout(false);
            this.groupBox2_Machine.ResumeLayout(false);
            this.groupBox2_Machine.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Declared outside the designer region but created and laid out in InitializeComponent
        /// like the fields above.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1_Serie;
        private System.Windows.Forms.ComboBox comboBox1_Serie;
        private System.Windows.Forms.TextBox textBox3_Serie;
        private System.Windows.Forms.TextBox textBox2_ProfileSerie;
        private System.Windows.Forms.TextBox textBox4_Serie;
        private System.Windows.Forms.TextBox textBox5_Serie;
        private System.Windows.Forms.TextBox textBox2_Serie;
        /// <summary>
        /// Its columns are added in the Load handler, not in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.ListView listView2_ProfileCodeDescr;

    }
}
