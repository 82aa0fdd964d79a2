using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Export;
using System;
using System.Linq;

namespace FPOffer
{
    /// <summary>
    /// Rich-text box for offer texts with a custom page size, a filtered context menu and an
    /// optional one-page mode that cuts off everything after the first page.
    /// </summary>
    public class RTF_Customer : RichEditControl
    {
        private float _heightRTF = 150f;
        private float _widthRTF = 210f;
        private bool _allInOnePage = false;
        private bool _disabledAllPopupMeu = false;
        /// <summary>
        /// Indexes are positions in the context menu's item list, not command ids, so the visible
        /// entries shift if the control adds or reorders items.
        /// </summary>
        private int[] _defaultMenu = new int[] { 0, 1, 2, 14, 12, 13, 16 };

        #region PROPRIETA'
        public float HeightRTF
        {
            get { return _heightRTF; }
            set { _heightRTF = value; }
        }
        public float WidthRTF
        {
            get { return _widthRTF; }
            set { _widthRTF = value; }
        }
        public bool AllInOnePage
        {
            get { return _allInOnePage; }
            set { _allInOnePage = value; }
        }
        public bool DisabledAllPopupMenu
        {
            get { return _disabledAllPopupMeu; }
            set { _disabledAllPopupMeu = value; }
        }
        public int[] DefaultMenuItem
        {
            get { return _defaultMenu; }
            set { _defaultMenu = value; }
        }

        #endregion

        public RTF_Customer()
            : base()
        {
            // Both views are hooked because the one-page trimming must work whichever view is
            // active.
            PopupMenuShowing += new PopupMenuShowingEventHandler(CodeEditorRichEditControl_PopupMenuShowing);
            ((PrintLayoutView)Views.PrintLayoutView).PageCountChanged += new EventHandler(PrintLayoutView_PageCountChanged);
            ((DraftView)Views.DraftView).PageCountChanged += new EventHandler(DraftView_PageCountChanged);
            // Runs before Width and Height are set, so the page uses the 150 x 210 field defaults;
            // later changes to HeightRTF or WidthRTF apply only when loadDefaultSetting is called
            // again.
            loadDefaultSetting("Arial");
            Width = 720;
            Height = 570;
        }

        void CodeEditorRichEditControl_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            try
            {
                // Hiding every item leaves the menu empty instead of cancelling it.
                if (DisabledAllPopupMenu)
                {
                    for (int i = 0; i < e.Menu.Items.Count; i++)
                    {
                        e.Menu.Items[i].Visible = false;
                    }
                }
                else
                {
                    for (int i = 0; i < e.Menu.Items.Count; i++)
                    {
                        // An item stays visible only if its index is listed in DefaultMenuItem, so
                        // an empty array hides all items.
                        e.Menu.Items[i].Visible = DefaultMenuItem.Contains(i);
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// When one-page mode is on, deletes all text from just before the start of page two to the
        /// end of the document, which keeps the page count at one.
        /// </summary>
        void PrintLayoutView_PageCountChanged(object sender, EventArgs e)
        {
            try
            {
                if (AllInOnePage)
                {
                    //recupero il nbumero di pagine del documento da spostare/mantenere
                    if (((PrintLayoutView)Views.PrintLayoutView).PageCount > 1)
                    {
                        // Execute the StartOfDocument command to ensure that the document is in a known position.
                        StartOfDocumentCommand startOfDoc = new StartOfDocumentCommand(this);
                        // Moving the caret to the document start first makes NextPage land on the
                        // second page, not on the page after the current caret.
                        startOfDoc.Execute();
                        NextPageCommand nextPage = new NextPageCommand(this);
                        nextPage.Execute();

                        Document doc = Document;
                        // One symbol back from the start of page two so the page or paragraph
                        // break before it is deleted as well; otherwise an empty second page could
                        // remain.
                        DocumentPosition pos = doc.CreatePosition(doc.CaretPosition.ToInt() - 1);
                        // Get the number of symbols from this position to the end of the Document.
                        int length = doc.Range.End.ToInt() - pos.ToInt();
                        // Create a range that begins with the specified position and spans the specified number of symbols.
                        DocumentRange range = doc.CreateRange(pos, length);

                        // Deleting changes the page count and can raise this event again; by then
                        // PageCount is 1, so the check above ends the cycle.
                        doc.Delete(range);
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Same trimming as the print-layout handler, driven by the draft view's page count.
        /// </summary>
        void DraftView_PageCountChanged(object sender, EventArgs e)
        {
            try
            {
                if (AllInOnePage)
                {
                    //recupero il nbumero di pagine del documento da spostare/mantenere
                    if (((DraftView)Views.DraftView).PageCount > 1)
                    {
                        // Execute the StartOfDocument command to ensure that the document is in a known position.
                        StartOfDocumentCommand startOfDoc = new StartOfDocumentCommand(this);
                        startOfDoc.Execute();
                        NextPageCommand nextPage = new NextPageCommand(this);
                        nextPage.Execute();

                        Document doc = Document;
                        DocumentPosition pos = doc.CreatePosition(doc.CaretPosition.ToInt() - 1);
                        // Get the number of symbols from this position to the end of the Document.
                        int length = doc.Range.End.ToInt() - pos.ToInt();
                        // Create a range that begins with the specified position and spans the specified number of symbols.
                        DocumentRange range = doc.CreateRange(pos, length);

                        doc.Delete(range);
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        #region METODI
        ///<summary>
        /// Carica impostazioni di default per rtf
        /// in particolare:
        /// - imposta il font del testo
        /// - imposta dimensioni e margini del foglio
        /// - imposta ViewMode di RichTextEditor
        /// - rimuove ruler
        ///</summary>
        ///<param name="fontName">Font utilizzato per utilizzare caratteri di valute di stati esteri</param>
        public void loadDefaultSetting(string fontName)
        {
            try
            {
                // An empty name falls back to Arial; a null name throws, and the exception is
                // logged so no settings are applied.
                if (fontName.Equals(""))
                {
                    fontName = "Arial";
                }
                //impostazioni per righello
                Document.Unit = DevExpress.Office.DocumentUnit.Millimeter;
                // Margins and page size below are in millimetres because of the unit set just
                // above; only the first section is set.
                Document.Sections[0].Page.Landscape = false;
                Document.Sections[0].Page.PaperKind = System.Drawing.Printing.PaperKind.Custom;
                Document.Sections[0].Page.Height = _heightRTF;
                Document.Sections[0].Page.Width = _widthRTF;
                Document.Sections[0].Margins.Top = 5;
                Document.Sections[0].Margins.Bottom = 5;
                Document.Sections[0].Margins.Left = 5;
                Document.Sections[0].Margins.Right = 5;

                ActiveViewType = RichEditViewType.PrintLayout;
                Options.VerticalRuler.Visibility = RichEditRulerVisibility.Hidden;
                Options.HorizontalRuler.Visibility = RichEditRulerVisibility.Hidden;
                Options.VerticalScrollbar.Visibility = RichEditScrollbarVisibility.Visible;
                Options.HorizontalScrollbar.Visibility = RichEditScrollbarVisibility.Visible;
                Appearance.Text.Font = new System.Drawing.Font(fontName, 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                Appearance.Text.Options.UseFont = true;
                // 1f is 100 percent so the page shows at real size.
                ActiveView.ZoomFactor = 1f;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion
    }
}
