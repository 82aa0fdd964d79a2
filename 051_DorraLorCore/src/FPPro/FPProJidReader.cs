using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Drawing.Drawing2D;

namespace DorraLor.Core.FPPro
{
    /// <summary>
    /// Reads the layout file of a job and turns the pieces of one item into drawable outlines.
    /// Every job is looked up under the job path that the static constructor sets.
    /// </summary>
    public static class FPProJidReader
    {
        private static string _jobPath;

        #region Constructor

        /// <summary>
        /// Runs on first use of the class. The exception thrown here reaches callers wrapped in a
        /// TypeInitializationException, and every later use of the class fails the same way.
        /// </summary>
        static FPProJidReader()
        {
            _jobPath = @".\";
            // The value set above is always overwritten here, so the configured job path is the
            // only one used. An empty path stops the class from loading.
            _jobPath = FPProIni.System.JobPath;

            if (_jobPath.Length == 0)
            {
                throw new ApplicationException("Job Path Not Found");
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The file is expected at "&lt;job path&gt;\&lt;job&gt;\&lt;job&gt;.dlj". For example, job
        /// "A12" resolves to "&lt;job path&gt;\A12\A12.dlj".
        /// </summary>
        private static JidReader GetReader(string job)
        {
            string dljPath = Path.Combine(_jobPath, job + @"\" + job + ".dlj");

            if (File.Exists(dljPath))
            {
                // The caller owns the returned reader. Closing the reader also closes this stream,
                // which is why callers close it in a finally block.
                FileStream stream = new FileStream(dljPath, FileMode.Open, FileAccess.Read);

                // false selects the extended piece layout, which carries nodeCode and oldIdCode.
                // The reader built here never uses the compact layout.
                return new JidReader(stream, false);
            }

            throw new FileNotFoundException(String.Format("{0} DLJ file not found", job));
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the pieces of the item whose id matches, or null when no item in the file has
        /// that id. Only the first matching item is returned.
        /// </summary>
        public static FPProJidPieceData[] GetItemPieces(string job, int id)
        {
            if (string.IsNullOrEmpty(job))
                throw new ArgumentException("Job name is not valid", "job");

            JidReader reader = GetReader(job);

            try
            {
                // The header starts with a 17-byte version string, so the item count sits at
                // offset 17. ReadMain reads the same fields in the same order.
                reader.Position = 17; // Version Length

                UInt16 nItems = reader.ReadUInt16();

                // This skips the rest of the header. 17 + 2 + 253 = 272 bytes, which matches
                // ReadMain: 17 + 2 + 100 + 13 + 140. The first item record starts at offset 272.
                reader.Position += 253;

                for (int k = 0; k < nItems; k++)
                {
                    // An item header is 255 bytes: 4 + 1 + 100 + 2 + 8 + 8 + 2 + 2 + 20 + 13 + 95.
                    // After this call the position is at the item's outline vertices.
                    FPProJidItemData item = reader.ReadItem();

                    if (item.id == id)
                    {
                        // Each outline vertex is two doubles, which is 16 bytes. For example, 4
                        // vertices take 64 bytes, so this skips straight to the piece records.
                        reader.Position += item.nVertix * 16;

                        return reader.ReadItemPieces(item.nPieces);
                    }
                    else
                    {
                        // dataSize counts the bytes that follow the item header, that is the
                        // vertices plus the pieces. If it does not match those bytes, every later
                        // item is read from the wrong offset.
                        reader.Position += item.dataSize;
                    }
                }
            }
            finally
            {
                reader.Close();
            }

            return null;
        }

        /// <summary>
        /// Reads every item with its outline and pieces. This relies on the vertices and pieces
        /// directly following each header, with nothing between them.
        /// </summary>
        public static FPProJidItemData[] GetItemsData(string job)
        {
            if (string.IsNullOrEmpty(job))
                throw new ArgumentException("Job name is not valid", "job");

            JidReader reader = GetReader(job);

            try
            {
                reader.Position = 17; // Version Length

                ushort nItems = reader.ReadUInt16();
                // The capacity comes from the file's count. A count of 0 returns an empty array,
                // not null.
                List<FPProJidItemData> items = new List<FPProJidItemData>(nItems);

                reader.Position += 253;

                for (int k = 0; k < nItems; k++)
                {
                    FPProJidItemData item = reader.ReadItem();

                    item.vertix = reader.ReadItemVertix(item.nVertix);
                    item.pieces = reader.ReadItemPieces(item.nPieces);

                    items.Add(item);
                }

                return items.ToArray();
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// Builds one path from the pieces of item ID whose code matches a bar code in ListItemData
        /// and whose nodeCode is in NodeCode. Unknown piece types are never drawn. The file is read
        /// twice, once per pass.
        /// </summary>
        public static GraphicsPath SaveJobItemComponent(String Name, Int32 ID, List<FPProItemData> ListItemData, int[] NodeCode)
        {
            JobProductionItemComponentCollection jobItem = new JobProductionItemComponentCollection();
            List<String> BarCode = new List<string>();
            Double xMin, yMin, xMax, yMax;
            // These are sentinels so that the first matching vertex sets both bounds. If nothing
            // matches, min stays above max and the later box test rejects every vertex.
            xMin = yMin = 1E+15;
            xMax = yMax = -1E+15;

            // First pass: the bounding box covers only pieces that match on both bar code and node
            // code. The box depends only on the vertices, so the points array built inside is
            // never filled.
            foreach (FPProJidPieceData jid in FPProJidReader.GetItemPieces(Name, ID) ?? new FPProJidPieceData[0])
            {
                foreach (FPProItemData itemData in ListItemData)
                {
                    if (itemData.barCode == jid.code)
                    {
                        for (int i = 0; i < NodeCode.Length; i++)
                        {
                            JobProductionItemComponentPoint[] points = new JobProductionItemComponentPoint[jid.vertix.Length];

                            for (int ii = 0; ii < points.Length; ii++)
                            {
                                if (jid.nodeCode == NodeCode[i])
                                {
                                    if (jid.vertix[ii].x > xMax)
                                    {
                                        xMax = jid.vertix[ii].x;
                                    }
                                    if (jid.vertix[ii].x < xMin)
                                    {
                                        xMin = jid.vertix[ii].x;
                                    }
                                    if (jid.vertix[ii].y > yMax)
                                    {
                                        yMax = jid.vertix[ii].y;
                                    }
                                    if (jid.vertix[ii].y < yMin)
                                    {
                                        yMin = jid.vertix[ii].y;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            foreach (FPProJidPieceData jid in FPProJidReader.GetItemPieces(Name, ID) ?? new FPProJidPieceData[0])
            {
                JobType type = JobType.Unknown;

                // These are the piece type codes of the file. Codes 3, 4 and anything above 6 stay
                // Unknown and are dropped.
                switch (jid.type)
                {
                    case 0: type = JobType.Piece; break;
                    case 1: type = JobType.Glass; break;
                    case 2: type = JobType.Panel; break;
                    case 5: type = JobType.FittingLine; break;
                    case 6: type = JobType.FittingDash; break;
                }

                // This ends up as 1 only when every vertex lies inside the box. It is reset to 0
                // on the first vertex outside the box, and a piece with no vertices keeps 0.
                int existPiece = 0;

                if (type != JobType.Unknown)
                {
                    JobProductionItemComponent component = new JobProductionItemComponent();

                    component.Type = type;

                    JobProductionItemComponentPoint[] points = new JobProductionItemComponentPoint[jid.vertix.Length];

                    for (int ii = 0; ii < points.Length; ii++)
                    {
                        if (jid.vertix[ii].y >= yMin &&
                            jid.vertix[ii].y <= yMax &&
                            jid.vertix[ii].x >= xMin &&
                            jid.vertix[ii].x <= xMax)
                        {
                            points[ii] = new JobProductionItemComponentPoint(ii, jid.vertix[ii].x, jid.vertix[ii].y);
                            existPiece = 1;
                        }
                        else
                        {
                            existPiece = 0;
                            break;
                        }
                    }

                    // A fitting line or dash that lies wholly inside the box is left out. Every
                    // other known piece goes on to the bar code and node code match.
                    if ((existPiece == 1) && (type == JobType.FittingLine || type == JobType.FittingDash))
                    {
                    }
                    else
                    {
                        foreach (FPProItemData itemData in ListItemData)
                        {
                            if (itemData.barCode == jid.code)
                            {
                                // The same component object is added once for each matching
                                // NodeCode entry and each matching itemData. So a repeated node
                                // code, or a repeated bar code in ListItemData, adds it more than
                                // once, with its code added again each time.
                                for (int i = 0; i < NodeCode.Length; i++)
                                {
                                    if (jid.nodeCode == NodeCode[i])
                                    {
                                        BarCode.Add(itemData.barCode);
                                        component.AddCode(itemData.barCode);
                                        JobProductionItemComponentPoint[] outlinePoints = new JobProductionItemComponentPoint[jid.vertix.Length];

                                        for (int ii = 0; ii < outlinePoints.Length; ii++)
                                        {
                                            outlinePoints[ii] = new JobProductionItemComponentPoint(ii, jid.vertix[ii].x, jid.vertix[ii].y);
                                        }
                                        // The full outline is stored, not the box-filtered points.
                                        component.SetPoints(outlinePoints);
                                        jobItem.Items.Add(component);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // refresh is not used by SetDataSource.
            return SetDataSource(jobItem, false);
        }

        /// <summary>
        /// Returns two paths built from item ID: index 0 holds every matched outline and index 1
        /// holds only the outline whose code matches pieceID. Matching here uses oldIdCode against
        /// itemData.id, not bar codes.
        /// </summary>
        public static List<GraphicsPath> SaveJobItemAll(String Name, Int32 ID, List<FPProItemData> ListItemData, String pieceID)
        {
            List<GraphicsPath> graphics = new List<GraphicsPath>();
            JobProductionItemComponentCollection jobItem = new JobProductionItemComponentCollection();
            List<String> BarCode = new List<string>();
            Double xMin, yMin, xMax, yMax;
            xMin = yMin = 1E+15;
            xMax = yMax = -1E+15;

            foreach (FPProJidPieceData jid in GetItemPieces(Name, ID) ?? new FPProJidPieceData[0])
            {
                foreach (FPProItemData itemData in ListItemData)
                {
                    String oldIdCodeN = string.Empty;
                    String itemDataIdN = string.Empty;

                    // The layout read by GetReader sets oldIdCode from the file. An empty code
                    // ends the scan for this piece, so such a piece neither widens the box nor
                    // matches.
                    if (string.IsNullOrEmpty(jid.oldIdCode))
                        break;

                    // Remove(9, 2) drops the characters at index 9 and 10 before comparing, so ids
                    // that differ only there compare equal. For example, "ABCDEFGHIJKLM" becomes
                    // "ABCDEFGHILM". Strings shorter than 11 characters throw
                    // ArgumentOutOfRangeException.
                    oldIdCodeN = jid.oldIdCode.Remove(9, 2);
                    itemDataIdN = itemData.id.Remove(9, 2);

                    // Unlike SaveJobItemComponent, the box here covers every vertex of each
                    // matched piece, with no node-code filter.
                    if (oldIdCodeN == itemDataIdN && !string.IsNullOrEmpty(oldIdCodeN) && !string.IsNullOrEmpty(itemDataIdN))
                    {
                        JobProductionItemComponentPoint[] points = new JobProductionItemComponentPoint[jid.vertix.Length];

                        for (int ii = 0; ii < points.Length; ii++)
                        {
                            if (jid.vertix[ii].x > xMax)
                            {
                                xMax = jid.vertix[ii].x;
                            }
                            if (jid.vertix[ii].x < xMin)
                            {
                                xMin = jid.vertix[ii].x;
                            }
                            if (jid.vertix[ii].y > yMax)
                            {
                                yMax = jid.vertix[ii].y;
                            }
                            if (jid.vertix[ii].y < yMin)
                            {
                                yMin = jid.vertix[ii].y;
                            }
                        }
                    }
                }
            }

            foreach (FPProJidPieceData jid in GetItemPieces(Name, ID) ?? new FPProJidPieceData[0])
            {
                JobType type = JobType.Unknown;

                switch (jid.type)
                {
                    case 0: type = JobType.Piece; break;
                    case 1: type = JobType.Glass; break;
                    case 2: type = JobType.Panel; break;
                    case 5: type = JobType.FittingLine; break;
                    case 6: type = JobType.FittingDash; break;
                }

                if (type != JobType.Unknown)
                {
                    JobProductionItemComponent component = new JobProductionItemComponent();

                    component.Type = type;

                    // This box test does not decide inclusion. A component is added only by the id
                    // match below, with its full outline.
                    JobProductionItemComponentPoint[] points = new JobProductionItemComponentPoint[jid.vertix.Length];

                    for (int ii = 0; ii < points.Length; ii++)
                    {
                        if (jid.vertix[ii].y >= yMin &&
                            jid.vertix[ii].y <= yMax &&
                            jid.vertix[ii].x >= xMin &&
                            jid.vertix[ii].x <= xMax)
                        {
                            points[ii] = new JobProductionItemComponentPoint(ii, jid.vertix[ii].x, jid.vertix[ii].y);
                        }
                        else
                        {
                            break;
                        }
                    }

                    foreach (FPProItemData itemData in ListItemData)
                    {
                        String oldIdCodeN = string.Empty;
                        String itemDataIdN = string.Empty;

                        if (string.IsNullOrEmpty(jid.oldIdCode))
                            break;

                        oldIdCodeN = jid.oldIdCode.Remove(9, 2);
                        itemDataIdN = itemData.id.Remove(9, 2);

                        if (oldIdCodeN == itemDataIdN && !string.IsNullOrEmpty(oldIdCodeN) && !string.IsNullOrEmpty(itemDataIdN))
                        {
                            BarCode.Add(itemData.barCode);
                            // The stored code is the item id, not the bar code.
                            // SetHighlightDataSource compares Codes[0] against pieceID.
                            component.AddCode(itemData.id);
                            JobProductionItemComponentPoint[] outlinePoints = new JobProductionItemComponentPoint[jid.vertix.Length];

                            for (int ii = 0; ii < outlinePoints.Length; ii++)
                            {
                                outlinePoints[ii] = new JobProductionItemComponentPoint(ii, jid.vertix[ii].x, jid.vertix[ii].y);
                            }
                            component.SetPoints(outlinePoints);
                            jobItem.Items.Add(component);
                            // The break adds each component at most once, even when several
                            // entries of ListItemData share the same reduced id.
                            break;
                        }
                    }
                }
            }

            // refresh is not used by SetHighlightDataSource.
            return SetHighlightDataSource(jobItem, false, pieceID);
        }

        #region JobProductionItemComponent

        /// <summary>
        /// Returns null for a null collection, otherwise one path with one closed polygon per
        /// component. The path is disposed before any exception is rethrown, so the caller owns it
        /// only on success.
        /// </summary>
        public static GraphicsPath SetDataSource(JobProductionItemComponentCollection jobItem, Boolean refresh)
        {
            GraphicsPath graphics = null;

            try
            {
                if (jobItem == null)
                {
                    if (graphics != null)
                    {
                        graphics.Reset();
                        graphics.Dispose();
                        graphics = null;
                    }
                }
                else
                {
                    graphics = new GraphicsPath();
                    // yMax starts at 0, so when all Y values are negative the path is not shifted
                    // at all.
                    Double yMax = 0;

                    foreach (IJobProductionItemComponent component in jobItem)
                    {
                        // Each component starts a new marker section, so callers can walk the path
                        // one component at a time.
                        graphics.SetMarkers();

                        JobProductionItemComponentPointCollection points = component.Points;
                        PointF[] drawingPoints = new PointF[points.Count];

                        int index = 0;

                        foreach (IJobProductionItemComponentPoint item in points)
                        {
                            yMax = Math.Max(yMax, item.Y);

                            drawingPoints[index].X = (float)item.X;
                            // Y is negated because file coordinates grow upward and GDI+
                            // coordinates grow downward.
                            drawingPoints[index].Y = (float)(0 - item.Y);
                            index++;
                        }

                        // AddPolygon needs at least 3 points, so points and 2-point components are
                        // skipped and draw nothing.
                        if (drawingPoints.Length > 2)
                            graphics.AddPolygon(drawingPoints);
                    }

                    Matrix matrix = new Matrix();

                    // Shifting by the largest Y brings the flipped figure back to y >= 0. For
                    // example, with yMax = 800, a point at y = 800 maps to 0 and a point at y = 0
                    // maps to 800.
                    matrix.Translate(0, (float)yMax);

                    graphics.Transform(matrix);
                }

                return graphics;
            }
            catch
            {
                if (graphics != null)
                {
                    graphics.Reset();
                    graphics.Dispose();
                    graphics = null;
                }

                throw;
            }
        }

        /// <summary>
        /// Returns an empty list for a null collection. Otherwise index 0 is the path with all
        /// outlines and index 1 is the path with only the outlines matching pieceID.
        /// </summary>
        public static List<GraphicsPath> SetHighlightDataSource(JobProductionItemComponentCollection jobItem, Boolean refresh, String pieceID)
        {
            List<GraphicsPath> graphics = new List<GraphicsPath>();

            try
            {
                if (jobItem == null)
                {
                    if (graphics.Count > 0)
                        graphics.Clear();
                }
                else
                {
                    GraphicsPath outlinesPath = new GraphicsPath();
                    GraphicsPath highlightPath = new GraphicsPath();
                    Double yMax = 0;

                    foreach (IJobProductionItemComponent component in jobItem)
                    {
                        outlinesPath.SetMarkers();
                        highlightPath.SetMarkers();

                        String oldIdCodeN = string.Empty;
                        String pieceIDN = string.Empty;

                        // Codes[0] is read for every component. The ids are reduced with Remove(9,
                        // 2) as in SaveJobItemAll, so both strings need at least 11 characters.
                        if (!string.IsNullOrEmpty(component.Codes[0]) && !string.IsNullOrEmpty(pieceID))
                        {
                            oldIdCodeN = component.Codes[0].Remove(9, 2);
                            pieceIDN = pieceID.Remove(9, 2);
                        }

                        if (!string.IsNullOrEmpty(pieceID) && oldIdCodeN == pieceIDN && !string.IsNullOrEmpty(oldIdCodeN) && !string.IsNullOrEmpty(pieceIDN))
                        {
                            JobProductionItemComponentPointCollection points = component.Points;
                            PointF[] drawingPoints = new PointF[points.Count];

                            int index = 0;

                            foreach (IJobProductionItemComponentPoint item in points)
                            {
                                // yMax is shared with the full outline below. That keeps both
                                // paths in the same coordinate frame, so the highlight lies
                                // exactly over its piece.
                                yMax = Math.Max(yMax, item.Y);

                                drawingPoints[index].X = (float)item.X;
                                drawingPoints[index].Y = (float)(0 - item.Y);
                                index++;
                            }

                            if (drawingPoints.Length > 2)
                                highlightPath.AddPolygon(drawingPoints);
                        }

                        JobProductionItemComponentPointCollection outlinePoints = component.Points;
                        PointF[] outlineDrawingPoints = new PointF[outlinePoints.Count];

                        int outlineIndex = 0;

                        foreach (IJobProductionItemComponentPoint item in outlinePoints)
                        {
                            yMax = Math.Max(yMax, item.Y);

                            outlineDrawingPoints[outlineIndex].X = (float)item.X;
                            outlineDrawingPoints[outlineIndex].Y = (float)(0 - item.Y);
                            outlineIndex++;
                        }

                        if (outlineDrawingPoints.Length > 2)
                            outlinesPath.AddPolygon(outlineDrawingPoints);
                    }

                    Matrix matrix = new Matrix();

                    // One matrix shifts both paths by the same amount. Shifting them separately
                    // would misalign the highlight when it has a smaller yMax.
                    matrix.Translate(0, (float)yMax);

                    highlightPath.Transform(matrix);
                    outlinesPath.Transform(matrix);

                    // Callers rely on this order: all outlines first, then the highlight.
                    graphics.Add(outlinesPath);
                    graphics.Add(highlightPath);
                }

                return graphics;
            }
            catch
            {
                if (graphics.Count > 0)
                    graphics.Clear();

                throw;
            }
        }

        #endregion

        #endregion

        #region Support Classes

        /// <summary>
        /// A BinaryReader with fixed-width field layouts for the job file. By default it reads the
        /// compact piece layout, and the false mode reads the extended one.
        /// </summary>
        private class JidReader : BinaryReader
        {
            private FileStream stream;
            private bool _isJidType = true;

            public JidReader(FileStream input) : base(input)
            {
                stream = input;
            }

            public JidReader(FileStream input, Boolean isJidMode) : base(input)
            {
                stream = input;
                _isJidType = isJidMode;
            }

            public JidReader(FileStream input, Encoding encoding)
                : base(input, encoding)
            {
                stream = input;
            }

            /// <summary>
            /// Reads and writes the underlying stream's position directly. Setting it moves the
            /// next read to that absolute byte offset.
            /// </summary>
            public Int64 Position
            {
                get { return stream.Position; }
                set { stream.Position = value; }
            }

            /// <summary>
            /// Always consumes count bytes, whatever the text length. Characters stop at the first
            /// zero byte, and each byte maps to the char with the same code.
            /// </summary>
            public string ReadString(int count)
            {
                StringBuilder text = new StringBuilder(count);
                byte[] data = this.ReadBytes(count);

                for (int i = 0; i < data.Length && data[i] != 0; i++)
                {
                    text.Append(Convert.ToChar(data[i]));
                }

                return text.ToString();
            }

            /// <summary>
            /// The header is 272 bytes: 17 + 2 + 100 + 13 + 140. The reading methods skip over it
            /// by offset instead of calling this.
            /// </summary>
            public FPProJidMainData ReadMain()
            {
                FPProJidMainData buffer = default(FPProJidMainData);

                buffer.version = ReadString(17);
                buffer.nItems = ReadUInt16();
                buffer.description = ReadString(100);
                buffer.code = ReadString(13);

                ReadBytes(140);

                return buffer;
            }

            public FPProJidItemData ReadItem()
            {
                FPProJidItemData buffer = default(FPProJidItemData);

                buffer.dataSize = ReadUInt32();
                buffer.square = ReadByte();
                buffer.description = ReadString(100);
                buffer.nPieces = ReadUInt16();
                buffer.xMax = ReadDouble();
                buffer.yMax = ReadDouble();
                // nVertix is signed here, so a negative count would make ReadItemVertix throw when
                // it sizes its array.
                buffer.nVertix = ReadInt16();
                buffer.id = ReadInt16();
                buffer.label = ReadString(20);
                buffer.code = ReadString(13);
                buffer.pieces = null;
                buffer.vertix = null;

                // The 95 trailing bytes pad the item header to 255 bytes.
                ReadBytes(95);

                return buffer;
            }

            public FPProJidVertixData[] ReadItemVertix(int nVertix)
            {
                FPProJidVertixData[] buffer = new FPProJidVertixData[nVertix];

                for (int k = 0; k < nVertix; k++)
                {
                    buffer[k].x = ReadDouble();
                    buffer[k].y = ReadDouble();
                }

                return buffer;
            }

            /// <summary>
            /// Each piece record is a 26-byte head, then a 6-byte or 24-byte mode-specific block,
            /// then nVertix * 16 bytes. For example, an extended-layout piece with 4 vertices takes
            /// 26 + 24 + 64 = 114 bytes.
            /// </summary>
            public FPProJidPieceData[] ReadItemPieces(int nPieces)
            {
                List<FPProJidPieceData> buffer = new List<FPProJidPieceData>(nPieces);

                for (int k = 0; k < nPieces; k++)
                {
                    FPProJidPieceData item = new FPProJidPieceData();

                    item.type = ReadUInt16();
                    item.nVertix = ReadUInt16();
                    item.id = ReadInt16();
                    item.code = ReadString(20);

                    if (_isJidType)
                    {
                        // The compact layout has no node or id fields, so the pieces get 0 and an
                        // empty oldIdCode. SaveJobItemAll never matches such pieces.
                        ReadBytes(6);
                        item.nodeCode = 0;
                        item.oldIdCode = "";
                    }
                    else
                    {
                        item.nodeCode = ReadInt32();
                        // This is 18 characters plus 2 padding bytes. The ids compared after
                        // Remove(9, 2) come from here.
                        item.oldIdCode = ReadString(18);
                        ReadBytes(2);
                    }

                    item.vertix = new FPProJidVertixData[item.nVertix];

                    for (int i = 0; i < item.vertix.Length; i++)
                    {
                        item.vertix[i].x = ReadDouble();
                        item.vertix[i].y = ReadDouble();
                    }

                    buffer.Add(item);
                }

                return buffer.ToArray();
            }
        }

        public enum JobOrientationType : byte
        {
            Unknown = 0,
            Horizontal = 1,
            Vertical = 2,
            /// <summary>
            /// Both is the bitwise OR of the two flags, which gives 3.
            /// </summary>
            Both = (Horizontal | Vertical)
        }

        /// <summary>
        /// Defines the elemental information related to the generic JobItemInfo.
        /// </summary>
        public interface IJobItemElement : IJobElement
        {
            /// <summary>
            /// Gets the orientation of the specified element.
            /// </summary>
            JobOrientationType Orientation { get; }
        }

        /// <summary>
        /// Defines the bar code related to the generic JobItemInfo.
        /// </summary>
        public interface IJobBarCode
        {
            /// <summary>
            /// Gets a bar code with length equal to the type.
            /// </summary>
            /// <param name="type">General-purpose bar code.</param>
            /// <returns>A bar code that has a length equal to the type.</returns>
            string GetBarCode(string type);
        }

        /// <summary>
        /// Defines the DXF related to the generic JobItemInfo.
        /// </summary>
        public interface IJobDxf
        {
            /// <summary>
            /// Gets the DXF that represent the basic representation of cross-section view.
            /// </summary>
            string DXF { get; }

            /// <summary>
            /// Gets the full DXF.
            /// </summary>
            string FullDXF { get; }

            Image GetDXF(int width, int height);
        }

        /// <summary>
        /// Defines the elemental information related to the generic JobItemInfo.
        /// </summary>
        public interface IJobElement
        {
            /// <summary>
            /// Gets the code.
            /// </summary>
            string Code { get; }

            /// <summary>
            /// Gets the element.
            /// </summary>
            JobType Element { get; }

            /// <summary>
            /// Gets the full description of the element.
            /// </summary>
            string FullDescription { get; }

            Image GetImage(int width, int height);
        }

        /// <summary>
        /// Defines the FITTING information related to the generic JobItemInfo.
        /// </summary>
        public interface IJobFitting
        {
            /// <summary>
            /// Gets the brand of the specified fitting.
            /// </summary>
            string Brand { get; }

            /// <summary>
            /// Gets the series of the specified fitting.
            /// </summary>
            string Series { get; }

            /// <summary>
            /// Gets the type of the specified fitting.
            /// </summary>
            string Type { get; }

            /// <summary>
            /// Gets the class of the specified fitting.
            /// </summary>
            string Class { get; }

            /// <summary>
            /// Gets the category of the specified fitting.
            /// </summary>
            string Category { get; }

            /// <summary>
            /// Gets the description of the specified fitting.
            /// </summary>
            string Description { get; }

            /// <summary>
            /// Gets the quantity.
            /// </summary>
            double Quantity { get; }

            /// <summary>
            /// Gets the height of the specified fitting.
            /// </summary>
            int Height { get; }

            /// <summary>
            /// Gets the length of the specified fitting.
            /// </summary>
            int Length { get; }

            /// <summary>
            /// Gets a value indicating whether the specified fitting is out of square.
            /// </summary>
            bool IsOutOfSquare { get; }
        }

        /// <summary>
        /// Defines the generic JobItemInfo.
        /// </summary>
        public interface IJobItemInfo
        {
            /// <summary>
            /// Gets a code, which together with its type, is used to recall the data on it.
            /// </summary>
            string Code { get; }

            /// <summary>
            /// Gets the ID of the specified item.
            /// </summary>
            int ID { get; }

            /// <summary>
            /// Gets the full code, structured differently depending on the type.
            /// </summary>
            string FullCode { get; }

            /// <summary>
            /// Gets the description of the specified item.
            /// </summary>
            string Description { get; }

            /// <summary>
            /// Gets the full description of the specified item.
            /// </summary>
            string FullDescription { get; }

            /// <summary>
            /// Gets the label of the specified item.
            /// </summary>
            string Label { get; }

            /// <summary>
            /// Gets the specified item description.
            /// </summary>
            string TypeDescription { get; }

            /// <summary>
            /// Gets the quantity of the specified item.
            /// </summary>
            int Quantity { get; }

            /// <summary>
            /// Gets the height of the specified item.
            /// </summary>
            int Height { get; }

            /// <summary>
            /// Gets the length of the specified item.
            /// </summary>
            int Length { get; }

            /// <summary>
            /// Gets the area of the specified item.
            /// </summary>
            double Area { get; }

            /// <summary>
            /// Gets the internal treatment of the specified item.
            /// </summary>
            string InternalTreatment { get; }

            /// <summary>
            /// Gets the external treatment of the specified item.
            /// </summary>
            string ExternalTreatment { get; }

            /// <summary>
            /// Gets the fitting treatment of the specified item.
            /// </summary>
             string FittingTreatment { get; }

            /// <summary>
            /// Gets the glass treatment of the specified item.
            /// </summary>
            string GlassTreatment { get; }

            /// <summary>
            /// Gets the panel treatment of the specified item.
            /// </summary>
            string PanelTreatment { get; }

            /// <summary>
            /// Gets the cutting time.
            /// </summary>
            double CuttingTime { get; }

            /// <summary>
            /// Gets the machining time.
            /// </summary>
            double MachiningTime { get; }

            /// <summary>
            /// Gets the mounting time.
            /// </summary>
            double MountingTime { get; }

            /// <summary>
            /// Gets the placing time.
            /// </summary>
            double PlacingTime { get; }

            /// <summary>
            /// Gets the note of the specified item.
            /// </summary>
            string Note { get; }

            /// <summary>
            /// Gets the array of registers related to the specified item to work.
            /// </summary>
            string[] Registers { get; }

            /// <summary>
            /// Gets a value indicating whether the image is valid.
            /// </summary>
            bool IsImageValid { get; }

            /// <summary>
            /// Gets the image of the specified item.
            /// </summary>
            string Image { get; }

            /// <summary>
            /// Gets the full image of the specified item.
            /// </summary>
            string FullImage { get; }

            Image GetImage();

            Image GetImage(int width, int height);

            byte[] GetImageStream();

            byte[] GetImageStream(System.Drawing.Imaging.ImageFormat format);

            byte[] GetImageStream(int width, int height);

            byte[] GetImageStream(System.Drawing.Imaging.ImageFormat format, int width, int height);
        }

        /// <summary>
        /// Defines the GLASS or PANEL information related to the generic JobItemInfo.
        /// </summary>
        public interface IJobPane
        {
            /// <summary>
            /// Gets the series of the specified Glass or Panel.
            /// </summary>
            string Series { get; }

            /// <summary>
            /// Gets the type of the specified Glass or Panel.
            /// </summary>
            string Type { get; }

            /// <summary>
            /// Gets the class of the specified Glass or Panel.
            /// </summary>
            string Class { get; }

            /// <summary>
            /// Gets the description of the specified Glass or Panel.
            /// </summary>
            string Description { get; }

            /// <summary>
            /// Gets the quantity of the specified Glass or Panel.
            /// </summary>
            int Quantity { get; }

            /// <summary>
            /// Gets the vertex of the specified Glass or Panel.
            /// </summary>
            int Vertix { get; }

            /// <summary>
            /// Gets the height of the specified Glass or Panel.
            /// </summary>
            int Height { get; }

            /// <summary>
            /// Gets the width of the specified Glass or Panel.
            /// </summary>
            int Width { get; }

            /// <summary>
            /// Gets the area of the specified Glass or Panel.
            /// </summary>
            double Area { get; }

            /// <summary>
            /// Gets the perimeter of the specified Glass or Panel.
            /// </summary>
            double Perimeter { get; }

            /// <summary>
            /// Gets a value indicating whether the Glass or Panel is out of square.
            /// </summary>
            bool IsOutOfSquare { get; }
        }

        /// <summary>
        /// Defines the generic JobProductionItem.
        /// </summary>
        /// <remarks>The superior interface is needed to get the collections
        /// of the specified item.</remarks>
        public interface IJobProductionItem : IJobProductionItemInfo, IJobItemInfo, IJobBarCode
        {
            /// <summary>
            /// Finds an element with the specified bar code.
            /// </summary>
            bool FindElement(string code, out IJobItemElement element);

            /// <summary>
            /// Finds the first element.
            /// </summary>
            bool FindFirstElement(out IJobItemElement element);

            /// <summary>
            /// Finds the last element.
            /// </summary>
            bool FindLastElement(out IJobItemElement element);

            /// <summary>
            /// Finds the element next to the specified one.
            /// </summary>
            bool FindNextElement(string code, out IJobItemElement element);

            /// <summary>
            /// Finds the element prior to the specified one.
            /// </summary>
            bool FindPreviousElement(string code, out IJobItemElement element);

            /// <summary>
            /// Gets the components.
            /// </summary>
            JobProductionItemComponentCollection GetComponents();

            /// <summary>
            /// Gets FITTINGS.
            /// </summary>
            /// <param name="line">Line how to limit the research of elements.</param>
            /// <returns>FITTINGS.</returns>
            JobProductionItemFittingCollection GetFittings(string line);

            /// <summary>
            /// Gets FITTINGS.
            /// </summary>
            /// <returns>FITTINGS.</returns>
            JobProductionItemFittingCollection GetFittings();

            /// <summary>
            /// Gets the types of FITTINGS.
            /// </summary>
            /// <param name="category">Category how to limit the research of element types.</param>
            /// <returns>types of FITTINGS.</returns>
            string GetFittingsTypes(string category);

            /// <summary>
            /// Gets GLASSES.
            /// </summary>
            /// <returns>GLASSES.</returns>
            JobProductionItemGlassCollection GetGlasses();

            /// <summary>
            /// Gets the types of GLASSES.
            /// </summary>
            /// <returns>types of GLASSES.</returns>
            string GetGlassesTypes();

            /// <summary>
            /// Gets PANELS.
            /// </summary>
            /// <returns>PANELS.</returns>
            JobProductionItemPanelCollection GetPanels();

            /// <summary>
            /// Gets the types of PANELS.
            /// </summary>
            /// <returns>types of PANELS.</returns>
            string GetPanelsTypes();

            /// <summary>
            /// Gets PROFILES.
            /// </summary>
            /// <returns>PROFILES.</returns>
            JobProductionItemProfileCollection GetProfiles();

            /// <summary>
            /// Gets the series of PROFILES.
            /// </summary>
            /// <returns>series of PROFILES.</returns>
            string GetProfilesSeries();

            /// <summary>
            /// Gets SECTIONS.
            /// </summary>
            /// <param name="orientation">Horizontal or vertical orientation.</param>
            /// <returns>SECTIONS.</returns>
            JobProductionItemSectionCollection GetSections(JobOrientationType orientation);
        }

        /// <summary>
        /// Defines the fitting related to a generic JobProductionItem.
        /// </summary>
        public interface IJobProductionItemFitting : IJobFitting
        {
            /// <summary>
            /// Gets the parent information.
            /// </summary>
            IJobProductionItemInfo Parent { get; }

            /// <summary>
            /// Gets the line of the specified item.
            /// </summary>
            string Line { get; }
        }

        /// <summary>
        /// Defines GLASS related to a generic JobProductionItem.
        /// </summary>
        public interface IJobProductionItemGlass : IJobPane, IJobDxf, IJobItemElement, IJobElement, IJobBarCode
        {
            /// <summary>
            /// Gets the parent information.
            /// </summary>
            IJobProductionItemInfo Parent { get; }
            string FullCode { get; }
        }

        /// <summary>
        /// Defines a JobProductionItem.
        /// </summary>
        public interface IJobProductionItemInfo : IJobItemInfo, IJobBarCode
        {
            /// <summary>
            /// Gets an array of job documents related to the specified item to work.
            /// </summary>
            string[] ItemDocs { get; }

            /// <summary>
            /// Gets an array of job documents related to the specified item to work.
            /// </summary>
            string[] Docs { get; }

            /// <summary>
            /// Gets the number of documents for this selected item set by the system.
            /// </summary>
            int ItemDocsCount { get; }

            /// <summary>
            /// Gets the number of documents for this project set by the system.
            /// </summary>
            int DocsCount { get; }

            /// <summary>
            /// Gets an instance of JobProductionItem.
            /// </summary>
            /// <returns>A instance of JobProductionItem.</returns>
            IJobProductionItem GetItem();

            /// <summary>
            /// Gets an instance of JobProductionItem of the item following the specified one.
            /// </summary>
            /// <returns>A instance of JobProductionItem of the item following the specified one.</returns>
            IJobProductionItem GetNextItem();

            /// <summary>
            /// Gets an instance of JobProductionItem of the item preceding the specified one.
            /// </summary>
            /// <returns>A instance of JobProductionItem of the item preceding the specified one.</returns>
            IJobProductionItem GetPrevItem();

            /// <summary>
            /// Adds an item to a list of registers to work associated to the specified item.
            /// </summary>
            /// <param name="register">The register name.</param>
            void AddRegister(string register);
        }

        /// <summary>
        /// Defines PANEL related to a generic JobProductionItem.
        /// </summary>
        public interface IJobProductionItemPanel : IJobPane, IJobDxf, IJobBarCode, IJobItemElement, IJobElement
        {
            /// <summary>
            /// Gets the parent information.
            /// </summary>
            IJobProductionItemInfo Parent { get; }
            string FullCode { get; }
        }

        /// <summary>
        /// Defines PROFILE related to a generic JobProductionItem.
        /// </summary>
        public interface IJobProductionItemProfile : IJobProfile, IJobDxf, IJobItemElement, IJobElement, IJobBarCode
        {
            /// <summary>
            /// Gets the parent information.
            /// </summary>
            IJobProductionItemInfo Parent { get; }
            string FullCode { get; }

            bool IsLinear { get; }

            int Height { get; }

            int Width { get; }
        }

        /// <summary>
        /// Defines SECTION related to a generic JobProductionItem.
        /// </summary>
        public interface IJobProductionItemSection : IJobDxf
        {
            /// <summary>
            /// Gets the parent information.
            /// </summary>
            IJobProductionItemInfo Parent { get; }

            JobOrientationType Orientation { get; }
        }

        /// <summary>
        /// Defines the PROFILE information related to the generic JobItemInfo.
        /// </summary>
        public interface IJobProfile
        {
            /// <summary>
            /// Gets the series of the specified profile.
            /// </summary>
            string Series { get; }

            /// <summary>
            /// Gets the type of the specified profile.
            /// </summary>
            string Type { get; }

            /// <summary>
            /// Gets the class of the specified profile.
            /// </summary>
            string Class { get; }

            /// <summary>
            /// Gets the description of the specified profile.
            /// </summary>
            string Description { get; }

            /// <summary>
            /// Gets the shape of the specified profile.
            /// </summary>
            int Shape { get; }

            /// <summary>
            /// Gets the usage of the specified profile.
            /// </summary>
            int Usage { get; }

            /// <summary>
            /// Gets the usage description of the specified profile.
            /// </summary>
            string UsageDescription { get; }

            /// <summary>
            /// Gets the quantity of the specified profile.
            /// </summary>
            int Quantity { get; }

            /// <summary>
            /// Gets the length of the specified profile.
            /// </summary>
            int Length { get; }
        }

        /// <summary>
        /// A read-only view for callers. Code in the same assembly fills it through Items.
        /// </summary>
        public class JobProductionItemFittingCollection : IEnumerable<IJobProductionItemFitting>
        {
            private readonly List<IJobProductionItemFitting> _items = new List<IJobProductionItemFitting>();

            #region Properties

            internal List<IJobProductionItemFitting> Items
            {
                get { return (_items); }
            }

            /// <summary>
            /// Gets the number of elements in the collection.
            /// </summary>
            public int Count
            {
                get { return _items.Count; }
            }

            /// <summary>
            /// Gets the element at the specified index.
            /// </summary>
            public IJobProductionItemFitting this[int index]
            {
                get { return _items[index]; }
            }

            #endregion

            #region Constructors

            /// <summary>
            /// Initializes a new instance of the JobProductionItemFittingCollection class.
            /// </summary>
            public JobProductionItemFittingCollection()
            { }

            /// <summary>
            /// Initializes a new instance of the JobProductionItemFittingCollection class.
            /// </summary>
            /// <param name="list">A list of JobProductionItemFitting object.</param>
            internal JobProductionItemFittingCollection(params IJobProductionItemFitting[] list)
            {
                _items.AddRange(list);
            }

            /// <summary>
            /// Initializes a new instance of the JobProductionItemFittingCollection class.
            /// </summary>
            /// <param name="list">A list of JobProductionItemFitting object.</param>
            internal JobProductionItemFittingCollection(IList list)
            {
                foreach (object item in list)
                {
                    if (item is IJobProductionItemFitting)
                    {
                        _items.Add((IJobProductionItemFitting)item);
                    }
                }
            }

            /// <summary>
            /// Initializes a new instance of the JobProductionItemFittingCollection class.
            /// </summary>
            /// <param name="list">A list of JobProductionItemFitting object.</param>
            internal JobProductionItemFittingCollection(IList<IJobProductionItemFitting> list)
            {
                _items.AddRange(list);
            }

            #endregion

            #region Methods

            /// <summary>
            /// Returns an enumerator that iterates through the collection.
            /// </summary>
            /// <returns>A IEnumerator that can be used to iterate through the collection.</returns>
            public IEnumerator<IJobProductionItemFitting> GetEnumerator()
            {
                return _items.GetEnumerator();
            }

            /// <summary>
            /// Returns an enumerator that iterates through the collection.
            /// </summary>
            /// <returns>A IEnumerator that can be used to iterate through the collection.</returns>
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return _items.GetEnumerator();
            }

            /// <summary>
            /// Gets all types of elements related to the specified category.
            /// </summary>
            /// <param name="category">Category how to limit the research of element types.</param>
            /// <returns>
            /// All types of elements related to the specified category.
            /// </returns>
            public IEnumerable<string> GetTypeByCategory(string category)
            {
                List<string> types = new List<string>();

                if (!string.IsNullOrEmpty(category))
                {
                    foreach (IJobProductionItemFitting item in _items)
                    {
                        if (item.Category == category && !types.Contains(item.Type))
                            types.Add(item.Type);
                    }
                }

                return types;
            }

            #endregion
        }

        public class JobProductionItemGlassCollection : IEnumerable<IJobProductionItemGlass>
        {
            private readonly List<IJobProductionItemGlass> _items = new List<IJobProductionItemGlass>();

            #region Properties

            internal List<IJobProductionItemGlass> Items
            {
                get { return (_items); }
            }

            /// <summary>
            /// Gets the number of elements in the collection.
            /// </summary>
            public int Count
            {
                get { return _items.Count; }
            }

            /// <summary>
            /// Gets the element at the specified index.
            /// </summary>
            public IJobProductionItemGlass this[int index]
            {
                get { return _items[index]; }
            }

            #endregion

            #region Constructors

            /// <summary>
            /// Initializes a new instance of the JobProductionItemGlassCollection class.
            /// </summary>
            public JobProductionItemGlassCollection()
            { }

            /// <summary>
            /// Initializes a new instance of the JobProductionItemGlassCollection class.
            /// </summary>
            /// <param name="list">A list of JobProductionItemGlass object.</param>
            internal JobProductionItemGlassCollection(params IJobProductionItemGlass[] list)
            {
                _items.AddRange(list);
            }

            /// <summary>
            /// Initializes a new instance of the JobProductionItemGlassCollection class.
            /// </summary>
            /// <param name="list">A list of JobProductionItemGlass object.</param>
            internal JobProductionItemGlassCollection(IList list)
            {
                foreach (object item in list)
                {
                    if (item is IJobProductionItemGlass)
                    {
                        _items.Add((IJobProductionItemGlass)item);
                    }
                }
            }

            /// <summary>
            /// Initializes a new instance of the JobProductionItemGlassCollection class.
            /// </summary>
            /// <param name="list">A list of JobProductionItemGlass object.</param>
            internal JobProductionItemGlassCollection(IList<IJobProductionItemGlass> list)
            {
                _items.AddRange(list);
            }

            #endregion

            #region Methods

            /// <summary>
            /// Returns an enumerator that iterates through the collection.
            /// </summary>
            /// <returns>A IEnumerator that can be used to iterate through the collection.</returns>
            public IEnumerator<IJobProductionItemGlass> GetEnumerator()
            {
                return _items.GetEnumerator();
            }

            /// <summary>
            /// Returns an enumerator that iterates through the collection.
            /// </summary>
            /// <returns>A IEnumerator that can be used to iterate through the collection.</returns>
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return _items.GetEnumerator();
            }

            /// <summary>
            /// Gets all types of elements.
            /// </summary>
            /// <returns>
            /// All types of elements.
            /// </returns>
            public IEnumerable<string> GetTypes()
            {
                List<string> types = new List<string>();

                foreach (IJobProductionItemGlass item in _items)
                {
                    if (!types.Contains(item.Type))
                        types.Add(item.Type);
                }

                return types;
            }

            #endregion
        }

        public class JobProductionItemPanelCollection : IEnumerable<IJobProductionItemPanel>
        {
            private readonly List<IJobProductionItemPanel> _items = new List<IJobProductionItemPanel>();

            #region Properties

            internal List<IJobProductionItemPanel> Items
            {
                get { return (_items); }
            }

            /// <summary>
            /// Gets the number of elements in the collection.
            /// </summary>
            public int Count
            {
                get { return _items.Count; }
            }

            /// <summary>
            /// Gets the element at the specified index.
            /// </summary>
            public IJobProductionItemPanel this[int index]
            {
                get { return _items[index]; }
            }

            #endregion

            #region Constructors

            /// <summary>
            /// Initializes a new instance of the JobProductionItemPanelCollection class.
            /// </summary>
            public JobProductionItemPanelCollection()
            { }

            /// <summary>
            /// Initializes a new instance of the JobProductionItemPanelCollection class.
            /// </summary>
            /// <param name="list">A list of JobProductionItemPanel object.</param>
            internal JobProductionItemPanelCollection(params IJobProductionItemPanel[] list)
            {
                _items.AddRange(list);
            }

            /// <summary>
            /// Initializes a new instance of the JobProductionItemPanelCollection class.
            /// </summary>
            /// <param name="list">A list of JobProductionItemPanel object.</param>
            internal JobProductionItemPanelCollection(IList list)
            {
                foreach (object item in list)
                {
                    if (item is IJobProductionItemPanel)
                    {
                        _items.Add((IJobProductionItemPanel)item);
                    }
                }
            }

            /// <summary>
            /// Initializes a new instance of the JobProductionItemPanelCollection class.
            /// </summary>
            /// <param name="list">A list of JobProductionItemPanel object.</param>
            internal JobProductionItemPanelCollection(IList<IJobProductionItemPanel> list)
            {
                _items.AddRange(list);
            }

            #endregion

            #region Methods

            /// <summary>
            /// Returns an enumerator that iterates through the collection.
            /// </summary>
            /// <returns>A IEnumerator that can be used to iterate through the collection.</returns>
            public IEnumerator<IJobProductionItemPanel> GetEnumerator()
            {
                return _items.GetEnumerator();
            }

            /// <summary>
            /// Returns an enumerator that iterates through the collection.
            /// </summary>
            /// <returns>A IEnumerator that can be used to iterate through the collection.</returns>
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return _items.GetEnumerator();
            }

            /// <summary>
            /// Gets all types of elements.
            /// </summary>
            /// <returns>
            /// All types of elements.
            /// </returns>
            public IEnumerable<string> GetTypes()
            {
                List<string> types = new List<string>();

                foreach (IJobProductionItemPanel item in _items)
                {
                    if (!types.Contains(item.Type))
                        types.Add(item.Type);
                }

                return types;
            }

            #endregion
        }

        public class JobProductionItemProfileCollection : IEnumerable<IJobProductionItemProfile>
        {
            private readonly List<IJobProductionItemProfile> _items = new List<IJobProductionItemProfile>();

            #region Properties

            internal List<IJobProductionItemProfile> Items
            {
                get { return (_items); }
            }

            /// <summary>
            /// Gets the number of elements in the collection.
            /// </summary>
            public int Count
            {
                get { return _items.Count; }
            }

            /// <summary>
            /// Gets the element at the specified index.
            /// </summary>
            public IJobProductionItemProfile this[int index]
            {
                get { return _items[index]; }
            }

            #endregion

            #region Constructors

            /// <summary>
            /// Initializes a new instance of the JobProductionItemProfileCollection class.
            /// </summary>
            public JobProductionItemProfileCollection()
            { }

            /// <summary>
            /// Initializes a new instance of the JobProductionItemProfileCollection class.
            /// </summary>
            /// <param name="list">A list of JobProductionItemProfile object.</param>
            internal JobProductionItemProfileCollection(params IJobProductionItemProfile[] list)
            {
                _items.AddRange(list);
            }

            /// <summary>
            /// Initializes a new instance of the JobProductionItemProfileCollection class.
            /// </summary>
            /// <param name="list">A list of JobProductionItemProfile object.</param>
            internal JobProductionItemProfileCollection(IList list)
            {
                foreach (object item in list)
                {
                    if (item is IJobProductionItemProfile)
                    {
                        _items.Add((IJobProductionItemProfile)item);
                    }
                }
            }

            /// <summary>
            /// Initializes a new instance of the JobProductionItemProfileCollection class.
            /// </summary>
            /// <param name="list">A list of JobProductionItemProfile object.</param>
            internal JobProductionItemProfileCollection(IList<IJobProductionItemProfile> list)
            {
                _items.AddRange(list);
            }

            #endregion

            #region Methods

            /// <summary>
            /// Returns an enumerator that iterates through the collection.
            /// </summary>
            /// <returns>A IEnumerator that can be used to iterate through the collection.</returns>
            public IEnumerator<IJobProductionItemProfile> GetEnumerator()
            {
                return _items.GetEnumerator();
            }

            /// <summary>
            /// Returns an enumerator that iterates through the collection.
            /// </summary>
            /// <returns>A IEnumerator that can be used to iterate through the collection.</returns>
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return _items.GetEnumerator();
            }

            /// <summary>
            /// Gets all series of profiles.
            /// </summary>
            /// <returns>All series of profiles.</returns>
            public IEnumerable<string> GetSeries()
            {
                List<string> series = new List<string>();

                foreach (IJobProductionItemProfile item in _items)
                {
                    if (!series.Contains(item.Series))
                        series.Add(item.Series);
                }

                return series;
            }

            #endregion
        }

        public class JobProductionItemSectionCollection : IEnumerable<IJobProductionItemSection>
        {
            private readonly List<IJobProductionItemSection> _items = new List<IJobProductionItemSection>();

            #region Properties

            internal List<IJobProductionItemSection> Items
            {
                get { return (_items); }
            }

            /// <summary>
            /// Gets the number of elements in the collection.
            /// </summary>
            public int Count
            {
                get { return _items.Count; }
            }

            /// <summary>
            /// Gets the element at the specified index.
            /// </summary>
            public IJobProductionItemSection this[int index]
            {
                get { return _items[index]; }
            }

            #endregion

            #region Constructors

            /// <summary>
            /// Initializes a new instance of the JobProductionItemSectionCollection class.
            /// </summary>
            public JobProductionItemSectionCollection()
            { }

            /// <summary>
            /// Initializes a new instance of the JobProductionItemSectionCollection class.
            /// </summary>
            /// <param name="list">A list of JobProductionItemSection object.</param>
            internal JobProductionItemSectionCollection(params IJobProductionItemSection[] list)
            {
                _items.AddRange(list);
            }

            /// <summary>
            /// Initializes a new instance of the JobProductionItemSectionCollection class.
            /// </summary>
            /// <param name="list">A list of JobProductionItemSection object.</param>
            internal JobProductionItemSectionCollection(IList list)
            {
                foreach (object item in list)
                {
                    if (item is IJobProductionItemSection)
                    {
                        _items.Add((IJobProductionItemSection)item);
                    }
                }
            }

            /// <summary>
            /// Initializes a new instance of the JobProductionItemSectionCollection class.
            /// </summary>
            /// <param name="list">A list of JobProductionItemSection object.</param>
            internal JobProductionItemSectionCollection(IList<IJobProductionItemSection> list)
            {
                _items.AddRange(list);
            }

            #endregion

            #region Methods

            /// <summary>
            /// Returns an enumerator that iterates through the collection.
            /// </summary>
            /// <returns>A IEnumerator that can be used to iterate through the collection.</returns>
            public IEnumerator<IJobProductionItemSection> GetEnumerator()
            {
                return _items.GetEnumerator();
            }

            /// <summary>
            /// Returns an enumerator that iterates through the collection.
            /// </summary>
            /// <returns>A IEnumerator that can be used to iterate through the collection.</returns>
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return _items.GetEnumerator();
            }

            #endregion

            /// <summary>
            /// Defines the generic JobProductionItem.
            /// </summary>
            public interface IJobProductionItem : IJobProductionItemInfo, IJobItemInfo, IJobBarCode
            {
                bool FindElement(string code, out IJobItemElement element);

                bool FindFirstElement(out IJobItemElement element);

                bool FindLastElement(out IJobItemElement element);

                bool FindNextElement(string code, out IJobItemElement element);

                bool FindPreviousElement(string code, out IJobItemElement element);

                JobProductionItemComponentCollection GetComponents();

                JobProductionItemFittingCollection GetFittings(string line);

                JobProductionItemFittingCollection GetFittings();

                string GetFittingsTypes(string category);

                JobProductionItemGlassCollection GetGlasses();

                string GetGlassesTypes();

                JobProductionItemPanelCollection GetPanels();

                string GetPanelsTypes();

                JobProductionItemProfileCollection GetProfiles();

                string GetProfilesSeries();

                JobProductionItemSectionCollection GetSections(JobOrientationType orientation);
            }
        }

        #endregion
    }
}
