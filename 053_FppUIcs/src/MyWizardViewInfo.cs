namespace FppUI_cs
{
    using DevExpress.XtraWizard;

    /// <summary>
    /// The view info that MyWizardControl hands the wizard in place of the default one; it keeps
    /// the default layout.
    /// </summary>
    public class MyWizardViewInfo : WizardViewInfo
    {
        public MyWizardViewInfo(WizardControl wizard)
            : base(wizard)
        {
        }
    }
}
