/*
 * Static entry point that shows SetupMRX_Form modally, centered on its parent window.
 */
namespace FppUI_cs
{
  using System.Windows.Forms;

  public class SetupMRX
  {
    public static void  Visualizza()
    {

      SetupMRX_Form formSetup = new SetupMRX_Form();

      formSetup.StartPosition = FormStartPosition.CenterParent;
      
      formSetup.ShowDialog();
	  }
  }
}
