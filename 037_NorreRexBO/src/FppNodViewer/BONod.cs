/*
 * Handles NOD files: it lists them in a folder, loads their records, exports them and builds
 * drawing previews. Loading wraps each record read by FppFileManagerNodClass in an extended entry
 * that adds selection and removal flags, its load position and its non-empty section DXF names.
 * Export writes back only entries not flagged for removal, which links the two through m_toRemove.
 * The preview reads each record's section DXF profiles, moves them to the origin and applies each
 * section's roto-translation into one entity list per record.
 */
using System.Collections.Generic;
using System.IO;
using System.Collections.ObjectModel;
using FppFileManagerNod;
using System.Linq;
using BrareRel;

namespace NorreRex.BO.FppNodViewer
{
    /// <summary>
    /// Wraps one loaded record. m_elementIndex is its position in load order, m_toRemove is read by
    /// ExportNODFile, and m_dxfList holds only its non-empty section file names.
    /// </summary>
    public class NODES_index_record_extended
    {
        public NODES_index_record m_NODES_index_record;
        public bool m_selected;
        public bool m_toRemove;
        public int m_elementIndex;
        public List<string> m_dxfList;
    }
    public class BONodFiles
    {
        #region LoadNod
        public ObservableCollection<string> LoadNodFiles(string path)
        {
            ObservableCollection<string> _nodfiles = new ObservableCollection<string>();
            string[] files = Directory.GetFiles(path);
            foreach (string item in files)
            {
                // The comparison is exact and case-sensitive, so "x.nod" is not listed, and
                // subfolders are not searched.
                if (Path.GetExtension(item) == ".NOD")
                {
                    _nodfiles.Add(Path.GetFileName(item));
                }
            }
            return _nodfiles;
        }
        #endregion

        #region LoadNodData
        public List<NODES_index_record_extended> LoadNodData(string path, string nodfilename, out int skippedElements, out List<string> dxfFiles)
        {
            List<string> _dxfList = new List<string>();
            // The out parameter must be assigned before return. It is replaced by the distinct
            // list at the end.
            dxfFiles = new List<string>();
            List<NODES_index_record_extended> _tmp = new List<NODES_index_record_extended>();
            FppFileManagerNod.FppFileManagerNodClass _FMN = new FppFileManagerNod.FppFileManagerNodClass();
            // Path and file name are joined without a separator, so path must end with one. The
            // count of skipped elements is whatever LoadFile returns.
            skippedElements = _FMN.LoadFile(path + nodfilename);
            int _cont = 0;
            foreach (NODES_index_record item in _FMN.NODDataList)
            {
                List<string> _dxfListElem = new List<string>();
                _dxfListElem.Add(item.Section1FileName);
                _dxfListElem.Add(item.Section2FileName);
                _dxfListElem.Add(item.Section3FileName);
                // Drops null or empty names, so a record with no third section keeps two entries.
                _dxfListElem.RemoveAll(str => string.IsNullOrEmpty(str));

                _tmp.Add(new NODES_index_record_extended()
                {
                    m_NODES_index_record = item,
                    m_selected = false,
                    m_toRemove = false,
                    m_elementIndex = _cont,
                    m_dxfList = _dxfListElem

                });
                // Collects every name, including empty ones, and these are filtered only after
                // de-duplication below.
                _dxfList.Add(item.Section1FileName);
                _dxfList.Add(item.Section2FileName);
                _dxfList.Add(item.Section3FileName);
                _cont++;
            }

            // Duplicates go first, then blanks: { "a", "b", "", "a", "" } becomes { "a", "b", "" }
            // and then { "a", "b" }.
            dxfFiles = _dxfList.Distinct().ToList<string>();
            dxfFiles.RemoveAll(str => string.IsNullOrEmpty(str));
            return _tmp;
        }

        /// <summary>
        /// Writes the records in list order, skipping those with m_toRemove set. m_selected plays
        /// no part here.
        /// </summary>
        public void ExportNODFile(List<NODES_index_record_extended> NodesIRListExtended, string filename)
        {
            FppFileManagerNodClass fppfm = new FppFileManagerNodClass();
            List<NODES_index_record> _nodeslist = new List<NODES_index_record>();
            foreach (NODES_index_record_extended item in NodesIRListExtended)
            {
                if (!item.m_toRemove)
                {
                    _nodeslist.Add(item.m_NODES_index_record);
                }
            }
            fppfm.SaveFile(_nodeslist, filename);
        }
        #endregion

