/*
 * Builds a DevExpress report page that shows up to nine technical characteristics of a series:
 * each one has a translated title, a description and a coloured icon, laid out with a logo, a
 * header caption, a company block and a page-number label. All content is filled at print time.
 * The BeforePrint handler clears the slot labels and sizes the header band from the series
 * template. It then styles the header, footer and fonts from the TemplateReport, and walks the
 * characteristic keys, filling slot 1, 2, 3 and so on in key order. Slots are found by
 * control-name suffix, so the designer names and the fill code must agree. Page numbers are
 * written later, page by page, by the footer label's PrintOnPage handler. Both templates must be
 * set before printing: the TemplateReport through the constructor and the TemplateReportSerie
 * through TEMPLETE_REPORT_SERIE.
 */
namespace FPOffer.Stampa
{
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Collections.Generic;
    using System.ComponentModel;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraReports.Parameters;
    using FPOffer.Utility;
    using FPOffer.ConnectionUtility;
    using BRISATO;
    using FPOffer.Translator;
 
    /// <summary>
    /// XtraReport whose layout comes from the designer code and its resource file, and whose
    /// content is pushed into the controls at print time from the two template objects held in the
    /// fields below. Each helper catches and logs its own exceptions, so a failure ends only that
    /// helper's remaining steps and report generation carries on.
    /// </summary>
    public class SR_Serie_CT : XtraReport
    {
    
        /// <summary>
        /// Report-wide template passed to the constructor. It supplies the logo, font family,
        /// colours, icon colour, company RTF, calling software and report type. BeforePrint skips
        /// its styling and filling work when this is null.
        /// </summary>
        private TemplateReport _tr;
        /// <summary>
        /// Series template set through TEMPLETE_REPORT_SERIE. Its StampaCT flag decides whether the
        /// header band is shown, and its CaratteristicheTecniche collection supplies the slot keys
        /// and texts. BeforePrint reads it whenever _tr is non-null, so it has to be assigned
        /// before the report prints.
        /// </summary>
        private TemplateReportSerie _trs;

        /// <summary>
        /// Designer-created bands and controls. Every control is placed in ReportHeader, and the
        /// nine characteristic slots are the label pairs xrLabel_CTn / xrLabel_CTn_DESC plus the
        /// picture boxes xrPictureBox_CTn, for n from 1 to 9. The fill code finds them by these
        /// name suffixes, not through the fields.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.XRPictureBox Logo;
        private DevExpress.XtraReports.UI.XRLabel HeaderPageLabel;
        private DevExpress.XtraReports.UI.XRLabel FooterPageNumber;
        /// <summary>
        /// Public so the caller can assign the series code before printing. setPageHeader converts
        /// its value to a string and passes it to XtraReport_Template1.getTextTopHeaderPage to
        /// build the header caption. It is marked not visible, so it does not appear in the
        /// parameter panel.
        /// </summary>
        public DevExpress.XtraReports.Parameters.Parameter parameter_CodSerie;
        private DevExpress.XtraReports.UI.XRRichText xrRichText_DatiDitta;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox_CT1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_CT8_DESC;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_CT7_DESC;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_CT6_DESC;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_CT5_DESC;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_CT4_DESC;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_CT3_DESC;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_CT2_DESC;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_CT1_DESC;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_CT8;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_CT6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_CT4;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_CT9;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_CT7;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_CT5;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_CT3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_CT2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_CT1;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox_CT9;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox_CT8;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox_CT7;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox_CT5;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox_CT6;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox_CT4;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox_CT3;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox_CT2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_CT9_DESC;
        
        /// <summary>
        /// Designer container released in Dispose when it is non-null; InitializeComponent as shown
        /// never assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the designer layout, then keeps the report template. The series template is not
        /// taken here and must still be set through TEMPLETE_REPORT_SERIE before the report prints.
        /// </summary>
        public SR_Serie_CT(TemplateReport tr)
        {
            // Has to run first: it creates every control and band, applies their resource layout
            // and hooks the print handlers that later read _tr.
            InitializeComponent();
            _tr = tr;
        }

        /// <summary>
        /// Series template consumed by SR_Serie_CT_BeforePrint. The value is stored as given and is
        /// read only when the report prints, so changes made before printing are picked up.
        /// </summary>
        public TemplateReportSerie TEMPLETE_REPORT_SERIE
        {
            set { _trs = value; }
            get { return _trs; }
        }

