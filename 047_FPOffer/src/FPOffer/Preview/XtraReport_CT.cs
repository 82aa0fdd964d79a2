/*
 * Renders a report header of up to nine technical-characteristic slots, each made of a title
 * label, a description label and an icon. The slots are filled from a series template just before
 * printing. On every BeforePrint pass the handler sets fonts, clears the slot texts, sizes the
 * header and then walks the template's characteristic keys. Each key goes to the next slot number,
 * and setCaratteristicheTecniche finds that slot's controls by name suffix. The two templates
 * handed to the constructor are the only state these steps share, and each step catches and logs
 * its own exceptions.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using FPOffer.ConnectionUtility;
using FPOffer.Translator;
using BRISATO;
using System;
using System.Drawing;

namespace FPOffer.Preview
{
    /// <summary>
    /// DevExpress report whose only filled band is ReportHeader, holding nine numbered slots. A
    /// slot's title label, description label and picture box are tied together only by their names
    /// ending in "_CT" plus the slot number, so renaming a control breaks the lookup in
    /// setCaratteristicheTecniche and resetTextLabelCaratteristicheTecniche.
    /// </summary>
    public class XtraReport_CT : DevExpress.XtraReports.UI.XtraReport
    {
        #region VARIABLES

        /// <summary>
        /// Report template that supplies FontModel, the font family applied to every slot label,
        /// and ColorIconSP, the colour name that chooses the icon set. It is read on every print
        /// pass.
        /// </summary>
        private TemplateReport _tr;
        /// <summary>
        /// Series template that supplies StampaRC, which sets the header layout, and
        /// CaratteristicheTecniche, the keyed collection of characteristic descriptions whose keys
        /// decide which slot gets which characteristic.
        /// </summary>
        private TemplateReportSerie _trs;

        /// <summary>
        /// Empty band. Only ReportHeader carries controls, so all of the content shown comes from
        /// the header.
        /// </summary>
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        /// <summary>
        /// Holds every slot control. Its height and page break are changed at print time from
        /// StampaRC, and its Controls collection is scanned by name on every pass.
        /// </summary>
        private ReportHeaderBand ReportHeader;
        /// <summary>
        /// Boolean report parameter, hidden, with a default value of "False". It is public so code
        /// outside the class can set it.
        /// </summary>
        public Parameter Stampa_CT;
        /// <summary>
        /// One icon picture box per slot, numbered 1 to 9. Its Image is chosen from the
        /// characteristic placed in that slot and the template colour.
        /// </summary>
        private XRPictureBox xrPictureBox_CT1;
        private XRPictureBox xrPictureBox_CT2;
        private XRPictureBox xrPictureBox_CT9;
        private XRPictureBox xrPictureBox_CT8;
        private XRPictureBox xrPictureBox_CT7;
        private XRPictureBox xrPictureBox_CT5;
        private XRPictureBox xrPictureBox_CT6;
        private XRPictureBox xrPictureBox_CT4;
        private XRPictureBox xrPictureBox_CT3;
        /// <summary>
        /// Title labels for slots 1 to 9. Each one gets the upper-cased translated name of the
        /// characteristic placed in it and is rendered in bold.
        /// </summary>
        private XRLabel xrLabel_CT8;
        private XRLabel xrLabel_CT6;
        private XRLabel xrLabel_CT4;
        private XRLabel xrLabel_CT9;
        private XRLabel xrLabel_CT7;
        private XRLabel xrLabel_CT5;
        private XRLabel xrLabel_CT3;
        private XRLabel xrLabel_CT2;
        private XRLabel xrLabel_CT1;
        /// <summary>
        /// Description labels for slots 1 to 9. Each one gets the template's text for the
        /// characteristic, is rendered in regular style and is made visible when filled.
        /// </summary>
        private XRLabel xrLabel_CT1_DESC;
        private XRLabel xrLabel_CT9_DESC;
        private XRLabel xrLabel_CT8_DESC;
        private XRLabel xrLabel_CT7_DESC;
        private XRLabel xrLabel_CT6_DESC;
        private XRLabel xrLabel_CT5_DESC;
        private XRLabel xrLabel_CT4_DESC;
        private XRLabel xrLabel_CT3_DESC;
        private XRLabel xrLabel_CT2_DESC;
        /// <summary>
        /// Designer component container. Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Either template may be passed as null: the print handler guards the header layout on
        /// _trs and the slot filling on _tr. Nothing is read from the templates here, so changes
        /// made to them before printing are picked up.
        /// </summary>
        public XtraReport_CT(TemplateReportSerie trs, TemplateReport tr)
        {
            // Must run before the fields are used, because it creates every band and control that
            // the print handler later looks up and changes.
            InitializeComponent();
            _trs = trs;
            _tr = tr;
        }

        #endregion

        #region FUNCTION

        /// <summary>
        /// Runs on each BeforePrint. The order matters: fonts first, then every slot text is
        /// cleared, then the header is sized, then the slots are filled. A slot that gets no
        /// characteristic on this pass therefore prints with empty texts rather than text left from
        /// an earlier pass.
        /// </summary>
        private void XtraReport_CT_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                // Applies _tr.FontModel to all eighteen labels. It runs before the null checks
                // below, so a null _tr only causes an exception inside setAllFont, which that
                // method logs itself.
                setAllFont();
                // Clears titles and descriptions only. Picture images and the Visible flag set on
                // descriptions by an earlier pass are not touched here.
                resetTextLabelCaratteristicheTecniche();
                if (_trs != null)
                {
                    // StampaRC true gives the header its full height and forces a new page after
                    // it. False collapses the header to zero height with no break, which hides the
                    // slots.
                    if (_trs.StampaRC)
                    {
                        this.ReportHeader.PageBreak = PageBreak.AfterBand;
                        // Height is given in the report's measurement units, which the designer
                        // resources set.
                        this.ReportHeader.HeightF = 2250;
                    }
                    else
                    {
                        this.ReportHeader.PageBreak = PageBreak.None;
                        // A zero height together with no page break lets the following bands start
                        // at the top of the first page.
                        this.ReportHeader.HeightF = 0;
                    }
                }
                // The slots are filled only when the report template is present, because icon
                // selection inside setCaratteristicheTecniche reads _tr.ColorIconSP.
                if (_tr != null)
                {
                    if (_trs.CaratteristicheTecniche != null)
                    {
                        // Slot counter. It becomes the "_CT" suffix that picks the controls, so
                        // the first key goes to slot 1, the second to slot 2, and so on.
                        int count = 0;
                        foreach (String index in _trs.CaratteristicheTecniche.Keys)
                        {
                            // Increments for every key, matched or not. With keys MATERIALI, X and
                            // ESTETICA, slot 1 gets MATERIALI, slot 2 stays blank after the reset,
                            // and slot 3 gets ESTETICA. A tenth or later key yields a suffix that
                            // no control has, so it changes nothing.
                            count += 1;
                            // Key names are compared with the enum member names after both are
                            // upper-cased, so "materiali" and "Materiali" map to the same
                            // characteristic. A key that equals none of the nine names skips every
                            // branch.
                            if (index.ToUpper().Equals(TemplateReportSerie.CARATTERISTICHE_TECNICHE.MATERIALI.ToString().ToUpper()))
                            {
                                // The stored value passes through ConnectDB.NZ with "" as the
                                // second argument and is then turned into a string. That string
                                // becomes the description text of the slot.
                                setCaratteristicheTecniche(count.ToString(), TemplateReportSerie.CARATTERISTICHE_TECNICHE.MATERIALI, ConnectDB.NZ(_trs.CaratteristicheTecniche[index], "").ToString());
                            }
                            else if (index.ToUpper().Equals(TemplateReportSerie.CARATTERISTICHE_TECNICHE.ESTETICA.ToString().ToUpper()))
                            {
                                setCaratteristicheTecniche(count.ToString(), TemplateReportSerie.CARATTERISTICHE_TECNICHE.ESTETICA, ConnectDB.NZ(_trs.CaratteristicheTecniche[index], "").ToString());
                            }
                            else if (index.ToUpper().Equals(TemplateReportSerie.CARATTERISTICHE_TECNICHE.NORMATIVE.ToString().ToUpper()))
                            {
                                setCaratteristicheTecniche(count.ToString(), TemplateReportSerie.CARATTERISTICHE_TECNICHE.NORMATIVE, ConnectDB.NZ(_trs.CaratteristicheTecniche[index], "").ToString());
                            }
                            else if (index.ToUpper().Equals(TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO.ToString().ToUpper()))
                            {
                                setCaratteristicheTecniche(count.ToString(), TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO, ConnectDB.NZ(_trs.CaratteristicheTecniche[index], "").ToString());
                            }
                            else if (index.ToUpper().Equals(TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO.ToString().ToUpper()))
                            {
                                setCaratteristicheTecniche(count.ToString(), TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO, ConnectDB.NZ(_trs.CaratteristicheTecniche[index], "").ToString());
                            }
                            else if (index.ToUpper().Equals(TemplateReportSerie.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA.ToString().ToUpper()))
                            {
                                setCaratteristicheTecniche(count.ToString(), TemplateReportSerie.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA, ConnectDB.NZ(_trs.CaratteristicheTecniche[index], "").ToString());
                            }
                            else if (index.ToUpper().Equals(TemplateReportSerie.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO.ToString().ToUpper()))
                            {
                                setCaratteristicheTecniche(count.ToString(), TemplateReportSerie.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO, ConnectDB.NZ(_trs.CaratteristicheTecniche[index], "").ToString());
                            }
                            else if (index.ToUpper().Equals(TemplateReportSerie.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA.ToString().ToUpper()))
                            {
                                setCaratteristicheTecniche(count.ToString(), TemplateReportSerie.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA, ConnectDB.NZ(_trs.CaratteristicheTecniche[index], "").ToString());
                            }
                            else if (index.ToUpper().Equals(TemplateReportSerie.CARATTERISTICHE_TECNICHE.SICUREZZA.ToString().ToUpper()))
                            {
                                // Last of the nine recognised names. The branches differ only in
                                // the enum value passed, so adding a characteristic needs a new
                                // branch here, a case in getTraduzioneCaratteristicheTecniche and
                                // a case in every colour block.
                                setCaratteristicheTecniche(count.ToString(), TemplateReportSerie.CARATTERISTICHE_TECNICHE.SICUREZZA, ConnectDB.NZ(_trs.CaratteristicheTecniche[index], "").ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole pass. Slots filled before the failure keep their
                // new values, and later keys are skipped.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Fills slot i with characteristic CT. The title gets the upper-cased translation, the
        /// description gets descrizione and is made visible, and the picture box gets the icon for
        /// CT in the colour named by _tr.ColorIconSP. The parameter i is the slot number as a
        /// string, for example "3".
        /// </summary>
        private void setCaratteristicheTecniche(string i, TemplateReportSerie.CARATTERISTICHE_TECNICHE CT, string descrizione)
        {
            try
            {
                // With no controls in the header there is nothing to match, and the loop is
                // skipped.
                if (this.ReportHeader.Controls.Count > 0)
                {
                    // Controls are visited in the order they were added in InitializeComponent:
                    // descriptions, then titles, then picture boxes. Both labels of a slot are
                    // therefore set before its icon is looked up.
                    foreach (XRControl item in this.ReportHeader.Controls)
                    {
                        // The test is an exact type match, so a control of a class derived from
                        // XRLabel would not be filled.
                        if (item.GetType().Equals(typeof(DevExpress.XtraReports.UI.XRLabel)))
                        {
                            // For i = "1", "xrLabel_CT1" ends with "_CT1" but "xrLabel_CT1_DESC"
                            // does not. The title test and the description test therefore never
                            // hit the same label.
                            if (item.Name.EndsWith("_CT" + i))
                            {
                                ((XRLabel)item).Text = getTraduzioneCaratteristicheTecniche(CT).ToUpper();
                            }
                            // Showing the description here is what makes a filled slot appear. An
                            // empty descrizione still turns Visible on.
                            if (item.Name.EndsWith("_CT" + i + "_DESC"))
                            {
                                ((XRLabel)item).Text = descrizione;
                                ((XRLabel)item).Visible = true;
                            }
                        }
                        else if (item.GetType().Equals(typeof(DevExpress.XtraReports.UI.XRPictureBox)))
                        {
                            // The same "_CT" plus i suffix rule picks the slot's single picture
                            // box.
                            if (item.Name.EndsWith("_CT" + i))
                            {
                                // The colour name is upper-cased before matching, so the template
                                // value is compared without regard to case. A name that matches no
                                // case leaves the picture box's current Image in place, and a null
                                // ColorIconSP throws into the catch below.
                                switch (_tr.ColorIconSP.ToUpper())
                                {
                                    // The "ARANCIO" case loads icons with the COLORE_CT.GIALLO
                                    // constant, so orange templates get the GIALLO icon set.
                                    case "ARANCIO":
                                        // Translates the template's enum member into the member of
                                        // the same name in RestoreRisorseEsterne's enum. The two
                                        // enums are separate types, so each member is mapped by
                                        // hand.
                                        switch (CT)
                                        {
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.MATERIALI:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.MATERIALI, RestoreRisorseEsterne.COLORE_CT.GIALLO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ESTETICA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ESTETICA, RestoreRisorseEsterne.COLORE_CT.GIALLO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.NORMATIVE:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.NORMATIVE, RestoreRisorseEsterne.COLORE_CT.GIALLO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO, RestoreRisorseEsterne.COLORE_CT.GIALLO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO, RestoreRisorseEsterne.COLORE_CT.GIALLO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA, RestoreRisorseEsterne.COLORE_CT.GIALLO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO, RestoreRisorseEsterne.COLORE_CT.GIALLO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA, RestoreRisorseEsterne.COLORE_CT.GIALLO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.SICUREZZA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.SICUREZZA, RestoreRisorseEsterne.COLORE_CT.GIALLO);
                                                break;
                                        }
                                        break;
                                    // The colour blocks from here on pass the COLORE_CT constant
                                    // whose name equals the case label, except the "MIVEMEX" block
                                    // described below.
                                    case "AZZURRO":
                                        switch (CT)
                                        {
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.MATERIALI:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.MATERIALI, RestoreRisorseEsterne.COLORE_CT.AZZURRO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ESTETICA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ESTETICA, RestoreRisorseEsterne.COLORE_CT.AZZURRO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.NORMATIVE:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.NORMATIVE, RestoreRisorseEsterne.COLORE_CT.AZZURRO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO, RestoreRisorseEsterne.COLORE_CT.AZZURRO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO, RestoreRisorseEsterne.COLORE_CT.AZZURRO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA, RestoreRisorseEsterne.COLORE_CT.AZZURRO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO, RestoreRisorseEsterne.COLORE_CT.AZZURRO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA, RestoreRisorseEsterne.COLORE_CT.AZZURRO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.SICUREZZA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.SICUREZZA, RestoreRisorseEsterne.COLORE_CT.AZZURRO);
                                                break;
                                        }
                                        break;
                                    case "GRIGIO":
                                        switch (CT)
                                        {
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.MATERIALI:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.MATERIALI, RestoreRisorseEsterne.COLORE_CT.GRIGIO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ESTETICA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ESTETICA, RestoreRisorseEsterne.COLORE_CT.GRIGIO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.NORMATIVE:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.NORMATIVE, RestoreRisorseEsterne.COLORE_CT.GRIGIO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO, RestoreRisorseEsterne.COLORE_CT.GRIGIO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO, RestoreRisorseEsterne.COLORE_CT.GRIGIO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA, RestoreRisorseEsterne.COLORE_CT.GRIGIO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO, RestoreRisorseEsterne.COLORE_CT.GRIGIO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA, RestoreRisorseEsterne.COLORE_CT.GRIGIO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.SICUREZZA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.SICUREZZA, RestoreRisorseEsterne.COLORE_CT.GRIGIO);
                                                break;
                                        }
                                        break;
                                    case "NERO":
                                        switch (CT)
                                        {
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.MATERIALI:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.MATERIALI, RestoreRisorseEsterne.COLORE_CT.NERO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ESTETICA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ESTETICA, RestoreRisorseEsterne.COLORE_CT.NERO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.NORMATIVE:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.NORMATIVE, RestoreRisorseEsterne.COLORE_CT.NERO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO, RestoreRisorseEsterne.COLORE_CT.NERO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO, RestoreRisorseEsterne.COLORE_CT.NERO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA, RestoreRisorseEsterne.COLORE_CT.NERO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO, RestoreRisorseEsterne.COLORE_CT.NERO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA, RestoreRisorseEsterne.COLORE_CT.NERO);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.SICUREZZA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.SICUREZZA, RestoreRisorseEsterne.COLORE_CT.NERO);
                                                break;
                                        }
                                        break;
                                    case "VERDE":
                                        switch (CT)
                                        {
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.MATERIALI:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.MATERIALI, RestoreRisorseEsterne.COLORE_CT.VERDE);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ESTETICA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ESTETICA, RestoreRisorseEsterne.COLORE_CT.VERDE);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.NORMATIVE:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.NORMATIVE, RestoreRisorseEsterne.COLORE_CT.VERDE);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO, RestoreRisorseEsterne.COLORE_CT.VERDE);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO, RestoreRisorseEsterne.COLORE_CT.VERDE);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA, RestoreRisorseEsterne.COLORE_CT.VERDE);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO, RestoreRisorseEsterne.COLORE_CT.VERDE);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA, RestoreRisorseEsterne.COLORE_CT.VERDE);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.SICUREZZA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.SICUREZZA, RestoreRisorseEsterne.COLORE_CT.VERDE);
                                                break;
                                        }
                                        break;
                                    case "VIOLA":
                                        switch (CT)
                                        {
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.MATERIALI:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.MATERIALI, RestoreRisorseEsterne.COLORE_CT.VIOLA);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ESTETICA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ESTETICA, RestoreRisorseEsterne.COLORE_CT.VIOLA);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.NORMATIVE:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.NORMATIVE, RestoreRisorseEsterne.COLORE_CT.VIOLA);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO, RestoreRisorseEsterne.COLORE_CT.VIOLA);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO, RestoreRisorseEsterne.COLORE_CT.VIOLA);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA, RestoreRisorseEsterne.COLORE_CT.VIOLA);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO, RestoreRisorseEsterne.COLORE_CT.VIOLA);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA, RestoreRisorseEsterne.COLORE_CT.VIOLA);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.SICUREZZA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.SICUREZZA, RestoreRisorseEsterne.COLORE_CT.VIOLA);
                                                break;
                                        }
                                        break;
                                    // This case label is written "MIVEMEX" and loads the JALLENIX
                                    // colour constant. The template value must be spelled the way
                                    // the label is written.
                                    case "MIVEMEX":
                                        switch (CT)
                                        {
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.MATERIALI:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.MATERIALI, RestoreRisorseEsterne.COLORE_CT.JALLENIX);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ESTETICA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ESTETICA, RestoreRisorseEsterne.COLORE_CT.JALLENIX);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.NORMATIVE:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.NORMATIVE, RestoreRisorseEsterne.COLORE_CT.JALLENIX);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO, RestoreRisorseEsterne.COLORE_CT.JALLENIX);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO, RestoreRisorseEsterne.COLORE_CT.JALLENIX);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA, RestoreRisorseEsterne.COLORE_CT.JALLENIX);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO, RestoreRisorseEsterne.COLORE_CT.JALLENIX);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA, RestoreRisorseEsterne.COLORE_CT.JALLENIX);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.SICUREZZA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.SICUREZZA, RestoreRisorseEsterne.COLORE_CT.JALLENIX);
                                                break;
                                        }
                                        break;
                                    // A template colour of "PERSONAL" asks for the PERSONAL icon
                                    // set for all nine characteristics.
                                    case "PERSONAL":
                                        switch (CT)
                                        {
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.MATERIALI:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.MATERIALI, RestoreRisorseEsterne.COLORE_CT.PERSONAL);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ESTETICA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ESTETICA, RestoreRisorseEsterne.COLORE_CT.PERSONAL);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.NORMATIVE:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.NORMATIVE, RestoreRisorseEsterne.COLORE_CT.PERSONAL);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO, RestoreRisorseEsterne.COLORE_CT.PERSONAL);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO, RestoreRisorseEsterne.COLORE_CT.PERSONAL);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA, RestoreRisorseEsterne.COLORE_CT.PERSONAL);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO, RestoreRisorseEsterne.COLORE_CT.PERSONAL);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA, RestoreRisorseEsterne.COLORE_CT.PERSONAL);
                                                break;
                                            case TemplateReportSerie.CARATTERISTICHE_TECNICHE.SICUREZZA:
                                                ((XRPictureBox)item).Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnica(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE.SICUREZZA, RestoreRisorseEsterne.COLORE_CT.PERSONAL);
                                                break;
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and the rest of this slot's controls are skipped. Labels
                // already set in this call keep their new text.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Blanks the title and description text of every slot before a new fill, so slots that
        /// receive no key print empty.
        /// </summary>
        private void resetTextLabelCaratteristicheTecniche()
        {
            try
            {
                // Skips the scan when the header has no controls.
                if (this.ReportHeader.Controls.Count > 0)
                {
                    // Runs slot numbers 1 to 10, and the header has controls for 1 to 9 only. Pass
                    // 10 matches no name and changes nothing.
                    for (int i = 1; i <= 10; i++)
                    {
                        // The whole control list is scanned once per slot number, which is ten
                        // scans of the 27 controls.
                        foreach (XRControl item in this.ReportHeader.Controls)
                        {
                            if (item.GetType().Equals(typeof(DevExpress.XtraReports.UI.XRLabel)))
                            {
                                // For i = 1 this clears "xrLabel_CT1". The picture box
                                // "xrPictureBox_CT1" also ends with "_CT1" but is filtered out by
                                // the label type test above.
                                if (item.Name.EndsWith("_CT" + i))
                                {
                                    ((XRLabel)item).Text = "";
                                }
                                // Only Text is cleared here. Visible stays as the last fill or the
                                // designer left it.
                                if (item.Name.EndsWith("_CT" + i + "_DESC"))
                                {
                                    ((XRLabel)item).Text = "";
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs and stops the reset. Slots not yet reached keep their earlier text.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Maps a characteristic to its translated display name through LanguageTranslate, with one
        /// resource key per member. The result is upper-cased by the caller.
        /// </summary>
        private string getTraduzioneCaratteristicheTecniche(TemplateReportSerie.CARATTERISTICHE_TECNICHE CT)
        {
            // Stays "" when CT matches no case or the lookup throws, since the catch below is
            // empty. In that case the title label gets an empty caption.
            string traduzione = "";
            try
            {
                switch (CT)
                {
                    case TemplateReportSerie.CARATTERISTICHE_TECNICHE.MATERIALI:
                        // Each resource key is "ID_" followed by the enum member name. A new
                        // characteristic needs its key added to the translation source as well.
                        traduzione = LanguageTranslate.LanguageMessage("ID_MATERIALI");
                        break;
                    case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ESTETICA:
                        traduzione = LanguageTranslate.LanguageMessage("ID_ESTETICA");
                        break;
                    case TemplateReportSerie.CARATTERISTICHE_TECNICHE.NORMATIVE:
                        traduzione = LanguageTranslate.LanguageMessage("ID_NORMATIVE");
                        break;
                    case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_TERMICO:
                        traduzione = LanguageTranslate.LanguageMessage("ID_ISOLAMENTO_TERMICO");
                        break;
                    case TemplateReportSerie.CARATTERISTICHE_TECNICHE.ISOLAMENTO_ACUSTICO:
                        traduzione = LanguageTranslate.LanguageMessage("ID_ISOLAMENTO_ACUSTICO");
                        break;
                    case TemplateReportSerie.CARATTERISTICHE_TECNICHE.PERMEABILITA_ARIA:
                        traduzione = LanguageTranslate.LanguageMessage("ID_PERMEABILITA_ARIA");
                        break;
                    case TemplateReportSerie.CARATTERISTICHE_TECNICHE.RESISTENZA_VENTO:
                        traduzione = LanguageTranslate.LanguageMessage("ID_RESISTENZA_VENTO");
                        break;
                    case TemplateReportSerie.CARATTERISTICHE_TECNICHE.TENUTA_ACQUA:
                        traduzione = LanguageTranslate.LanguageMessage("ID_TENUTA_ACQUA");
                        break;
                    case TemplateReportSerie.CARATTERISTICHE_TECNICHE.SICUREZZA:
                        traduzione = LanguageTranslate.LanguageMessage("ID_SICUREZZA");
                        break;
                }
            }
            catch (Exception)
            {
            }
            // The result is never null when it comes from this method's own default, but the value
            // taken from LanguageMessage is passed back as it is.
            return traduzione;
        }

        /// <summary>
        /// Rebuilds the font of every slot label with _tr.FontModel as the family, keeping each
        /// label's current size. Titles get bold and descriptions get regular style.
        /// </summary>
        private void setAllFont()
        {
            try
            {
                // A new Font object is assigned on each print pass. The size comes from the
                // label's existing font, so the designer's sizes carry over.
                xrLabel_CT1.Font = new Font(_tr.FontModel, xrLabel_CT1.Font.Size, FontStyle.Bold);

                xrLabel_CT2.Font = new Font(_tr.FontModel, xrLabel_CT2.Font.Size, FontStyle.Bold);

                xrLabel_CT3.Font = new Font(_tr.FontModel, xrLabel_CT3.Font.Size, FontStyle.Bold);

                xrLabel_CT4.Font = new Font(_tr.FontModel, xrLabel_CT4.Font.Size, FontStyle.Bold);

                xrLabel_CT5.Font = new Font(_tr.FontModel, xrLabel_CT5.Font.Size, FontStyle.Bold);

                xrLabel_CT6.Font = new Font(_tr.FontModel, xrLabel_CT6.Font.Size, FontStyle.Bold);

                xrLabel_CT7.Font = new Font(_tr.FontModel, xrLabel_CT7.Font.Size, FontStyle.Bold);

                xrLabel_CT8.Font = new Font(_tr.FontModel, xrLabel_CT8.Font.Size, FontStyle.Bold);

                xrLabel_CT9.Font = new Font(_tr.FontModel, xrLabel_CT9.Font.Size, FontStyle.Bold);

                // Description labels share the family but use FontStyle.Regular to set them apart
                // from the bold titles.
                xrLabel_CT1_DESC.Font = new Font(_tr.FontModel, xrLabel_CT1_DESC.Font.Size, FontStyle.Regular);

                xrLabel_CT2_DESC.Font = new Font(_tr.FontModel, xrLabel_CT2_DESC.Font.Size, FontStyle.Regular);

                xrLabel_CT3_DESC.Font = new Font(_tr.FontModel, xrLabel_CT3_DESC.Font.Size, FontStyle.Regular);

                xrLabel_CT4_DESC.Font = new Font(_tr.FontModel, xrLabel_CT4_DESC.Font.Size, FontStyle.Regular);

                xrLabel_CT5_DESC.Font = new Font(_tr.FontModel, xrLabel_CT5_DESC.Font.Size, FontStyle.Regular);

                xrLabel_CT6_DESC.Font = new Font(_tr.FontModel, xrLabel_CT6_DESC.Font.Size, FontStyle.Regular);

                xrLabel_CT7_DESC.Font = new Font(_tr.FontModel, xrLabel_CT7_DESC.Font.Size, FontStyle.Regular);

                xrLabel_CT8_DESC.Font = new Font(_tr.FontModel, xrLabel_CT8_DESC.Font.Size, FontStyle.Regular);

                xrLabel_CT9_DESC.Font = new Font(_tr.FontModel, xrLabel_CT9_DESC.Font.Size, FontStyle.Regular);
            }
            catch (Exception ex)
            {
                // If a label fails, for example because _tr is null, the labels after it keep
                // their previous font.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        #endregion

        #region DESIGNER

        /// <summary>
        /// Releases the designer container when disposing managed resources, then lets the base
        /// report release the bands and controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shared setup for every slot label. Position, size and text are loaded from the class
        /// resources keyed by name, so the name string must match the resource keys.
        /// </summary>
        private void setupLabel(System.ComponentModel.ComponentResourceManager resources, XRLabel label, string name)
        {
            resources.ApplyResources(label, name);
            label.Name = name;
            // Padding of 5 on left and right and 0 on top and bottom, measured at 254 dots per
            // inch.
            label.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
            // Turning off style priority for font and alignment makes the label's own settings win
            // over any report style. setAllFont's font therefore takes effect.
            label.StylePriority.UseFont = false;
            label.StylePriority.UseTextAlignment = false;
        }

        /// <summary>
        /// Shared setup for every slot icon. Resources are applied by name, borders are removed,
        /// and the image is scaled to fit.
        /// </summary>
        private void setupPictureBox(System.ComponentModel.ComponentResourceManager resources, XRPictureBox pictureBox, string name)
        {
            resources.ApplyResources(pictureBox, name);
            pictureBox.Borders = BorderSide.None;
            pictureBox.Name = name;
            // ZoomImage scales an icon to fit the box while keeping its proportions.
            pictureBox.Sizing = ImageSizeMode.ZoomImage;
            pictureBox.StylePriority.UseBackColor = false;
            pictureBox.StylePriority.UseBorders = false;
        }

        /// <summary>
        /// Designer setup. It creates the four bands, the eighteen labels, the nine picture boxes
        /// and the hidden Boolean parameter, and adds all controls to ReportHeader in the order
        /// that setCaratteristicheTecniche later iterates. It loads layout from resources, marks
        /// the header KeepTogether, registers the bands and the parameter, and hooks
        /// XtraReport_CT_BeforePrint. BeginInit and EndInit bracket the whole setup so the report
        /// applies the settings as one batch.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraReport_CT));
            this.Detail = new DetailBand();
            this.TopMargin = new TopMarginBand();
            this.BottomMargin = new BottomMarginBand();
            this.ReportHeader = new ReportHeaderBand();
            this.xrLabel_CT9_DESC = new XRLabel();
            this.xrLabel_CT8_DESC = new XRLabel();
            this.xrLabel_CT7_DESC = new XRLabel();
            this.xrLabel_CT6_DESC = new XRLabel();
            this.xrLabel_CT5_DESC = new XRLabel();
            this.xrLabel_CT4_DESC = new XRLabel();
            this.xrLabel_CT3_DESC = new XRLabel();
            this.xrLabel_CT2_DESC = new XRLabel();
            this.xrLabel_CT1_DESC = new XRLabel();
            this.xrLabel_CT8 = new XRLabel();
            this.xrLabel_CT6 = new XRLabel();
            this.xrLabel_CT4 = new XRLabel();
            this.xrLabel_CT9 = new XRLabel();
            this.xrLabel_CT7 = new XRLabel();
            this.xrLabel_CT5 = new XRLabel();
            this.xrLabel_CT3 = new XRLabel();
            this.xrLabel_CT2 = new XRLabel();
            this.xrLabel_CT1 = new XRLabel();
            this.xrPictureBox_CT9 = new XRPictureBox();
            this.xrPictureBox_CT8 = new XRPictureBox();
            this.xrPictureBox_CT7 = new XRPictureBox();
            this.xrPictureBox_CT5 = new XRPictureBox();
            this.xrPictureBox_CT6 = new XRPictureBox();
            this.xrPictureBox_CT4 = new XRPictureBox();
            this.xrPictureBox_CT3 = new XRPictureBox();
            this.xrPictureBox_CT2 = new XRPictureBox();
            this.xrPictureBox_CT1 = new XRPictureBox();
            this.Stampa_CT = new Parameter();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

            resources.ApplyResources(this.Detail, "Detail");
            this.Detail.Name = "Detail";
            this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 254F);

            resources.ApplyResources(this.TopMargin, "TopMargin");
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 254F);

            resources.ApplyResources(this.BottomMargin, "BottomMargin");
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 254F);

            this.ReportHeader.Controls.AddRange(new XRControl[] {
                this.xrLabel_CT9_DESC,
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
                this.xrPictureBox_CT1});
            resources.ApplyResources(this.ReportHeader, "ReportHeader");
            this.ReportHeader.KeepTogether = true;
            this.ReportHeader.Name = "ReportHeader";

            setupLabel(resources, this.xrLabel_CT9_DESC, "xrLabel_CT9_DESC");
            setupLabel(resources, this.xrLabel_CT8_DESC, "xrLabel_CT8_DESC");
            setupLabel(resources, this.xrLabel_CT7_DESC, "xrLabel_CT7_DESC");
            setupLabel(resources, this.xrLabel_CT6_DESC, "xrLabel_CT6_DESC");
            setupLabel(resources, this.xrLabel_CT5_DESC, "xrLabel_CT5_DESC");
            setupLabel(resources, this.xrLabel_CT4_DESC, "xrLabel_CT4_DESC");
            setupLabel(resources, this.xrLabel_CT3_DESC, "xrLabel_CT3_DESC");
            setupLabel(resources, this.xrLabel_CT2_DESC, "xrLabel_CT2_DESC");
            setupLabel(resources, this.xrLabel_CT1_DESC, "xrLabel_CT1_DESC");
            setupLabel(resources, this.xrLabel_CT8, "xrLabel_CT8");
            setupLabel(resources, this.xrLabel_CT6, "xrLabel_CT6");
            setupLabel(resources, this.xrLabel_CT4, "xrLabel_CT4");
            setupLabel(resources, this.xrLabel_CT9, "xrLabel_CT9");
            setupLabel(resources, this.xrLabel_CT7, "xrLabel_CT7");
            setupLabel(resources, this.xrLabel_CT5, "xrLabel_CT5");
            setupLabel(resources, this.xrLabel_CT3, "xrLabel_CT3");
            setupLabel(resources, this.xrLabel_CT2, "xrLabel_CT2");
            setupLabel(resources, this.xrLabel_CT1, "xrLabel_CT1");

            setupPictureBox(resources, this.xrPictureBox_CT9, "xrPictureBox_CT9");
            setupPictureBox(resources, this.xrPictureBox_CT8, "xrPictureBox_CT8");
            setupPictureBox(resources, this.xrPictureBox_CT7, "xrPictureBox_CT7");
            setupPictureBox(resources, this.xrPictureBox_CT5, "xrPictureBox_CT5");
            setupPictureBox(resources, this.xrPictureBox_CT6, "xrPictureBox_CT6");
            setupPictureBox(resources, this.xrPictureBox_CT4, "xrPictureBox_CT4");
            setupPictureBox(resources, this.xrPictureBox_CT3, "xrPictureBox_CT3");
            setupPictureBox(resources, this.xrPictureBox_CT2, "xrPictureBox_CT2");
            setupPictureBox(resources, this.xrPictureBox_CT1, "xrPictureBox_CT1");

            resources.ApplyResources(this.Stampa_CT, "Stampa_CT");
            this.Stampa_CT.Name = "Stampa_CT";
            this.Stampa_CT.Type = typeof(bool);
            this.Stampa_CT.ValueInfo = "False";
            this.Stampa_CT.Visible = false;

            this.Bands.AddRange(new Band[] {
                this.Detail,
                this.TopMargin,
                this.BottomMargin,
                this.ReportHeader});
            resources.ApplyResources(this, "$this");
            this.Parameters.AddRange(new Parameter[] {
                this.Stampa_CT});
            this.Version = "13.2";
            this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.XtraReport_CT_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
