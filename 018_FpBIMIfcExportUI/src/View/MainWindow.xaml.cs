using System.Windows;
using FpBIM.ViewModel;
using FppTranslator;
using GalaSoft.MvvmLight.Messaging;
using ResourceLibrary.Messages;

namespace FpBIM.View
{
    /// <summary>
    /// Viewer of an IFC file and of the new job made from its elements; DataContext FpBIMVM.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow(string ifcFile, string title)
        {
            InitializeComponent();

            FpBIMVM vm = new FpBIMVM(ifcFile);
            this.DataContext = vm;
            this.Title = title;

            this.colIndex.Header = vm.GridVoceIndex;
            this.colLabel.Header = vm.GridVoceLabel;
            this.colWidth.Header = vm.GridVoceWidth;
            this.colHeight.Header = vm.GridVoceHeight;
            this.colStr.Header = vm.GridVoceStr;
            this.btnAddItem.Content = vm.GridVoceStr;
            this.btnCreateJob.Content = FppTranslatorMsg.GetValue("CREA_COMMESSA", "");

            // A related job chosen shows the IFC ids of its structures.
            this.cmbJobs.SelectionChanged += (s, e) =>
            {
                if (vm.JobSelectionChange.CanExecute(s))
                    vm.JobSelectionChange.Execute(s);
            };

            // The job written: the JIF file it went to. The event comes from the create-job command,
            // on the window's thread.
            vm.IfcToJifEndEvent += (s, e) => MessageBox.Show(FppTranslatorMsg.GetValue("ESPORTAZIONE_AVVENUTA_CON_SUCCESSO", "") + " (" + vm.JifFileName + ")");

            Messenger.Default.Register<ShowMessageBoxMessage>(this, GenericConstants.MessengerToken_MainViewModelCommands, msg => MessageBox.Show(msg.Text));
            this.Closed += (s, e) => Messenger.Default.Unregister(this);
        }
    }
}
