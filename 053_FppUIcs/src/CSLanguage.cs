/*
 * Loads a translation table from a text file and uses it to replace the captions of forms,
 * controls and menu items. In ID mode each line is split at its first space, tab or newline into a
 * key and a text. In position mode each whole line is stored under its 1-based line number.
 * LoadStrings must run before any Message or Compile call, or every lookup misses and captions
 * stay as they are. The Compile methods walk a form's control tree or menu tree recursively and
 * pass each caption through Message(string).
 */
namespace FppUI_cs
{
    using System;
    using System.IO;
    using System.Collections;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// One ID-mode entry: the key found before the first separator of a line, and the text that
    /// follows it.
    /// </summary>
    class CMessageByID  
    {
        public string  m_ID;
        public string  m_Text;

        public CMessageByID(string ID, string Text)
        {
            m_ID    = ID;
            m_Text = Text;
        }

        public CMessageByID() 
        {
            m_ID = "";
            m_Text  = "";
        }

    }        

    /// <summary>
    /// One position-mode entry: a whole line together with its 1-based line number.
    /// </summary>
    class CMessageByPos 
    {
        public  int		m_Pos;
        public string       m_Text;

        public CMessageByPos(int Pos, string Text) 
        {
            m_Pos = Pos;
            m_Text = Text;
        }
          
          public CMessageByPos() 
          {
              m_Pos = 0;
              m_Text = "";
          }
    }
     
    /// <summary>
    /// Summary description for CSLanguage.
    /// </summary>
    public class CSLanguage
    {
            /// <summary>
            /// Holds CMessageByID objects in ID mode or CMessageByPos objects in position mode,
            /// because each lookup casts every element to the type of its own mode.
            /// </summary>
            private ArrayList messagelist;
            /// <summary>
            /// Counts the entries added by the last LoadStrings call, and is reset to zero at the
            /// start of each load.
            /// </summary>
            private int       strings_number;
            private string    m_FileName;
            /// <summary>
            /// Set once in the constructor, it chooses both how LoadStrings parses lines and how
            /// Message(string) looks them up.
            /// </summary>
            private bool      SearchById;
            
            
            /// <summary>
            /// Only stores the settings; nothing is read until LoadStrings is called.
            /// </summary>
            public CSLanguage(string MsgFileName, bool UseID)
            {
                m_FileName = MsgFileName;
                messagelist = new ArrayList();
                SearchById = UseID;
            }

            /// <summary>
            /// Returns 0 without touching the list when the file does not exist, and 1 after
            /// reading the file to its end. Entries are appended to whatever the list already
            /// holds.
            /// </summary>
            public int LoadStrings()
            {
                string line;
                int    index;
                string NewString;
                CMessageByID    mymessageID;
                CMessageByPos   mymessagePOS;
                string          Separator = " \t\n";

                int             i = 0;

                if (!File.Exists(m_FileName))
                    return 0;
                
                // Reads with Encoding.Default rather than a fixed encoding, so the file's bytes
                // are decoded with the system default encoding.
                using (StreamReader file = new StreamReader(m_FileName, System.Text.Encoding.Default))
                {
                    strings_number = 0;

                    while((line = file.ReadLine()) != null) 
                    {
                            
                        if (SearchById)
                        {
                            // Splits at the first space, tab or newline. An index of 0 (a line
                            // starting with whitespace) or -1 (no separator) skips the line, so
                            // blank lines and one-word lines add nothing in ID mode.
                            index = line.IndexOfAny(Separator.ToCharArray());
                            if (index > 0)
                            {
                                mymessageID = new CMessageByID();

                                mymessageID.m_ID = line.Substring(0, index);
                                mymessageID.m_ID.Trim();
                                mymessageID.m_ID.ToUpper();

                                // Example: "IDL_OK   Ok" has its first separator at index 6, the
                                // rest is "  Ok", and TrimStart turns that into "Ok".
                                NewString = line.Substring(index + 1);

                                mymessageID.m_Text = NewString.TrimStart(Separator.ToCharArray());
                                mymessageID.m_Text.Trim(Separator.ToCharArray());

                                messagelist.Add (mymessageID);
                                strings_number++;
                            }
                        }
                        else
                        {
                            mymessagePOS = new CMessageByPos();
                            // The counter advances only in position mode and counts every line,
                            // empty ones included, so each position equals the line's number in
                            // the file.
                            mymessagePOS.m_Pos = ++i;
                            mymessagePOS.m_Text = line;
                            mymessagePOS.m_Text.Trim(Separator.ToCharArray());

                            messagelist.Add(mymessagePOS);
                            strings_number++;
                        }
                    }

                    file.Close();
                    return 1;
                }
            }

