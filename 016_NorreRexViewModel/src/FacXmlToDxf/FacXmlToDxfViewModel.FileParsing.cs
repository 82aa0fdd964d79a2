/*
 * Reads one facinfo XML file per entry in m_FileNames and turns each child of its Mnts_trvs node
 * into a MntTrv appended to m_MntTrvs. The Job_Info attributes go into m_JobGenericInfo and the
 * SightView attribute goes into m_SightView. PharseFile builds each MntTrv from its attributes,
 * then routes every child element by name to the matching add method: path vertices, fixing
 * fittings, gasket fittings, computed vertices, joints or components. Component elements are built
 * by createComponent and then given nested components, joint data and computed vertices by
 * PharseFile. Progress goes to PercentageComplete, and Cancelled is polled once per MntTrv so
 * parsing can stop early and raise CloseSignal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml;
using System.Globalization;
using Microsoft.Win32;
using GalaSoft.MvvmLight;


using NorreRex.BO;
using System.Windows.Controls;

namespace NorreRex.ViewModel.FacXmlToDxf
{
    public partial class FacXmlToDxfViewModel : ViewModelBase
    {
        /// <summary>
        /// Parses the files in m_FileNames in order and pairs the nth file with m_itemIndexs[n], so
        /// the two collections must line up by position. MntTrv objects are appended to m_MntTrvs,
        /// which is not cleared here, so a second call adds a second copy of every entry. A missing
        /// file, a missing Job_Info or Mnts_trvs node, a missing SightView attribute, or a numeric
        /// or boolean attribute that does not parse ends the method with an exception. Whatever was
        /// added before that point stays in m_MntTrvs.
        /// </summary>
        public void PharseFile()
        {
            // Used only as the divisor of the progress formula. It is decremented after each file,
            // so it counts the files not yet finished, including the current one.
            int numberOfFitXml = m_FileNames.Count();
            // Position of the current file, used to pick the matching m_itemIndexs entry for every
            // MntTrv built from this file.
            int fitIndex = 0;
            // Files are processed in list order. An empty list adds nothing and leaves every field
            // unchanged.
            foreach (string currFileName in m_FileNames)
            {
                XmlDocument facXmlInfo = new XmlDocument();
                // The path is built by plain concatenation: for folder Jobs and file name A1 it
                // becomes Jobs\facinfo_A1.xml. XmlDocument.Load throws if the file is missing or
                // is not well-formed XML.
                facXmlInfo.Load(m_FacXMLInfoFilePath + "\\facinfo_" + currFileName + ".xml");

                //INFO
                string jobName = null;
                string date = null; //string that rappresent the date of file creation
                string User = null; //string that rappresent the user that created the file
                string Customer = null; //string that rappersent the customer
                string Site = null; //string that rappresent the site name 
                string LogoPath = null; //string that rappresent the path where is the image used as logo to create drawing.

                // The absolute XPath requires the root element to be Fac_info. Every Job_Info
                // attribute is optional and stays null when absent.
                XmlNode jobInfo = facXmlInfo.DocumentElement.SelectSingleNode("/Fac_info/Job_Info");

                // An attribute lookup by name returns null when the attribute is absent, which is
                // why every read below is guarded.
                XmlAttribute att = jobInfo.Attributes["JobName"];
                if (att != null)
                {
                    jobName = att.Value;
                }
                att = jobInfo.Attributes["Date"];
                if (att != null)
                {
                    date = att.Value;
                }
                att = jobInfo.Attributes["User"];
                if (att != null)
                {
                    User = att.Value;
                }
                att = jobInfo.Attributes["Customer"];
                if (att != null)
                {
                    Customer = att.Value;
                }
                att = jobInfo.Attributes["Site"];
                if (att != null)
                {
                    Site = att.Value;
                }
                att = jobInfo.Attributes["Logo"];
                if (att != null)
                {
                    LogoPath = att.Value;
                }

                // These fields are overwritten for every file, so after the loop m_JobGenericInfo
                // holds the header of the last file. An attribute missing from that file resets
                // its field to null rather than keeping an earlier file's value. The Site
                // attribute is stored in RagioneSocialeCantiere.
                m_JobGenericInfo.JobName = jobName;
                m_JobGenericInfo.Date = date;
                m_JobGenericInfo.User = User;
                m_JobGenericInfo.Customer = Customer;
                m_JobGenericInfo.RagioneSocialeCantiere = Site;
                m_JobGenericInfo.LogoPath = LogoPath;

                //MNTTRVS
                XmlNode mntTrvs = facXmlInfo.DocumentElement.SelectSingleNode("/Fac_info/Mnts_trvs");
                // Unlike every other attribute in this method, SightView is read unguarded, so
                // each file must carry it. As with the job info, the value from the last file is
                // the one that remains.
                m_SightView = mntTrvs.Attributes["SightView"].InnerText;

                // Every child node of Mnts_trvs is treated as one MntTrv, whatever its element
                // name. The count is a double so the progress division below is not integer
                // division.
                double numberOfMNTTRV = mntTrvs.ChildNodes.Count;
                // Starts at 1 so the first node already reports a nonzero share and the last node
                // reports the full share for this file.
                double numberOfMNTTRVProcessed = 1;
                foreach (XmlNode mntTrvNode in mntTrvs)
                {
                    // Cancellation is checked before each MntTrv is parsed. Returning keeps the
                    // MntTrvs from earlier nodes and files in m_MntTrvs; the next node is never
                    // started.
                    if (Cancelled)
                    {
                        this.CloseSignal = true;
                        return;
                    }
                    // Example: with 2 files left and 4 MntTrv nodes, each node adds 50/2/4 = 6.25,
                    // so this file goes from 6.25 to 25. Because numberOfFitXml shrinks after each
                    // file, the last file always climbs to 50, and PercentageComplete never
                    // exceeds 50 in this method.
                    PercentageComplete = ((double) 50/numberOfFitXml) / numberOfMNTTRV * numberOfMNTTRVProcessed;
                    numberOfMNTTRVProcessed++;
                    //Info mntTrv
                    int type = -1;
                    string mntSerie = null;
                    string mntCode = null;
                    string DXFFile = null;
                    double computedLength = -1;
                    double thick = -1;
                    int direction = -1;
                    double xmin = 0;
                    double xmax = 0;
                    double ymin = 0;
                    double ymax = 0;
                    string old_Lst_ID = null;
                    string new_Lst_ID = null;
                    string compressedID = null;

                    XmlAttribute att1 = mntTrvNode.Attributes["Type"];
                    if (att1 != null)
                    {
                        // int.Parse without a format provider uses the current culture and throws
                        // on an empty or non-integer value. The double attributes below use
                        // InvariantCulture, so a dot is always the decimal separator, as in
                        // 1234.5.
                        type = int.Parse(att1.Value);
                    }
                    att1 = mntTrvNode.Attributes["Serie"];
                    if (att1 != null)
                    {
                        mntSerie = att1.Value;
                    }
                    att1 = mntTrvNode.Attributes["Code"];
                    if (att1 != null)
                    {
                        mntCode = att1.Value;
                    }
                    att1 = mntTrvNode.Attributes["DXFFile"];
                    if (att1 != null)
                    {
                        DXFFile = att1.Value;
                    }
                    att1 = mntTrvNode.Attributes["ComputedLength"];
                    if (att1 != null)
                    {
                        computedLength = double.Parse(att1.Value, CultureInfo.InvariantCulture);
                    }
                    // When ComputedLength is absent or equals -1, the Length attribute is looked
                    // up instead. Otherwise att1 still holds ComputedLength and the next block
                    // parses the same value again. Example: ComputedLength="-1" with Length="2400"
                    // gives 2400; ComputedLength="2350" gives 2350 whatever Length says; with
                    // neither attribute present the value stays -1.
                    if(computedLength == -1)
                    att1 = mntTrvNode.Attributes["Length"];
                    if (att1 != null)
                    {
                        computedLength = double.Parse(att1.Value, CultureInfo.InvariantCulture);
                    }
                    att1 = mntTrvNode.Attributes["Thickness"];
                    if (att1 != null)
                    {
                        thick = double.Parse(att1.Value, CultureInfo.InvariantCulture);
                    }
                    // Direction is an integer code and, like Type, stays -1 when absent.
                    att1 = mntTrvNode.Attributes["Direction"];
                    if (att1 != null)
                    {
                        direction = int.Parse(att1.Value);
                    }
                    // The four bounds default to 0, not -1, so an absent bound cannot be told
                    // apart from a real zero.
                    att1 = mntTrvNode.Attributes["xmin"];
                    if (att1 != null)
                    {
                        xmin = double.Parse(att1.Value, CultureInfo.InvariantCulture);
                    }
                    att1 = mntTrvNode.Attributes["xmax"];
                    if (att1 != null)
                    {
                        xmax = double.Parse(att1.Value, CultureInfo.InvariantCulture);
                    }
                    att1 = mntTrvNode.Attributes["ymin"];
                    if (att1 != null)
                    {
                        ymin = double.Parse(att1.Value, CultureInfo.InvariantCulture);
                    }
                    att1 = mntTrvNode.Attributes["ymax"];
                    if (att1 != null)
                    {
                        ymax = double.Parse(att1.Value, CultureInfo.InvariantCulture);
                    }
                    // The three ID strings are kept as text and handed to MntTrv unchanged; absent
                    // ones are passed as null.
                    att1 = mntTrvNode.Attributes["Old_Lst_ID"];
                    if (att1 != null)
                    {
                        old_Lst_ID = att1.Value;
                    }
                    att1 = mntTrvNode.Attributes["New_Lst_ID"];
                    if (att1 != null)
                    {
                        new_Lst_ID = att1.Value;
                    }
                    att1 = mntTrvNode.Attributes["Compressed_ID"];
                    if (att1 != null)
                    {
                        compressedID = att1.Value;
                    }

                    // The MntTrv is created before its children are read because each branch below
                    // adds to it. It receives the file name and this file's m_itemIndexs entry, so
                    // m_itemIndexs needs at least as many entries as m_FileNames.
                    MntTrv tubbo = new MntTrv(currFileName, m_itemIndexs[fitIndex], type, mntSerie, mntCode, DXFFile, computedLength, thick, direction, xmin, xmax, ymin, ymax, old_Lst_ID, new_Lst_ID, compressedID);

                    // Children are handled one by one in document order. An element whose name
                    // matches none of the branches is skipped without error.
                    foreach (XmlNode xmlData in mntTrvNode)
                    {
                        // A missing x or y falls back to 0, so a vertex element with no
                        // coordinates is added at the origin.
                        if (xmlData.Name == "Fp_path_vertex")
                        {
                            double x = 0, y = 0;
                            XmlAttribute attVertex = xmlData.Attributes["x"];
                            if (attVertex != null)
                            {
                                x = double.Parse(attVertex.Value, CultureInfo.InvariantCulture);
                            }
                            attVertex = xmlData.Attributes["y"];
                            if (attVertex != null)
                            {
                                y = double.Parse(attVertex.Value, CultureInfo.InvariantCulture);
                            }
                            tubbo.addPathVertex(x, y);
                        }
                        else
                            if (xmlData.Name == "Fixing_Fittings")
                            {
                                // Only Fitting children of Fixing_Fittings are read; children with
                                // other names are ignored.
                                foreach (XmlNode fittingsNodeList in xmlData)
                                {
                                    if (fittingsNodeList.Name == "Fitting")
                                    {
                                        string brand = null; //string that rappresent the name of the mntTrave manufacturer.
                                        string fittingSerie = null; //string that rappresent the name of the mntTrave constructive serie.
                                        string fittingCode = null; //string that rappresent the item code that identify mntTrave.
                                        string descrItemCode = null;
                                        string fatherKitCode = null;
                                        string compileDescr = null;
                                        int fittingType = -1;
                                        double fittingAmount = -1;
                                        double x_begin = 0;
                                        double y_begin = 0;
                                        double x_end = 0;
                                        double y_end = 0;
                                        // A fresh list for each fitting, filled from the Guid
                                        // attribute of every ContactGuid under a Contact_Fittings
                                        // child. It stays empty when there are none.
                                        List<string> contactFittings = new List<string>();

                                        XmlAttribute att2 = fittingsNodeList.Attributes["Brand"];
                                        if (att2 != null)
                                        {
                                            brand = att2.Value;
                                        }
                                        att2 = fittingsNodeList.Attributes["Serie"];
                                        if (att2 != null)
                                        {
                                            fittingSerie = att2.Value;
                                        }
                                        att2 = fittingsNodeList.Attributes["Code"];
                                        if (att2 != null)
                                        {
                                            fittingCode = att2.Value;
                                        }
                                        att2 = fittingsNodeList.Attributes["Descr"];
                                        if (att2 != null)
                                        {
                                            descrItemCode = att2.Value;
                                        }
                                        att2 = fittingsNodeList.Attributes["FatherKitCode"];
                                        if (att2 != null)
                                        {
                                            fatherKitCode = att2.Value;
                                        }
                                        att2 = fittingsNodeList.Attributes["CompiledDescr"];
                                        if (att2 != null)
                                        {
                                            compileDescr = att2.Value;
                                        }
                                        // Type and Amount default to -1 when absent. Amount is a
                                        // double, so a fractional quantity such as 2.5 parses.
                                        att2 = fittingsNodeList.Attributes["Type"];
                                        if (att2 != null)
                                        {
                                            fittingType = int.Parse(att2.Value);
                                        }
                                        att2 = fittingsNodeList.Attributes["Amount"];
                                        if (att2 != null)
                                        {
                                            fittingAmount = double.Parse(att2.Value, CultureInfo.InvariantCulture);
                                        }
                                        att2 = fittingsNodeList.Attributes["x_begin"];
                                        if (att2 != null)
                                        {
                                            x_begin = double.Parse(att2.Value, CultureInfo.InvariantCulture);
                                        }
                                        att2 = fittingsNodeList.Attributes["y_begin"];
                                        if (att2 != null)
                                        {
                                            y_begin = double.Parse(att2.Value, CultureInfo.InvariantCulture);
                                        }
                                        att2 = fittingsNodeList.Attributes["x_end"];
                                        if (att2 != null)
                                        {
                                            x_end = double.Parse(att2.Value, CultureInfo.InvariantCulture);
                                        }
                                        att2 = fittingsNodeList.Attributes["y_end"];
                                        if (att2 != null)
                                        {
                                            y_end = double.Parse(att2.Value, CultureInfo.InvariantCulture);
                                        }
                                        // Every Contact_Fittings child is scanned, so GUIDs from
                                        // several such children end up in one list in document
                                        // order. A ContactGuid without a Guid attribute is
                                        // skipped.
                                        foreach (XmlNode attfab in fittingsNodeList)
                                        {
                                            if (attfab.Name == "Contact_Fittings")
                                            {
                                                foreach (XmlNode att3 in attfab)
                                                {
                                                    if (att3.Name == "ContactGuid")
                                                    {
                                                        XmlAttribute att4 = att3.Attributes["Guid"];
                                                        if (att4 != null)
                                                        {
                                                            contactFittings.Add(att4.Value);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        tubbo.addFixingFitting(brand, fittingSerie, fittingCode, descrItemCode, fatherKitCode, compileDescr, fittingType, fittingAmount, contactFittings);
                                    }
                                }
                            }
                            else
                                if (xmlData.Name == "Fitting_Gasket")
                                {
                                    // Gasket fittings are read with the same attributes as fixing
                                    // fittings. Their begin and end coordinates default to -1 when
                                    // absent, and all four are passed to addFittingGasket.
                                    foreach (XmlNode fittingsNodeList in xmlData)
                                    {
                                        if (fittingsNodeList.Name == "Fitting")
                                        {
                                            string brand = null; //string that rappresent the name of the mntTrave manufacturer.
                                            string fittingSerie = null; //string that rappresent the name of the mntTrave constructive serie.
                                            string fittingCode = null; //string that rappresent the item code that identify mntTrave.
                                            string descrItemCode = null;
                                            string fatherKitCode = null;
                                            string compileDescr = null;
                                            // Type and Amount use the same -1 defaults as for
                                            // fixing fittings.
                                            int fittingType = -1;
                                            double fittingAmount = -1;
                                            double x_begin = -1;
                                            double y_begin = -1;
                                            double x_end = -1;
                                            double y_end = -1;
                                            // Built the same way as for fixing fittings: one GUID
                                            // per ContactGuid element that has a Guid attribute.
                                            List<string> contactFittings = new List<string>();

                                            XmlAttribute att2 = fittingsNodeList.Attributes["Brand"];
                                            if (att2 != null)
                                            {
                                                brand = att2.Value;
                                            }
                                            att2 = fittingsNodeList.Attributes["Serie"];
                                            if (att2 != null)
                                            {
                                                fittingSerie = att2.Value;
                                            }
                                            att2 = fittingsNodeList.Attributes["Code"];
                                            if (att2 != null)
                                            {
                                                fittingCode = att2.Value;
                                            }
                                            att2 = fittingsNodeList.Attributes["Descr"];
                                            if (att2 != null)
                                            {
                                                descrItemCode = att2.Value;
                                            }
                                            att2 = fittingsNodeList.Attributes["FatherKitCode"];
                                            if (att2 != null)
                                            {
                                                fatherKitCode = att2.Value;
                                            }
                                            att2 = fittingsNodeList.Attributes["CompiledDescr"];
                                            if (att2 != null)
                                            {
                                                compileDescr = att2.Value;
                                            }
                                            att2 = fittingsNodeList.Attributes["Type"];
                                            if (att2 != null)
                                            {
                                                fittingType = int.Parse(att2.Value);
                                            }
                                            att2 = fittingsNodeList.Attributes["Amount"];
                                            if (att2 != null)
                                            {
                                                fittingAmount = double.Parse(att2.Value, CultureInfo.InvariantCulture);
                                            }
                                            att2 = fittingsNodeList.Attributes["x_begin"];
                                            if (att2 != null)
                                            {
                                                x_begin = double.Parse(att2.Value, CultureInfo.InvariantCulture);
                                            }
                                            att2 = fittingsNodeList.Attributes["y_begin"];
                                            if (att2 != null)
                                            {
                                                y_begin = double.Parse(att2.Value, CultureInfo.InvariantCulture);
                                            }
                                            att2 = fittingsNodeList.Attributes["x_end"];
                                            if (att2 != null)
                                            {
                                                x_end = double.Parse(att2.Value, CultureInfo.InvariantCulture);
                                            }
                                            att2 = fittingsNodeList.Attributes["y_end"];
                                            if (att2 != null)
                                            {
                                                y_end = double.Parse(att2.Value, CultureInfo.InvariantCulture);
                                            }
                                            foreach (XmlNode attfab in fittingsNodeList)
                                            {
                                                if (attfab.Name == "Contact_Fittings")
                                                {
                                                    foreach (XmlNode att3 in attfab)
                                                    {
                                                        if (att3.Name == "ContactGuid")
                                                        {
                                                            XmlAttribute att4 = att3.Attributes["Guid"];
                                                            if (att4 != null)
                                                            {
                                                                contactFittings.Add(att4.Value);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            tubbo.addFittingGasket(brand, fittingSerie, fittingCode, descrItemCode, fatherKitCode, compileDescr, fittingType, fittingAmount, x_begin, y_begin, x_end, y_end, contactFittings);
                                        }
                                    }
                                }
                                else
                                    if (xmlData.Name == "Fp_path_vertex_computed")
                                    {
                                        // Computed vertices go through addPathVertexComputed,
                                        // separately from the Fp_path_vertex ones. Missing
                                        // coordinates again fall back to 0.
                                        double x = 0, y = 0;
                                        XmlAttribute att5 = xmlData.Attributes["x"];
                                        if (att5 != null)
                                        {
                                            x = double.Parse(att5.Value, CultureInfo.InvariantCulture);
                                        }
                                        att5 = xmlData.Attributes["y"];
                                        if (att5 != null)
                                        {
                                            y = double.Parse(att5.Value, CultureInfo.InvariantCulture);
                                        }
                                        tubbo.addPathVertexComputed(x, y);
                                    }
                                    else
                                        if (xmlData.Name == "Joint")
                                        {
                                            // A Joint without a Quote attribute is added with
                                            // quote 0.
                                            double quote = 0;
                                            XmlAttribute att6 = xmlData.Attributes["Quote"];
                                            if (att6 != null)
                                            {
                                                quote = double.Parse(att6.Value, CultureInfo.InvariantCulture);
                                            }

                                            // Each Joint element leads to one
                                            // addComposedMntTrvJoint call, in document order.
                                            tubbo.addComposedMntTrvJoint(quote);
                                        }
                                        else
                                            if (xmlData.Name == "Component")
                                            {
                                                // createComponent reads only the component's own
                                                // attributes and its Contact_Fittings GUIDs. The
                                                // loop below adds nested components, joint data and
                                                // computed vertices, which createComponent does not
                                                // read.
                                                MntTrvComponent currComponent = createComponent(xmlData);
                                                // Set once any Component_Joint has been read for
                                                // this component, either directly under it or inside
                                                // a nested Component. After that, nested components
                                                // still add their IDs, but their Component_Joint
                                                // children are no longer read.
                                                bool jointFound = false;
                                                foreach (XmlNode subNode in xmlData)
                                                {
                                                    // A nested Component is also built with
                                                    // createComponent, but only one level deep: among
                                                    // its children, only Component_Joint elements are
                                                    // looked at below.
                                                    if (subNode.Name == "Component")
                                                    {
                                                        MntTrvComponent subComponent = createComponent(subNode);
                                                        // m_subComponents is created on first use, so it
                                                        // stays null for a component that has no nested
                                                        // Component.
                                                        if (currComponent.m_subComponents == null)
                                                        {
                                                            currComponent.m_subComponents = new List<MntTrvComponent>();
                                                        }
                                                        currComponent.m_subComponents.Add(subComponent);

                                                        // The nested component's IDs are also recorded on
                                                        // the parent as a Component_Joint_Data, before any
                                                        // joint IDs found inside it. Null stands for an
                                                        // absent ID.
                                                        string subOldLstID = null;
                                                        string subNewLstID = null;
                                                        string subCompressedID = null;
                                                        XmlAttribute attSubOld = subNode.Attributes["Old_Lst_ID"];
                                                        if (attSubOld != null)
                                                        {
                                                            subOldLstID = attSubOld.Value;
                                                        }
                                                        XmlAttribute attSubNew = subNode.Attributes["New_Lst_ID"];
                                                        if (attSubNew != null)
                                                        {
                                                            subNewLstID = attSubNew.Value;
                                                        }
                                                        XmlAttribute attSubCompressed = subNode.Attributes["Compressed_ID"];
                                                        if (attSubCompressed != null)
                                                        {
                                                            subCompressedID = attSubCompressed.Value;
                                                        }
                                                        Component_Joint_Data subJointData = new Component_Joint_Data(subOldLstID, subNewLstID, subCompressedID);
                                                        currComponent.addComponentJointID(subJointData);
                                                        // Once a joint has been found, later nested
                                                        // components skip the joint scan; their IDs were
                                                        // already added just above.
                                                        if (jointFound)
                                                        {
                                                            continue;
                                                        }
                                                        // Each Component_Joint inside this nested component
                                                        // adds one length and size pair and one ID entry to
                                                        // the parent. Several joints in the same nested
                                                        // component are all read, because jointFound is
                                                        // checked only before the scan starts.
                                                        foreach (XmlNode jointNode in subNode)
                                                        {
                                                            if (jointNode.Name == "Component_Joint")
                                                            {
                                                                // Set inside the scan, so the flag affects only the
                                                                // nested components that follow this one.
                                                                jointFound = true;
                                                                double jointLength = 0;
                                                                XmlAttribute attJointLength = jointNode.Attributes["ComputedLength"];
                                                                if (attJointLength != null)
                                                                {
                                                                    jointLength = double.Parse(attJointLength.Value, CultureInfo.InvariantCulture);
                                                                }
                                                                // Length is used when ComputedLength is absent or
                                                                // equals -1. If Length is then absent too,
                                                                // jointLength keeps its earlier value: 0 when
                                                                // neither attribute exists, -1 when ComputedLength
                                                                // was -1. Example: ComputedLength="-1" with
                                                                // Length="80" gives 80.
                                                                if (attJointLength == null || jointLength == -1)
                                                                {
                                                                    attJointLength = jointNode.Attributes["Length"];
                                                                }
                                                                if (attJointLength != null)
                                                                {
                                                                    jointLength = double.Parse(attJointLength.Value, CultureInfo.InvariantCulture);
                                                                }
                                                                // JointSize defaults to 0 when absent.
                                                                double jointSize = 0;
                                                                XmlAttribute attJointSize = jointNode.Attributes["JointSize"];
                                                                if (attJointSize != null)
                                                                {
                                                                    jointSize = double.Parse(attJointSize.Value, CultureInfo.InvariantCulture);
                                                                }
                                                                // The length and size go in as one pair, and the
                                                                // joint's IDs are added separately right after. Both
                                                                // are stored on the parent component, not on the
                                                                // nested one.
                                                                currComponent.addComponentJoint(jointLength, jointSize);

                                                                string jointOldLstID = null;
                                                                string jointNewLstID = null;
                                                                string jointCompressedID = null;
                                                                XmlAttribute attJointOld = jointNode.Attributes["Old_Lst_ID"];
                                                                if (attJointOld != null)
                                                                {
                                                                    jointOldLstID = attJointOld.Value;
                                                                }
                                                                XmlAttribute attJointNew = jointNode.Attributes["New_Lst_ID"];
                                                                if (attJointNew != null)
                                                                {
                                                                    jointNewLstID = attJointNew.Value;
                                                                }
                                                                XmlAttribute attJointCompressed = jointNode.Attributes["Compressed_ID"];
                                                                if (attJointCompressed != null)
                                                                {
                                                                    jointCompressedID = attJointCompressed.Value;
                                                                }
                                                                // Added after the nested component's own IDs, so the
                                                                // parent's ID list mixes component and joint entries
                                                                // in reading order.
                                                                Component_Joint_Data jointData = new Component_Joint_Data(jointOldLstID, jointNewLstID, jointCompressedID);
                                                                currComponent.addComponentJointID(jointData);
                                                            }
                                                        }
                                                        if (jointFound)
                                                        {
                                                            XmlAttribute attSubJointSize = subNode.Attributes["JointSize"];
                                                            if (attSubJointSize != null)
                                                            {
                                                                double subJointSize = double.Parse(attSubJointSize.Value, CultureInfo.InvariantCulture);
                                                            }
                                                        }
                                                    }
                                                    // A Component_Joint placed directly under the
                                                    // component is read with the same rules as one
                                                    // inside a nested component. It also sets
                                                    // jointFound, so nested components that come after
                                                    // it skip their own joint scan.
                                                    if (subNode.Name == "Component_Joint")
                                                    {
                                                        jointFound = true;
                                                        double jointLength = 0;
                                                        XmlAttribute attJointLength = subNode.Attributes["ComputedLength"];
                                                        if (attJointLength != null)
                                                        {
                                                            jointLength = double.Parse(attJointLength.Value, CultureInfo.InvariantCulture);
                                                        }
                                                        // Same fallback as for joints inside nested
                                                        // components: Length replaces an absent or -1
                                                        // ComputedLength, and the value stays 0 or -1 if
                                                        // Length is missing.
                                                        if (attJointLength == null || jointLength == -1)
                                                        {
                                                            attJointLength = subNode.Attributes["Length"];
                                                        }
                                                        if (attJointLength != null)
                                                        {
                                                            jointLength = double.Parse(attJointLength.Value, CultureInfo.InvariantCulture);
                                                        }
                                                        double jointSize = 0;
                                                        XmlAttribute attJointSize = subNode.Attributes["JointSize"];
                                                        if (attJointSize != null)
                                                        {
                                                            jointSize = double.Parse(attJointSize.Value, CultureInfo.InvariantCulture);
                                                        }
                                                        currComponent.addComponentJoint(jointLength, jointSize);

                                                        string jointOldLstID = null;
                                                        string jointNewLstID = null;
                                                        string jointCompressedID = null;
                                                        XmlAttribute attJointOld = subNode.Attributes["Old_Lst_ID"];
                                                        if (attJointOld != null)
                                                        {
                                                            jointOldLstID = attJointOld.Value;
                                                        }
                                                        XmlAttribute attJointNew = subNode.Attributes["New_Lst_ID"];
                                                        if (attJointNew != null)
                                                        {
                                                            jointNewLstID = attJointNew.Value;
                                                        }
                                                        XmlAttribute attJointCompressed = subNode.Attributes["Compressed_ID"];
                                                        if (attJointCompressed != null)
                                                        {
                                                            jointCompressedID = attJointCompressed.Value;
                                                        }
                                                        // The joint's IDs are added to the component's ID
                                                        // list after the length and size pair.
                                                        Component_Joint_Data jointData = new Component_Joint_Data(jointOldLstID, jointNewLstID, jointCompressedID);
                                                        currComponent.addComponentJointID(jointData);
                                                    }
                                                    else if (subNode.Name == "Fp_path_vertex_computed")
                                                    {
                                                        // Computed vertices placed directly under the
                                                        // component go to the component itself, not to the
                                                        // MntTrv. Missing coordinates become 0.
                                                        double x = 0, y = 0;
                                                        XmlAttribute attSubVertex = subNode.Attributes["x"];
                                                        if (attSubVertex != null)
                                                        {
                                                            x = double.Parse(attSubVertex.Value, CultureInfo.InvariantCulture);
                                                        }
                                                        attSubVertex = subNode.Attributes["y"];
                                                        if (attSubVertex != null)
                                                        {
                                                            y = double.Parse(attSubVertex.Value, CultureInfo.InvariantCulture);
                                                        }
                                                        currComponent.addPathVertexComputed(x, y);
                                                    }
                                                }
                                                // A component whose type is CM_TRAVERSO or
                                                // CM_MONTANTE takes the type of its MntTrv; any
                                                // other type is kept as read. Nested components in
                                                // m_subComponents are not adjusted here.
                                                if (currComponent.m_type == TornevioFacXMLInfoConst.CM_TRAVERSO || currComponent.m_type == TornevioFacXMLInfoConst.CM_MONTANTE)
                                                {
                                                    if (currComponent.m_type != tubbo.m_type)
                                                    {
                                                        currComponent.m_type = tubbo.m_type;
                                                    }
                                                }
                                                // The component is added only after all its children
                                                // have been processed, so it arrives complete.
                                                tubbo.addComponent(currComponent);
                                            }
                    }
                    // The MntTrv is added only after all its children have been read, so a parse
                    // exception partway through a node does not add that node.
                    m_MntTrvs.Add(tubbo);
                }
                // Decremented after each file, so each file's progress share grows: with 3 files,
                // the peaks are about 16.7, 25 and 50.
                numberOfFitXml--;
                fitIndex++;
            }
        }

        /// <summary>
        /// Builds a MntTrvComponent from the attributes of a Component element and the GUIDs under
        /// its Contact_Fittings children. It does not read nested Component, Component_Joint or
        /// vertex children; PharseFile handles those. Every attribute is optional and takes the
        /// default set below when absent. A present numeric or boolean attribute that does not
        /// parse raises an exception.
        /// </summary>
        public MntTrvComponent createComponent(XmlNode currNodeXmlElement)
        {
            // Absent string attributes stay null. The four contact values are kept as raw text and
            // are never parsed.
            string serie = null, code = null, DXFFile = null, old_Lst_ID = null, new_Lst_ID = null, compressedID = null;
            string difJointExtType = null, difJointExtCode = null, difJointExtDescr = null, difJointIntType = null, difJointIntCode = null, difJointIntDescr = null;
            string contact_MntTrvsId = null, contact_MntTrvsDist = null, contact_MntTrvsPressureDrop = null, contact_CartesianDist = null;
            int type = -1, direction = -1;
            // Numeric attributes default to -1 when absent, so -1 marks an unknown value.
            double computedLength = -1, width = -1, offsetCX_Value = -1, offsetAX_Value = -1, offsetAY_Value = -1, offsetX = -1, offsetY = -1, jointAngle = -1;
            bool subst = false, isComponentJoint = false;
            // The two corrections default to 0 rather than -1, unlike the other numeric
            // attributes.
            double XMINCorrection = 0, XMAXCorrection = 0;
            List<string> contactFittings = new List<string>();

            XmlAttribute att7 = currNodeXmlElement.Attributes["Serie"];
            if (att7 != null)
            {
                serie = att7.Value;
            }
            att7 = currNodeXmlElement.Attributes["Code"];
            if (att7 != null)
            {
                code = att7.Value;
            }
            att7 = currNodeXmlElement.Attributes["DXFFile"];
            if (att7 != null)
            {
                DXFFile = att7.Value;
            }
            att7 = currNodeXmlElement.Attributes["Type"];
            if (att7 != null)
            {
                // Type and Direction are parsed with int.Parse in the current culture, so a
                // decimal value such as 1.0 raises an exception.
                type = int.Parse(att7.Value);
            }
            att7 = currNodeXmlElement.Attributes["Direction"];
            if (att7 != null)
            {
                direction = int.Parse(att7.Value);
            }
            att7 = currNodeXmlElement.Attributes["ComputedLength"];
            if (att7 != null)
            {
                computedLength = double.Parse(att7.Value, CultureInfo.InvariantCulture);
            }
            // When ComputedLength is present and not -1, att7 still holds it and the same value is
            // parsed twice. When ComputedLength is absent or -1, Length is used, and if Length is
            // also missing the value stays -1.
            if (computedLength == -1)
                att7 = currNodeXmlElement.Attributes["Length"];
            if (att7 != null)
            {
                computedLength = double.Parse(att7.Value, CultureInfo.InvariantCulture);
            }
            att7 = currNodeXmlElement.Attributes["Width"];
            if (att7 != null)
            {
                width = double.Parse(att7.Value, CultureInfo.InvariantCulture);
            }
            // The C, AI and AE attributes fill offsetCX_Value, offsetAX_Value and offsetAY_Value,
            // in that order.
            att7 = currNodeXmlElement.Attributes["C"];
            if (att7 != null)
            {
                offsetCX_Value = double.Parse(att7.Value, CultureInfo.InvariantCulture);
            }
            att7 = currNodeXmlElement.Attributes["AI"];
            if (att7 != null)
            {
                offsetAX_Value = double.Parse(att7.Value, CultureInfo.InvariantCulture);
            }
            att7 = currNodeXmlElement.Attributes["AE"];
            if (att7 != null)
            {
                offsetAY_Value = double.Parse(att7.Value, CultureInfo.InvariantCulture);
            }
            att7 = currNodeXmlElement.Attributes["OffsetX"];
            if (att7 != null)
            {
                offsetX = double.Parse(att7.Value, CultureInfo.InvariantCulture);
            }
            att7 = currNodeXmlElement.Attributes["OffsetY"];
            if (att7 != null)
            {
                offsetY = double.Parse(att7.Value, CultureInfo.InvariantCulture);
            }
            // bool.Parse accepts True or False in any letter case. Values such as 1, 0 or an empty
            // string raise an exception.
            att7 = currNodeXmlElement.Attributes["Subst"];
            if (att7 != null)
            {
                subst = bool.Parse(att7.Value);
            }
            // IsComponentJoint stays false when absent, like Subst.
            att7 = currNodeXmlElement.Attributes["IsComponentJoint"];
            if (att7 != null)
            {
                isComponentJoint = bool.Parse(att7.Value);
            }
            // The JointSize attribute is read into jointAngle and passed to the constructor in
            // that position.
            att7 = currNodeXmlElement.Attributes["JointSize"];
            if (att7 != null)
            {
                jointAngle = double.Parse(att7.Value, CultureInfo.InvariantCulture);
            }
            att7 = currNodeXmlElement.Attributes["XMINCorrection"];
            if (att7 != null)
            {
                XMINCorrection = double.Parse(att7.Value, CultureInfo.InvariantCulture);
            }
            att7 = currNodeXmlElement.Attributes["XMAXCorrection"];
            if (att7 != null)
            {
                XMAXCorrection = double.Parse(att7.Value, CultureInfo.InvariantCulture);
            }
            // The TrattExt_* and TrattInt_* attributes are kept as text in the difJointExt* and
            // difJointInt* variables.
            att7 = currNodeXmlElement.Attributes["TrattExt_Type"];
            if (att7 != null)
            {
                difJointExtType = att7.Value;
            }
            att7 = currNodeXmlElement.Attributes["TrattExt_Code"];
            if (att7 != null)
            {
                difJointExtCode = att7.Value;
            }
            att7 = currNodeXmlElement.Attributes["TrattExt_Description"];
            if (att7 != null)
            {
                difJointExtDescr = att7.Value;
            }
            att7 = currNodeXmlElement.Attributes["TrattInt_Type"];
            if (att7 != null)
            {
                difJointIntType = att7.Value;
            }
            att7 = currNodeXmlElement.Attributes["TrattInt_Code"];
            if (att7 != null)
            {
                difJointIntCode = att7.Value;
            }
            att7 = currNodeXmlElement.Attributes["TrattInt_Description"];
            if (att7 != null)
            {
                difJointIntDescr = att7.Value;
            }
            att7 = currNodeXmlElement.Attributes["Old_Lst_ID"];
            if (att7 != null)
            {
                old_Lst_ID = att7.Value;
            }
            att7 = currNodeXmlElement.Attributes["New_Lst_ID"];
            if (att7 != null)
            {
                new_Lst_ID = att7.Value;
            }
            att7 = currNodeXmlElement.Attributes["Compressed_ID"];
            if (att7 != null)
            {
                compressedID = att7.Value;
            }
            // The Contact* attributes are stored as unparsed strings and passed on as they are.
            att7 = currNodeXmlElement.Attributes["ContactMNTTRV"];
            if (att7 != null)
            {
                contact_MntTrvsId = att7.Value;
            }
            att7 = currNodeXmlElement.Attributes["ContactDIST"];
            if (att7 != null)
            {
                contact_MntTrvsDist = att7.Value;
            }
            att7 = currNodeXmlElement.Attributes["ContactPRESS"];
            if (att7 != null)
            {
                contact_MntTrvsPressureDrop = att7.Value;
            }
            att7 = currNodeXmlElement.Attributes["ContactCART"];
            if (att7 != null)
            {
                contact_CartesianDist = att7.Value;
            }
            // Only Contact_Fittings children are examined, and only ContactGuid elements with a
            // Guid attribute add an entry. GUIDs from several Contact_Fittings children are merged
            // into one list in document order.
            foreach (XmlNode xmlData in currNodeXmlElement)
            {
                if (xmlData.Name == "Contact_Fittings")
                {
                    foreach (XmlNode xmlDataInner in xmlData)
                    {
                        if (xmlDataInner.Name == "ContactGuid")
                        {
                            XmlAttribute att9 = xmlDataInner.Attributes["Guid"];
                            if (att9 != null)
                            {
                                contactFittings.Add(att9.Value);
                            }
                        }
                    }
                }
            }
            // The arguments follow the constructor's positional order, so adding or reordering a
            // parameter there needs the same change here. Many neighbouring parameters share the
            // type double or string, so a swap would still compile.
            MntTrvComponent test = new MntTrvComponent(serie, code, DXFFile, type, direction, computedLength, width, offsetCX_Value, offsetAX_Value, offsetAY_Value, offsetX, offsetY, subst, isComponentJoint, jointAngle, difJointExtType, difJointExtCode, difJointExtDescr, difJointIntType, difJointIntCode, difJointIntDescr, old_Lst_ID, new_Lst_ID, compressedID, contactFittings, contact_MntTrvsId, contact_MntTrvsDist, contact_MntTrvsPressureDrop, contact_CartesianDist, XMINCorrection, XMAXCorrection);
            return test;
        }
    }
}
