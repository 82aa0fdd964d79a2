/*
 * Reads a binary job file record by record into managed objects. The constructor opens the file
 * read-only and marshals a fixed-size header. After that, each GetNextItem call consumes one whole
 * job item: its fixed record, its outline vertices, its pieces with their own vertices, an entity
 * count block, three runs of entities and a run of assembly labels. Every record goes through
 * StructerReader, which maps raw bytes onto a packed struct, so the read order in GetNextItem must
 * match the byte order in the file exactly. Callers check CanRead before each GetNextItem.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing;

namespace DorraLor.FPPro.Dlj
{
    /// <summary>
    /// One piece of a job item, built from a raw DljPiece record plus the points that follow it in
    /// the file, with coordinates narrowed to float.
    /// </summary>
    public class DljComponentInfo
    {
        private List<PointF> _vertices = new List<PointF>();

        public DljComponentInfo(DljPiece dljPiece)
        {
            // Raw codes 0, 1, 2, 3 and 5 map to the named piece types; 4 and any other value
            // become Unknown.
            switch (dljPiece.Type)
            {
                case 0:
                    this.Type = DljPieceType.Profile;
                    break;
                case 1:
                    this.Type = DljPieceType.Glass;
                    break;
                case 2:
                    this.Type = DljPieceType.Panel;
                    break;
                case 3:
                    this.Type = DljPieceType.Dummy;
                    break;
                case 5:
                    this.Type = DljPieceType.Fittings;
                    break;
                default:
                    this.Type = DljPieceType.Unknown;
                    break;
            }

            this.BarCode = dljPiece.BarCode;
            this.Id = dljPiece.Id;
        }

        public DljPieceType Type { get; private set; }
        public short Id { get; private set; }
        public string BarCode { get; private set; }
        
        public List<PointF> Vertices
        {
            get { return _vertices; }
            private set { _vertices = value; }
        }

        public void AddVertex(DljPoint point)
        {
            // Each double coordinate is narrowed to float, so precision beyond float's roughly
            // seven significant digits is lost.
            var v = new PointF((float)point.X, (float)point.Y);
            _vertices.Add(v);
        }

        /// <summary>
        /// MemberwiseClone copies Type, Id and the BarCode reference; only the vertex list is
        /// rebuilt. Because PointF is a struct, the new list holds independent copies, so scaling
        /// the copy's points leaves this instance's points unchanged.
        /// </summary>
        public DljComponentInfo DeepCopy()
        {
            var other = (DljComponentInfo)this.MemberwiseClone();
            var lstVertices = new List<PointF>();
            foreach (var item in Vertices)
            {
                lstVertices.Add(item);
            }
            other.Vertices = lstVertices;
            return other;
        }
    }

    /// <summary>
    /// One job item as read from the file: the fixed fields of its DljJobItem record, its outline
    /// vertices, its components, and the entities and assembly labels that follow it.
    /// </summary>
    public class DljJobItemInfo
    {
        private List<DljComponentInfo> _components = new List<DljComponentInfo>();
        private List<DljEntity> _prmEntities = new List<DljEntity>();
        private List<DljEntity> _quoteEntities = new List<DljEntity>();
        private List<DljEntity> _sectionEntities = new List<DljEntity>();
        private List<DljAssemblyLabels> _assemblyLabels = new List<DljAssemblyLabels>();
        private List<PointF> _vertices = new List<PointF>();

        public DljJobItemInfo(DljJobItem dljJobItem)
        {
            Size = dljJobItem.Size;
            // IsSquare is a single raw byte; BitConverter.ToBoolean yields true for any non-zero
            // value.
            IsSquare = BitConverter.ToBoolean(dljJobItem.IsSquare, 0);
            Description = dljJobItem.Description;
            NumberPieces = dljJobItem.NPieces;
            XMax = dljJobItem.XMax;
            YMax = dljJobItem.YMax;
            NumberVertices = dljJobItem.NVertices;
            JobItem = dljJobItem.JobItem;
            Label = dljJobItem.Label;
            BarCode = dljJobItem.BarCode;
        }

        public ulong Size { get; private set; }
        public bool IsSquare { get; private set; }
        public string Description { get; private set; }
        public ushort NumberPieces { get; private set; }
        public double XMax { get; private set; }
        public double YMax { get; private set; }
        public short NumberVertices { get; private set; }
        public short JobItem { get; private set; }
        public string Label { get; private set; }
        public string BarCode { get; private set; }

        public int NumPrmEntities { get; set; }
        public int NumQuoteEntities { get; set; }
        public int NumSectionEntities { get; set; }

        public List<DljComponentInfo> Components 
        {
            get { return _components; }
            private set { _components = value; }
        }

        public void AddComponent(DljComponentInfo dljComponentInfo)
        {
            _components.Add(dljComponentInfo);
        }

        public List<PointF> Vertices
        {
            get { return _vertices; }
        }

        public void AddVertex(PointF point)
        {
            _vertices.Add(point);
        }

        public void AddPrm(DljEntity dljEntity)
        {
            _prmEntities.Add(dljEntity);
        }

        public void AddQuote(DljEntity dljEntity)
        {
            _quoteEntities.Add(dljEntity);
        }

        public void AddSection(DljEntity dljEntity)
        {
            _sectionEntities.Add(dljEntity);
        }

        public void AddAssemblyLabels(DljAssemblyLabels label)
        {
            _assemblyLabels.Add(label);
        }

        public List<DljEntity> PrmEntities
        {
            get { return _prmEntities; }
            private set { _prmEntities = value; }
        }

        public List<DljEntity> QuoteEntities
        {
            get { return _quoteEntities; }
            private set { _quoteEntities = value; }
        }

        public List<DljEntity> SectionEtities
        {
            get { return _sectionEntities; }
            private set { _sectionEntities = value; }
        }

        public List<DljAssemblyLabels> AssemblyLabels
        {
            get { return _assemblyLabels; }
            private set { _assemblyLabels = value; }
        }

        /// <summary>
        /// Components are copied one by one through DeepCopy, and the PRM, quote, section and label
        /// lists are rebuilt. Since DljEntity and DljAssemblyLabels are structs, those new lists
        /// hold copies of the records and can be changed without touching this instance's lists.
        /// </summary>
        public DljJobItemInfo DeepClone()
        {
            var other = (DljJobItemInfo)this.MemberwiseClone();

            var lstComponents = new List<DljComponentInfo>();
            foreach (var comp in _components)
            {
                lstComponents.Add(comp.DeepCopy());
            }

            other.Components = lstComponents;

            var lstPrm = new List<DljEntity>();
            foreach (var ent in _prmEntities)
            {
                lstPrm.Add(ent);
            }

            other.PrmEntities = lstPrm;

            var lstQuote = new List<DljEntity>();
            foreach (var ent in _quoteEntities)
            {
                lstQuote.Add(ent);
            }

            other.QuoteEntities = lstQuote;

            var lstSection = new List<DljEntity>();
            foreach (var ent in _sectionEntities)
            {
                lstSection.Add(ent);
            }

            other.SectionEtities = lstSection;

            var lstLabels = new List<DljAssemblyLabels>();
            foreach (var ent in _assemblyLabels)
            {
                lstLabels.Add(ent);
            }

            other.AssemblyLabels = lstLabels;

            return other;
        }
    }

    /// <summary>
    /// _currentDljJobItemInfo is replaced at the start of each GetNextItem and then filled by the
    /// private Read helpers, so those helpers only make sense when called from GetNextItem in its
    /// fixed order.
    /// </summary>
    public class DljReader
    {
        private FileStream _fileStream;
        private DljHeader _dljHeader;
        private DljJobItemInfo _currentDljJobItemInfo;
        /// <summary>
        /// Counts every struct read by GetNextItem and its helpers, the header excluded; Readcount
        /// exposes it and lets callers reset it.
        /// </summary>
        private int _readCall;

        public DljReader(string jobFullPath)
        {
            _fileStream = new FileStream(jobFullPath, FileMode.Open, FileAccess.Read);
            // The header takes 2 + 100 + 13 + 140 = 255 bytes under Pack = 1, so reading it from
            // byte 17 leaves the stream at byte 272, where the first item record begins.
            _fileStream.Position = 17; //necessario perch√© ItemNumber del DljHeader allineato a 2
            StructerReader<DljHeader> structReader = new StructerReader<DljHeader>();            
            _dljHeader = structReader.Read(_fileStream);
        }

        public DljHeader Header
        {
            get { return _dljHeader; }
        }

        /// <summary>
        /// Returns true while unread bytes remain. Once the position reaches the end it closes the
        /// stream; FileStream.CanRead is then false, so later calls keep returning false without
        /// touching the closed stream.
        /// </summary>
        public bool CanRead()
        {
            if (_fileStream.CanRead)
            {
                if (_fileStream.Position < _fileStream.Length)
                {
                    return true;
                }
                else
                {
                    _fileStream.Close();
                    return false;
                }
            }
            else
            {
                return false;
            }            
        }

        /// <summary>
        /// The reads below follow the file layout of one item and must not be reordered. For an
        /// item with 4 outline points, one 4-point piece, 2 PRM entities and nothing else, this
        /// consumes 255 + 4·16 + 32 + 4·16 + 16 + 2·153 = 737 bytes and adds 13 to Readcount.
        /// </summary>
        public DljJobItemInfo GetNextItem()
        {
            StructerReader<DljJobItem> structReader = new StructerReader<DljJobItem>();
            var dljJobItem = structReader.Read(_fileStream);
            _readCall++;

            _currentDljJobItemInfo = new DljJobItemInfo(dljJobItem); 
            ReadCurrentItemVertices(dljJobItem.NVertices);
            
            ReadCurrentItemPieces(dljJobItem.NPieces);

            var structReaderEntityHeader = new StructerReader<DljEntityHeader>();
            var entityHeader = structReaderEntityHeader.Read(_fileStream);
            _readCall++;

            // One AddEntity delegate is pointed at each list's Add method in turn, so the single
            // ReadCurrentItemEntities loop files each block into the PRM, quote and section lists
            // in file order.
            AddEntity   dlgItemEntity = _currentDljJobItemInfo.AddPrm;
            ReadCurrentItemEntities(entityHeader.NumPrmEntities, dlgItemEntity);
            dlgItemEntity = _currentDljJobItemInfo.AddQuote;
            ReadCurrentItemEntities(entityHeader.NumQuoteEntities, dlgItemEntity);
            dlgItemEntity = _currentDljJobItemInfo.AddSection;
            ReadCurrentItemEntities(entityHeader.NumSectionEntities, dlgItemEntity);

            // Assembly Labels

            ReadItemAssemblyLabels(entityHeader.NumAssembLabels);

            return _currentDljJobItemInfo;
        }

        /// <summary>
        /// A zero or negative count reads nothing, because the loop condition fails at once.
        /// </summary>
        private void ReadCurrentItemVertices(int nVertices)
        {
            for (int i = 0; i < nVertices; i++)
            {
                StructerReader<DljPoint> structReaderPoint = new StructerReader<DljPoint>();
                var dljPoint = structReaderPoint.Read(_fileStream);
                _readCall++;
                _currentDljJobItemInfo.AddVertex(new PointF((float)dljPoint.X, (float)dljPoint.Y));
            }
        }

        /// <summary>
        /// Each piece's points are read right after its DljPiece record and before the next piece,
        /// so pieces and their points interleave in the stream.
        /// </summary>
        private void ReadCurrentItemPieces(int nPieces)
        {
            for (int i = 0; i < nPieces; i++)
            {
                StructerReader<DljPiece> structReaderPiece = new StructerReader<DljPiece>();
                var dljPiece = structReaderPiece.Read(_fileStream);
                _readCall++;

                var dljComponentInfo = new DljComponentInfo(dljPiece); 

                for (int j = 0; j < dljPiece.NVertex; j++)
                {
                    StructerReader<DljPoint> structReaderPoint = new StructerReader<DljPoint>();
                    var dljPoint = structReaderPoint.Read(_fileStream);
                    _readCall++;
                    dljComponentInfo.AddVertex(dljPoint);
                }

                _currentDljJobItemInfo.AddComponent(dljComponentInfo);
            }            
        }

        public delegate void AddEntity(DljEntity entity);

        /// <summary>
        /// Reads nEntities consecutive DljEntity records and hands each to callBack in file order;
        /// zero or a negative count reads nothing.
        /// </summary>
        private void ReadCurrentItemEntities(int nEntities, AddEntity callBack)
        {
            for (int i = 0; i < nEntities; i++)
            {
                StructerReader<DljEntity> structReaderEntity = new StructerReader<DljEntity>();
                var itemEntity = structReaderEntity.Read(_fileStream);
                _readCall++;
                callBack(itemEntity);
            }
        }

        private void ReadItemAssemblyLabels(int nbLabels)
        {
            for (int i = 0; i < nbLabels; i++)
            {
                StructerReader<DljAssemblyLabels> structReaderLabels = new StructerReader<DljAssemblyLabels>();
                var label = structReaderLabels.Read(_fileStream);
                _readCall++;
                _currentDljJobItemInfo.AddAssemblyLabels(label);
            }
        }

        public int Readcount
        {
            get { return _readCall; }
            set { _readCall = value; }
        }
    }

    /// <summary>
    /// Maps one fixed-size packed struct from the stream. The buffer is sized once from
    /// Marshal.SizeOf of T and reused by every Read on the same instance.
    /// </summary>
    public class StructerReader<T> where T : struct
    {
        private Byte[] m_Buffer;

        public StructerReader()
        {
            m_Buffer = new Byte[Marshal.SizeOf(typeof(T))];            
        }

        public T Read(System.IO.FileStream fs)
        {
            // A read returning 0 bytes raises InvalidOperationException, and any shorter non-zero
            // count raises ArgumentException. In both cases the stream position has already moved
            // past whatever bytes were read.
            int bytesRead = fs.Read(m_Buffer, 0, m_Buffer.Length);
            if (bytesRead == 0)
                throw new InvalidOperationException("End of file reached");
            else if (bytesRead != m_Buffer.Length)
                throw new ArgumentException("Files Contain Bad data ");

            T theStructure;
            // The buffer is pinned so its address stays fixed while PtrToStructure copies the
            // bytes into a new T, converting the fixed-length string fields. The finally block
            // frees the handle even if the conversion throws.
            GCHandle handle = GCHandle.Alloc(m_Buffer, GCHandleType.Pinned);
            try
            {
                theStructure = (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
            }
            finally
            {
                handle.Free();
            }

            return theStructure;
        }        
    }
}
