/*
 * Reads a job's structure records, IFC file path and job items, then writes data from them into
 * that IFC model. The constructor must run first: it sets up logging and the database query
 * handler, then fills ListFpProItems, _ifcFile and _fppFileManagerData, which ExportData relies
 * on. ExportData opens the model and visits every window and door. For each one whose step label
 * matches both a job item and a structure record, it sets the name, description and overall size,
 * then calls SaveProperties and SaveMeasures. Each of those runs in its own transaction. Sizes
 * from the job are in millimetres and are scaled to the model's length unit. Every method catches
 * its exceptions and logs them instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xbim.Ifc;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.PropertyResource;
using Xbim.Ifc2x3.QuantityResource;
using Xbim.Ifc2x3.SharedBldgElements;
using Xbim.IO;
using Xbim.Ifc2x3.MeasureResource;
using Xbim.Ifc2x3.Interfaces;
using DorraLor.Core.FPPro;
using DorraLor.FpPro.Dal_m;
using FppLogManager;
using FppFileManager;
using FpBIM.Model;
using Xbim.Common;

namespace FpBIM.IfcExport
{
    public class IfcExport
    {
        /// <summary>
        /// Log name given to LogManager.InitLog; every catch block writes through LogManager with
        /// its own method name as prefix.
        /// </summary>
        private const string LOG_FILE = "FpBIM";

        /// <summary>
        /// Structure records for the job; ExportData compares each IfcID against the element's
        /// "#"-prefixed step label. It starts empty and stays empty if the constructor fails before
        /// the query fills it.
        /// </summary>
        public List<StatoCommesseStruttureObj> ListFpProItems;
        
        /// <summary>
        /// Source of JobItemsList for ExportData. It stays null if the constructor fails before it
        /// is created; ExportData's lookup then throws, and its catch logs the exception.
        /// </summary>
        private FppFileManagerClass _fppFileManagerData;
        /// <summary>
        /// Path that ExportData both opens and overwrites; it stays empty if the constructor fails
        /// before the query returns.
        /// </summary>
        private string _ifcFile;

        /// <summary>
        /// The order of steps matters: logging is started first so that later failures can be
        /// logged, and the query handler is initialised before the two job queries that use it.
        /// Exceptions are logged, not thrown, so the object is always built, but it may be only
        /// partly filled.
        /// </summary>
        public IfcExport(string jobName)
        {
            this.ListFpProItems = new List<StatoCommesseStruttureObj>();

            this._ifcFile = string.Empty;

            try
            {
                LogManager.InitLog(LOG_FILE);

                // The FPPro connection string is the default; it is replaced by the MySQL one only
                // when the configured DbType is the MySQL value.
                string connString = FPPDbConnIni.FPPro.ConnectionString;
                if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
                    connString = FPPDbConnIni.FPProMySql.ConnectionString;

                DorraLor.FpPro.Dal_m.QueryHandler.InitQueryHandler(connString, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);

                this.ListFpProItems = DorraLor.FpPro.Dal_m.QueryHandler.GetJobAllStructInfo(jobName);

                this._ifcFile = DorraLor.FpPro.Dal_m.QueryHandler.GetJobIfcFile(jobName);

                bool result = false;
                // The temp folder is TmpPath with "bmp" added directly, with no separator, so a
                // TmpPath of "C:\tmp\" gives "C:\tmp\bmp".
                _fppFileManagerData = new FppFileManagerClass(FPProIni.System.JobPath, jobName, FPProIni.System.TmpPath + "bmp", out result);
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("(FpBIM.IfcExport) IfcExport - EXCEPTION: " + ex.Message);
            }
        }

        /// <summary>
        /// Updates the job's windows and doors in the IFC file, then saves the file in place. If
        /// any step throws, the exception is logged and the store is neither saved nor closed.
        /// </summary>
        public void ExportData()
        {
            try
            {
                var credentials = new XbimEditorCredentials
                {
                    ApplicationDevelopersName = "AAAA",
                    ApplicationFullName = "BBBB",
                    ApplicationIdentifier = "CCCC",
                    ApplicationVersion = "4.5.6.7.8",
                    EditorsFamilyName = "DDDD",
                    EditorsGivenName = "EEEE",
                    EditorsOrganisationName = "FFFF"
                };

                // The file is opened with exclusive access, and the same path is written back by
                // SaveAs below.
                var ifcData = IfcStore.Open(_ifcFile, null, null, null, XbimDBAccess.Exclusive);

                foreach (var item in ifcData.Instances)
                {
                    // Only windows and doors are changed; every other entity is left as it was.
                    if (item is IfcWindow || item is IfcDoor)
                    {
                        IfcObject ifcObj = (IfcObject)item;

                        // Job items are matched by the IFC step label written as "#" plus the
                        // entity number, e.g. entity 42 matches the label "#42". If no item
                        // matches, the element is skipped.
                        JobItemData jobItem = _fppFileManagerData.JobItemsList.Find(x => x.label == "#" + ifcObj.EntityLabel.ToString());
                        if (jobItem == null)
                            continue;

                        // Every structure record whose IfcID equals the label triggers a full
                        // update. If two records share an IfcID, the second pass finds the
                        // property set and properties the first pass made, and it updates them in
                        // place.
                        foreach (StatoCommesseStruttureObj scsObj in this.ListFpProItems)
                        {
                            if (scsObj.IfcID == "#" + ifcObj.EntityLabel.ToString())
                            {
                                // Name, description and size are committed in this transaction
                                // before SaveProperties and SaveMeasures open their own, so no
                                // transactions are nested.
                                using (var trans = ifcData.BeginTransaction("Modification"))
                                {
                                    ifcObj.Name = jobItem.item.ToString();
                                    ifcObj.Description = jobItem.description;
                                    if (ifcObj is IfcWindow)
                                    {
                                        ((IfcWindow)ifcObj).OverallHeight = new IfcPositiveLengthMeasure((jobItem.height / 1000.0) * ifcData.ModelFactors.OneMeter);
                                        ((IfcWindow)ifcObj).OverallWidth = new IfcPositiveLengthMeasure((jobItem.length / 1000.0) * ifcData.ModelFactors.OneMeter);
                                    }
                                    else if (ifcObj is IfcDoor)
                                    {
                                        ((IfcDoor)ifcObj).OverallHeight = new IfcPositiveLengthMeasure((jobItem.height / 1000.0) * ifcData.ModelFactors.OneMeter);
                                        ((IfcDoor)ifcObj).OverallWidth = new IfcPositiveLengthMeasure((jobItem.length / 1000.0) * ifcData.ModelFactors.OneMeter);
                                    }
                                    trans.Commit();
                                }

                                this.SaveProperties(ifcData, ifcObj, scsObj, jobItem);

                                this.SaveMeasures(ifcData, ifcObj, scsObj, jobItem);
                            }
                        }       
                    }
                }

                // Overwrites the opened file in IFC step format; this is reached only if nothing
                // above threw.
                ifcData.SaveAs(_ifcFile, Xbim.IO.IfcStorageType.Ifc);

                ifcData.Close();
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("(FpBIM.IfcExport) ExportData - EXCEPTION: " + ex.Message);
            }
        }

        /// <summary>
        /// Makes sure the object has a "Pset_FpPro" property set, then updates or adds four
        /// single-value properties in it. All of this happens in one transaction; if anything
        /// throws, the exception is logged and the transaction is disposed without Commit.
        /// </summary>
        public void SaveProperties(IfcStore ifcData, IfcObject ifcObj, StatoCommesseStruttureObj scsObj, JobItemData jobItem)
        {
            try
            {
                using (var trans = ifcData.BeginTransaction("Modification Properties"))
                {
                    // The set is created and attached only when no set of that name exists, so
                    // repeated calls reuse the set instead of adding duplicates.
                    if (ifcObj.PropertySets.Where(x => x.Name.Value == "Pset_FpPro").Count() == 0)
                    {
                        var propertySet = ifcObj.Model.Instances.New<IfcPropertySet>(ps =>
                        {
                            ps.Name = "Pset_FpPro";
                            ps.Description = "FpPro Property Set";
                        });

                        ifcObj.AddPropertySet(propertySet);
                    }

                    if (ifcObj.PropertySets.Count() > 0)
                    {
                        foreach (var ps in ifcObj.PropertySets)
                        {
                            if (ps.Name.Value == "Pset_FpPro")
                            {
                                // These flags record which of the four properties already exist,
                                // so that only the missing ones are created below.
                                bool Added_seriePr = false;
                                bool Added_tProfEsterno = false;
                                bool Added_tProfInterno = false;
                                bool Added_nomeCommessa = false;

                                foreach (var prop in ps.HasProperties)
                                {
                                    // Properties are matched by name against the ItemProperties
                                    // constants, and a match has its value overwritten in place.
                                    // The series value comes from the structure record, while the
                                    // other three come from the job item.
                                    if (((IfcPropertySingleValue)prop).Name == ItemProperties.SERIE)
                                    {
                                        ((IfcPropertySingleValue)prop).NominalValue = new IfcText(scsObj.SerieProfili);
                                        Added_seriePr = true;
                                    }
                                    else if (((IfcPropertySingleValue)prop).Name == ItemProperties.TRATT_INT)
                                    {
                                        ((IfcPropertySingleValue)prop).NominalValue = new IfcText(jobItem.internalTreatment);
                                        Added_tProfInterno = true;
                                    }
                                    else if (((IfcPropertySingleValue)prop).Name == ItemProperties.TRATT_EXT)
                                    {
                                        ((IfcPropertySingleValue)prop).NominalValue = new IfcText(jobItem.externalTreatment);
                                        Added_tProfEsterno = true;
                                    }
                                    else if (((IfcPropertySingleValue)prop).Name == ItemProperties.NOME_COMM)
                                    {
                                        ((IfcPropertySingleValue)prop).NominalValue = new IfcText(jobItem.jobName);
                                        Added_nomeCommessa = true;
                                    }
                                }

                                // Each missing property is created with an empty description and
                                // appended to the set, so after this call the set holds all four
                                // names.
                                if (!Added_seriePr)
                                {
                                    var psvSerie = ifcObj.Model.Instances.New<IfcPropertySingleValue>(psv =>
                                    {
                                        psv.Name = ItemProperties.SERIE;
                                        psv.Description = "";
                                        psv.NominalValue = new IfcText(scsObj.SerieProfili);
                                    });

                                    ps.HasProperties.Add(psvSerie);
                                }

                                if (!Added_tProfEsterno)
                                {
                                    var psvTProfEsterno = ifcObj.Model.Instances.New<IfcPropertySingleValue>(psv =>
                                    {
                                        psv.Name = ItemProperties.TRATT_EXT;
                                        psv.Description = "";
                                        psv.NominalValue = new IfcText(jobItem.externalTreatment);
                                    });

                                    ps.HasProperties.Add(psvTProfEsterno);
                                }

                                if (!Added_tProfInterno)
                                {
                                    var psvTProfInterno = ifcObj.Model.Instances.New<IfcPropertySingleValue>(psv =>
                                    {
                                        psv.Name = ItemProperties.TRATT_INT;
                                        psv.Description = "";
                                        psv.NominalValue = new IfcText(jobItem.internalTreatment);
                                    });

                                    ps.HasProperties.Add(psvTProfInterno);
                                }

                                if (!Added_nomeCommessa)
                                {
                                    var psvNomeComm = ifcObj.Model.Instances.New<IfcPropertySingleValue>(psv =>
                                    {
                                        psv.Name = ItemProperties.NOME_COMM;
                                        psv.Description = "";
                                        psv.NominalValue = new IfcText(jobItem.jobName);
                                    });

                                    ps.HasProperties.Add(psvNomeComm);
                                }
                            }
                        }
                    }

                    trans.Commit();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("(FpBIM.IfcExport) SaveProperties - EXCEPTION: " + ex.Message);
            }
            
        }

        /// <summary>
        /// Works like SaveProperties, but for perimeter, area and weight quantities: existing
        /// quantities are overwritten and missing ones are created. All of it runs in one
        /// transaction, and if anything throws, the exception is logged and nothing is committed.
        /// </summary>
        public void SaveMeasures(IfcStore ifcData, IfcObject ifcObj, StatoCommesseStruttureObj scsObj, JobItemData jobItem)
        {
            try
            {
                using (var trans = ifcData.BeginTransaction("Modification Measures"))
                {
                    bool Added_area = false;
                    bool Added_perimeter = false;
                    bool Added_weight = false;

                    // The first unit assignment in the model is read only to give units to newly
                    // created quantities; existing quantities keep their units.
                    IfcUnitAssignment modelUnits = ifcObj.Model.Instances.OfType<IIfcUnitAssignment>().FirstOrDefault() as IfcUnitAssignment;

                    if (ifcObj.PhysicalSimpleQuantities.Count() > 0)
                    {
                        // A quantity is matched only when both its type and its name agree. A
                        // quantity with the right name but another type is not matched, so a new
                        // quantity is added next to it.
                        foreach (var quantity in ifcObj.PhysicalSimpleQuantities)
                        {
                            if (quantity is IfcQuantityLength)
                            {                              
                                if (((IfcQuantityLength)quantity).Name == ItemMeasures.PERIMETER)
                                {
                                    ((IfcQuantityLength)quantity).LengthValue = (jobItem.Perimeter / 1000.0) * ifcData.ModelFactors.OneMeter;
                                    Added_perimeter = true;
                                }
                            }
                            else if (quantity is IfcQuantityArea)
                            {
                                if (((IfcQuantityArea)quantity).Name == ItemMeasures.AREA)
                                {
                                    ((IfcQuantityArea)quantity).AreaValue = (jobItem.area / 1000000.0) * ifcData.ModelFactors.OneMeter * ifcData.ModelFactors.OneMeter;
                                    Added_area = true;
                                }
                            }
                            else if (quantity is IfcQuantityWeight)
                            {
                                if (((IfcQuantityWeight)quantity).Name == ItemMeasures.WEIGHT)
                                {
                                    ((IfcQuantityWeight)quantity).WeightValue = jobItem.Weight;
                                    Added_weight = true;
                                }
                            }
                        }
                    }

                    if (!Added_perimeter)
                    {
                        var quantityPerimeter = ifcObj.Model.Instances.New<IfcQuantityLength>(qa =>
                        {
                            qa.Name = ItemMeasures.PERIMETER;
                            qa.Description = "";
                            // The unit is read from the model's unit assignment, so this line
                            // throws if the model has no assignment; the catch then logs it and
                            // none of this call's changes are committed.
                            qa.Unit = modelUnits.LengthUnit;
                            qa.LengthValue = (jobItem.Perimeter / 1000.0) * ifcData.ModelFactors.OneMeter;
                        });

                        ifcObj.AddQuantity(ItemMeasures.PERIMETER, quantityPerimeter);
                    }

                    if (!Added_area)
                    {
                        var quantityArea = ifcObj.Model.Instances.New<IfcQuantityArea>(qa =>
                        {
                            qa.Name = ItemMeasures.AREA;
                            qa.Description = "";
                            qa.Unit = modelUnits.AreaUnit;
                            // New area values are scaled by the square of OneMeter, a length
                            // factor.
                            qa.AreaValue = (jobItem.area / 1000000.0) * ifcData.ModelFactors.OneMeter * ifcData.ModelFactors.OneMeter;
                        });

                        ifcObj.AddQuantity(ItemMeasures.AREA, quantityArea);
                    }

                    if (!Added_weight)
                    {
                        var quantityWeight = ifcObj.Model.Instances.New<IfcQuantityWeight>(qa =>
                        {
                            qa.Name = ItemMeasures.WEIGHT;
                            qa.Description = "";
                            // The unit is the first SI mass unit in the assignment. If there is
                            // none, the index throws, and the catch logs it without committing.
                            qa.Unit = modelUnits.Units.OfType<IfcSIUnit>().Where(u => u.UnitType == IfcUnitEnum.MASSUNIT).ToList()[0];
                            qa.WeightValue = jobItem.Weight;
                        });

                        ifcObj.AddQuantity(ItemMeasures.WEIGHT, quantityWeight);
                    }

                    // Commits the perimeter, area and weight changes together, as a single step.
                    trans.Commit();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("(FpBIM.IfcExport) SaveMeasures - EXCEPTION: " + ex.Message);
            }
        }
    }
}
