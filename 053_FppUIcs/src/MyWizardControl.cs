/*
 * Replaces the DevExpress wizard's view info with MyWizardViewInfo by overriding CreateViewInfo.
 */
namespace FppUI_cs
{
    using System.Windows.Forms;
    using DevExpress.XtraWizard;

    public class MyWizardControl : WizardControl
    {
        public MyWizardControl()
        {
        }

       protected override WizardViewInfo CreateViewInfo()
       {
           return new MyWizardViewInfo(this);
       }
    }
}
