/*
 * Wraps one job item's data with two kinds of helpers: loaders that turn the item's picture,
 * bitmap or drawing files into images or byte arrays, and accumulators that gather the series,
 * treatments, colours and variables of the item's parts into lists and join them into display
 * strings. The GetFiltered methods only read what the Add methods have stored, so they return
 * empty strings until those Add methods have run. The first profile item with a usable bar code
 * also fixes BarCode. Glass and panel code strings are built another way, by scanning CurrentJob's
 * glass and panel collections for entries that carry this item's number. IsExternalView changes
 * only as a side effect of GetFilteredVar.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BrareRel;
using System.Drawing;
using DorraLor.Core.FPPro;
using System.Drawing.Imaging;
using FppLogManager;

namespace CalreRex
{
  /// <summary>
  /// Adds to JobItemData a bar code, an external-view flag and per-instance lists that the Add
  /// methods fill and the GetFiltered methods join.
  /// </summary>
  public class JobItemInfo : JobItemData
    {

        /// <summary>
        /// Starts false and turns true only when GetFilteredVar meets a stored variable containing
        /// "$$EXT$$". Nothing in this class sets it back to false.
        /// </summary>
        private bool _isExternalView = false;
        /// <summary>
        /// Stays empty until the first AddLst, AddLstMac or AddLsaItemData call that can derive a
        /// bar code. Every later call keeps that first value.
        /// </summary>
        private string _barCode = "";

        public string BarCode
        {
            get { return _barCode; }
            // The internal setter can overwrite the value and skip the first-one-wins rule that
            // the Add methods follow.
            internal set { _barCode = value; }
        }

        public bool IsExternalView
        {
            // Reading this before GetFilteredVar has run always gives false.
            get { return _isExternalView; }
        }
        #region costructor

        public JobItemInfo()
        {
        }
        /// <summary>
        /// Copies each listed field from the source item. The bar code, the external-view flag and
        /// the accumulator lists are not taken from the source, so they start empty, as they do
        /// after the parameterless constructor.
        /// </summary>
        public JobItemInfo(JobItemData jobItData)
        {
            this.jobName = jobItData.jobName;
            this.jobDescription = jobItData.jobDescription;
            this.item = jobItData.item;
            this.label = jobItData.label;
            this.quantity = jobItData.quantity;
            this.length = jobItData.length;
            this.height = jobItData.height;
            this.description = jobItData.description;
            this.internalTreatment = jobItData.internalTreatment;
            this.externalTreatment = jobItData.externalTreatment;
            this.fitTreatment = jobItData.fitTreatment;
            this.panelTreatment = jobItData.panelTreatment;
            this.glassTreatment = jobItData.glassTreatment;
            this.cuttingTime = jobItData.cuttingTime;
            this.machiningTime = jobItData.machiningTime;
            this.mountingTime = jobItData.mountingTime;
            this.placingTime = jobItData.placingTime;
            this.CompositionTime = jobItData.CompositionTime;
            this.area = jobItData.area;
            this.note = jobItData.note;
            this.NameStr = jobItData.NameStr;
            this.Computed = jobItData.Computed;
            this.DesignTime = jobItData.DesignTime;
            this.Weight = jobItData.Weight;
            this.Perimeter = jobItData.Perimeter;
            this.Barrotillo = jobItData.Barrotillo;
            this.location = jobItData.location;
            this.OPTList = jobItData.OPTList;
            this.OPAList = jobItData.OPAList;
            this.LSTList = jobItData.LSTList;
            this.LSAList = jobItData.LSAList;
            this.GLSList = jobItData.GLSList;
            this.PANList = jobItData.PANList;
            this.FITList = jobItData.FITList;
            this.MACList = jobItData.MACList;
            this.VARList = jobItData.VARList;
        }

        #endregion

        #region image

        /// <summary>
        /// The base getter returns an empty string, so every image method below takes its
        /// blank-result branch unless a derived class overrides this to return a file path.
        /// </summary>
        public virtual string FullImage
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Copying into a new Bitmap before the using block disposes the loaded image frees the
        /// file, since Image.FromFile keeps it open for the life of that Image. With no path the
        /// result is a 1×1 blank bitmap, never null.
        /// </summary>
        public Image GetImage()
        {
            string fullImageFile = FullImage;
            if (string.IsNullOrEmpty(fullImageFile))
                return new Bitmap(1, 1);
            using (Image img = Image.FromFile(fullImageFile))
            {
                return new Bitmap(img);
            }
        }

        /// <summary>
        /// Loads and resizes in one step through the Bitmap(Image, width, height) constructor. With
        /// no path it returns a blank bitmap of the requested size, so callers always get the
        /// dimensions they asked for.
        /// </summary>
        public Image GetImage(int width, int height)
        {
            string fullImageFile = FullImage;
            if (string.IsNullOrEmpty(fullImageFile))
                return new Bitmap(width, height);
            using (Image img = Image.FromFile(fullImageFile))
            {
                return new Bitmap(img, width, height);
            }
        }

        /// <summary>
        /// Returns the file's bytes as stored, with no re-encoding. An empty path gives a
        /// zero-length array rather than null.
        /// </summary>
        public byte[] GetImageStream()
        {
            string fullImageFile = FullImage;
            if (string.IsNullOrEmpty(fullImageFile))
                return new byte[0];
            return File.ReadAllBytes(fullImageFile);
        }

        /// <summary>
        /// Re-encodes the loaded picture in the requested format. With no path it encodes the 1×1
        /// placeholder, so unlike the parameterless overload this one never returns an empty array.
        /// </summary>
        public byte[] GetImageStream(ImageFormat format)
        {
            Image img = GetImage();
            MemoryStream ms = new MemoryStream();
            try
            {
                img.Save(ms, format);
                return ms.ToArray();
            }
            finally
            {
                ms.Close();

            }
           
        }

        public Image GetBitmap()
        {
            // The item number is zero-padded to eight digits, so item 42 reads "00000042.bmp"
            // under CurrentJob.FullTempPathBitmap. No emptiness check is made, and errors from
            // Image.FromFile reach the caller.
            using (Image img = Image.FromFile(Path.Combine(CurrentJob.FullTempPathBitmap,  string.Format("{0:D8}{1}", item, ".bmp"))))
            {
                return new Bitmap(img);
            }
        }


        /// <summary>
        /// Renders the named section file from CurrentJob.FullDxfPath at a fixed 800×500 size.
        /// Exceptions are not caught here.
        /// </summary>
        public Image GetDxfSect(string SectionFile)
        {
            string fullDxfFile = Path.Combine(CurrentJob.FullDxfPath,SectionFile);
            DxfDocument doc = new DxfDocument();
            Image img = doc.CreateImageFromFile(fullDxfFile, new Size(800, 500), true, false, false, 0, null, false);
            return img;
        }

        /// <summary>
        /// Draws the item's drawing onto the caller's Graphics, starting at the origin, at the
        /// given width and height. Any failure is logged and swallowed, so the caller gets nothing
        /// drawn and no exception.
        /// </summary>
        public void DrawDxfDirectly(Graphics graphics,int width, int height, string LayerFilters = null,
                                    double altezzaFont = 2, int lineWidth = 1)
        {
            string fullDxfFile = string.Empty;
            try
            {
                // The format pads the item number to at least three digits: item 7 gives
                // "_007.prn", and item 1234 gives "_1234.prn".
                fullDxfFile = Path.Combine(CurrentJob.FullDxfPath, "_" + string.Format("{0:D3}{1}", item, ".prn"));
                // Upper-cases the whole combined path, directory part included. GetDxf and
                // GetDxfDirectly use the name exactly as built.
                fullDxfFile = fullDxfFile.ToUpper();
                DxfDocument doc = new DxfDocument();
                doc.DrawDXFProfileDirectly(graphics, 0, 0, width, height, fullDxfFile, true, false, false, 0, LayerFilters,
                                         altezzaFont, false, lineWidth, false, false, false, false);

            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("DrawDxfDirectly - " + ex.Message);
            }
        }

        /// <summary>
        /// Builds the same "_NNN.prn" name as DrawDxfDirectly, without upper-casing, and renders it
        /// to a 1000×1000 image. Exceptions reach the caller.
        /// </summary>
        public Image GetDxf(string LayerFilters = null)
        {
            string fullDxfFile = Path.Combine(CurrentJob.FullDxfPath, "_" + string.Format("{0:D3}{1}", item, ".prn"));
            DxfDocument doc = new DxfDocument();
            Image img = doc.CreateImageFromFile(fullDxfFile, new Size(1000, 1000), true, false, false, 0, LayerFilters, false);
            return img;
        }
        /// <summary>
        /// Performs the same load and render as GetDxf, but the created image is neither returned
        /// nor kept.
        /// </summary>
        public void GetDxfDirectly(string LayerFilters = null)
        {
            string fullDxfFile = Path.Combine(CurrentJob.FullDxfPath, "_" + string.Format("{0:D3}{1}", item, ".prn"));
            DxfDocument doc = new DxfDocument();
            doc.CreateImageFromFile(fullDxfFile, new Size(1000, 1000), true, false, false, 0, LayerFilters, false);
        }

        public byte[] GetImageStream(int width, int height)
        {
            // With no path, GetImage returns a blank bitmap of this size, so the PNG still has the
            // requested dimensions.
            Image img = GetImage(width, height);
            MemoryStream ms = new MemoryStream();
            try
            {
                // RawFormat belongs to the resized Bitmap rather than the source file and has no
                // encoder, so PNG is written and the encoding may differ from that of the original picture.
                img.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
            finally
            {
                ms.Close();

            }
        }

        /// <summary>
        /// Same as the sized overload, except that the caller chooses the encoder instead of PNG.
        /// </summary>
        public byte[] GetImageStream(ImageFormat format, int width, int height)
        {
            Image img = GetImage(width, height);
            MemoryStream ms = new MemoryStream();
            try
            {
                img.Save(ms, format);
                return ms.ToArray();
            }
            finally
            {
                ms.Close();

            }
        }

        #endregion

        #region filter for job_item_data

        /// <summary>
        /// These fields are static, so one value is shared by every JobItemInfo. The Find
        /// predicates below compare part items against them.
        /// </summary>
        private static string classLstProf = string.Empty;
        private static string classLsaProf = string.Empty;
        private static string _fitCategory = string.Empty;

        /// <summary>
        /// The steps run in order: fill a missing bar code from the id, fix the item bar code if
        /// none is set yet, record the series, then record the external and internal treatments.
        /// </summary>
        public void AddLst(FPProItemData lstItemData)
        {
            try
            {
                if (string.IsNullOrEmpty(lstItemData.barCode))
                {
                    // An item with no bar code falls back to its id, so the id can supply the item
                    // bar code in the next step.
                    lstItemData.barCode = lstItemData.id;
                }

                if (string.IsNullOrEmpty(_barCode) && !string.IsNullOrEmpty(lstItemData.barCode))
                {
                    // Keeps the first eight characters and appends four zeros, so "123456789012"
                    // becomes "123456780000". A code shorter than eight characters makes Substring
                    // throw. The catch logs it, and this item's series and treatments are then not
                    // recorded.
                    _barCode = lstItemData.barCode.Substring(0, 8) + "0000";
                }

                AddProfileSerie(lstItemData.series);
                // Trim is called before the emptiness test, so a null treatment name throws and is
                // logged. In that case the internal treatment is also skipped, because it comes
                // after.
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
                FppLogManager.LogManager.WriteLogException("AddLst - " + ex.Message);
            }
        }

        /// <summary>
        /// Records only the series and treatments. Unlike AddLst, it never touches bar codes.
        /// </summary>
        public void AddOpt(FPProItemData optItemData)
        {
            try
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
            catch (Exception ex)
            {
                FppLogManager.LogManager.WriteLogException("AddOpt - " + ex.Message);
            }
        }

        public void AddLstMac(FPProItemData lstItemData)
        {
            try
            {
                if (string.IsNullOrEmpty(lstItemData.barCode))
                {
                    lstItemData.barCode = lstItemData.id;
                }

                // This check does not test that the part's bar code is non-empty, unlike AddLst.
                // When both the bar code and the id are empty or null, Substring throws, the
                // exception is logged, and the series and treatments of that item are lost.
                if (string.IsNullOrEmpty(_barCode))
                {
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
                FppLogManager.LogManager.WriteLogException("AddLstMac - " + ex.Message);
            }
        }

        /// <summary>
        /// String == is an ordinal, case-sensitive comparison against the shared static value.
        /// </summary>
        static bool FindLstClassIndex(FPProItemData lst)
        {
            if (lst.classType == classLstProf)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Compares against classLstProf, the same shared value FindLstClassIndex uses.
        /// </summary>
        static bool FindOptClassIndex(FPProItemData opt)
        {
            if (opt.classType == classLstProf)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Tests the classe field, not classType, against classLstProf.
        /// </summary>
        static bool FindLstMacClassIndex(FPProItemData lst)
        {
            if (lst.classe == classLstProf)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Matches on classType against the shared classLsaProf value.
        /// </summary>
        static bool FindLsaClassIndex(FPProItemData lsa)
        {
            if (lsa.classType == classLsaProf)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Follows the same sequence and bar-code derivation as AddLst, with the same loss of
        /// series and treatments when the bar code is shorter than eight characters.
        /// </summary>
        public void AddLsaItemData(FPProItemData lsaItemData)
        {
            try
            {
                if (string.IsNullOrEmpty(lsaItemData.barCode))
                {
                    lsaItemData.barCode = lsaItemData.id;
                }

                if (string.IsNullOrEmpty(_barCode) && !string.IsNullOrEmpty(lsaItemData.barCode))
                {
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
                FppLogManager.LogManager.WriteLogException("AddLsaItemData - " + ex.Message);
            }
        }


        /// <summary>
        /// Holds distinct series in first-seen order. IndexOf is a linear, case-sensitive search,
        /// so "S1" and "s1" are kept as two entries.
        /// </summary>
        List<string> _lstProfileSeries = new List<string>();
        /// <summary>
        /// A repeated series is ignored, so calling this once per part item is harmless. The
        /// try/catch only logs, since a List lookup and append on a string rarely fail.
        /// </summary>
        public void AddProfileSerie(string serie)
        {
            try
            {
                if (_lstProfileSeries.IndexOf(serie) == -1)
                {
                    _lstProfileSeries.Add(serie);
                }
            }
            catch (Exception ex)
            {
                FppLogManager.LogManager.WriteLogException("AddProfileSerie - " + ex.Message);
            }
        }

        List<string> _lstPanelsSeries = new List<string>();
        /// <summary>
        /// Same first-seen, duplicate-free rule as the profile series. Unlike that method, it has
        /// no try/catch of its own.
        /// </summary>
        public void AddPanelsSerie(string serie)
        {
            if (_lstPanelsSeries.IndexOf(serie) == -1)
            {
                _lstPanelsSeries.Add(serie);
            }
        }

        List<string> _lstFittingsSeries = new List<string>();
        public void AddFittingSerie(string serie)
        {
            if (_lstFittingsSeries.IndexOf(serie) == -1)
            {
                _lstFittingsSeries.Add(serie);
            }
        }

        /// <summary>
        /// Stores the combined finishing strings built by AddFitting. Duplicates are judged on the
        /// whole combined text.
        /// </summary>
        List<string> _lstFittingsColors = new List<string>();
        public void AddFittingColor(string color)
        {
            if (_lstFittingsColors.IndexOf(color) == -1)
            {
                _lstFittingsColors.Add(color);
            }
        }

        List<string> _lstProfilesTreatments = new List<string>();
        /// <summary>
        /// Shared by every profile Add method, so one treatment name used by several profiles or on
        /// both faces appears once.
        /// </summary>
        public void AddProfileTreatment(string treatment)
        {
            if (_lstProfilesTreatments.IndexOf(treatment) == -1)
            {
                _lstProfilesTreatments.Add(treatment);
            }
        }

        /// <summary>
        /// Compares the part's category with the shared static _fitCategory, using ordinal string
        /// equality.
        /// </summary>
        static bool FindFittCategoryIndex(FPProItemData fit)
        {
            if (fit.category == (_fitCategory))
                return true;
            else
                return false;
        }

        public void AddFitting(FPProItemData fitItemData)
        {
            try
            {
                AddFittingSerie(fitItemData.series);
                // A treatment with color "C", description "D" and name "N" gives "C - D - N". A
                // null part stays an empty slot, as in " - D - N".
                string finishingStr = fitItemData.treatment.color + " - " + fitItemData.treatment.description + " - " + fitItemData.treatment.name;
                AddFittingColor(finishingStr);
            }
            catch (Exception ex)
            {
                FppLogManager.LogManager.WriteLogException("AddFitting - " + ex.Message);
            }
        }

        /// <summary>
        /// Only the panel series is recorded. Panel codes and treatments come from CurrentJob in
        /// GetFilteredPanelsCode.
        /// </summary>
        public void AddPanel(FPProItemData panItemData)
        {
            try
            {
                AddPanelsSerie(panItemData.series);

            }
            catch (Exception ex)
            {
                FppLogManager.LogManager.WriteLogException("AddPanel - " + ex.Message);
            }

        }

        /// <summary>
        /// Unlike the series lists, this list keeps duplicates, so each call adds one entry.
        /// </summary>
        private List<string> _lstVars = new List<string>();

        public void AddLstVar(VarItemData varItemData)
        {
            try
            {
                string name = varItemData.varName;
                string nameStr = name;
                // Anything from the first "@" onward is dropped from the shown name. The test is
                // pos > 0, so a name that starts with "@" is kept whole.
                int pos = name.IndexOf("@");
                if (pos > 0)
                {
                    nameStr = name.Substring(0, pos);
                }
                if (string.IsNullOrEmpty(varItemData.varDescription))
                {
                    // Variable "H@2" with value 10 and no description is stored as "H=10".
                    _lstVars.Add(nameStr + "=" + varItemData.varValue);
                }
                else
                {
                    // With description "Height", the same variable is stored as "Height: H=10".
                    _lstVars.Add(varItemData.varDescription + ": " + nameStr + "=" + varItemData.varValue);
                }
            }
            catch (Exception ex)
            {
                FppLogManager.LogManager.WriteLogException("AddLstVar - " + ex.Message);
            }
        }


        private List<string> _lstGlassesSeries = new List<string>();

        public void AddGlass(FPProItemData GlsItemData)
        {
            try
            {
                // Only the series is recorded. Glass codes and treatments come from CurrentJob in
                // GetFilteredGlassesCode.
                AddGlassSerie(GlsItemData.series);
            }
            catch (Exception ex)
            {
                FppLogManager.LogManager.WriteLogException("AddGlass - " + ex.Message);
            }
        }

        public void AddGlassSerie(string serie)
        {
            if (_lstGlassesSeries.IndexOf(serie) == -1)
            {
                _lstGlassesSeries.Add(serie);
            }
        }

        #region get filtered fields

        /// <summary>
        /// Joins the entries with the separator framed by single spaces. With '/', the list S1, S2,
        /// S3 becomes "S1 / S2 / S3", a single entry comes back alone, and an empty list gives "".
        /// </summary>
        public string GetFilteredProfileSeries(char sep)
        {
            string ret = string.Empty;
            if (_lstProfileSeries.Count > 0)
            {
                ret = _lstProfileSeries[0];
                for (int i = 1; i < _lstProfileSeries.Count; i++)
                {
                    ret = string.Format("{0} {1} {2}", ret, sep, _lstProfileSeries[i]);
                }
            }

            return ret;
        }

        /// <summary>
        /// Uses the default '/' separator, giving the "A / B" form.
        /// </summary>
        public string GetFilteredProfileSeries()
        {
            return GetFilteredProfileSeries('/');

        }

        /// <summary>
        /// Builds the same " sep " join as GetFilteredProfileSeries. Any exception is logged, and
        /// the text built so far is returned.
        /// </summary>
        public string GetFilteredProfileTreatements(char sep)
        {
            string ret = string.Empty;
            try
            {
                if (_lstProfilesTreatments.Count > 0)
                {
                    ret = _lstProfilesTreatments[0];
                    for (int i = 1; i < _lstProfilesTreatments.Count; i++)
                    {
                        ret = string.Format("{0} {1} {2}", ret, sep, _lstProfilesTreatments[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                FppLogManager.LogManager.WriteLogException("GetFilteredProfileTreatements - " + ex.Message);
            }
            return ret;

        }

        public string GetFilteredProfileTreatements()
        {
            return GetFilteredProfileTreatements('/');
        }

        /// <summary>
        /// Same join and error handling as the treatments list.
        /// </summary>
        public string GetFilteredFittingsSeries(char sep)
        {
            string ret = string.Empty;
            try
            {
                if (_lstFittingsSeries.Count > 0)
                {
                    ret = _lstFittingsSeries[0];
                    for (int i = 1; i < _lstFittingsSeries.Count; i++)
                    {
                        ret = string.Format("{0} {1} {2}", ret, sep, _lstFittingsSeries[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                FppLogManager.LogManager.WriteLogException("GetFilteredFittingsSeries - " + ex.Message);
            }
            return ret;

        }

        public string GetFilteredFittingsSeries()
        {
            return GetFilteredFittingsSeries('/');
        }

        /// <summary>
        /// Joins the combined "color - description - name" strings. The " / " separator therefore
        /// sits between whole finishing descriptions.
        /// </summary>
        public string GetFilteredFittingsColors(char sep)
        {
            string ret = string.Empty;
            try
            {
                if (_lstFittingsColors.Count > 0)
                {
                    ret = _lstFittingsColors[0];
                    for (int i = 1; i < _lstFittingsColors.Count; i++)
                    {
                        ret = string.Format("{0} {1} {2}", ret, sep, _lstFittingsColors[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                FppLogManager.LogManager.WriteLogException("GetFilteredFittingsColors - " + ex.Message);
            }
            return ret;

        }
        public string GetFilteredFittingsColors()
        {
            return GetFilteredFittingsColors('/');
        }

        /// <summary>
        /// Same join and error handling as the other series lists.
        /// </summary>
        public string GetFilteredPanelsSeries(char sep)
        {
            string ret = string.Empty;
            try
            {
                if (_lstPanelsSeries.Count > 0)
                {
                    ret = _lstPanelsSeries[0];
                    for (int i = 1; i < _lstPanelsSeries.Count; i++)
                    {
                        ret = string.Format("{0} {1} {2}", ret, sep, _lstPanelsSeries[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                FppLogManager.LogManager.WriteLogException("GetFilteredPanelsSeries - " + ex.Message);
            }
            return ret;

        }

        public string GetFilteredPanelsSeries()
        {
            return GetFilteredPanelsSeries('/');
        }

        #region Var
        /// <summary>
        /// Joins the stored variables, except those containing "$$EXT$$". Meeting such an entry
        /// sets the external-view flag, so IsExternalView is accurate only after this method has
        /// run.
        /// </summary>
        public string GetFilteredVar(char sep)
        {
            string ret = string.Empty;

            // When CurrentJob.VARItems is empty, this returns "" even if this item has stored
            // variables, and the external-view flag is left untouched.
            if (CurrentJob.VARItems.Count > 0)
            {
                if (_lstVars.Count > 0)
                {

                    ret = string.Empty;
                    for (int i = 0; i < _lstVars.Count; i++)
                    {
                        if (!_lstVars[i].Contains("$$EXT$$"))
                        {
                            // The first kept entry goes in on its own, so separators appear only
                            // between kept entries, never around a skipped "$$EXT$$" one.
                            if (string.IsNullOrEmpty(ret))
                            {
                                ret = _lstVars[i];
                            }
                            else
                            {
                                ret = string.Format("{0} {1} {2}", ret, sep, _lstVars[i]);
                            }
                        }
                        else
                        {
                            // The marked entry is kept out of the text and only raises the flag.
                            _isExternalView=true;
                        }
                    }
                }
            }

            return ret;

        }

        public string GetFilteredVars()
        {
            // A space separator framed by the join's own spaces puts three spaces between entries,
            // as in "A=1   B=2".
            return GetFilteredVar(' ');
        }
        #endregion
        /// <summary>
        /// Same " sep " join as the other series lists, but with no try/catch.
        /// </summary>
        public string GetFilteredGlassesSeries(char sep)
        {
            string ret = string.Empty;
            if (_lstGlassesSeries.Count > 0)
            {
                ret = _lstGlassesSeries[0];
                for (int i = 1; i < _lstGlassesSeries.Count; i++)
                {
                    ret = string.Format("{0} {1} {2}", ret, sep, _lstGlassesSeries[i]);
                }
            }

            return ret;

        }
        /// <summary>
        /// Scans every glass entry of CurrentJob and keeps those whose item equals this item. Each
        /// is labelled "code(description) " if the description is non-empty, else "code(name) ",
        /// else "code ". The result therefore keeps a trailing space, and this item's own glass
        /// series list is not used.
        /// </summary>
        public string GetFilteredGlassesCode()
                                                          {
            string ret = "";
            // The dictionary serves only to spot repeats: the key is the code joined to the chosen
            // treatment text. Add throws on a key already present.
            Dictionary<string, string> dictvar = new Dictionary<string, string>();
            
            for (int j = 0; j < CurrentJob.GLSItems.Count; j++)
            {
                try
                {
                    if (CurrentJob.GLSItems[j].item == this.item)
                    {
                        if (CurrentJob.GLSItems[j].treatment.description != "")
                        {
                            // Add comes before the append, so when the key repeats, the throw
                            // skips the append. Two glasses with code "G1" and description "Clear"
                            // thus yield "G1(Clear) " once.
                            dictvar.Add(CurrentJob.GLSItems[j].code + CurrentJob.GLSItems[j].treatment.description.ToString(), CurrentJob.GLSItems[j].code + "(" + CurrentJob.GLSItems[j].treatment.description.ToString() + ") ");
                            ret = ret + CurrentJob.GLSItems[j].code + "(" + CurrentJob.GLSItems[j].treatment.description.ToString() + ") ";
                        }
                        else if (CurrentJob.GLSItems[j].treatment.name != "")
                        {
                            dictvar.Add(CurrentJob.GLSItems[j].code + CurrentJob.GLSItems[j].treatment.name.ToString(), CurrentJob.GLSItems[j].code + "(" + CurrentJob.GLSItems[j].treatment.name.ToString() + ") ");
                            ret = ret + CurrentJob.GLSItems[j].code + "(" + CurrentJob.GLSItems[j].treatment.name.ToString() + ") ";
                        }
                        else
                        {
                            // Entries with no treatment text use the bare code as key, and repeats
                            // are dropped the same way.
                            dictvar.Add(CurrentJob.GLSItems[j].code, CurrentJob.GLSItems[j].code);
                            ret = ret + CurrentJob.GLSItems[j].code + " ";
                        }
                            
                    }

                }
                catch (ArgumentException)
                {
                    // Only ArgumentException, the duplicate-key case, is caught here. Any other
                    // exception from an entry reaches the caller and abandons the whole string.
                    Console.WriteLine("An element with Key = \"txt\" already exists.");
                }

            }


            return ret;
        }

        /// <summary>
        /// Works like GetFilteredGlassesCode over CurrentJob.PANItems: it uses the same
        /// description-then-name-then-code labels, the same trailing spaces, and drops repeats
        /// through the same dictionary trick.
        /// </summary>
        public string GetFilteredPanelsCode()
        {
            string ret = "";
            Dictionary<string, string> dictvar = new Dictionary<string, string>();
            for (int j = 0; j < CurrentJob.PANItems.Count; j++)
            {
                try
                {
                    if (CurrentJob.PANItems[j].item == this.item)
                    {
                        if (CurrentJob.PANItems[j].treatment.description != "")
                        {
                            // As with glasses, the append runs only if Add succeeded, so each
                            // code-and-treatment pair appears once.
                            dictvar.Add(CurrentJob.PANItems[j].code + CurrentJob.PANItems[j].treatment.description.ToString(), CurrentJob.PANItems[j].code + "(" + CurrentJob.PANItems[j].treatment.description.ToString() + ") ");
                            ret = ret + CurrentJob.PANItems[j].code + "(" + CurrentJob.PANItems[j].treatment.description.ToString() + ") ";
                        }
                        else if (CurrentJob.PANItems[j].treatment.name != "")
                        {
                            dictvar.Add(CurrentJob.PANItems[j].code + CurrentJob.PANItems[j].treatment.name.ToString(), CurrentJob.PANItems[j].code + "(" + CurrentJob.PANItems[j].treatment.name.ToString() + ") ");
                            ret = ret + CurrentJob.PANItems[j].code + "(" + CurrentJob.PANItems[j].treatment.name.ToString() + ") ";
                        }
                        else
                        {
                            dictvar.Add(CurrentJob.PANItems[j].code, CurrentJob.PANItems[j].code);
                            ret = ret + CurrentJob.PANItems[j].code + " ";
                        }

                    }
                }
                catch (ArgumentException)
                {
                    // Reached only for a duplicate key. Other exceptions escape the method.
                    Console.WriteLine("An element with Key = \"txt\" already exists.");
                }
            }

            return ret;

        }
        /// <summary>
        /// Uses the default '/' separator, giving the "A / B" form.
        /// </summary>
        public string GetFilteredGlassesSeries()
        {
            return GetFilteredGlassesSeries('/');
        }

        /// <summary>
        /// Returns exactly what GetFilteredGlassesCode returns, so both names give the same text.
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