        #region LoadPreview
        /// <summary>
        /// Returns one entity list per record, in the same order as NodDataList. Sections 1 and 2
        /// are always read from dxfpath plus their file names, and section 3 only when its name is
        /// not "\0", " " or "".
        /// </summary>
        public ObservableCollection<TentitiesList> LoadNodsEntitiesList(ObservableCollection<NODES_index_record_extended> NodDataList, string dxfpath)
        {
            ObservableCollection<TentitiesList> el = new ObservableCollection<TentitiesList>();

            int cont = 0;
            foreach (NODES_index_record_extended item in NodDataList)
            {
                cont++;

                TentitiesList _tmpel = new TentitiesList();
                //carico la profilatura della sezione 1
                DxfDocument _dx = new DxfDocument();
                _dx.ReadDXFProfile(dxfpath + item.m_NODES_index_record.Section1FileName, false, "", "", false, false, false, false);
                _dx.EL.MoveToOrigin(true, 0);
                // Entities are appended under the label "SECTION1:" plus the file name. The same
                // label is passed to OrientAndMove below.
                _dx.EL.AppendTo(ref _tmpel, "SECTION1:" + item.m_NODES_index_record.Section1FileName, true, null);

                //carico la profilatura della sezione 2
                DxfDocument _dx2 = new DxfDocument();
                _dx2.ReadDXFProfile(dxfpath + item.m_NODES_index_record.Section2FileName, false, "", "", false, false, false, false);
                _dx2.EL.MoveToOrigin(true, 0);
                _dx2.EL.AppendTo(ref _tmpel, "SECTION2:" + item.m_NODES_index_record.Section2FileName, true, null);
                //carico la profilatura della sezione 3
                if (item.m_NODES_index_record.Section3FileName != "\0" && item.m_NODES_index_record.Section3FileName != " " && item.m_NODES_index_record.Section3FileName != "")
                {
                    DxfDocument _dx3 = new DxfDocument();
                    _dx3.ReadDXFProfile(dxfpath + item.m_NODES_index_record.Section3FileName, false, "", "", false, false, false, false);
                    BrareRel.ROTOTRAS _RT3 = default(BrareRel.ROTOTRAS);
                    _dx3.EL.MoveToOrigin(true, 0);
                    _RT3.DH = item.m_NODES_index_record.Section3RotoTras.DH;
                    _RT3.DI = item.m_NODES_index_record.Section3RotoTras.DI;
                    _RT3.HMirror = item.m_NODES_index_record.Section3RotoTras.HMirror;
                    _RT3.IMirror = item.m_NODES_index_record.Section3RotoTras.IMirror;
                    _RT3.Rot90 = item.m_NODES_index_record.Section3RotoTras.Rot90;
                    // Section 3 is oriented in its own document before it is appended, and it is
                    // appended without a label.
                    _dx3.EL.OrientAndMove(_RT3, "");
                    _dx3.EL.AppendTo(ref _tmpel, null, true, null);
                }
                BrareRel.ROTOTRAS _RT1 = default(BrareRel.ROTOTRAS);
                _RT1.DH = item.m_NODES_index_record.Section1RotoTras.DH;
                _RT1.DI = item.m_NODES_index_record.Section1RotoTras.DI;
                _RT1.HMirror = item.m_NODES_index_record.Section1RotoTras.HMirror;
                _RT1.IMirror = item.m_NODES_index_record.Section1RotoTras.IMirror;
                _RT1.Rot90 = item.m_NODES_index_record.Section1RotoTras.Rot90;
                // Sections 1 and 2 are oriented only after all sections are in the combined list.
                // The call passes the label used when each was appended.
                _tmpel.OrientAndMove(_RT1, "SECTION1:" + item.m_NODES_index_record.Section1FileName);

                BrareRel.ROTOTRAS _RT2 = default(BrareRel.ROTOTRAS);
                _RT2.DH = item.m_NODES_index_record.Section2RotoTras.DH;
                _RT2.DI = item.m_NODES_index_record.Section2RotoTras.DI;
                _RT2.HMirror = item.m_NODES_index_record.Section2RotoTras.HMirror;
                _RT2.IMirror = item.m_NODES_index_record.Section2RotoTras.IMirror;
                _RT2.Rot90 = item.m_NODES_index_record.Section2RotoTras.Rot90;
                _tmpel.OrientAndMove(_RT2, "SECTION2:" + item.m_NODES_index_record.Section2FileName);

                el.Add(_tmpel);
            }
            return el;
        }
        #endregion
    }
}
