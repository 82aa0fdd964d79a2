/*
 * Lists cost lines from the SpesePreventivi table of the shared report DataSet, keeping either the
 * included or the excluded ones according to the type passed to the constructor. Each row binds
 * its description, quantity and total. The footer shows parameter_TotaleAltreVoci, which is never
 * computed here and must be set by the caller. Before printing, the table is filtered into a copy
 * that becomes the data source, and printing is cancelled when no row is left.
 */
using System;
using System.Data;
using DevExpress.XtraReports.UI;

namespace FPOffer.Stampa
{
    /// <summary>
    /// Subreport of the economic summary: the other costs of the offer (SpesePreventivi) that are
    /// included in the total, or the optional ones left out of it, with their total in
    /// parameter_TotaleAltreVoci.
    /// </summary>
    public class SR_AltreVoci : XtraReport
    {
        public enum TypeOfAltreVoci { Incluse, Escluse }

        private readonly TemplateReport _tr;
        private readonly TypeOfAltreVoci _type;
        public DevExpress.XtraReports.Parameters.Parameter parameter_TotaleAltreVoci = new DevExpress.XtraReports.Parameters.Parameter();
        protected DetailBand Detail = new DetailBand();
        protected ReportFooterBand ReportFooter = new ReportFooterBand();
        protected XRLabel xrLabel_Descrizione = new XRLabel();
        protected XRLabel xrLabel_Quant = new XRLabel();
        protected XRLabel xrLabel_Totale = new XRLabel();
        protected XRLabel xrLabel_TotaleAltreVoci = new XRLabel();

        public SR_AltreVoci(TemplateReport tr, TypeOfAltreVoci type)
        {
            _tr = tr;
            _type = type;
            parameter_TotaleAltreVoci.Name = "parameter_TotaleAltreVoci";
            parameter_TotaleAltreVoci.Visible = false;
            this.Parameters.Add(parameter_TotaleAltreVoci);
            xrLabel_Descrizione.DataBindings.Add(new XRBinding("Text", null, "SpesePreventivi.Descrizione"));
            xrLabel_Quant.DataBindings.Add(new XRBinding("Text", null, "SpesePreventivi.Quant"));
            xrLabel_Totale.DataBindings.Add(new XRBinding("Text", null, "SpesePreventivi.Totale"));
            xrLabel_TotaleAltreVoci.DataBindings.Add(new XRBinding(parameter_TotaleAltreVoci, "Text", ""));
            Detail.Controls.AddRange(new XRControl[] { xrLabel_Descrizione, xrLabel_Quant, xrLabel_Totale });
            ReportFooter.Controls.Add(xrLabel_TotaleAltreVoci);
            this.Bands.AddRange(new Band[] { Detail, ReportFooter });
            this.DataMember = "SpesePreventivi";
            this.DataSource = DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report;
            this.BeforePrint += SR_AltreVoci_BeforePrint;
        }

        /// <summary>Keeps the included costs (Inclusa "1" or "True") or the others.</summary>
        private void SR_AltreVoci_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            DataSet ds = this.DataSource as DataSet;
            // If an earlier BeforePrint has already replaced the source with a DataTable, this
            // check returns and the earlier filtered table stays in place.
            if (ds == null || !ds.Tables.Contains("SpesePreventivi")) return;
            DataView dv = new DataView(ds.Tables["SpesePreventivi"]);
            // "1", "True", "true" and "-1" count as included; the excluded filter also takes null,
            // so a row with no Inclusa value is listed as excluded.
            dv.RowFilter = _type == TypeOfAltreVoci.Incluse ? "Inclusa IN ('1','True','true','-1')" : "Inclusa IS NULL OR Inclusa NOT IN ('1','True','true','-1')";
            this.DataSource = dv.ToTable("SpesePreventivi");
            this.DataMember = "";
            // When no row matches, printing is cancelled, so an empty list is not shown.
            if (dv.Count == 0) e.Cancel = true;
        }
    }

    /// <summary>The MIVEMEX variant of SR_AltreVoci.</summary>
    public class SR_AltreVociMivemex : SR_AltreVoci
    {
        public SR_AltreVociMivemex(TemplateReport tr, TypeOfAltreVoci type) : base(tr, type) { }
    }
}