        /// <summary>
        /// Runs before the report is generated (hooked in InitializeComponent) and drives the whole
        /// fill. It clears the slot labels, shows or hides the header band, styles header, footer
        /// and fonts, then maps each characteristic key to the next numbered slot. An exception
        /// anywhere is logged and skips the remaining steps, so the report prints with whatever was
        /// already set.
        /// </summary>
        private void SR_Serie_CT_BeforePrint(object sender, PrintEventArgs e)
        {
            try
            {
                // Clearing first means a slot that no key fills prints blank instead of keeping
                // text from an earlier print of the same report instance. Only label text is
                // cleared; icons already loaded into picture boxes stay.
                resetTextLabelCaratteristicheTecniche();
                if (_tr != null)
                {
                    // With StampaCT on, the header band gets a fixed height of 2750 report units
                    // and a page break after it, so anything that follows starts on a new page.
                    // With it off, the band collapses to zero height and the break is removed.
                    if (_trs.StampaCT)
                    {
                        ReportHeader.HeightF = 2750;
                        ReportHeader.PageBreak = PageBreak.AfterBand;
                    }
                    else
                    {
                        ReportHeader.HeightF = 0;
                        ReportHeader.PageBreak = PageBreak.None;
                    }
                    // Order matters here. setAllFont runs last and replaces the header caption's
                    // size, read by setPageHeader, with a fixed 12 point regular font, keeping
                    // only the family; it keeps the footer size set by setPageFooter.
                    setPageHeader();
                    setPageFooter();
                    setAllFont();
                }
                // The characteristics are filled only with a report template present, because
                // every slot icon depends on _tr.ColorIconSP.
                if (_tr != null)
                {
                    // A null collection leaves all slots blank, as cleared by
                    // resetTextLabelCaratteristicheTecniche.
                    if (_trs.CaratteristicheTecniche != null)
                    {
                        // i is the slot number and it advances for every key, including keys that
                        // match none of the nine names. An unknown key therefore leaves its slot
                        // blank and shifts the later ones. Example: keys MATERIALI, X, ESTETICA
                        // fill slots 1 and 3, and slot 2 stays empty from the reset. A tenth key
                        // or beyond builds the suffix _CT10 and so on, finds no control and is
                        // dropped without error.
                        int i = 0;
                        // Slot order follows the order in which the collection enumerates its
                        // keys, not the order of the enum members.
                        foreach (string c in _trs.CaratteristicheTecniche.Keys)
                        {
                            ++i;
                            // Keys are compared without regard to case by upper-casing both the
                            // key and the enum member name, so 'materiali' maps to MATERIALI. Keys
                            // that differ only in case each take their own slot with the same
                            // title. The stored value goes through ConnectDB.NZ with an
                            // empty-string second argument and then ToString, and becomes the
                            // description text.
                            if (c.ToUpper().Equals(TemplateReportSerie.CARATTERISTICHE_TECNICHE.MATERIALI.ToString().ToUpper()))
                            {
                                setCaratteristicheTecniche(i.ToString(), TemplateReportSerie.CARATTERISTICHE_TECNICHE.MATERIALI, FPOffer.ConnectionUtility.ConnectDB.NZ(_trs.CaratteristicheTecniche[c], "").ToString());
                            }
                            else if (c.ToUpper().Equals(TemplateReportSerie.CARATTERISTICHE_TECNICHE.ESTETICA.ToString().ToUpper()))
                            {
                                setCaratteristicheTecniche(i.ToString(), TemplateReportSerie.CARATTERISTICHE_TECNICHE.ESTETICA, FPOffer.ConnectionUtility.ConnectDB.NZ(_trs.CaratteristicheTecniche[c], "").ToString());
                            }
                            else if (c.ToUpper().Equals(TemplateReportSerie.CARATTERISTICHE_TECNICHE.NORMATIVE.ToString().ToUpper()))
                            {
                                setCaratteristicheTecniche(i.ToString(), TemplateReportSerie.CARATTERISTICHE_TECNICHE.NORMATIVE, FPOffer.ConnectionUtility.ConnectDB.NZ(_trs.CaratteristicheTecniche[c], "").ToString());
                            }
                            else if (c.ToUpper().Equals(TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO.ToString().ToUpper()))
                            {
                                setCaratteristicheTecniche(i.ToString(), TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO, FPOffer.ConnectionUtility.ConnectDB.NZ(_trs.CaratteristicheTecniche[c],"").ToString());
                            }
                            else if (c.ToUpper().Equals(TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO.ToString().ToUpper()))
                            {
                                setCaratteristicheTecniche(i.ToString(), TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO, FPOffer.ConnectionUtility.ConnectDB.NZ(_trs.CaratteristicheTecniche[c], "").ToString());
                            }
                            else if (c.ToUpper().Equals(TemplateReportSerie.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA.ToString().ToUpper()))
                            {
                                setCaratteristicheTecniche(i.ToString(), TemplateReportSerie.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA, FPOffer.ConnectionUtility.ConnectDB.NZ(_trs.CaratteristicheTecniche[c], "").ToString());
                            }
                            else if (c.ToUpper().Equals(TemplateReportSerie.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO.ToString().ToUpper()))
                            {
                                setCaratteristicheTecniche(i.ToString(), TemplateReportSerie.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO, FPOffer.ConnectionUtility.ConnectDB.NZ(_trs.CaratteristicheTecniche[c], "").ToString());
                            }
                            else if (c.ToUpper().Equals(TemplateReportSerie.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA.ToString().ToUpper()))
                            {
                                setCaratteristicheTecniche(i.ToString(), TemplateReportSerie.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA, FPOffer.ConnectionUtility.ConnectDB.NZ(_trs.CaratteristicheTecniche[c], "").ToString());
                            }
                            else if (c.ToUpper().Equals(TemplateReportSerie.CARATTERISTICHE_TECNICHE.SICUREZZA.ToString().ToUpper()))
                            {
                                setCaratteristicheTecniche(i.ToString(), TemplateReportSerie.CARATTERISTICHE_TECNICHE.SICUREZZA, FPOffer.ConnectionUtility.ConnectDB.NZ(_trs.CaratteristicheTecniche[c], "").ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed, so a failed fill leaves the report printable with the
                // slots set up to that point.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Metodo che valorizza le caratteristiche tecniche del modello serie
        /// </summary>
        private void setCaratteristicheTecniche(string i, TemplateReportSerie.CARATTERISTICHE_TECNICHE CT, string descrizione)
        {
            // Fills one slot. i is the slot number as text, CT selects the translated title and
            // the icon, and descrizione is written as given. Every control of ReportHeader is
            // scanned and matched by name suffix, so this works only while the designer names
            // follow the xrLabel_CTn, xrLabel_CTn_DESC and xrPictureBox_CTn pattern.
            try
            {
                // An empty header band means nothing to fill; the method returns without touching
                // anything.
                if (ReportHeader.Controls.Count > 0)
                {
                    foreach (XRControl rc in ReportHeader.Controls)
                    {
                        // This is an exact runtime-type comparison, so only controls whose type is
                        // XRLabel itself take this branch. HeaderPageLabel and FooterPageNumber
                        // qualify, but their names never end in a _CTn suffix.
                        if(rc.GetType().Equals(typeof(XRLabel)))
                        {
                            // The suffix _CT3 matches xrLabel_CT3 but not xrLabel_CT3_DESC, which
                            // ends differently, so title and description labels are kept apart.
                            // The title is the translated caption, upper-cased.
                            if (rc.Name.EndsWith("_CT" + i))
                            {
                                ((XRLabel)rc).Text = getTraduzioneCaratteristicheTecniche(CT).ToUpper();
                            }
                            // The description is written verbatim: no translation and no change of
                            // case.
                            if (rc.Name.EndsWith("_CT" + i + "_DESC"))
                            {
                                ((XRLabel)rc).Text = descrizione;
                            }
                        }
                        else if (rc.GetType().Equals(typeof(XRPictureBox)))
                        {
                            // Picture boxes share the _CTn suffix with the title label of the same
                            // slot; the Logo box never matches.
                            if (rc.Name.EndsWith("_CT" + i))
                            {
                                // The icon colour is the template's ColorIconSP compared in upper
                                // case. Each colour branch maps CT to the same-named member of
                                // RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE and the
                                // same-named COLORE_CT colour; for example, 'verde' with
                                // TENUTA_ACQUA loads the TENUTA_ACQUA icon in VERDE. A colour not
                                // listed matches no case and leaves Image as it was. A null
                                // ColorIconSP throws on ToUpper, which is caught and logged below
                                // and ends the scan for this slot.
                                switch (_tr.ColorIconSP.ToUpper())
                                {
                                    case "ARANCIO":
                                        // This inner switch has no default, so a CT value outside
                                        // these nine leaves the picture unchanged. The same holds
                                        // in every colour branch below.
                                        switch (CT)
                                        {
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.MATERIALI:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.MATERIALI, RestoreRisorseEsterne.COLORE_CT.ARANCIO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ESTETICA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ESTETICA, RestoreRisorseEsterne.COLORE_CT.ARANCIO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.NORMATIVE:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.NORMATIVE, RestoreRisorseEsterne.COLORE_CT.ARANCIO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO, RestoreRisorseEsterne.COLORE_CT.ARANCIO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO, RestoreRisorseEsterne.COLORE_CT.ARANCIO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA, RestoreRisorseEsterne.COLORE_CT.ARANCIO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO, RestoreRisorseEsterne.COLORE_CT.ARANCIO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA, RestoreRisorseEsterne.COLORE_CT.ARANCIO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.SICUREZZA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.SICUREZZA, RestoreRisorseEsterne.COLORE_CT.ARANCIO);
                                                break;
                                        }
                                        // Ends the colour switch once the inner switch has run, so
                                        // only one colour branch ever applies.
                                        break;
                                    // Same nine-way mapping as above, with the AZZURRO colour.
                                    case "AZZURRO":
                                        switch (CT)
                                        {
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.MATERIALI:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.MATERIALI, RestoreRisorseEsterne.COLORE_CT.AZZURRO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ESTETICA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ESTETICA, RestoreRisorseEsterne.COLORE_CT.AZZURRO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.NORMATIVE:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.NORMATIVE, RestoreRisorseEsterne.COLORE_CT.AZZURRO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO, RestoreRisorseEsterne.COLORE_CT.AZZURRO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO, RestoreRisorseEsterne.COLORE_CT.AZZURRO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA, RestoreRisorseEsterne.COLORE_CT.AZZURRO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO, RestoreRisorseEsterne.COLORE_CT.AZZURRO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA, RestoreRisorseEsterne.COLORE_CT.AZZURRO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.SICUREZZA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.SICUREZZA, RestoreRisorseEsterne.COLORE_CT.AZZURRO);
                                                break;
                                        }
                                        break;
                                    // Same mapping with the GRIGIO colour.
                                    case "GRIGIO":
                                        switch (CT)
                                        {
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.MATERIALI:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.MATERIALI, RestoreRisorseEsterne.COLORE_CT.GRIGIO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ESTETICA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ESTETICA, RestoreRisorseEsterne.COLORE_CT.GRIGIO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.NORMATIVE:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.NORMATIVE, RestoreRisorseEsterne.COLORE_CT.GRIGIO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO, RestoreRisorseEsterne.COLORE_CT.GRIGIO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO, RestoreRisorseEsterne.COLORE_CT.GRIGIO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA, RestoreRisorseEsterne.COLORE_CT.GRIGIO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO, RestoreRisorseEsterne.COLORE_CT.GRIGIO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA, RestoreRisorseEsterne.COLORE_CT.GRIGIO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.SICUREZZA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.SICUREZZA, RestoreRisorseEsterne.COLORE_CT.GRIGIO);
                                                break;
                                        }
                                        break;
                                    // Same mapping with the NERO colour.
                                    case "NERO":
                                        switch (CT)
                                        {
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.MATERIALI:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.MATERIALI, RestoreRisorseEsterne.COLORE_CT.NERO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ESTETICA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ESTETICA, RestoreRisorseEsterne.COLORE_CT.NERO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.NORMATIVE:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.NORMATIVE, RestoreRisorseEsterne.COLORE_CT.NERO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO, RestoreRisorseEsterne.COLORE_CT.NERO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO, RestoreRisorseEsterne.COLORE_CT.NERO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA, RestoreRisorseEsterne.COLORE_CT.NERO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO, RestoreRisorseEsterne.COLORE_CT.NERO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA, RestoreRisorseEsterne.COLORE_CT.NERO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.SICUREZZA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.SICUREZZA, RestoreRisorseEsterne.COLORE_CT.NERO);
                                                break;
                                        }
                                        break;
                                    // Same mapping with the VERDE colour.
                                    case "VERDE":
                                        switch (CT)
                                        {
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.MATERIALI:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.MATERIALI, RestoreRisorseEsterne.COLORE_CT.VERDE);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ESTETICA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ESTETICA, RestoreRisorseEsterne.COLORE_CT.VERDE);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.NORMATIVE:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.NORMATIVE, RestoreRisorseEsterne.COLORE_CT.VERDE);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO, RestoreRisorseEsterne.COLORE_CT.VERDE);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO, RestoreRisorseEsterne.COLORE_CT.VERDE);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA, RestoreRisorseEsterne.COLORE_CT.VERDE);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO, RestoreRisorseEsterne.COLORE_CT.VERDE);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA, RestoreRisorseEsterne.COLORE_CT.VERDE);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.SICUREZZA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.SICUREZZA, RestoreRisorseEsterne.COLORE_CT.VERDE);
                                                break;
                                        }
                                        break;
                                    // Same mapping with the VIOLA colour.
                                    case "VIOLA":
                                        switch (CT)
                                        {
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.MATERIALI:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.MATERIALI, RestoreRisorseEsterne.COLORE_CT.VIOLA);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ESTETICA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ESTETICA, RestoreRisorseEsterne.COLORE_CT.VIOLA);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.NORMATIVE:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.NORMATIVE, RestoreRisorseEsterne.COLORE_CT.VIOLA);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO, RestoreRisorseEsterne.COLORE_CT.VIOLA);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO, RestoreRisorseEsterne.COLORE_CT.VIOLA);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA, RestoreRisorseEsterne.COLORE_CT.VIOLA);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO, RestoreRisorseEsterne.COLORE_CT.VIOLA);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA, RestoreRisorseEsterne.COLORE_CT.VIOLA);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.SICUREZZA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.SICUREZZA, RestoreRisorseEsterne.COLORE_CT.VIOLA);
                                                break;
                                        }
                                        break;
                                    // Same mapping again, with the colour of the same name in
                                    // COLORE_CT.
                                    case "MIVEMEX":
                                        switch (CT)
                                        {
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.MATERIALI:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.MATERIALI, RestoreRisorseEsterne.COLORE_CT.MIVEMEX);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ESTETICA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ESTETICA, RestoreRisorseEsterne.COLORE_CT.MIVEMEX);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.NORMATIVE:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.NORMATIVE, RestoreRisorseEsterne.COLORE_CT.MIVEMEX);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO, RestoreRisorseEsterne.COLORE_CT.MIVEMEX);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO, RestoreRisorseEsterne.COLORE_CT.MIVEMEX);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA, RestoreRisorseEsterne.COLORE_CT.MIVEMEX);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO, RestoreRisorseEsterne.COLORE_CT.MIVEMEX);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA, RestoreRisorseEsterne.COLORE_CT.MIVEMEX);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.SICUREZZA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.SICUREZZA, RestoreRisorseEsterne.COLORE_CT.MIVEMEX);
                                                break;
                                        }
                                        break;
                                    // Same mapping with the PERSONAL colour; the image actually
                                    // returned for it is decided inside RestoreRisorseEsterne.
                                    case "PERSONAL":
                                        switch (CT)
                                        {
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.MATERIALI:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.MATERIALI, RestoreRisorseEsterne.COLORE_CT.PERSONAL);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ESTETICA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ESTETICA, RestoreRisorseEsterne.COLORE_CT.PERSONAL);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.NORMATIVE:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.NORMATIVE, RestoreRisorseEsterne.COLORE_CT.PERSONAL);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO, RestoreRisorseEsterne.COLORE_CT.PERSONAL);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO, RestoreRisorseEsterne.COLORE_CT.PERSONAL);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA, RestoreRisorseEsterne.COLORE_CT.PERSONAL);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO, RestoreRisorseEsterne.COLORE_CT.PERSONAL);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA, RestoreRisorseEsterne.COLORE_CT.PERSONAL);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.SICUREZZA:
                                                ((XRPictureBox)rc).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.SICUREZZA, RestoreRisorseEsterne.COLORE_CT.PERSONAL);
                                                break;
                                        }
                                        break;
                                }                 
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Logged; labels and icons already written for this slot keep their values, and
                // BeforePrint moves on to the next key.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Blanks the title and description labels of slots 1 through 10 using the same suffix rule
        /// as setCaratteristicheTecniche. Only slots 1 to 9 have controls here, so the pass for 10
        /// changes nothing. Picture boxes are not touched, so icons keep whatever image they last
        /// had.
        /// </summary>
        private void resetTextLabelCaratteristicheTecniche()
        {
            try
            {
                if (ReportHeader.Controls.Count > 0)
                {
                    //Caratteristiche tecniche
                    for (int i = 1; i <= 10; i++)
                    {
                        // The whole control collection is scanned again for each slot number, ten
                        // passes in all.
                        foreach (XRControl rc in ReportHeader.Controls)
                        {
                            // Exact type check as in setCaratteristicheTecniche; picture boxes and
                            // the rich-text company block are skipped.
                            if (rc.GetType().Equals(typeof(XRLabel)))
                            {
                                // Both suffix tests are independent ifs, and no single name can
                                // satisfy both, so each label is cleared at most once per pass.
                                if (rc.Name.EndsWith("_CT" + i))
                                {
                                    ((XRLabel)rc).Text = "";
                                }
                                if (rc.Name.EndsWith("_CT" + i + "_DESC"))
                                {
                                    ((XRLabel)rc).Text = "";
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Returns the translated caption for a characteristic by passing an ID_ key, the enum
        /// member name with an ID_ prefix, to LanguageTranslate.LanguageMessage. The result is an
        /// empty string when CT matches no case or when the lookup throws, because that exception
        /// is swallowed without logging. setCaratteristicheTecniche then upper-cases whatever comes
        /// back.
        /// </summary>
        private string getTraduzioneCaratteristicheTecniche(TemplateReportSerie.CARATTERISTICHE_TECNICHE CT)
        {
            // The empty default is also the result on failure, since the catch below leaves s
            // unchanged.
            string s = "";
            try
            {
                switch (CT)
                {
                    case TemplateReportSerie.CARATTERISTICHE_TECNICHE.MATERIALI:
                        s = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_MATERIALI");
                        break;
                    case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ESTETICA:
                        s = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ESTETICA");
                        break;
                    case TemplateReportSerie.CARATTERISTICHE_TECNICHE.NORMATIVE:
                        s = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_NORMATIVE");
                        break;
                    case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO:
                        s = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ISOLAMENTO_TERMICO");
                        break;
                    case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO:
                        s = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ISOLAMENTO_ACUSTICO");
                        break;
                    case TemplateReportSerie.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA:
                        s = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_PERMEABILITA_ARIA");
                        break;
                    case TemplateReportSerie.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO:
                        s = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_RESISTENZA_VENTO");
                        break;
                    case TemplateReportSerie.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA:
                        s = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_TENUTA_ACQUA");
                        break;
                    case TemplateReportSerie.CARATTERISTICHE_TECNICHE.SICUREZZA:
                        s = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_SICUREZZA");
                        break;
                }
            }
            catch (Exception)
            {
            }
            // A failed lookup reaches this point with s still empty, so the title label prints
            // blank.
            return s;
        }

        /// <summary>
        /// Places and sizes the logo and styles the header caption from the TemplateReport, then
        /// builds the caption text for this series. Template values are read through ConnectDB.NZ
        /// with a 0 or empty-string second argument and converted via their string form.
        /// </summary>
        private void setPageHeader()
        {
            try
            {
                if (_tr != null)
                {
                    //Logo
                    Size s = new Size();
                    // s and p collect the scaled logo size and position before they are applied to
                    // the control.
                    Point p = new Point();
                    // The logo bytes are turned into an Image by Utility.getImageFromByteArray.
                    Logo.Image = FPOffer.Utility.Utility.getImageFromByteArray(_tr.LogoSP);
                    // Keeps the logo drawn above any header control it overlaps.
                    Logo.BringToFront();
                    // Template sizes are multiplied by 10 before use. Example: LogoWidthSP 40 and
                    // LogoHeightSP 20 give a 400 by 200 logo.
                    s.Width = Convert.ToInt32(ConnectDB.NZ(_tr.LogoWidthSP * 10 , 0).ToString());
                    s.Height = Convert.ToInt32(ConnectDB.NZ(_tr.LogoHeightSP * 10, 0).ToString());
                    Logo.Size = s;
                    // The position is scaled by 10 in the same way as the size.
                    p.X = Convert.ToInt32(ConnectDB.NZ(_tr.LogoLocationXSP * 10, 0).ToString());
                    p.Y = Convert.ToInt32(ConnectDB.NZ(_tr.LogoLocationYSP * 10, 0).ToString());

                    // The scaled position is then shifted left and up by
                    // TemplateReport.OFFSET_MARGIN_X and OFFSET_MARGIN_Y. Example: LogoLocationXSP
                    // 30 becomes 300 minus OFFSET_MARGIN_X. No clamping is done, so a negative
                    // result goes to LocationF as it is.
                    p.X = p.X - TemplateReport.OFFSET_MARGIN_X;
                    p.Y = p.Y - TemplateReport.OFFSET_MARGIN_Y ;

                    Logo.LocationF = p;
                    // A zero scaled width or height hides the logo instead of printing an empty
                    // box; any other size shows it.
                    if (Logo.SizeF.Width == 0 || Logo.SizeF.Height == 0)
                    {
                        Logo.Visible = false;
                    }
                    else
                    {
                        Logo.Visible = true;
                    }

                    //Label
                    Font ft = new Font(_tr.FontModel, float.Parse(ConnectDB.NZ(_tr.HeaderPageLabelFontSizeSP, 0).ToString()));
                    // The colour is a packed 32-bit ARGB integer read with Color.FromArgb(int), so
                    // a stored 0 gives fully transparent black. The font built just above uses the
                    // template family and size. A size of 0 makes the Font constructor throw,
                    // which is logged below and skips the rest of this method, including the
                    // caption text.
                    Color cl = Color.FromArgb(int.Parse(ConnectDB.NZ(_tr.HeaderPageLabelForeColorSP, 0).ToString()));
                    // Despite their names, these location values are used only as padding on the
                    // next lines, not as a control position.
                    Point pt = new Point(int.Parse(ConnectDB.NZ(_tr.HeaderPageLabelLocationXSP, 0).ToString()), int.Parse(ConnectDB.NZ(_tr.HeaderPageLabelLocationYSP, 0).ToString()));
                    // This size lasts only until setAllFont runs and sets the caption to 12 point.
                    HeaderPageLabel.Font = ft;
                    HeaderPageLabel.ForeColor = cl;
                    // Template X and Y become the label's left and top padding; PaddingInfo takes
                    // left, right, top and bottom in that order. Example: location (15, 8) gives
                    // 15 units of left padding and 8 of top padding.
                    HeaderPageLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(pt.X, 0, pt.Y, 0);
                    
                    //Descrizione serie
                    HeaderPageLabel.Text = XtraReport_Template1.getTextTopHeaderPage(_tr, ConnectDB.NZ(this.parameter_CodSerie.Value, "").ToString(), XtraReport_Template1.DESC_STATIC_LABEL.CARATTERISTICHE_TECNICHE);
                    // Lets the caption print on several lines when its text holds line breaks.
                    HeaderPageLabel.Multiline = true;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Styles the page-number label from the template and replaces the company block's RTF when
        /// the template provides one. Otherwise the RTF loaded from resources in
        /// InitializeComponent stays. A font size of 0 makes the Font constructor throw, which is
        /// logged and skips the rest.
        /// </summary>
        private void setPageFooter()
        {
            try
            {
                //Footer Numero pagina
                Font ft = new Font(_tr.FontModel, float.Parse(ConnectDB.NZ(_tr.FooterPageNumberFontSizeSP, 0).ToString()));
                // Same packed ARGB rule as the header: a stored 0 yields transparent black text.
                Color cl = Color.FromArgb(int.Parse(ConnectDB.NZ(_tr.FooterPageNumberForeColorSP, 0).ToString()));
                FooterPageNumber.Font = ft;
                FooterPageNumber.ForeColor = cl;
                // Placeholder only; FooterPageNumber_PrintOnPage overwrites it on every printed
                // page.
                FooterPageNumber.Text = "0";


                //Footer dati azienda
                Font ftc = new Font(_tr.FontModel, float.Parse(ConnectDB.NZ(_tr.FooterPageCompanyFontSizeSP, 0).ToString()));
                Color clc = Color.FromArgb(int.Parse(ConnectDB.NZ(_tr.FooterPageCompanyForeColorSP, 0).ToString()));
                
                if (_tr != null)
                {
                    // A null DatiDittaRTF keeps the designer RTF.
                    if (_tr.DatiDittaRTF != null)
                    {
                        // The RTF string is assigned as is; its fonts and colours are not changed
                        // by setAllFont.
                        this.xrRichText_DatiDitta.Rtf = _tr.DatiDittaRTF;
                        // Keeps the company block above other header controls it overlaps.
                        this.xrRichText_DatiDitta.BringToFront();
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }


        /// <summary>
        /// Writes the page label for each printed page, so the text depends on where this report
        /// falls in the final document: PageIndex is zero-based and PageCount is that document's
        /// total. The numbering rule is chosen by the calling software stored in _tr.IdSwCaller
        /// and, for two of the callers, by the report type.
        /// </summary>
        private void FooterPageNumber_PrintOnPage(object sender, PrintOnPageEventArgs e)
        {
            try
            {

                // IdSwCaller is converted to SOFTWARE_CHIAMANTE by name or by number through
                // Enum.Parse. A string that is neither throws; the error is logged and the label
                // keeps its previous text. A number with no named member parses without error and
                // reaches the default case.
                switch ((FPOffer.Utility.Utility.SOFTWARE_CHIAMANTE)Enum.Parse(typeof(FPOffer.Utility.Utility.SOFTWARE_CHIAMANTE), _tr.IdSwCaller.ToString()))
                            {
                                case FPOffer.Utility.Utility.SOFTWARE_CHIAMANTE.FP_PRO:
                                    // With nascondiCover set, numbering is one-based over all
                                    // pages: index 2 of 10 prints '3 / 10'. Without it, the
                                    // zero-based index is printed over a total reduced by 2: index
                                    // 2 of 10 prints '2 / 8'.
                                    if (_tr.nascondiCover)
                                    {
                                        int pagina = e.PageIndex + 1;
                                        this.FooterPageNumber.Text = pagina + " / " + e.PageCount.ToString();
                                    }
                                    else
                                        this.FooterPageNumber.Text = e.PageIndex.ToString() + " / " + (e.PageCount-2).ToString();
                                    break;
                                // These two callers share one rule, driven by the report type id.
                                case FPOffer.Utility.Utility.SOFTWARE_CHIAMANTE.MIVEMEX:
                                case FPOffer.Utility.Utility.SOFTWARE_CHIAMANTE.FP_DEALER_NET:
                                    if ((_tr != null))
                                    {
                                        // An even FKIdReportTypeModel gives plain one-based
                                        // numbering, so index 2 of 10 prints '3 / 10'. An odd one
                                        // hands the raw zero-based index and the total to
                                        // Utility.getPageNumber, which builds the text.
                                        if ((_tr.FKIdReportTypeModel % 2) == 0)
                                        {
                                            int pagina = e.PageIndex + 1;
                                            this.FooterPageNumber.Text = pagina + " / " + e.PageCount.ToString();
                                        }
                                        else
                                        {
                                            this.FooterPageNumber.Text = FPOffer.Utility.Utility.getPageNumber(e.PageIndex, e.PageCount);
                                        }
                                    }
                                    break;
                                default:
                                    // Any other caller gets the same rule as the branch without
                                    // nascondiCover: index 2 of 10 prints '2 / 8'.
                                    this.FooterPageNumber.Text = e.PageIndex.ToString() + " / " + (e.PageCount-2).ToString();
                                    break;

                            }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Moves every styled text control to the template's font family (FontModel), keeping each
        /// control's current size except the header caption, which is fixed at 12. Characteristic
        /// titles become bold and descriptions regular. A null _tr throws on the first line, which
        /// is logged, and all fonts stay as designed.
        /// </summary>
        private void setAllFont()
        {
            try
            {
                // The fixed 12 point size replaces the size setPageHeader read from
                // HeaderPageLabelFontSizeSP.
                this.HeaderPageLabel.Font = new Font(_tr.FontModel, (float)12.0, FontStyle.Regular);
                // Keeps the size setPageFooter applied and resets the style to regular.
                this.FooterPageNumber.Font = new Font(_tr.FontModel, this.FooterPageNumber.Font.Size, FontStyle.Regular);
                // Sizes come from each control's current Font, as loaded from the resource layout,
                // so only the family and the bold style change.
                this.xrLabel_CT1.Font = new Font(_tr.FontModel, this.xrLabel_CT1.Font.Size, FontStyle.Bold);
                this.xrLabel_CT2.Font = new Font(_tr.FontModel, this.xrLabel_CT2.Font.Size, FontStyle.Bold);
                this.xrLabel_CT3.Font = new Font(_tr.FontModel, this.xrLabel_CT3.Font.Size, FontStyle.Bold);
                this.xrLabel_CT4.Font = new Font(_tr.FontModel, this.xrLabel_CT4.Font.Size, FontStyle.Bold);
                this.xrLabel_CT5.Font = new Font(_tr.FontModel, this.xrLabel_CT5.Font.Size, FontStyle.Bold);
                this.xrLabel_CT6.Font = new Font(_tr.FontModel, this.xrLabel_CT6.Font.Size, FontStyle.Bold);
                this.xrLabel_CT7.Font = new Font(_tr.FontModel, this.xrLabel_CT7.Font.Size, FontStyle.Bold);
                this.xrLabel_CT8.Font = new Font(_tr.FontModel, this.xrLabel_CT8.Font.Size, FontStyle.Bold);
                this.xrLabel_CT9.Font = new Font(_tr.FontModel, this.xrLabel_CT9.Font.Size, FontStyle.Bold);
                // The description labels get regular weight, unlike the bold titles above.
                this.xrLabel_CT1_DESC.Font = new Font(_tr.FontModel, this.xrLabel_CT1_DESC.Font.Size, FontStyle.Regular);
                this.xrLabel_CT2_DESC.Font = new Font(_tr.FontModel, this.xrLabel_CT2_DESC.Font.Size, FontStyle.Regular);
                this.xrLabel_CT3_DESC.Font = new Font(_tr.FontModel, this.xrLabel_CT3_DESC.Font.Size, FontStyle.Regular);
                this.xrLabel_CT4_DESC.Font = new Font(_tr.FontModel, this.xrLabel_CT4_DESC.Font.Size, FontStyle.Regular);
                this.xrLabel_CT5_DESC.Font = new Font(_tr.FontModel, this.xrLabel_CT5_DESC.Font.Size, FontStyle.Regular);
                this.xrLabel_CT6_DESC.Font = new Font(_tr.FontModel, this.xrLabel_CT6_DESC.Font.Size, FontStyle.Regular);
                this.xrLabel_CT7_DESC.Font = new Font(_tr.FontModel, this.xrLabel_CT7_DESC.Font.Size, FontStyle.Regular);
                this.xrLabel_CT8_DESC.Font = new Font(_tr.FontModel, this.xrLabel_CT8_DESC.Font.Size, FontStyle.Regular);
                this.xrLabel_CT9_DESC.Font = new Font(_tr.FontModel, this.xrLabel_CT9_DESC.Font.Size, FontStyle.Regular);
                
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

    
        /// <summary>
        /// Releases the designer container when called with disposing true, then defers to
        /// XtraReport.Dispose for the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Componenti generati dalla progettazione

        /// <summary>
        /// Designer setup. It creates the four bands and all header controls, applies positions,
        /// sizes and texts from the resource file through ComponentResourceManager, and hooks
        /// BeforePrint and the footer's PrintOnPage handler. Every control is added to
        /// ReportHeader, which is why the fill code scans only ReportHeader.Controls; renaming a
        /// characteristic control here breaks the suffix matching. Padding values use 254 dots per
        /// inch, which makes one unit a tenth of a millimetre.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FPOffer.Stampa.SR_Serie_CT));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrPictureBox_CT1 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrLabel_CT8_DESC = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_CT7_DESC = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_CT6_DESC = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_CT5_DESC = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_CT4_DESC = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_CT3_DESC = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_CT2_DESC = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_CT1_DESC = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_CT8 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_CT6 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_CT4 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_CT9 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_CT7 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_CT5 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_CT3 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_CT2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_CT1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPictureBox_CT9 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrPictureBox_CT8 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrPictureBox_CT7 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrPictureBox_CT5 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrPictureBox_CT6 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrPictureBox_CT4 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrPictureBox_CT3 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrPictureBox_CT2 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrLabel_CT9_DESC = new DevExpress.XtraReports.UI.XRLabel();
            this.xrRichText_DatiDitta = new DevExpress.XtraReports.UI.XRRichText();
            this.FooterPageNumber = new DevExpress.XtraReports.UI.XRLabel();
            this.Logo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.HeaderPageLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.parameter_CodSerie = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_DatiDitta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            resources.ApplyResources(this.Detail, "Detail");
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0,0,0,0,254F);
            // 
            // TopMargin
            // 
            resources.ApplyResources(this.TopMargin, "TopMargin");
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0,0,0,0,254F);
            // 
            // BottomMargin
            // 
            resources.ApplyResources(this.BottomMargin, "BottomMargin");
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0,0,0,0,254F);
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPictureBox_CT1,
            this.xrLabel_CT8_DESC,
            this.xrLabel_CT7_DESC,
            this.xrLabel_CT6_DESC,
            this.xrLabel_CT5_DESC,
            this.xrLabel_CT4_DESC,
            this.xrLabel_CT3_DESC,
            this.xrLabel_CT2_DESC,
            this.xrLabel_CT1_DESC,
            this.xrLabel_CT8,
            this.xrLabel_CT6,
            this.xrLabel_CT4,
            this.xrLabel_CT9,
            this.xrLabel_CT7,
            this.xrLabel_CT5,
            this.xrLabel_CT3,
            this.xrLabel_CT2,
            this.xrLabel_CT1,
            this.xrPictureBox_CT9,
            this.xrPictureBox_CT8,
            this.xrPictureBox_CT7,
            this.xrPictureBox_CT5,
            this.xrPictureBox_CT6,
            this.xrPictureBox_CT4,
            this.xrPictureBox_CT3,
            this.xrPictureBox_CT2,
            this.xrLabel_CT9_DESC,
            this.xrRichText_DatiDitta,
            this.FooterPageNumber,
            this.Logo,
            this.HeaderPageLabel});
            resources.ApplyResources(this.ReportHeader, "ReportHeader");
            this.ReportHeader.Name = "ReportHeader";
            // 
            // xrPictureBox_CT1
            // 
            resources.ApplyResources(this.xrPictureBox_CT1, "xrPictureBox_CT1");
            this.xrPictureBox_CT1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrPictureBox_CT1.Name = "xrPictureBox_CT1";
            this.xrPictureBox_CT1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.xrPictureBox_CT1.StylePriority.UseBackColor = false;
            this.xrPictureBox_CT1.StylePriority.UseBorders = false;
            // 
            // xrLabel_CT8_DESC
            // 
            resources.ApplyResources(this.xrLabel_CT8_DESC, "xrLabel_CT8_DESC");
            this.xrLabel_CT8_DESC.Name = "xrLabel_CT8_DESC";
            this.xrLabel_CT8_DESC.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_CT8_DESC.StylePriority.UseFont = false;
            this.xrLabel_CT8_DESC.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_CT7_DESC
            // 
            resources.ApplyResources(this.xrLabel_CT7_DESC, "xrLabel_CT7_DESC");
            this.xrLabel_CT7_DESC.Name = "xrLabel_CT7_DESC";
            this.xrLabel_CT7_DESC.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_CT7_DESC.StylePriority.UseFont = false;
            this.xrLabel_CT7_DESC.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_CT6_DESC
            // 
            resources.ApplyResources(this.xrLabel_CT6_DESC, "xrLabel_CT6_DESC");
            this.xrLabel_CT6_DESC.Name = "xrLabel_CT6_DESC";
            this.xrLabel_CT6_DESC.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_CT6_DESC.StylePriority.UseFont = false;
            this.xrLabel_CT6_DESC.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_CT5_DESC
            // 
            resources.ApplyResources(this.xrLabel_CT5_DESC, "xrLabel_CT5_DESC");
            this.xrLabel_CT5_DESC.Name = "xrLabel_CT5_DESC";
            this.xrLabel_CT5_DESC.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_CT5_DESC.StylePriority.UseFont = false;
            this.xrLabel_CT5_DESC.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_CT4_DESC
            // 
            resources.ApplyResources(this.xrLabel_CT4_DESC, "xrLabel_CT4_DESC");
            this.xrLabel_CT4_DESC.Name = "xrLabel_CT4_DESC";
            this.xrLabel_CT4_DESC.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_CT4_DESC.StylePriority.UseFont = false;
            this.xrLabel_CT4_DESC.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_CT3_DESC
            // 
            resources.ApplyResources(this.xrLabel_CT3_DESC, "xrLabel_CT3_DESC");
            this.xrLabel_CT3_DESC.Name = "xrLabel_CT3_DESC";
            this.xrLabel_CT3_DESC.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_CT3_DESC.StylePriority.UseFont = false;
            this.xrLabel_CT3_DESC.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_CT2_DESC
            // 
            resources.ApplyResources(this.xrLabel_CT2_DESC, "xrLabel_CT2_DESC");
            this.xrLabel_CT2_DESC.Name = "xrLabel_CT2_DESC";
            this.xrLabel_CT2_DESC.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_CT2_DESC.StylePriority.UseFont = false;
            this.xrLabel_CT2_DESC.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_CT1_DESC
            // 
            resources.ApplyResources(this.xrLabel_CT1_DESC, "xrLabel_CT1_DESC");
            this.xrLabel_CT1_DESC.Name = "xrLabel_CT1_DESC";
            this.xrLabel_CT1_DESC.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_CT1_DESC.StylePriority.UseFont = false;
            this.xrLabel_CT1_DESC.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_CT8
            // 
            resources.ApplyResources(this.xrLabel_CT8, "xrLabel_CT8");
            this.xrLabel_CT8.Name = "xrLabel_CT8";
            this.xrLabel_CT8.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_CT8.StylePriority.UseFont = false;
            this.xrLabel_CT8.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_CT6
            // 
            resources.ApplyResources(this.xrLabel_CT6, "xrLabel_CT6");
            this.xrLabel_CT6.Name = "xrLabel_CT6";
            this.xrLabel_CT6.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_CT6.StylePriority.UseFont = false;
            this.xrLabel_CT6.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_CT4
            // 
            resources.ApplyResources(this.xrLabel_CT4, "xrLabel_CT4");
            this.xrLabel_CT4.Name = "xrLabel_CT4";
            this.xrLabel_CT4.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_CT4.StylePriority.UseFont = false;
            this.xrLabel_CT4.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_CT9
            // 
            resources.ApplyResources(this.xrLabel_CT9, "xrLabel_CT9");
            this.xrLabel_CT9.Name = "xrLabel_CT9";
            this.xrLabel_CT9.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_CT9.StylePriority.UseFont = false;
            this.xrLabel_CT9.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_CT7
            // 
            resources.ApplyResources(this.xrLabel_CT7, "xrLabel_CT7");
            this.xrLabel_CT7.Name = "xrLabel_CT7";
            this.xrLabel_CT7.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_CT7.StylePriority.UseFont = false;
            this.xrLabel_CT7.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_CT5
            // 
            resources.ApplyResources(this.xrLabel_CT5, "xrLabel_CT5");
            this.xrLabel_CT5.Name = "xrLabel_CT5";
            this.xrLabel_CT5.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_CT5.StylePriority.UseFont = false;
            this.xrLabel_CT5.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_CT3
            // 
            resources.ApplyResources(this.xrLabel_CT3, "xrLabel_CT3");
            this.xrLabel_CT3.Name = "xrLabel_CT3";
            this.xrLabel_CT3.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_CT3.StylePriority.UseFont = false;
            this.xrLabel_CT3.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_CT2
            // 
            resources.ApplyResources(this.xrLabel_CT2, "xrLabel_CT2");
            this.xrLabel_CT2.Name = "xrLabel_CT2";
            this.xrLabel_CT2.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_CT2.StylePriority.UseFont = false;
            this.xrLabel_CT2.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_CT1
            // 
            resources.ApplyResources(this.xrLabel_CT1, "xrLabel_CT1");
            this.xrLabel_CT1.Name = "xrLabel_CT1";
            this.xrLabel_CT1.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_CT1.StylePriority.UseFont = false;
            this.xrLabel_CT1.StylePriority.UseTextAlignment = false;
            // 
            // xrPictureBox_CT9
            // 
            resources.ApplyResources(this.xrPictureBox_CT9, "xrPictureBox_CT9");
            this.xrPictureBox_CT9.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrPictureBox_CT9.Name = "xrPictureBox_CT9";
            this.xrPictureBox_CT9.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.xrPictureBox_CT9.StylePriority.UseBackColor = false;
            this.xrPictureBox_CT9.StylePriority.UseBorders = false;
            // 
            // xrPictureBox_CT8
            // 
            resources.ApplyResources(this.xrPictureBox_CT8, "xrPictureBox_CT8");
            this.xrPictureBox_CT8.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrPictureBox_CT8.Name = "xrPictureBox_CT8";
            this.xrPictureBox_CT8.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.xrPictureBox_CT8.StylePriority.UseBackColor = false;
            this.xrPictureBox_CT8.StylePriority.UseBorders = false;
            // 
            // xrPictureBox_CT7
            // 
            resources.ApplyResources(this.xrPictureBox_CT7, "xrPictureBox_CT7");
            this.xrPictureBox_CT7.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrPictureBox_CT7.Name = "xrPictureBox_CT7";
            this.xrPictureBox_CT7.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.xrPictureBox_CT7.StylePriority.UseBackColor = false;
            this.xrPictureBox_CT7.StylePriority.UseBorders = false;
            // 
            // xrPictureBox_CT5
            // 
            resources.ApplyResources(this.xrPictureBox_CT5, "xrPictureBox_CT5");
            this.xrPictureBox_CT5.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrPictureBox_CT5.Name = "xrPictureBox_CT5";
            this.xrPictureBox_CT5.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.xrPictureBox_CT5.StylePriority.UseBackColor = false;
            this.xrPictureBox_CT5.StylePriority.UseBorders = false;
            // 
            // xrPictureBox_CT6
            // 
            resources.ApplyResources(this.xrPictureBox_CT6, "xrPictureBox_CT6");
            this.xrPictureBox_CT6.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrPictureBox_CT6.Name = "xrPictureBox_CT6";
            this.xrPictureBox_CT6.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.xrPictureBox_CT6.StylePriority.UseBackColor = false;
            this.xrPictureBox_CT6.StylePriority.UseBorders = false;
            // 
            // xrPictureBox_CT4
            // 
            resources.ApplyResources(this.xrPictureBox_CT4, "xrPictureBox_CT4");
            this.xrPictureBox_CT4.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrPictureBox_CT4.Name = "xrPictureBox_CT4";
            this.xrPictureBox_CT4.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.xrPictureBox_CT4.StylePriority.UseBackColor = false;
            this.xrPictureBox_CT4.StylePriority.UseBorders = false;
            // 
            // xrPictureBox_CT3
            // 
            resources.ApplyResources(this.xrPictureBox_CT3, "xrPictureBox_CT3");
            this.xrPictureBox_CT3.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrPictureBox_CT3.Name = "xrPictureBox_CT3";
            this.xrPictureBox_CT3.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.xrPictureBox_CT3.StylePriority.UseBackColor = false;
            this.xrPictureBox_CT3.StylePriority.UseBorders = false;
            // 
            // xrPictureBox_CT2
            // 
            resources.ApplyResources(this.xrPictureBox_CT2, "xrPictureBox_CT2");
            this.xrPictureBox_CT2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrPictureBox_CT2.Name = "xrPictureBox_CT2";
            this.xrPictureBox_CT2.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.xrPictureBox_CT2.StylePriority.UseBackColor = false;
            this.xrPictureBox_CT2.StylePriority.UseBorders = false;
            // 
            // xrLabel_CT9_DESC
            // 
            this.xrLabel_CT9_DESC.Borders = DevExpress.XtraPrinting.BorderSide.None;
            resources.ApplyResources(this.xrLabel_CT9_DESC, "xrLabel_CT9_DESC");
            this.xrLabel_CT9_DESC.Name = "xrLabel_CT9_DESC";
            this.xrLabel_CT9_DESC.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_CT9_DESC.StylePriority.UseBorders = false;
            this.xrLabel_CT9_DESC.StylePriority.UseFont = false;
            this.xrLabel_CT9_DESC.StylePriority.UseTextAlignment = false;
            // 
            // xrRichText_DatiDitta
            // 
            this.xrRichText_DatiDitta.AnchorVertical = DevExpress.XtraReports.UI.VerticalAnchorStyles.Bottom;
            this.xrRichText_DatiDitta.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrRichText_DatiDitta.CanGrow = false;
            resources.ApplyResources(this.xrRichText_DatiDitta, "xrRichText_DatiDitta");
            this.xrRichText_DatiDitta.Name = "xrRichText_DatiDitta";
            this.xrRichText_DatiDitta.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 30, 0, 254F);
            this.xrRichText_DatiDitta.SerializableRtfString = resources.GetString("xrRichText_DatiDitta.SerializableRtfString");
            this.xrRichText_DatiDitta.StylePriority.UseBorders = false;
            this.xrRichText_DatiDitta.StylePriority.UseFont = false;
            this.xrRichText_DatiDitta.StylePriority.UsePadding = false;
            // 
            // FooterPageNumber
            // 
            this.FooterPageNumber.AnchorVertical = DevExpress.XtraReports.UI.VerticalAnchorStyles.Bottom;
            this.FooterPageNumber.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.FooterPageNumber.CanGrow = false;
            resources.ApplyResources(this.FooterPageNumber, "FooterPageNumber");
            this.FooterPageNumber.Name = "FooterPageNumber";
            this.FooterPageNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.FooterPageNumber.StylePriority.UseBorders = false;
            this.FooterPageNumber.StylePriority.UseTextAlignment = false;
            this.FooterPageNumber.PrintOnPage += new DevExpress.XtraReports.UI.PrintOnPageEventHandler(this.FooterPageNumber_PrintOnPage);
            // 
            // Logo
            // 
            this.Logo.Borders = DevExpress.XtraPrinting.BorderSide.None;
            resources.ApplyResources(this.Logo, "Logo");
            this.Logo.Name = "Logo";
            this.Logo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.Logo.StylePriority.UseBorders = false;
            // 
            // HeaderPageLabel
            // 
            resources.ApplyResources(this.HeaderPageLabel, "HeaderPageLabel");
            this.HeaderPageLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.HeaderPageLabel.Name = "HeaderPageLabel";
            this.HeaderPageLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(0,0,0,0,254F);
            this.HeaderPageLabel.StylePriority.UseBackColor = false;
            this.HeaderPageLabel.StylePriority.UseBorders = false;
            this.HeaderPageLabel.StylePriority.UsePadding = false;
            // 
            // parameter_CodSerie
            // 
            resources.ApplyResources(this.parameter_CodSerie, "parameter_CodSerie");
            this.parameter_CodSerie.Name = "parameter_CodSerie";
            this.parameter_CodSerie.Visible = false;
            // 
            // SR_Serie_CT
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.ReportHeader});
            resources.ApplyResources(this, "$this");
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.parameter_CodSerie});
            this.Version = "15.1";
            this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.SR_Serie_CT_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_DatiDitta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    #endregion
    }
}
