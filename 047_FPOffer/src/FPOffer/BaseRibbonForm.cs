/*
 * Translates the text of hyperlink editors on a ribbon form. Traduci passes each top-level control
 * to scorriControllo, which recurses depth-first through all nested controls. Only controls
 * already in the tree when Traduci runs are reached.
 */
using System;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using FPOffer.Translator;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors.Repository;
/*
  Template per la gestione del multilingua.
 */



namespace FPOffer 
{
    public class BaseRibbonForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        public BaseRibbonForm()
        {
            
        }

   

      


        /// <summary>
        /// Top-level controls are walked in index order, and any exception ends the loop silently.
        /// </summary>
        public void Traduci()
        {
            try
            {
                for (int j = 0; j <= this.Controls.Count - 1; j++)
                {
                    scorriControllo(this.Controls[j]);

                   
                }
            }
            catch (Exception ex)
            {
            }
        }


        private void scorriControllo(System.Windows.Forms.Control ctrl)
        {
            try
            {

                // The type comparison is exact, so classes derived from HyperLinkEdit are not
                // translated.
                if (ctrl.GetType().Equals(typeof(HyperLinkEdit)))
                {
                    try
                    {
                        string descrizioneDaTradurre = ((HyperLinkEdit)ctrl).Text;
                        string traduzione = LanguageTranslate.LanguageMessage(descrizioneDaTradurre);

                        // An empty result keeps the original text. A null result makes Equals
                        // throw, and the inner catch skips this control but its children are still
                        // visited.
                        if (!traduzione.Equals(""))
                        {
                            ((HyperLinkEdit)ctrl).Text = traduzione;
                        }
                    }
                    catch (Exception) { }
                }


                // The recursion runs whether or not this control was translated, so links inside
                // panels or groups are reached.
                try
                {
                    for (int j = 0; j <= ctrl.Controls.Count - 1; j++)
                    {
                        scorriControllo(ctrl.Controls[j]);
                    }
                }
                catch (Exception ex)
                {

                }
            }
            catch (Exception ex)
            {
            }
        }



    }
}
