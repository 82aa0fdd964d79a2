/*
 * Dialog for keeping, per machine, a list of operations and a list of parameters, each stored as a
 * text file in a folder named after the machine under a root path supplied by FileMRX. The machine
 * list merges two name lists returned by FileMRX. Selecting a machine sets OperationsFile and
 * ParametersFile, reloads both list views from disk and recomputes which controls are enabled.
 * Each add, edit or delete writes the file, either by appending or by a full rewrite, and then
 * reloads from disk, so the files hold the real data after every change. The in-memory lists are
 * sorted in the same order the list views are filled, which lets a view index be used directly as
 * a list index.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using System.Windows.Forms;

namespace FppUI_cs
{
	public class SetupMRX_Form : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListBox listBox_Machine;
		private System.Windows.Forms.Button button_MachineDel;
		private System.Windows.Forms.Button button_MachineEdit;
		private System.Windows.Forms.Button button_MachineNew;
		private System.Windows.Forms.Button button_OperationDel;
		private System.Windows.Forms.Button button_OperationEdit;
		private System.Windows.Forms.Button button_OperationNew;
		private System.Windows.Forms.GroupBox groupBox_Operation;
		private System.Windows.Forms.GroupBox groupBox_Parameter;
		private System.Windows.Forms.Button button_ParameterDel;
		private System.Windows.Forms.Button button_ParameterEdit;
		private System.Windows.Forms.Button button_ParameterNew;
		private System.Windows.Forms.ListView listView_Operation;
		private System.Windows.Forms.ListView listView_Parameter;
		private System.Windows.Forms.Button button_Ok;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Message source built in the constructor; every caption, column header and confirmation
		/// text shown by this form is fetched from it by key.
		/// </summary>
		private CSLanguage MyLanguage;

		/// <summary>
		/// Raw lines of Operations.txt in sorted order; index i matches item i of
		/// listView_Operation, which edit and delete rely on.
		/// </summary>
		private ArrayList OperationsList = new ArrayList();
		/// <summary>
		/// Uppercased, trimmed operation codes, parallel to OperationsList; used to reject a code
		/// that already exists.
		/// </summary>
		private ArrayList OperationsNameList = new ArrayList();
		/// <summary>
		/// Raw lines of Parameters.txt, sorted and index-aligned with listView_Parameter.
		/// </summary>
		private ArrayList ParametersList = new ArrayList();
		
		/// <summary>
		/// Full paths set only when a machine is selected; they stay null until then.
		/// </summary>
		private string OperationsFile;
		private string ParametersFile;
		/// <summary>
		/// Uppercased names from the configuration list; a machine found here cannot be renamed or
		/// deleted.
		/// </summary>
		private string[] MachinesConf;
		/// <summary>
		/// Uppercased names from the PVC list.
		/// </summary>
		private string[] MachinesPVC;

		public SetupMRX_Form()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Inizializzazione della classe per la gestione del multilinguismo
			MyLanguage = new CSLanguage("fp_pro.msg", true);
			// Strings are loaded before any Message call below.
			MyLanguage.LoadStrings();
			MyLanguage.CompileDialogStrings(this.Handle);

			// The operations view gets two columns, code then description, matching the item text
			// and single subitem built in Update_listView_Operation; the parameters view gets one
			// column.
			ColumnHeader colNew;

			colNew = new ColumnHeader();
			colNew.Text = MyLanguage.Message("CODICE_3");
			colNew.TextAlign = HorizontalAlignment.Left;
			listView_Operation.Columns.Add(colNew);

			colNew = new ColumnHeader();
			colNew.Text = MyLanguage.Message("DESCRIZIONE_6");
			colNew.TextAlign = HorizontalAlignment.Left;
			listView_Operation.Columns.Add(colNew);

			colNew = new ColumnHeader();
			colNew.Text = MyLanguage.Message("DESCRIZIONE_6");
			colNew.TextAlign = HorizontalAlignment.Left;
			listView_Parameter.Columns.Add(colNew);

			// No machine is selected yet, so this disables everything below the machine list until
			// SetupMRX_Load selects one.
			Enable_Controls();
		}

		/// <summary>
		/// Recomputes enabled state from the current selections. With no machine selected, every
		/// edit control is disabled. Otherwise the New buttons are enabled, and Edit/Delete follow
		/// whether an item is selected in each view. Machine Edit/Delete are only switched off
		/// here; turning them back on is left to listBox_Machine_SelectedIndexChanged, which
		/// applies the fixed-machine rule.
		/// </summary>
		private void Enable_Controls()
		{
			bool enabled = true;

			if(listBox_Machine.SelectedIndex < 0)
			{
				enabled = false;
				button_MachineEdit.Enabled = enabled;
				button_MachineDel.Enabled = enabled;
				groupBox_Operation.Enabled = enabled;
				listView_Operation.Enabled = enabled;
				button_OperationNew.Enabled = enabled;
				button_OperationEdit.Enabled = enabled;
				button_OperationDel.Enabled = enabled;
				groupBox_Parameter.Enabled = enabled;
				listView_Parameter.Enabled = enabled;
				button_ParameterNew.Enabled = enabled;
				button_ParameterEdit.Enabled = enabled;
				button_ParameterDel.Enabled = enabled;
				return;
			}
			enabled = true;
			groupBox_Operation.Enabled = enabled;
			listView_Operation.Enabled = enabled;
			button_OperationNew.Enabled = enabled;
			groupBox_Parameter.Enabled = enabled;
			listView_Parameter.Enabled = enabled;
			button_ParameterNew.Enabled = enabled;

			bool itemSelected = false;
			for(int i=0; i < listView_Operation.Items.Count; i++)
			{
				if(listView_Operation.Items[i].Selected == true)
				{
					itemSelected = true;
					break;
				}
			}
			button_OperationEdit.Enabled = itemSelected;
			button_OperationDel.Enabled = itemSelected;

			itemSelected = false;
			for(int i=0; i < listView_Parameter.Items.Count; i++)
			{
				if(listView_Parameter.Items[i].Selected == true)
				{
					itemSelected = true;
					break;
				}
			}
			button_ParameterEdit.Enabled = itemSelected;
			button_ParameterDel.Enabled = itemSelected;
		}

		/// <summary>
		/// Builds the machine list as the sorted union of both name lists without duplicates, and
		/// refreshes MachinesConf and MachinesPVC for the fixed-machine check. Example:
		/// configuration text "a|b" and PVC text "B|c" give [A,B] and [B,C], shown as A, B, C.
		/// </summary>
		private void Update_listBox_Machine()
		{
			StringBuilder sb;
			string[] MachinesList;

			sb = new StringBuilder(2048);
			FileMRX.Conf_GetMachinesList(sb);
			// Splitting on NUL as well as '|' and dropping empty entries discards empty fields;
			// names are uppercased so the two sources compare equal regardless of case.
			MachinesConf = sb.ToString().ToUpper().Split(new char[] { '|', '\0' }, StringSplitOptions.RemoveEmptyEntries);

			sb = new StringBuilder(2048);
			FileMRX.PVC_GetMachinesList(sb);
			MachinesPVC = sb.ToString().ToUpper().Split(new char[] { '|', '\0' }, StringSplitOptions.RemoveEmptyEntries);

			ArrayList ListToAdd = new ArrayList();
			for(int i=0; i < MachinesConf.Length; i++)
			{
				if(ListToAdd.IndexOf(MachinesConf[i]) < 0)
				{
					ListToAdd.Add(MachinesConf[i]);
				}
			}
			for(int i=0; i < MachinesPVC.Length; i++)
			{
				if(ListToAdd.IndexOf(MachinesPVC[i]) < 0)
				{
					ListToAdd.Add(MachinesPVC[i]);
				}
			}
			ListToAdd.Sort();

			// Clearing removes the selection; the selection handler returns early on index -1.
			listBox_Machine.Items.Clear();
			listBox_Machine.BeginUpdate();
			foreach(string item in ListToAdd)
			{
				listBox_Machine.Items.Add(item);
			}
			listBox_Machine.EndUpdate();
		}

		/// <summary>
		/// Reloads operations from OperationsFile and sorts the raw lines. Each line is split at
		/// its first '|' into code and description, and the view is rebuilt together with
		/// OperationsNameList. Example: "drill|Make hole" shows code DRILL and description "Make
		/// hole"; a line without '|' shows only its uppercased code. A missing file leaves both
		/// lists and the view empty.
		/// </summary>
		private void Update_listView_Operation()
		{
			listView_Operation.Items.Clear();
			OperationsList.Clear();
			OperationsNameList.Clear();
			if(File.Exists(OperationsFile))
			{
				string line;

				// Read in the operations
				StreamReader sr = new StreamReader(OperationsFile);
				while((line = sr.ReadLine())!=null)
				{
					OperationsList.Add(line);
				}
				sr.Close();
				// Sorting here fixes the order the view is filled in, keeping view indexes equal
				// to OperationsList indexes.
				OperationsList.Sort();
				listView_Operation.BeginUpdate();
				foreach(string op in OperationsList)
				{
					string colOp = "";
					string colMessage = "";
					int n = op.IndexOf('|');
					if(n >= 0)
					{
						colOp = op.Substring(0, n).ToUpper().Trim();
						colMessage = op.Substring(n+1).Trim();
					}
					else
					{
						colOp = op.ToUpper().Trim();
					}
					OperationsNameList.Add(colOp);

					ListViewItem item = new ListViewItem();
					// The trailing spaces are part of the item text, so lookups by code depend on
					// FindItemWithText matching by prefix.
					item.Text = colOp + "   ";
					item.Tag = op;			// the original operation entry
					ListViewItem.ListViewSubItem subitem = new ListViewItem.ListViewSubItem();
					subitem.Text = colMessage + "   ";
					item.SubItems.Add(subitem);
					listView_Operation.Items.Add(item);
				}
				listView_Operation.EndUpdate();
			}
			// With items present, columns fit their content; when the view is empty, fitting to
			// the headers keeps the header text readable.
			if(listView_Operation.Items.Count > 0)
			{
				listView_Operation.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
			}
			else
			{
				listView_Operation.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
			}
		}

		/// <summary>
		/// Same reload pattern as Update_listView_Operation, but each line is one parameter kept as
		/// written, with no case change or split.
		/// </summary>
		private void Update_listView_Parameter()
		{
			listView_Parameter.Items.Clear();
			ParametersList.Clear();
			if(File.Exists(ParametersFile))
			{
				string line;

				// Read in the parameters
				StreamReader sr = new StreamReader(ParametersFile);
				while((line = sr.ReadLine())!=null)
				{
					ParametersList.Add(line);
				}
				sr.Close();
				ParametersList.Sort();
				listView_Parameter.BeginUpdate();
				foreach(string par in ParametersList)
				{
					ListViewItem item = new ListViewItem();
					item.Text = par + "   ";
					item.Tag = par;
					listView_Parameter.Items.Add(item);
				}
				listView_Parameter.EndUpdate();
			}
			if(listView_Parameter.Items.Count > 0)
			{
				listView_Parameter.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
			}
			else
			{
				listView_Parameter.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
			}
		}

		#region Event
		/// <summary>
		/// Runs after the constructor. Setting SelectedIndex raises
		/// listBox_Machine_SelectedIndexChanged, which loads the files for that machine.
		/// </summary>
		private void SetupMRX_Load(object sender, System.EventArgs e)
		{
			// Update the list of defined machines
			Update_listBox_Machine();
			
			// Select the current mechine name (if any)
			if(listBox_Machine.Items.Count > 0)
			{
				StringBuilder sb = new StringBuilder(256);
				// Retrieve the current machine identifier
				FileMRX.MRX_GetPresentMachine(sb);
				// FindStringExact ignores case and returns -1 when the name is absent; in that
				// case the first machine is used instead.
				listBox_Machine.SelectedIndex = listBox_Machine.FindStringExact(sb.ToString());
				if(listBox_Machine.SelectedIndex < 0)
				{
					listBox_Machine.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// Central step after any machine selection. It applies the fixed-machine rule to the
		/// machine buttons, derives the two file paths, reloads both views and recomputes control
		/// state. Example: root R and machine M1 give R\M1\Operations.txt and R\M1\Parameters.txt.
		/// </summary>
		private void listBox_Machine_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(listBox_Machine.SelectedIndex < 0) return;

			// Enable delete/modify commands if not fixed
			bool enabled = true;
			// String.Equals is case-sensitive here, which works because both sides were uppercased
			// in Update_listBox_Machine.
			for(int i=0; i < MachinesConf.Length; i++)
			{
				if(MachinesConf[i].Equals(listBox_Machine.SelectedItem.ToString()))
				{
					enabled = false;
					break;
				}
			}
			button_MachineEdit.Enabled = enabled;
			button_MachineDel.Enabled = enabled;

			// Path of the PVC (PVC Path + Machine)
			StringBuilder sb = new StringBuilder(256);
			FileMRX.PVC_GetMachinesRootPath(sb);
			OperationsFile = Path.Combine(sb.ToString(), listBox_Machine.SelectedItem.ToString());
			// The machine folder is created on demand so later writes to the two files have a
			// directory to go into.
			if(!Directory.Exists(OperationsFile))
			{
				Directory.CreateDirectory(OperationsFile);
			}
			ParametersFile = OperationsFile;
			OperationsFile = Path.Combine(OperationsFile, "Operations.txt");
			ParametersFile = Path.Combine(ParametersFile, "Parameters.txt");

			Update_listView_Operation();
			Update_listView_Parameter();
			Enable_Controls();
		}

		/// <summary>
		/// Creates a folder under the machine root for the uppercased, trimmed name, then reloads
		/// the list and selects the name; an empty name does nothing. If the name is not in the
		/// reloaded list, FindStringExact gives -1 and the selection is cleared.
		/// </summary>
		private void button_MachineNew_Click(object sender, System.EventArgs e)
		{
			Input_Form dlg = new Input_Form();
			dlg.Text = MyLanguage.Message("NUOVA_MACCHINA");
			dlg.StartPosition = FormStartPosition.CenterParent;
			dlg.ShowDialog(this);
			if(dlg.DialogResult == DialogResult.OK)
			{
				string ToAdd = dlg.Input_String.ToUpper().Trim();
				if(ToAdd.Length > 0)
				{
					StringBuilder sb = new StringBuilder(256);
					FileMRX.PVC_GetMachinesRootPath(sb);
					// CreateDirectory does nothing if the folder already exists.
					Directory.CreateDirectory(Path.Combine(sb.ToString(), ToAdd));
					Update_listBox_Machine();
					listBox_Machine.SelectedIndex = listBox_Machine.FindStringExact(ToAdd);
				}
			}
		}

		/// <summary>
		/// Renames the machine folder. The move runs only when no folder with the new name exists;
		/// a blank name maps to the root itself, which exists, so nothing changes.
		/// </summary>
		private void button_MachineEdit_Click(object sender, System.EventArgs e)
		{
			if(listBox_Machine.SelectedIndex < 0) return;

			Input_Form dlg = new Input_Form();
			dlg.Text = MyLanguage.Message("MODIFICA_MACCHINA");
			dlg.StartPosition = FormStartPosition.CenterParent;
			dlg.Input_String = listBox_Machine.SelectedItem.ToString();
			dlg.ShowDialog(this);
			if(dlg.DialogResult == DialogResult.OK)
			{
				string ToAdd = dlg.Input_String.ToUpper().Trim();
				StringBuilder sb = new StringBuilder(256);
				FileMRX.PVC_GetMachinesRootPath(sb);
				string OriginalPath = Path.Combine(sb.ToString(), listBox_Machine.SelectedItem.ToString());
				string NewPath = Path.Combine(sb.ToString(), ToAdd);
				if(!Directory.Exists(NewPath))
				{
					Directory.Move(OriginalPath, NewPath);
					Update_listBox_Machine();
					listBox_Machine.SelectedIndex = listBox_Machine.FindStringExact(ToAdd);
				}
			}
		}

		/// <summary>
		/// After confirmation, deletes the machine folder recursively, including both files, then
		/// selects the first remaining machine, which reloads the views.
		/// </summary>
		private void button_MachineDel_Click(object sender, System.EventArgs e)
		{
			if(listBox_Machine.SelectedIndex < 0) return;

			string msg = String.Format(MyLanguage.Message("VUOI_CANCELL_LA_MACCHIN_0_E_TUTTI_I_SUOI"),
				listBox_Machine.SelectedItem.ToString());
			string caption = MyLanguage.Message("CANCELLA_MACCHINA");
			MessageBoxButtons button = MessageBoxButtons.YesNo;
			DialogResult result = MessageBox.Show(this, msg, caption, button, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
			if(result == DialogResult.Yes)
			{
				StringBuilder sb = new StringBuilder(256);
				FileMRX.PVC_GetMachinesRootPath(sb);
				string DirectoryPath = Path.Combine(sb.ToString(), listBox_Machine.SelectedItem.ToString());
				if(Directory.Exists(DirectoryPath))
				{
					Directory.Delete(DirectoryPath, true);
					Update_listBox_Machine();
					if(listBox_Machine.Items.Count > 0)
					{
						listBox_Machine.SelectedIndex = 0;
					}
				}
				// Needed when the list ends up empty: no machine gets selected then, so the
				// controls must be disabled here.
				Enable_Controls();
			}
		}

		/// <summary>
		/// Adds an operation line "CODE|description" by appending it to OperationsFile, unless the
		/// code is already listed. In either case the matching item is then selected and scrolled
		/// into view.
		/// </summary>
		private void button_OperationNew_Click(object sender, System.EventArgs e)
		{
			Input2_Form dlg = new Input2_Form();
			dlg.Text = MyLanguage.Message("NUOVA_OPERAZIONE");
			dlg.Label1 = MyLanguage.Message("CODICE_OPERAZIONE");
			dlg.Label2 = MyLanguage.Message("DESCRIZIONE_6");
			dlg.StartPosition = FormStartPosition.CenterParent;
			dlg.ShowDialog(this);
			if(dlg.DialogResult == DialogResult.OK)
			{
				string ActionOp = dlg.Input1_String.ToUpper().Trim();
				// A '|' in the code would be read back as the separator, so it is replaced with
				// ':'. Example: "a|b" becomes code A:B.
				ActionOp = ActionOp.Replace('|', ':');
				string Message = dlg.Input2_String.Trim();
				string ActionLine = String.Format("{0}|{1}", ActionOp, Message);
				if(ActionOp.Length > 0)
				{
					// The check compares codes only, so a new description for an existing code is
					// not saved.
					if(!OperationsNameList.Contains(ActionOp))
					{
						StreamWriter sw = new StreamWriter(OperationsFile, true);
						sw.WriteLine(ActionLine);
						sw.Close();
						Update_listView_Operation();
					}
					int idx = listView_Operation.FindItemWithText(ActionOp, false, 0).Index;
					listView_Operation.Items[idx].Selected = true;
					listView_Operation.FindItemWithText(ActionOp, false, 0).EnsureVisible();
				}
			}
		}

		/// <summary>
		/// Replaces the selected operation. Both in-memory lists drop the old entry at the same
		/// index, the file is rewritten from the remaining lines plus the new one, and the view is
		/// reloaded. If the new code belongs to another entry, the file is not written and the
		/// reload brings back the old entry.
		/// </summary>
		private void button_OperationEdit_Click(object sender, System.EventArgs e)
		{
			int i, idx = -1;
			for(i=0; i < listView_Operation.Items.Count; i++)
			{
				if(listView_Operation.Items[i].Selected == true)
				{
					idx = i;
					break;
				}
			}
			if(idx < 0) return;

			Input2_Form dlg = new Input2_Form();

			string toModify = listView_Operation.Items[idx].Tag.ToString();
			int n = toModify.IndexOf('|');
			if(n >= 0)
			{
				dlg.Input1_String = toModify.Substring(0, n).ToUpper().Trim();
				dlg.Input2_String = toModify.Substring(n+1).Trim();
			}
			else
			{
				dlg.Input1_String = toModify.ToUpper().Trim();
			}

			dlg.Text = MyLanguage.Message("MODIFICA_OPERAZIONE");
			dlg.Label1 = MyLanguage.Message("CODICE_OPERAZIONE");
			dlg.Label2 = MyLanguage.Message("DESCRIZIONE_6");
			dlg.StartPosition = FormStartPosition.CenterParent;
			dlg.ShowDialog(this);
			if(dlg.DialogResult == DialogResult.OK)
			{
				string ActionOp = dlg.Input1_String.ToUpper().Trim();
				ActionOp = ActionOp.Replace('|', ':');
				string Message = dlg.Input2_String.Trim();
				string ActionLine = String.Format("{0}|{1}", ActionOp, Message);
				// Index idx is valid for both lists because the view was filled in OperationsList
				// order.
				OperationsList.RemoveAt(idx);
				OperationsNameList.RemoveAt(idx);
				if(!OperationsNameList.Contains(ActionOp))
				{
					// The new line is written last, which does not matter because the reload
					// sorts.
					StreamWriter sw = new StreamWriter(OperationsFile, false);
					for(i=0; i < OperationsList.Count; i++)
					{
						sw.WriteLine(OperationsList[i].ToString());
					}
					sw.WriteLine(ActionLine);
					sw.Close();
				}
				Update_listView_Operation();
				int x = listView_Operation.FindItemWithText(ActionOp, false, 0).Index;
				listView_Operation.Items[x].Selected = true;
				listView_Operation.FindItemWithText(ActionOp, false, 0).EnsureVisible();
			}
		}

		/// <summary>
		/// Deletes the selected operation after confirmation by rewriting the file without it;
		/// OperationsNameList is left alone because the reload rebuilds it.
		/// </summary>
		private void button_OperationDel_Click(object sender, System.EventArgs e)
		{
			int i;

			// Look for the selected item
			int idx = -1;
			for(i=0; i < listView_Operation.Items.Count; i++)
			{
				if(listView_Operation.Items[i].Selected == true)
				{
					idx = i;
					break;
				}
			}
			if(idx < 0) return;

			// Identify the opearion to delete
			string Action = "";
			string op = listView_Operation.Items[idx].Tag.ToString();
			int n = op.IndexOf('|');
			if(n >= 0)
			{
				Action = op.Substring(0, n).ToUpper().Trim();
			}
			else
			{
				Action = op.ToUpper().Trim();
			}

			// Request confirmation
			string msg = String.Format(MyLanguage.Message("VUOI_ELIMINARE_L_OPERAZIONE_0"),Action);
			string caption = MyLanguage.Message("CANCELLA_OPERAZIONE");
			MessageBoxButtons button = MessageBoxButtons.YesNo;
			DialogResult result = MessageBox.Show(this, msg, caption, button, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
			if(result == DialogResult.Yes)
			{
				// Update data to save
				OperationsList.RemoveAt(idx);
				// Write file
				StreamWriter sw = new StreamWriter(OperationsFile, false);
				for(i=0; i < OperationsList.Count; i++)
				{
					sw.WriteLine(OperationsList[i].ToString());
				}
				sw.Close();
				Update_listView_Operation();
				// Selecting the first item raises the view's selection event, which updates the
				// buttons; an empty view needs Enable_Controls called directly.
				if(listView_Operation.Items.Count > 0)
				{
					listView_Operation.Items[0].Selected = true;
					listView_Operation.Items[0].EnsureVisible();
				}
				else
				{
					Enable_Controls();
				}
			}
		}

		/// <summary>
		/// Adds a parameter by appending it, unless an identical line already exists (the
		/// comparison is case-sensitive), then selects it.
		/// </summary>
		private void button_ParameterNew_Click(object sender, System.EventArgs e)
		{
			Input_Form dlg = new Input_Form();
			dlg.Text = MyLanguage.Message("NUOVO_PARAMETRO");
			dlg.StartPosition = FormStartPosition.CenterParent;
			dlg.ShowDialog(this);
			if(dlg.DialogResult == DialogResult.OK)
			{
				string ToAdd = dlg.Input_String.Trim();
				if(ToAdd.Length > 0)
				{
					if(!ParametersList.Contains(ToAdd))
					{
						StreamWriter sw = new StreamWriter(ParametersFile, true);
						sw.WriteLine(ToAdd);
						sw.Close();
						Update_listView_Parameter();
					}
					int idx = listView_Parameter.FindItemWithText(ToAdd, false, 0).Index;
					listView_Parameter.Items[idx].Selected = true;
					listView_Parameter.FindItemWithText(ToAdd, false, 0).EnsureVisible();
				}
			}
		}

		/// <summary>
		/// Same rewrite pattern as the operation edit, with the text kept as typed apart from
		/// trimming; a value equal to another entry leaves the file unchanged.
		/// </summary>
		private void button_ParameterEdit_Click(object sender, System.EventArgs e)
		{
			int i, idx = -1;
			for(i=0; i < listView_Parameter.Items.Count; i++)
			{
				if(listView_Parameter.Items[i].Selected == true)
				{
					idx = i;
					break;
				}
			}
			if(idx < 0) return;

			Input_Form dlg = new Input_Form();
			dlg.Text = MyLanguage.Message("MODIFICA_PARAMETRO");
			dlg.StartPosition = FormStartPosition.CenterParent;
			dlg.Input_String = listView_Parameter.Items[idx].Tag.ToString();
			dlg.ShowDialog(this);
			if(dlg.DialogResult == DialogResult.OK)
			{
				string ToModify = dlg.Input_String.Trim();
				ParametersList.RemoveAt(idx);
				if(!ParametersList.Contains(ToModify))
				{
					StreamWriter sw = new StreamWriter(ParametersFile, false);
					for(i=0; i < ParametersList.Count; i++)
					{
						sw.WriteLine(ParametersList[i].ToString());
					}
					sw.WriteLine(ToModify);
					sw.Close();
				}
				Update_listView_Parameter();
				int x = listView_Parameter.FindItemWithText(ToModify, false, 0).Index;
				listView_Parameter.Items[x].Selected = true;
				listView_Parameter.FindItemWithText(ToModify, false, 0).EnsureVisible();
			}
		}

		/// <summary>
		/// Deletes the selected parameter after confirmation by rewriting the file from the
		/// remaining lines.
		/// </summary>
		private void button_ParameterDel_Click(object sender, System.EventArgs e)
		{
			int i;

			// Look for the selected item
			int idx = -1;
			for(i=0; i < listView_Parameter.Items.Count; i++)
			{
				if(listView_Parameter.Items[i].Selected == true)
				{
					idx = i;
					break;
				}
			}
			if(idx < 0) return;

			// Request confirmation
			string msg = String.Format(MyLanguage.Message("VUOI_ELIMINARE_IL_PARAMETRO_0"), listView_Parameter.Items[idx].Tag.ToString());
			string caption = MyLanguage.Message("CANCELLA_PARAMETRO");
			MessageBoxButtons button = MessageBoxButtons.YesNo;
			DialogResult result = MessageBox.Show(this, msg, caption, button, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
			if(result == DialogResult.Yes)
			{
				// Update data to save
				ParametersList.RemoveAt(idx);
				// Write file
				StreamWriter sw = new StreamWriter(ParametersFile, false);
				for(i=0; i < ParametersList.Count; i++)
				{
					sw.WriteLine(ParametersList[i].ToString());
				}
				sw.Close();
				Update_listView_Parameter();
				if(listView_Parameter.Items.Count > 0)
				{
					listView_Parameter.Items[0].Selected = true;
					listView_Parameter.Items[0].EnsureVisible();
				}
				else
				{
					Enable_Controls();
				}
			}
		}

		/// <summary>
		/// Setting DialogResult on a form shown with ShowDialog closes it; every change has already
		/// been written to disk.
		/// </summary>
		private void button_Ok_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Updates the buttons only when something is selected; with MultiSelect off, at most one
		/// item can be selected.
		/// </summary>
		private void listView_Operation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			bool itemSelected = false;
			for(int i=0; i < listView_Operation.Items.Count; i++)
			{
				if(listView_Operation.Items[i].Selected == true)
				{
					itemSelected = true;
					break;
				}
			}
			if(!itemSelected) return;

			Enable_Controls();
		}

		private void listView_Parameter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			bool itemSelected = false;
			for(int i=0; i < listView_Parameter.Items.Count; i++)
			{
				if(listView_Parameter.Items[i].Selected == true)
				{
					itemSelected = true;
					break;
				}
			}
			if(!itemSelected) return;

			Enable_Controls();
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on explicit disposal, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.button_MachineDel = new System.Windows.Forms.Button();
			this.button_MachineEdit = new System.Windows.Forms.Button();
			this.button_MachineNew = new System.Windows.Forms.Button();
			this.listBox_Machine = new System.Windows.Forms.ListBox();
			this.button_OperationDel = new System.Windows.Forms.Button();
			this.button_OperationEdit = new System.Windows.Forms.Button();
			this.button_OperationNew = new System.Windows.Forms.Button();
			this.groupBox_Operation = new System.Windows.Forms.GroupBox();
			this.listView_Operation = new System.Windows.Forms.ListView();
			this.groupBox_Parameter = new System.Windows.Forms.GroupBox();
			this.listView_Parameter = new System.Windows.Forms.ListView();
			this.button_ParameterDel = new System.Windows.Forms.Button();
			this.button_ParameterEdit = new System.Windows.Forms.Button();
			this.button_ParameterNew = new System.Windows.Forms.Button();
			this.button_Ok = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox_Operation.SuspendLayout();
			this.groupBox_Parameter.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.button_MachineDel);
			this.groupBox1.Controls.Add(this.button_MachineEdit);
			this.groupBox1.Controls.Add(this.button_MachineNew);
			this.groupBox1.Controls.Add(this.listBox_Machine);
			this.groupBox1.Location = new System.Drawing.Point(14, 11);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(339, 204);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "MACCHINA";
			// 
			// button_MachineDel
			// 
			this.button_MachineDel.Location = new System.Drawing.Point(234, 159);
			this.button_MachineDel.Name = "button_MachineDel";
			this.button_MachineDel.Size = new System.Drawing.Size(90, 30);
			this.button_MachineDel.TabIndex = 3;
			this.button_MachineDel.Text = "CANCELLA_2";
			this.button_MachineDel.UseVisualStyleBackColor = true;
			this.button_MachineDel.Click += new System.EventHandler(this.button_MachineDel_Click);
			// 
			// button_MachineEdit
			// 
			this.button_MachineEdit.Location = new System.Drawing.Point(120, 159);
			this.button_MachineEdit.Name = "button_MachineEdit";
			this.button_MachineEdit.Size = new System.Drawing.Size(90, 30);
			this.button_MachineEdit.TabIndex = 2;
			this.button_MachineEdit.Text = "MODIFICA_2";
			this.button_MachineEdit.UseVisualStyleBackColor = true;
			this.button_MachineEdit.Click += new System.EventHandler(this.button_MachineEdit_Click);
			// 
			// button_MachineNew
			// 
			this.button_MachineNew.Location = new System.Drawing.Point(6, 159);
			this.button_MachineNew.Name = "button_MachineNew";
			this.button_MachineNew.Size = new System.Drawing.Size(90, 30);
			this.button_MachineNew.TabIndex = 1;
			this.button_MachineNew.Text = "NUOVO";
			this.button_MachineNew.UseVisualStyleBackColor = true;
			this.button_MachineNew.Click += new System.EventHandler(this.button_MachineNew_Click);
			// 
			// listBox_Machine
			// 
			this.listBox_Machine.FormattingEnabled = true;
			this.listBox_Machine.Location = new System.Drawing.Point(6, 19);
			this.listBox_Machine.Name = "listBox_Machine";
			this.listBox_Machine.Size = new System.Drawing.Size(318, 134);
			this.listBox_Machine.TabIndex = 0;
			this.listBox_Machine.SelectedIndexChanged += new System.EventHandler(this.listBox_Machine_SelectedIndexChanged);
			// 
			// button_OperationDel
			// 
			this.button_OperationDel.Location = new System.Drawing.Point(234, 165);
			this.button_OperationDel.Name = "button_OperationDel";
			this.button_OperationDel.Size = new System.Drawing.Size(90, 30);
			this.button_OperationDel.TabIndex = 3;
			this.button_OperationDel.Text = "CANCELLA_2";
			this.button_OperationDel.UseVisualStyleBackColor = true;
			this.button_OperationDel.Click += new System.EventHandler(this.button_OperationDel_Click);
			// 
			// button_OperationEdit
			// 
			this.button_OperationEdit.Location = new System.Drawing.Point(120, 165);
			this.button_OperationEdit.Name = "button_OperationEdit";
			this.button_OperationEdit.Size = new System.Drawing.Size(90, 30);
			this.button_OperationEdit.TabIndex = 2;
			this.button_OperationEdit.Text = "MODIFICA_2";
			this.button_OperationEdit.UseVisualStyleBackColor = true;
			this.button_OperationEdit.Click += new System.EventHandler(this.button_OperationEdit_Click);
			// 
			// button_OperationNew
			// 
			this.button_OperationNew.Location = new System.Drawing.Point(6, 165);
			this.button_OperationNew.Name = "button_OperationNew";
			this.button_OperationNew.Size = new System.Drawing.Size(90, 30);
			this.button_OperationNew.TabIndex = 1;
			this.button_OperationNew.Text = "NUOVO";
			this.button_OperationNew.UseVisualStyleBackColor = true;
			this.button_OperationNew.Click += new System.EventHandler(this.button_OperationNew_Click);
			// 
			// groupBox_Operation
			// 
			this.groupBox_Operation.Controls.Add(this.listView_Operation);
			this.groupBox_Operation.Controls.Add(this.button_OperationDel);
			this.groupBox_Operation.Controls.Add(this.button_OperationEdit);
			this.groupBox_Operation.Controls.Add(this.button_OperationNew);
			this.groupBox_Operation.Location = new System.Drawing.Point(14, 221);
			this.groupBox_Operation.Name = "groupBox_Operation";
			this.groupBox_Operation.Size = new System.Drawing.Size(503, 208);
			this.groupBox_Operation.TabIndex = 1;
			this.groupBox_Operation.TabStop = false;
			this.groupBox_Operation.Text = "OPERAZIONE";
			// 
			// listView_Operation
			// 
			this.listView_Operation.FullRowSelect = true;
			this.listView_Operation.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView_Operation.HideSelection = false;
			this.listView_Operation.LabelWrap = false;
			this.listView_Operation.Location = new System.Drawing.Point(6, 19);
			this.listView_Operation.MultiSelect = false;
			this.listView_Operation.Name = "listView_Operation";
			this.listView_Operation.Size = new System.Drawing.Size(480, 140);
			this.listView_Operation.TabIndex = 0;
			this.listView_Operation.UseCompatibleStateImageBehavior = false;
			this.listView_Operation.View = System.Windows.Forms.View.Details;
			this.listView_Operation.SelectedIndexChanged += new System.EventHandler(this.listView_Operation_SelectedIndexChanged);
			// 
			// groupBox_Parameter
			// 
			this.groupBox_Parameter.Controls.Add(this.listView_Parameter);
			this.groupBox_Parameter.Controls.Add(this.button_ParameterDel);
			this.groupBox_Parameter.Controls.Add(this.button_ParameterEdit);
			this.groupBox_Parameter.Controls.Add(this.button_ParameterNew);
			this.groupBox_Parameter.Location = new System.Drawing.Point(14, 435);
			this.groupBox_Parameter.Name = "groupBox_Parameter";
			this.groupBox_Parameter.Size = new System.Drawing.Size(424, 211);
			this.groupBox_Parameter.TabIndex = 2;
			this.groupBox_Parameter.TabStop = false;
			this.groupBox_Parameter.Text = "PARAMETRO_2";
			// 
			// listView_Parameter
			// 
			this.listView_Parameter.FullRowSelect = true;
			this.listView_Parameter.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView_Parameter.HideSelection = false;
			this.listView_Parameter.LabelWrap = false;
			this.listView_Parameter.Location = new System.Drawing.Point(6, 19);
			this.listView_Parameter.MultiSelect = false;
			this.listView_Parameter.Name = "listView_Parameter";
			this.listView_Parameter.Size = new System.Drawing.Size(400, 140);
			this.listView_Parameter.TabIndex = 0;
			this.listView_Parameter.UseCompatibleStateImageBehavior = false;
			this.listView_Parameter.View = System.Windows.Forms.View.Details;
			this.listView_Parameter.SelectedIndexChanged += new System.EventHandler(this.listView_Parameter_SelectedIndexChanged);
			// 
			// button_ParameterDel
			// 
			this.button_ParameterDel.Location = new System.Drawing.Point(234, 165);
			this.button_ParameterDel.Name = "button_ParameterDel";
			this.button_ParameterDel.Size = new System.Drawing.Size(90, 30);
			this.button_ParameterDel.TabIndex = 3;
			this.button_ParameterDel.Text = "CANCELLA_2";
			this.button_ParameterDel.UseVisualStyleBackColor = true;
			this.button_ParameterDel.Click += new System.EventHandler(this.button_ParameterDel_Click);
			// 
			// button_ParameterEdit
			// 
			this.button_ParameterEdit.Location = new System.Drawing.Point(120, 165);
			this.button_ParameterEdit.Name = "button_ParameterEdit";
			this.button_ParameterEdit.Size = new System.Drawing.Size(90, 30);
			this.button_ParameterEdit.TabIndex = 2;
			this.button_ParameterEdit.Text = "MODIFICA_2";
			this.button_ParameterEdit.UseVisualStyleBackColor = true;
			this.button_ParameterEdit.Click += new System.EventHandler(this.button_ParameterEdit_Click);
			// 
			// button_ParameterNew
			// 
			this.button_ParameterNew.Location = new System.Drawing.Point(6, 165);
			this.button_ParameterNew.Name = "button_ParameterNew";
			this.button_ParameterNew.Size = new System.Drawing.Size(90, 30);
			this.button_ParameterNew.TabIndex = 1;
			this.button_ParameterNew.Text = "NUOVO";
			this.button_ParameterNew.UseVisualStyleBackColor = true;
			this.button_ParameterNew.Click += new System.EventHandler(this.button_ParameterNew_Click);
			// 
			// button_Ok
			// 
			this.button_Ok.Location = new System.Drawing.Point(215, 667);
			this.button_Ok.Name = "button_Ok";
			this.button_Ok.Size = new System.Drawing.Size(100, 30);
			this.button_Ok.TabIndex = 3;
			this.button_Ok.Text = "IDL_OK";
			this.button_Ok.UseVisualStyleBackColor = true;
			this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
			// 
			// SetupMRX_Form
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(530, 719);
			this.Controls.Add(this.button_Ok);
			this.Controls.Add(this.groupBox_Operation);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox_Parameter);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetupMRX_Form";
			this.Text = "SETUP_INFORMAZIONI_PER_MRX";
			this.Load += new System.EventHandler(this.SetupMRX_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox_Operation.ResumeLayout(false);
			this.groupBox_Parameter.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
