// Stand-in for the DevExpress namespaces that the callers import but use little or nothing of
// (grid, bars, docking, pivot grid, printing links, filtering...): one small type each, so that
// the imports resolve. Controls derive from the nearest System.Windows.Forms control.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraGrid { public class GridControl : DataGridView { } }
namespace DevExpress.XtraGrid.Columns { public class GridColumn { public string FieldName { get; set; } public string Caption { get; set; } } }
namespace DevExpress.XtraGrid.Views.Base { public class BaseView : Component { } }
namespace DevExpress.XtraGrid.Views.Grid { public class GridView : DevExpress.XtraGrid.Views.Base.BaseView { } }
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo { public class GridHitInfo { } }
namespace DevExpress.XtraGrid.Menu { public class GridViewMenu : ContextMenuStrip { } }
namespace DevExpress.XtraBars { public class BarManager : Component { } }
namespace DevExpress.XtraBars.Docking { public class DockManager : Component { } }
namespace DevExpress.XtraPivotGrid { public class PivotGridControl : Control { } }
namespace DevExpress.XtraPrinting.BarCode { public class Code128Generator { } }
namespace DevExpress.XtraPrinting.Preview { public class PrintPreviewFormEx : Form { } }
namespace DevExpress.XtraPrintingLinks { public class CompositeLink : Component { } }
namespace DevExpress.XtraRichEdit.Commands
{
    public abstract class RichEditCommand
    {
        protected RichEditCommand(DevExpress.XtraRichEdit.RichEditControl control) { Control = control; }
        protected DevExpress.XtraRichEdit.RichEditControl Control { get; private set; }
        public abstract void Execute();
    }
    public class StartOfDocumentCommand : RichEditCommand
    {
        public StartOfDocumentCommand(DevExpress.XtraRichEdit.RichEditControl control) : base(control) { }
        public override void Execute() { Control.Select(0, 0); }
    }
    /// <summary>The text box is one page: the caret goes to the end.</summary>
    public class NextPageCommand : RichEditCommand
    {
        public NextPageCommand(DevExpress.XtraRichEdit.RichEditControl control) : base(control) { }
        public override void Execute() { Control.Select(Control.TextLength, 0); }
    }
}
namespace DevExpress.XtraRichEdit.Export { public class RtfDocumentExporterOptions { } }
namespace DevExpress.XtraReports.Native { public static class XRConvert { } }
namespace DevExpress.Office.Utils { public static class Units { public static float MillimetersToDocumentsF(float value) { return value * 300f / 25.4f; } } }
namespace DevExpress.Utils.Commands { public interface ICommandUIState { bool Enabled { get; set; } } }
namespace DevExpress.Skins { public static class SkinManager { public static void EnableFormSkins() { } } }
namespace DevExpress.Printing { public class ExportOptionsTool { } }
namespace DevExpress.Data.Linq { public class LinqServerModeSource : Component { } }
namespace DevExpress.Data.Linq.Helpers { public static class ExpressionEvaluatorHelper { } }
namespace DevExpress.Data.Filtering { public abstract class CriteriaOperator { } }
namespace DevExpress.Data.Filtering.Helpers { public class CriteriaToStringConverter { } }
