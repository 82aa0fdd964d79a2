/*
 * JobItemInfo turns one job item record into the values a report prints. The constructor copies
 * every field from a FPPro.JobItemData. Add* calls then collect per-item distinct lists of profile
 * series, treatments, fitting series and colours, panel and glass series, plus formatted
 * variables, and GetFiltered* methods join those lists into separator-delimited text. The Add*
 * calls must therefore come before the GetFiltered* reads, and IsExternalView only reflects the
 * variables once GetFilteredVar has run. Image members read a file path from the virtual
 * FullImage, or build DXF and bitmap paths from CurrentJob folders and the item number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;
using DorraLor.Core;

namespace DorraLor.FpReport.DataSources
{
    using FPPro = DorraLor.Core.FPPro;

    public class JobItemInfo : FPPro.JobItemData
    {
        #region Ctor/Private Fields
        public JobItemInfo()
        {
        }
        /// <summary>
        /// Copies each inherited field from the source record. The local accumulator lists are not
        /// filled from OPTList, LSTList and the other lists; they start empty and grow only through
        /// the Add* methods.
        /// </summary>
        public JobItemInfo(FPPro.JobItemData jobItData)
        {
            jobName = jobItData.jobName;
            jobDescription = jobItData.jobDescription;
            item = jobItData.item;
            label = jobItData.label;
            quantity = jobItData.quantity;
            length = jobItData.length;
            height = jobItData.height;
            description = jobItData.description;
            internalTreatment = jobItData.internalTreatment;
            externalTreatment = jobItData.externalTreatment;
            fitTreatment = jobItData.fitTreatment;
            panelTreatment = jobItData.panelTreatment;
            glassTreatment = jobItData.glassTreatment;
            cuttingTime = jobItData.cuttingTime;
            machiningTime = jobItData.machiningTime;
            mountingTime = jobItData.mountingTime;
            placingTime = jobItData.placingTime;
            CompositionTime = jobItData.CompositionTime;
            area = jobItData.area;
            note = jobItData.note;
            NameStr = jobItData.NameStr;
            Computed = jobItData.Computed;
            DesignTime = jobItData.DesignTime;
            Weight = jobItData.Weight;
            Perimeter = jobItData.Perimeter;
            Barrotillo = jobItData.Barrotillo;
            location = jobItData.location;
            OPTList = jobItData.OPTList;
            OPAList = jobItData.OPAList;
            LSTList = jobItData.LSTList;
            LSAList = jobItData.LSAList;
            GLSList = jobItData.GLSList;
            PANList = jobItData.PANList;
            FITList = jobItData.FITList;
            MACList = jobItData.MACList;
            VARList = jobItData.VARList;
        }
        /// <summary>
        /// Report barcode, built by the first AddLst/AddLstMac/AddLsaItemData call that sees a
        /// barcode: its first 8 characters plus "0000", e.g. "123456789012" gives "123456780000".
        /// </summary>
        private string _barCode = string.Empty;
        /// <summary>
        /// Static, so these comparison values are shared by every instance and read by the
        /// Find*Index predicates below.
        /// </summary>
        private static string classLstProf = string.Empty;
        private static string classLsaProf = string.Empty;
        private static string _fitCategory = string.Empty;

        /// <summary>
        /// Becomes true inside GetFilteredVar when a variable entry contains "$$EXT$$"; nothing in
        /// this class sets it back to false.
        /// </summary>
        private bool _isExternalView = false;

        /// <summary>
        /// Distinct-value accumulators. Each Add*Serie/Add*Color/AddProfileTreatment call appends a
        /// value only if List.IndexOf finds no equal string. The match is case-sensitive, so "S70"
        /// and "s70" are both kept, and insertion order is the order in the joined output.
        /// </summary>
        private List<string> _lstProfileSeries = new List<string>();
        private List<string> _lstProfilesTreatments = new List<string>();
        private List<string> _lstFittingsSeries = new List<string>();
        private List<string> _lstFittingsColors = new List<string>();
        private List<string> _lstPanelsSeries = new List<string>();

        /// <summary>
        /// Unlike the other lists, entries here are not de-duplicated; AddLstVar appends every
        /// call.
        /// </summary>
        private List<string> _lstVars = new List<string>();

        private List<string> _lstGlassesSeries = new List<string>();

        #endregion

        #region ReportProperties

        public string BarCode
        {
            get { return _barCode; }
            internal set { _barCode = value; }
        }
        public bool IsExternalView
        {
            get { return _isExternalView; }
        }
        /// <summary>
        /// The base class returns an empty path, so the image helpers below produce blank images
        /// unless a derived class overrides this with a real file path.
        /// </summary>
        public virtual string FullImage
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Returns a 1x1 blank bitmap when there is no path. Otherwise the file image is copied
        /// into a new Bitmap inside the using block, so the GDI+ handle that Image.FromFile keeps
        /// on the file is released and the caller owns an independent copy.
        /// </summary>
        public Image GetImage()
        {
            string path = FullImage;
            if (string.IsNullOrEmpty(path))
                return new Bitmap(1, 1);
            else
            {
                using (Image img = Image.FromFile(path))
                {
                    return new Bitmap(img);
                }
            }


        }
        /// <summary>
        /// Same as GetImage, but the copy is scaled to width x height; with no path, a blank bitmap
        /// of that size is returned instead.
        /// </summary>
        public Image GetImage(int width, int height)
        {
            string path = FullImage;
            if (string.IsNullOrEmpty(path))
                return new Bitmap(width, height);
            else
            {
                using (Image img = Image.FromFile(path))
                {
                    return new Bitmap(img, width, height);
                }
            }
        }
        /// <summary>
        /// Returns the file's raw bytes without decoding or re-encoding; with no path, a
        /// zero-length array.
        /// </summary>
        public byte[] GetImageStream()
        {
            string path = FullImage;
            if (string.IsNullOrEmpty(path))
                return new byte[0];
            else
                return File.ReadAllBytes(path);
        }
        /// <summary>
        /// Re-encodes the full-size image from GetImage in the requested format. With no path, that
        /// is the encoding of a 1x1 blank bitmap, not an empty array.
        /// </summary>
        public byte[] GetImageStream(ImageFormat format)
        {
            Image img = GetImage();
            MemoryStream imgStream = new MemoryStream();
            try
            {
                img.Save(imgStream, format);
            }
            finally
            {
                imgStream.Close();
            }
            // ToArray still works after the stream is closed, so the encoded bytes can be
            // returned here.
            return imgStream.ToArray();
        }
        /// <summary>
        /// Loads "&lt;item as 8 digits&gt;.bmp" from CurrentJob.FullTempPathBitmap, e.g. item 42
        /// gives "00000042.bmp", and returns a detached copy. A missing file throws from
        /// Image.FromFile, which this method does not catch.
        /// </summary>
        public Image GetBitmap()
        {
            using (Image img = Image.FromFile(Path.Combine(CurrentJob.FullTempPathBitmap, string.Format("{0:D8}{1}", item, ".bmp"))))
            {
                return new Bitmap(img);
            }
        }
        /// <summary>
        /// Renders a caller-named DXF file from CurrentJob.FullDxfPath into an 800x500 image, with
        /// no layer filter.
        /// </summary>
        public Image GetDxfSect(string SectionFile)
        {
            string dxfPath = Path.Combine(CurrentJob.FullDxfPath, SectionFile);
            BrareRel.DxfDocument dxf = new BrareRel.DxfDocument();
            return dxf.CreateImageFromFile(dxfPath, new Size(800, 500), true, false, false, 0, null);
        }
        /// <summary>
        /// Draws the item's profile file straight onto the caller's Graphics in the
        /// 0,0,width,height area. The file name is "_" plus the item as 3 digits plus ".prn", e.g.
        /// item 7 gives "_007.prn", and the whole path, folder included, is upper-cased. Any
        /// exception is logged and the method returns with nothing drawn.
        /// </summary>
        public void DrawDxfDirectly(Graphics graphics, int width, int height, string LayerFilters = null, double altezzaFont = 2, int lineWidth = 1)
        {
            try
            {
                string dxfPath = Path.Combine(CurrentJob.FullDxfPath, "_" + string.Format("{0:D3}{1}", item, ".prn"));
                dxfPath = dxfPath.ToUpper();
                BrareRel.DxfDocument dxf = new BrareRel.DxfDocument();
                dxf.DrawDXFProfileDirectly(graphics, 0, 0, width, height, dxfPath, true, false, false, 0, LayerFilters, altezzaFont, false, lineWidth, false);
            }
            catch (Exception ex)
            {
                Utilities.LogUtils.WriteLogException("DrawDxfDirectly - " + ex.Message);
            }
        }
        /// <summary>
        /// Renders the same "_NNN.prn" file as DrawDxfDirectly into a 1000x1000 image, optionally
        /// limited by LayerFilters. Here the path is not upper-cased.
        /// </summary>
        public Image GetDxf(string LayerFilters = null)
        {
            string dxfPath = Path.Combine(CurrentJob.FullDxfPath, "_" + string.Format("{0:D3}{1}", item, ".prn"));
            BrareRel.DxfDocument dxf = new BrareRel.DxfDocument();
            return dxf.CreateImageFromFile(dxfPath, new Size(1000, 1000), true, false, false, 0, LayerFilters);
        }
        /// <summary>
        /// Performs the same rendering as GetDxf but discards the resulting image.
        /// </summary>
        public void GetDxfDirectly(string LayerFilters = null)
        {
            string dxfPath = Path.Combine(CurrentJob.FullDxfPath, "_" + string.Format("{0:D3}{1}", item, ".prn"));
            BrareRel.DxfDocument dxf = new BrareRel.DxfDocument();
            dxf.CreateImageFromFile(dxfPath, new Size(1000, 1000), true, false, false, 0, LayerFilters);
        }
        public byte[] GetImageStream(int width, int height)
        {
            Image img = GetImage(width, height);
            MemoryStream imgStream = new MemoryStream();
            try
            {
                // The resized bitmap's own format has no encoder, so the bytes are written as PNG.
                img.Save(imgStream, ImageFormat.Png);
            }
            finally
            {
                imgStream.Close();
            }
            return imgStream.ToArray();
        }
        /// <summary>
        /// Scaled image encoded in the caller's format; the blank width x height bitmap is encoded
        /// when there is no path.
        /// </summary>
        public byte[] GetImageStream(ImageFormat format, int width, int height)
        {
            Image img = GetImage(width, height);
            MemoryStream imgStream = new MemoryStream();
            try
            {
                img.Save(imgStream, format);
            }
            finally
            {
                imgStream.Close();
            }
            return imgStream.ToArray();

        }

        /// <summary>
        /// Registers a bar-list item. The item's barCode falls back to its id, the report barcode
        /// is seeded from the first non-empty one, then the series and any non-blank trimmed
        /// external and internal treatment names are added.
        /// </summary>
        public void AddLst(FPPro.FPProItemData lstItemData)
        {
            try
            {
                if (string.IsNullOrEmpty(lstItemData.barCode))
                {
                    lstItemData.barCode = lstItemData.id; //mi arriva senza barcode
                }

                if (string.IsNullOrEmpty(_barCode))
                {
                    // Substring(0, 8) throws on a barcode shorter than 8 characters. The catch
                    // below then logs it, and the series and treatments of this item are not
                    // added.
                    if (!string.IsNullOrEmpty(lstItemData.barCode))
                        _barCode = lstItemData.barCode.Substring(0, 8) + "0000";
                }

                AddProfileSerie(lstItemData.series);
                // A null treatment name would throw on Trim and be logged, skipping the remaining
                // steps for this item.
                if (!string.IsNullOrEmpty(lstItemData.externalTreatment.name.Trim()))
                {
                    AddProfileTreatment(lstItemData.externalTreatment.name.Trim());
                }
                if (!string.IsNullOrEmpty(lstItemData.internalTreatment.name.Trim()))
                {
                    AddProfileTreatment(lstItemData.internalTreatment.name.Trim());
                }
            }
            catch (Exception ex)
            {
                Utilities.LogUtils.WriteLogException("AddLst - " + ex.Message);
            }
        }

        /// <summary>
        /// Like AddLst, but it neither reads nor sets any barcode, so option items never seed
        /// BarCode.
        /// </summary>
        public void AddOpt(FPPro.FPProItemData optItemData)
        {
            try
            {
                {
                    AddProfileSerie(optItemData.series);
                    if (!string.IsNullOrEmpty(optItemData.externalTreatment.name.Trim()))
                    {
                        AddProfileTreatment(optItemData.externalTreatment.name.Trim());
                    }
                    if (!string.IsNullOrEmpty(optItemData.internalTreatment.name.Trim()))
                    {
                        AddProfileTreatment(optItemData.internalTreatment.name.Trim());
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.LogUtils.WriteLogException("AddOpt - " + ex.Message);
            }
        }

        /// <summary>
        /// Same steps and barcode seeding as AddLst, logged under its own name.
        /// </summary>
        public void AddLstMac(FPPro.FPProItemData lstItemData)
        {
            try
            {
                if (string.IsNullOrEmpty(lstItemData.barCode))
                {
                    lstItemData.barCode = lstItemData.id; //mi arriva senza barcode
                }

                if (string.IsNullOrEmpty(_barCode))
                {
                    if (!string.IsNullOrEmpty(lstItemData.barCode))
                        _barCode = lstItemData.barCode.Substring(0, 8) + "0000";
                }

                AddProfileSerie(lstItemData.series);
                if (!string.IsNullOrEmpty(lstItemData.externalTreatment.name.Trim()))
                {
                    AddProfileTreatment(lstItemData.externalTreatment.name.Trim());
                }
                if (!string.IsNullOrEmpty(lstItemData.internalTreatment.name.Trim()))
                {
                    AddProfileTreatment(lstItemData.internalTreatment.name.Trim());
                }
            }
            catch (Exception ex)
            {
                Utilities.LogUtils.WriteLogException("AddLstMac - " + ex.Message);
            }
        }

        /// <summary>
        /// Predicate matching an item whose classType equals the shared static classLstProf.
        /// </summary>
        private static bool FindLstClassIndex(FPPro.FPProItemData lst)
        {
            if (lst.classType == classLstProf)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Compares classType against classLstProf, the same value FindLstClassIndex uses.
        /// </summary>
        private static bool FindOptClassIndex(FPPro.FPProItemData opt)
        {
            if (opt.classType == classLstProf)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Matches on the classe field, not on classType, against classLstProf.
        /// </summary>
        private static bool FindLstMacClassIndex(FPPro.FPProItemData lst)
        {
            if (lst.classe == classLstProf)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Matches classType against the separate static classLsaProf.
        /// </summary>
        private static bool FindLsaClassIndex(FPPro.FPProItemData lsa)
        {
            if (lsa.classType == classLsaProf)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Same steps as AddLst for accessory bar items; it can also seed BarCode if no earlier
        /// call did.
        /// </summary>
        public void AddLsaItemData(FPPro.FPProItemData lsaItemData)
        {
            try
            {
                if (string.IsNullOrEmpty(lsaItemData.barCode))
                {
                    lsaItemData.barCode = lsaItemData.id; //mi arriva senza barcode
                }

                if (string.IsNullOrEmpty(_barCode))
                {
                    if (!string.IsNullOrEmpty(lsaItemData.barCode))
                        _barCode = lsaItemData.barCode.Substring(0, 8) + "0000";
                }

                AddProfileSerie(lsaItemData.series);
                if (!string.IsNullOrEmpty(lsaItemData.externalTreatment.name.Trim()))
                {
                    AddProfileTreatment(lsaItemData.externalTreatment.name.Trim());
                }
                if (!string.IsNullOrEmpty(lsaItemData.internalTreatment.name.Trim()))
                {
                    AddProfileTreatment(lsaItemData.internalTreatment.name.Trim());
                }
            }
            catch (Exception ex)
            {
                Utilities.LogUtils.WriteLogException("AddLsaItemData - " + ex.Message);
            }
        }
        /// <summary>
        /// The only Add*Serie helper with its own try/catch; its siblings let exceptions reach
        /// their callers.
        /// </summary>
        public void AddProfileSerie(string serie)
        {
            try
            {
                int serieIdx = _lstProfileSeries.IndexOf(serie);
                if (serieIdx == -1)
                {
                    _lstProfileSeries.Add(serie);
                }
            }
            catch (Exception ex)
            {
                Utilities.LogUtils.WriteLogException("AddProfileSerie - " + ex.Message);
            }
        }
        public void AddPanelsSerie(string serie)
        {
            int serieIdx = _lstPanelsSeries.IndexOf(serie);
            if (serieIdx == -1)
            {
                _lstPanelsSeries.Add(serie);
            }
        }
        public void AddFittingSerie(string serie)
        {
            int serieIdx = _lstFittingsSeries.IndexOf(serie);
            if (serieIdx == -1)
            {
                _lstFittingsSeries.Add(serie);
            }
        }
        public void AddFittingColor(string color)
        {
            int colorIdx = _lstFittingsColors.IndexOf(color);
            if (colorIdx == -1)
            {
                _lstFittingsColors.Add(color);
            }
        }

        public void AddProfileTreatment(string treatment)
        {
            int treatmentIdx = _lstProfilesTreatments.IndexOf(treatment);
            if (treatmentIdx == -1)
            {
                _lstProfilesTreatments.Add(treatment);
            }
        }
        /// <summary>
        /// Adds the fitting's series and a combined colour label "color - description - name", e.g.
        /// "9010 - White - W". Two fittings with identical label text count once.
        /// </summary>
        public void AddFitting(FPPro.FPProItemData fitItemData)
        {
            try
            {
                {
                    AddFittingSerie(fitItemData.series);

                    // Any null treatment part concatenates as an empty string, e.g. " - White -
                    // W", so the label is still built.
                    string FitColor = fitItemData.treatment.color + " - " + fitItemData.treatment.description + " - " + fitItemData.treatment.name;

                    AddFittingColor(FitColor);
                }
            }
            catch (Exception ex)
            {
                Utilities.LogUtils.WriteLogException("AddFitting - " + ex.Message);
            }
        }

        /// <summary>
        /// Predicate matching a fitting whose category equals the shared static _fitCategory.
        /// </summary>
        private static bool FindFittCategoryIndex(FPPro.FPProItemData fit)
        {
            if (fit.category == _fitCategory)
                return true;
            else
                return false;
        }

        public void AddPanel(FPPro.FPProItemData panItemData)
        {
            try
            {
                AddPanelsSerie(panItemData.series);
            }
            catch (Exception ex)
            {
                Utilities.LogUtils.WriteLogException("AddPanel - " + ex.Message);
            }
        }
        /// <summary>
        /// Stores one variable as "name=value", or "description: name=value" when a description
        /// exists. A name with '@' is cut before it, e.g. "WIDTH@2" with value 1200 gives
        /// "WIDTH=1200".
        /// </summary>
        public void AddLstVar(FPPro.VarItemData varItemData)
        {
            try
            {
                {
                    string varName = varItemData.varName;
                    string vName = varName;

                    // t > 0 rather than >= 0, so a name starting with '@' is kept whole instead of
                    // becoming empty.
                    int t = varName.IndexOf("@");
                    if (t > 0)
                        vName = varName.Substring(0, t);

                    if (string.IsNullOrEmpty(varItemData.varDescription))
                    {
                        _lstVars.Add(vName + "=" + varItemData.varValue);
                    }
                    else
                    {
                        _lstVars.Add(varItemData.varDescription + ": " + vName + "=" + varItemData.varValue);

                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.LogUtils.WriteLogException("AddLstVar - " + ex.Message);
            }
        }
        /// <summary>
        /// Records only the glass series; per-glass codes and treatments are read later from
        /// CurrentJob.GLSItems by GetFilteredGlassesCode.
        /// </summary>
        public void AddGlass(FPPro.FPProItemData GlsItemData)
        {
            try
            {
                AddGlassSerie(GlsItemData.series);
            }
            catch (Exception ex)
            {
                Utilities.LogUtils.WriteLogException("AddGlass - " + ex.Message);
            }

        }
        public void AddGlassSerie(string serie)
        {
            int serieIdx = _lstGlassesSeries.IndexOf(serie);
            if (serieIdx == -1)
            {
                _lstGlassesSeries.Add(serie);
            }
        }


        /// <summary>
        /// Joins the series with the separator padded by spaces, e.g. ["A","B","C"] with '/' gives
        /// "A / B / C"; an empty list gives an empty string.
        /// </summary>
        public string GetFilteredProfileSeries(char sep)
        {
            string tmpString = string.Empty;
            if (_lstProfileSeries.Count > 0)
            {
                tmpString = _lstProfileSeries[0];
                for (int i = 1; i < _lstProfileSeries.Count; i++)
                {
                    tmpString = string.Format("{0} {1} {2}", tmpString, sep, _lstProfileSeries[i]);
                }
            }
            return tmpString;
        }
        public string GetFilteredProfileSeries()
        {
            return GetFilteredProfileSeries('/');
        }
        /// <summary>
        /// Same join over treatment names, in the order AddLst/AddOpt/AddLsaItemData first met
        /// them.
        /// </summary>
        public string GetFilteredProfileTreatements(char sep)
        {
            string tmpString = string.Empty;
            try
            {
                if (_lstProfilesTreatments.Count > 0)
                {
                    tmpString = _lstProfilesTreatments[0];
                    for (int i = 1; i < _lstProfilesTreatments.Count; i++)
                    {
                        tmpString = string.Format("{0} {1} {2}", tmpString, sep, _lstProfilesTreatments[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.LogUtils.WriteLogException("GetFilteredProfileTreatements - " + ex.Message);
            }
            return tmpString;
        }
        public string GetFilteredProfileTreatements()
        {
            return GetFilteredProfileTreatements('/');
        }
        public string GetFilteredFittingsSeries(char sep)
        {
            string tmpString = string.Empty;
            try
            {
                if (_lstFittingsSeries.Count > 0)
                {
                    tmpString = _lstFittingsSeries[0];
                    for (int i = 1; i < _lstFittingsSeries.Count; i++)
                    {
                        tmpString = string.Format("{0} {1} {2}", tmpString, sep, _lstFittingsSeries[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.LogUtils.WriteLogException("GetFilteredFittingsSeries - " + ex.Message);
            }
            return tmpString;
        }
        public string GetFilteredFittingsSeries()
        {
            return GetFilteredFittingsSeries('/');
        }
        /// <summary>
        /// Joins the colour labels built by AddFitting; each label already contains " - ", so '/'
        /// keeps the entries apart.
        /// </summary>
        public string GetFilteredFittingsColors(char sep)
        {
            string tmpString = string.Empty;
            try
            {
                if (_lstFittingsColors.Count > 0)
                {
                    tmpString = _lstFittingsColors[0];
                    for (int i = 1; i < _lstFittingsColors.Count; i++)
                    {
                        tmpString = string.Format("{0} {1} {2}", tmpString, sep, _lstFittingsColors[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.LogUtils.WriteLogException("GetFilteredFittingsColors - " + ex.Message);
            }
            return tmpString;
        }
        public string GetFilteredFittingsColors()
        {
            return GetFilteredFittingsColors('/');
        }
        public string GetFilteredPanelsSeries(char sep)
        {
            string tmpString = string.Empty;
            try
            {
                if (_lstPanelsSeries.Count > 0)
                {
                    tmpString = _lstPanelsSeries[0];
                    for (int i = 1; i < _lstPanelsSeries.Count; i++)
                    {
                        tmpString = string.Format("{0} {1} {2}", tmpString, sep, _lstPanelsSeries[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.LogUtils.WriteLogException("GetFilteredPanelsSeries - " + ex.Message);
            }
            return tmpString;
        }
        public string GetFilteredPanelsSeries()
        {
            return GetFilteredPanelsSeries('/');
        }

        /// <summary>
        /// Produces output only when CurrentJob.VARItems is non-empty, whatever this item
        /// collected; otherwise it returns an empty string and leaves IsExternalView unchanged.
        /// </summary>
        public string GetFilteredVar(char sep)
        {
            string tmpString = string.Empty;
            Dictionary<string, string> dict = new Dictionary<string, string>();
            if (CurrentJob.VARItems.Count > 0)
            {
                if (_lstVars.Count > 0)
                {
                    tmpString = string.Empty;
                    for (int i = 0; i < _lstVars.Count; i++)
                    {
                        // Entries containing the "$$EXT$$" marker are left out of the text and
                        // instead switch the item to external view.
                        if (!_lstVars[i].Contains("$$EXT$$"))
                        {
                            // The first kept entry starts the string, so a skipped marker entry at
                            // index 0 leaves no leading separator.
                            if (string.IsNullOrEmpty(tmpString))
                            {
                                tmpString = _lstVars[i];
                            }
                            else
                            {
                                tmpString = string.Format("{0} {1} {2}", tmpString, sep, _lstVars[i]);
                            }
                        }
                        else
                        {
                            _isExternalView = true;
                        }
                    }
                }

            }
            return tmpString;
        }
        /// <summary>
        /// Uses a space separator, so entries end up three spaces apart, e.g. "A=1   B=2".
        /// </summary>
        public string GetFilteredVars()
        {
            return GetFilteredVar(' ');
        }

        #region Glasses

        public string GetFilteredGlassesSeries(char sep)
        {
            string tmpString = string.Empty;
            if (_lstGlassesSeries.Count > 0)
            {
                tmpString = _lstGlassesSeries[0];
                for (int i = 1; i < _lstGlassesSeries.Count; i++)
                {
                    tmpString = string.Format("{0} {1} {2}", tmpString, sep, _lstGlassesSeries[i]);
                }
            }
            return tmpString;
        }

        /// <summary>
        /// Scans all of CurrentJob.GLSItems for rows whose item equals this item and appends
        /// "code(treatment) " per row, preferring the treatment description, then its name, then
        /// the bare code. Each piece ends with a space, e.g. "4T16(Low-E) 33.1 ".
        /// </summary>
        public string GetFilteredGlassesCode()
        {
            string tmpString = "";
            Dictionary<string, string> dict = new Dictionary<string, string>();
            for (int i = 0; i < CurrentJob.GLSItems.Count; i++)
            {
                try
                {
                    if (CurrentJob.GLSItems.ElementAt(i).item == this.item)
                    {
                        if (CurrentJob.GLSItems.ElementAt(i).treatment.description != "")
                        {
                            // The dictionary only detects repeats: a second row with the same
                            // code+treatment key throws ArgumentException on Add before tmpString
                            // is extended, so duplicates are left out of the output.
                            dict.Add(CurrentJob.GLSItems.ElementAt(i).code + CurrentJob.GLSItems.ElementAt(i).treatment.description.ToString(), CurrentJob.GLSItems.ElementAt(i).code + "(" + ((CurrentJob.GLSItems.ElementAt(i).treatment.description).ToString()) + ")" + " ");
                            tmpString = (tmpString + CurrentJob.GLSItems.ElementAt(i).code + "(" + (CurrentJob.GLSItems.ElementAt(i).treatment.description).ToString()) + ")" + " ";
                        }
                        else if (CurrentJob.GLSItems.ElementAt(i).treatment.name != "")
                        {
                            dict.Add(CurrentJob.GLSItems.ElementAt(i).code + CurrentJob.GLSItems.ElementAt(i).treatment.name.ToString(), CurrentJob.GLSItems.ElementAt(i).code + "(" + (CurrentJob.GLSItems.ElementAt(i).treatment.name).ToString() + ")" + " ");
                            tmpString = (tmpString + CurrentJob.GLSItems.ElementAt(i).code + "(" + (CurrentJob.GLSItems.ElementAt(i).treatment.name).ToString()) + ")" + " ";
                        }
                        else
                        {
                            dict.Add(CurrentJob.GLSItems.ElementAt(i).code, (CurrentJob.GLSItems.ElementAt(i).code));
                            tmpString = (tmpString + CurrentJob.GLSItems.ElementAt(i).code) + " ";
                        }

                    }
                }
                catch (ArgumentException)
                {
                    // Reached for each duplicate row; it prints a message and the loop moves on to
                    // the next row.
                    System.Console.WriteLine("An element with Key = \"txt\" already exists.");
                }
            }
            return tmpString;
        }
        /// <summary>
        /// Same scan, treatment preference and duplicate filtering as GetFilteredGlassesCode, over
        /// CurrentJob.PANItems.
        /// </summary>
        public string GetFilteredPanelsCode()
        {
            string tmpString = "";
            Dictionary<string, string> dict = new Dictionary<string, string>();
            for (int i = 0; i < CurrentJob.PANItems.Count; i++)
            {
                try
                {
                    if (CurrentJob.PANItems.ElementAt(i).item == this.item)
                    {
                        if (CurrentJob.PANItems.ElementAt(i).treatment.description != "")
                        {
                            dict.Add(CurrentJob.PANItems.ElementAt(i).code + CurrentJob.PANItems.ElementAt(i).treatment.description.ToString(), CurrentJob.PANItems.ElementAt(i).code + "(" + ((CurrentJob.PANItems.ElementAt(i).treatment.description).ToString()) + ")" + " ");
                            tmpString = (tmpString + CurrentJob.PANItems.ElementAt(i).code + "(" + (CurrentJob.PANItems.ElementAt(i).treatment.description).ToString()) + ")" + " ";
                        }
                        else if (CurrentJob.PANItems.ElementAt(i).treatment.name != "")
                        {
                            dict.Add(CurrentJob.PANItems.ElementAt(i).code + CurrentJob.PANItems.ElementAt(i).treatment.name.ToString(), CurrentJob.PANItems.ElementAt(i).code + "(" + (CurrentJob.PANItems.ElementAt(i).treatment.name).ToString() + ")" + " ");
                            tmpString = (tmpString + CurrentJob.PANItems.ElementAt(i).code + "(" + (CurrentJob.PANItems.ElementAt(i).treatment.name).ToString()) + ")" + " ";
                        }
                        else
                        {
                            dict.Add(CurrentJob.PANItems.ElementAt(i).code, (CurrentJob.PANItems.ElementAt(i).code));
                            tmpString = (tmpString + CurrentJob.PANItems.ElementAt(i).code) + " ";
                        }
                    }

                }
                catch (ArgumentException)
                {
                    System.Console.WriteLine("An element with Key = \"txt\" already exists.");
                }
            }
            return tmpString;
        }
        public string GetFilteredGlassesSeries()
        {
            return GetFilteredGlassesSeries('/');
        }
        /// <summary>
        /// Returns exactly what GetFilteredGlassesCode returns.
        /// </summary>
        public string GetFilteredGlassesCodeTreat()
        {
                return GetFilteredGlassesCode();
         }
        /// <summary>
        /// Returns exactly what GetFilteredPanelsCode returns.
        /// </summary>
        public string GetFilteredPanelsCodeTreat()
        {
            return GetFilteredPanelsCode();
        }

        #endregion

        #endregion

    }
}