            /// <summary>
            /// In position mode, text that parses as a 16-bit integer is looked up by position, and
            /// so is text whose part before the first separator does, as in "12 Cancel". Anything
            /// else, including numbers beyond Int16 and every text in ID mode, is looked up as an
            /// ID. Empty text gives "". An unknown ID is returned unchanged, so untranslated
            /// captions keep their text.
            /// </summary>
            public string Message (string ID)
            {

                if (ID.Length > 0)
                { 
                    int stringpos = 0;
                    try 
                    {
                        // A FormatException from non-numeric text and an OverflowException from a
                        // number outside the Int16 range both land in the catch below.
                        stringpos = Convert.ToInt16(ID);
                    }
                    catch 
                    {
                        string TrimSeparator = " \t\n";
                        int index = ID.IndexOfAny(TrimSeparator.ToCharArray());
                        if (index > 0)
                        {
                            // Example: "12 Cancel" gives "12", so the caption becomes entry 12 and
                            // the word after the number is dropped.
                            string CheckIfNumber = ID.Substring(0, index);
                            try 
                            {
                                stringpos = Convert.ToInt16(CheckIfNumber);
                            }
                            catch
                            {
                            }
                        }
                    }

                    // stringpos stays 0 when nothing parsed. Zero and negative numbers such as
                    // "-3" also fail this test, and in position mode they come back unchanged.
                    if (stringpos > 0 && !SearchById)
                    {
                        return (Message(stringpos));
                    }
                    else
                    {
                        if (!SearchById)
                            return (ID);

                        // A linear scan with an exact, case-sensitive comparison; when a key
                        // appears twice, the entry loaded first wins.
                        foreach (CMessageByID entry in messagelist)
                        {
                            if (ID == entry.m_ID)
                                return (entry.m_Text);
                        }
                        return (ID);
                    }
                }
                return ("");
            }

            /// <summary>
            /// Walks the list counting from 1, so Message(3) gives the third line of the file. A
            /// position past the end returns the number as text, for example "40" when 30 lines are
            /// loaded, and zero or less returns "". Every element is cast to CMessageByPos, so this
            /// overload needs position mode.
            /// </summary>
            public string Message (int MsgID)
            {
                if (MsgID > 0)
                { 
                    int i = 1;

                    foreach (CMessageByPos entry in messagelist)
                    {
                        if (i == MsgID)
                            return entry.m_Text;
                        else
                            i++;
                    }
                    return (MsgID.ToString());
                }
                return("");
            }

            /// <summary>
            /// Works depth first: each item is translated before its own children.
            /// </summary>
            public void CompileSubMenu(MenuItem hmenu)
            {
                for (int i = 0; i < hmenu.MenuItems.Count; i++)
                {
                    MenuItem submenu = hmenu.MenuItems[i];
                    submenu.Text = Message(submenu.Text);
                    CompileSubMenu(submenu);
                }
            }

        /// <summary>
        /// The handle must belong to a Form of this process that has a Menu set, since
        /// Control.FromHandle gives null for any other handle. Only menu texts change here; control
        /// captions are handled by CompileDialogStrings.
        /// </summary>
        public void CompileMenuStrings(IntPtr hWindow)
        {
            System.Windows.Forms.Form form = ((System.Windows.Forms.Form)System.Windows.Forms.Control.FromHandle(hWindow));
            for (int i = 0; i < form.Menu.MenuItems.Count; i++)
            {
                MenuItem submenu = form.Menu.MenuItems[i];
                submenu.Text = Message(submenu.Text);
                CompileSubMenu(submenu);
            }
        }


        /// <summary>
        /// The recursion reaches nested containers such as panels and group boxes, translating the
        /// Text of every descendant.
        /// </summary>
        private void CompileControlStrings(Control ctrl)
        {
            ctrl.Text = Message(ctrl.Text);
            foreach (Control child in ctrl.Controls)
            {
                CompileControlStrings(child);
            }
        }

        /// <summary>
        /// Translates the form's title first and then every control under it; the handle has the
        /// same requirement as in CompileMenuStrings.
        /// </summary>
        public void CompileDialogStrings(IntPtr hWindow)
        {
            System.Windows.Forms.Form form = ((System.Windows.Forms.Form)System.Windows.Forms.Control.FromHandle(hWindow));
            form.Text = Message(form.Text);
            foreach (Control control in form.Controls)
            {
                CompileControlStrings(control);
            }
        }
    }
}
