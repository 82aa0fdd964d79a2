/*
 * Declares WizardBO with a constructor and FinishWizard whose bodies are empty, so calling them
 * has no effect.
 */
using System.Xml.XPath;
using DorraLor.Core.FPPro;
using DorraLor.FpPro.Dal_m;
using CysaRio.Model;


namespace CysaRio.BO
{
    public class WizardBO
    {
        public WizardBO()
        {

        }

        public void FinishWizard()
        {

        }
    }
}
