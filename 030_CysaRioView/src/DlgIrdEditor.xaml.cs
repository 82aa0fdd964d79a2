/*
 * A dialog window edits an IRD through the view model that its XAML sets as DataContext. Each
 * constructor passes the orientation, and optionally the PS visibility, to that view model. The
 * file picker writes the chosen file name into it. A close request is cancelled: the view model is
 * reset and the window is hidden, so the same instance can be shown again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FppLogManager;
using FppTranslator;
using CysaRio.ViewModel;
using ResourceLibrary;

namespace CysaRio.View
{
    /// <summary>
    /// Interaction logic for DlgIrdEditor.xaml
    /// </summary>
    public partial class DlgIrdEditor : BaseWindow
    {
        private IrdEditorViewModel _IrdEditor;

        /// <summary>
        /// Same as the two-argument constructor, with the PS part hidden.
        /// </summary>
        public DlgIrdEditor(int orientation)
        {
            this.InitializeComponent();
            // The DataContext exists only after InitializeComponent. A DataContext of another type
            // makes this cast throw InvalidCastException.
            _IrdEditor = (IrdEditorViewModel)DataContext;
            _IrdEditor.MainWindow = this;
            _IrdEditor.Orientation = orientation;
            _IrdEditor.IsVisibilePS = false;
        }
        public DlgIrdEditor(int orientation, bool isVisibPS)
        {
            this.InitializeComponent();
            _IrdEditor = (IrdEditorViewModel)DataContext;
            _IrdEditor.MainWindow = this;
            _IrdEditor.Orientation = orientation;
            _IrdEditor.IsVisibilePS = isVisibPS;
        }

        private void btnSelectIrd_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.DefaultExt = ".IRD";
            dlg.Filter = "IRD File (*.IRD)|*.IRD";

            Nullable<bool> result = dlg.ShowDialog();
            if (result == true)
            {
                // SafeFileName holds the file name without its folder, so only the name reaches
                // the view model.
                _IrdEditor.SelectedIrdFilePath = dlg.SafeFileName;
            }
        }

        /// <summary>
        /// The view model is reset first, then cancelling and hiding keep the window alive. Because
        /// of this, the editor created by MainWindow survives being closed by the user.
        /// </summary>
        private void BaseWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _IrdEditor.InitializeIrd();
            e.Cancel = true;
            Hide();
        }
    }
}
