/*
 * Turns a closed polygon path into drawable entities, then draws and returns them. Each side
 * becomes a plain line, or a band of width Thickness between the side and an offset copy when its
 * flag is 1. Flags and per-vertex angle values come from a rules file parsed by GetRulesFromFile
 * or from an Ird object. Every public method first moves the points out of negative coordinates,
 * then walks side i from vertex i-1 to vertex i, with side 0 closing from the last vertex. The
 * four-point methods fix each side's offset direction by index; the others derive it from side
 * orientation through getPolygonVertex, which passes a state from side to side.
 */
using BrareRel;
using Geometry.UI.gmUI;
using System;
using System.Linq;
using System.Drawing;
using System.IO;
using CysaRio.Model;

namespace ReadPrmLib
{
    /// <summary>
    /// Keeps only the last built entity list; each public method nulls it and builds a new one, so
    /// a list returned earlier is not modified by later calls in this class.
    /// </summary>
    public class ReadIRDClass
    {
        /// <summary>
        /// Null after a call whose path had the wrong number of points, otherwise the list built by
        /// the latest call.
        /// </summary>
        private TentitiesList m_EntitiesList;

        /// <summary>
        /// Fills EdgeArray (one flag per side) and AngleArray (one value per vertex) from rule
        /// lines, then forces angle values where a banded side meets an unbanded one. Both arrays
        /// must have the same length and arrive holding defaults, which every entry no rule names
        /// keeps. Null or empty lines skip parsing but still run the forcing pass.
        /// </summary>
        private void GetRulesFromFile(ref int[] EdgeArray, ref int[] AngleArray, string[] lines)
        {
            int i = 0;

            i = 0;
            // Lines apply in file order, so a later rule for the same side or vertex wins, and
            // "#Edge *" overwrites every side, including sides set by earlier single-side rules.
            while (lines != null && i < lines.Count<string>())
            {
                string currLine = lines[i];
                // The token is matched case-sensitively anywhere in the line; only the text after
                // it is uppercased, so "y" and "Y" both switch a side on.
                int L = currLine.IndexOf("#Edge");
                if (L != -1)
                {                    
                    int k = 0;
                    // Example: "#Edge L: y" leaves " L: y", which becomes "L:Y" and splits into
                    // ["L","Y"], so side 1 is set to 1. Any value other than Y stores 0, and text
                    // after a second colon is ignored.
                    string[] commandRow = currLine.Substring(L + 5).Replace(" ", "").Trim().ToUpper().Split(':');

                    // A rule with no colon gives a single part and is skipped.
                    if (commandRow.Length >= 2)
                    {
                        // "*" sets every side at once, so "#Edge *:Y" turns all sides on and
                        // "#Edge *:N" turns them all off.
                        if (commandRow[0] == "*")
                        {
                            k = 0;
                            if (commandRow[1] == "Y")
                            {
                                k = 1;
                            }
                            for (int j = 0; j < EdgeArray.Length; j++)
                            {
                                EdgeArray[j] = k;
                            }
                        }
                        else
                        {
                            // B, L, T and R select sides 0, 1, 2 and 3; any other selector leaves
                            // z at -1 and the rule has no effect.
                            int z = -1;
                            if (commandRow[0] == "B")
                            { z = 0; }
                            if (commandRow[0] == "L")
                            { z = 1; }
                            if (commandRow[0] == "T")
                            { z = 2; }
                            if (commandRow[0] == "R")
                            { z = 3; }
                            if (z != -1)
                            {
                                k = 0;
                                if (commandRow[1] == "Y")
                                {
                                    k = 1;
                                }
                                // Needed for paths with fewer than four sides, where a letter can
                                // name a side beyond the array.
                                if (z < EdgeArray.Count<int>())
                                {
                                    EdgeArray[z] = k;
                                }
                            }                            
                        }                        
                    }                
                }
                else
                {
                    // #Angle is only searched for on lines without #Edge, so a line containing
                    // both is read as an edge rule.
                    int I = currLine.IndexOf("#Angle");
                    if (I != -1)
                    {
                        // Example: "#Angle 2:3" splits into ["2","3"] and stores 3 in
                        // AngleArray[1]; vertex numbers in the file start at 1.
                        string[] commandRow = currLine.Substring(I + 6).Replace(" ", "").Trim().ToUpper().Split(':');

                        if (commandRow.Length >= 2)
                        {                            
                            // int.Parse throws FormatException on a non-numeric part, which ends
                            // the whole read in the public method that called this; a number above
                            // the vertex count is skipped by the check below.
                            int Index = int.Parse(commandRow[0]);
                            if (Index-1 < AngleArray.Length)
                            {
                                AngleArray[Index-1] = int.Parse(commandRow[1]);
                            }
                        }                        
                    }
                }
                i++;
            }
            // Vertex j is where side j ends and side j+1 begins, with the last vertex wrapping to
            // side 0. When only side j is banded the value becomes 2; when only side j+1 is banded
            // it becomes 3, overriding any #Angle rule; when both or neither are banded it stays.
            // Example with four sides flagged [0,1,0,0]: vertex 0 gets 3, vertex 1 gets 2, and
            // vertices 2 and 3 keep their values. With all flags 0 nothing changes.
            for (int j = 0; j < AngleArray.Length; j++)
            {
                int succCurrentPolEdgeInd = 0;
                if(EdgeArray.Length > j+1)
                {
                    succCurrentPolEdgeInd = j + 1;
                }
                
                //Parallelo al bordo Sinistro
                if (EdgeArray[j] == 1 && EdgeArray[succCurrentPolEdgeInd] != 1)
                {
                    AngleArray[j] = 2;
                }
                //Parallelo al bordo Destro
                if (EdgeArray[j] != 1 && EdgeArray[succCurrentPolEdgeInd] == 1)
                {
                    AngleArray[j] = 3;
                }
            }
        }

        /// <summary>
        /// Builds the bands for a path of exactly four points; any other count returns null.
        /// Offsets are fixed by side index, not measured from the points: side 0's copy lies
        /// Thickness along +y, side 1's along +x, side 2's along -y and side 3's along -x, so the
        /// result depends on the order in which the caller lists the corners. At each corner an
        /// AngleVertexValue of Right shifts only the copy's point, while Left at a side's end and
        /// Centered at its start also move the side's own endpoint by Thickness.
        /// </summary>
        public TentitiesList ReadIRDWpfSquare(string in_FileName, string workingDir, ref GeometryVisualizer graphics, Point[] Path, Rectangle Rect, int Thickness = 100)
        {
            // Cleared before the count check, so a rejected path still leaves an empty view.
            graphics.Clear();
            this.m_EntitiesList = null;
            if (Path.Length != 4)
            {
                return m_EntitiesList;
            }
            m_EntitiesList = new TentitiesList();

            // The offsets below are computed on the shifted coordinates.
            ShiftNegative(ref Path);

            // Defaults before the rules apply: every side unbanded (0) and every vertex angle 1.
            int[] EdgeArray = new int[Path.Length];
            int[] AngleArray = new int[Path.Length];
            for (int j = 0; j < AngleArray.Length; j++)
            {
                AngleArray[j] = 1;
            }
            // A rejected name yields null and a missing file an empty array; in both cases no rule
            // applies, all sides stay unbanded and, since the forcing pass needs a banded side,
            // every angle stays 1.
            String[] allLines = Common.SafeReadAllLines(in_FileName, workingDir);
            GetRulesFromFile(ref EdgeArray, ref AngleArray, allLines);
            
            // One iteration per side; EdgeArray holds one entry per point, so there are four
            // iterations here.
            for (int i = 0; i < EdgeArray.Count<int>(); i++)
            {
                double v1x = 0;
                double v1y = 0;
                double v2x = 0;
                double v2y = 0;
                // Side i runs from vertex i-1 to vertex i; side 0 runs from vertex 3 to vertex 0.
                getVertex(out v1x, out v1y, out v2x, out v2y, i, Path);
                // The copy's points start at 0; an angle value matching none of Left, Centered or
                // Right leaves that end of the copy at (0,0).
                double v1xPar = 0;
                double v1yPar = 0;
                double v2xPar = 0;
                double v2yPar = 0;

                // prec is the angle at the side's start vertex and succ the angle at its end
                // vertex; side 0 starts at the last vertex, hence the lookup at the end of
                // AngleArray.
                int precEdgeVertexValue = AngleArray[0];
                int succEdgeVertexValue = AngleArray[0];
                if(i == 0)
                {
                    precEdgeVertexValue = AngleArray[AngleArray.Count<int>() - 1];
                    succEdgeVertexValue = AngleArray[i];
                    // End vertex of side 0 with Thickness 100 and v2 = (0,0): Left gives v2 =
                    // (100,0) and copy point (100,100); Centered keeps v2 and gives (0,100); Right
                    // keeps v2 and gives (100,100).
                    if (succEdgeVertexValue == (int)AngleVertexValue.Left)
                    {
                        v2xPar = v2x + Thickness;
                        v2yPar = v2y + Thickness;
                        v2x = v2x + Thickness;

                    }
                    else if (succEdgeVertexValue == (int)AngleVertexValue.Centered)
                    {
                        v2xPar = v2x;
                        v2yPar = v2y + Thickness;
                        
                    }
                    else if (succEdgeVertexValue == (int)AngleVertexValue.Right)
                    {
                        v2xPar = v2x + Thickness;
                        v2yPar = v2y + Thickness;
                    }

                    // The start vertex of side 0 mirrors this with -x shifts, and Left and
                    // Centered swap roles: Left keeps the copy's x, while Centered moves both v1
                    // and the copy by -Thickness.
                    if (precEdgeVertexValue == (int)AngleVertexValue.Left)
                    {
                        v1xPar = v1x;
                        v1yPar = v1y + Thickness;
                    }
                    else if (precEdgeVertexValue == (int)AngleVertexValue.Centered)
                    {
                        v1xPar = v1x - Thickness;
                        v1yPar = v1y + Thickness;
                        v1x = v1x - Thickness;
                    }
                    else if (precEdgeVertexValue == (int)AngleVertexValue.Right)
                    {
                        v1xPar = v1x - Thickness;
                        v1yPar = v1y + Thickness;
                    }
                }
                else
                {
                    // Sides 1 to 3 start at vertex i-1 and end at vertex i.
                    precEdgeVertexValue = AngleArray[i-1];
                    if (i == EdgeArray.Count<int>())
                    {
                        succEdgeVertexValue = AngleArray[0];
                    }
                    else
                    {
                        succEdgeVertexValue = AngleArray[i];
                    }
                 
                    
                    // Side 1: the copy lies along +x, so the corner adjustments move y: the end
                    // shifts by -Thickness and the start by +Thickness.
                    if (i == 1)
                    {
                        if (succEdgeVertexValue == (int)AngleVertexValue.Left)
                        {
                            v2xPar = v2x + Thickness;
                            v2yPar = v2y - Thickness;
                            v2y = v2y - Thickness;
                        }
                        else if (succEdgeVertexValue == (int)AngleVertexValue.Centered)
                        {
                            v2xPar = v2x + Thickness;
                            v2yPar = v2y;

                        }
                        else if (succEdgeVertexValue == (int)AngleVertexValue.Right)
                        {
                            v2xPar = v2x + Thickness;
                            v2yPar = v2y - Thickness;
                        }

                        if (precEdgeVertexValue == (int)AngleVertexValue.Left)
                        {
                            v1xPar = v1x + Thickness;
                            v1yPar = v1y;
                        }
                        else if (precEdgeVertexValue == (int)AngleVertexValue.Centered)
                        {
                            v1xPar = v1x + Thickness;
                            v1yPar = v1y + Thickness;
                            v1y = v1y + Thickness;                           
                        }
                        else if (precEdgeVertexValue == (int)AngleVertexValue.Right)
                        {
                            v1xPar = v1x + Thickness;
                            v1yPar = v1y + Thickness;
                        }
                    }
                    // Side 2: the copy lies along -y; the end's x shifts by -Thickness and the
                    // start's x by +Thickness.
                    if (i == 2)
                    {
                        if (succEdgeVertexValue == (int)AngleVertexValue.Left)
                        {
                            v2xPar = v2x - Thickness;
                            v2yPar = v2y - Thickness;
                            v2x = v2x - Thickness;
                        }
                        else if (succEdgeVertexValue == (int)AngleVertexValue.Centered)
                        {
                            v2xPar = v2x;
                            v2yPar = v2y - Thickness;

                        }
                        else if (succEdgeVertexValue == (int)AngleVertexValue.Right)
                        {
                            v2xPar = v2x - Thickness;
                            v2yPar = v2y - Thickness;
                        }

                        if (precEdgeVertexValue == (int)AngleVertexValue.Left)
                        {
                            v1xPar = v1x;
                            v1yPar = v1y - Thickness;
                        }
                        else if (precEdgeVertexValue == (int)AngleVertexValue.Centered)
                        {
                            v1xPar = v1x + Thickness;
                            v1yPar = v1y - Thickness;
                            v1x = v1x + Thickness;
                        }
                        else if (precEdgeVertexValue == (int)AngleVertexValue.Right)
                        {
                            v1xPar = v1x + Thickness;
                            v1yPar = v1y - Thickness;
                        }
                    }
                    // Side 3: the copy lies along -x; the start's y shifts by -Thickness and the
                    // end's y by +Thickness. The start is handled before the end here, which makes
                    // no difference because the two halves touch different variables.
                    if (i == 3)
                    {
                        if (precEdgeVertexValue == (int)AngleVertexValue.Left)
                        {
                            v1xPar = v1x - Thickness;
                            v1yPar = v1y;
                        }
                        else if (precEdgeVertexValue == (int)AngleVertexValue.Centered)
                        {
                            v1xPar = v1x - Thickness;
                            v1yPar = v1y - Thickness;
                            v1y = v1y - Thickness;
                        }
                        else if (precEdgeVertexValue == (int)AngleVertexValue.Right)
                        {
                            v1xPar = v1x - Thickness;
                            v1yPar = v1y - Thickness;
                        }

                        if (succEdgeVertexValue == (int)AngleVertexValue.Left)
                        {
                            v2xPar = v2x - Thickness;
                            v2yPar = v2y + Thickness;
                            v2y = v2y + Thickness;
                        }
                        else if (succEdgeVertexValue == (int)AngleVertexValue.Centered)
                        {
                            v2xPar = v2x - Thickness;
                            v2yPar = v2y;

                        }
                        else if (succEdgeVertexValue == (int)AngleVertexValue.Right)
                        {
                            v2xPar = v2x - Thickness;
                            v2yPar = v2y + Thickness;
                        }
                    }
                }
                // The corner rules may have moved v1 and v2 even for an unbanded side, so its
                // plain line can differ from the raw side. A banded side becomes a four-point
                // polygon: side start, copy start, copy end, side end.
                if (EdgeArray[i] == 1)
                {
                    PointF[] vertexes = new PointF[] 
                    {
                        new PointF() { X = (float)v1x, Y = (float)v1y },
                        new PointF() { X = (float)v1xPar, Y = (float)v1yPar },
                        new PointF() { X = (float)v2xPar, Y = (float)v2yPar },
                        new PointF() { X = (float)v2x, Y = (float)v2y},
                    };
                    m_EntitiesList.CreatePolygon(vertexes, "0", cad.CADCommon.TLike.Seg, 1, 0);
                }
                else
                {
                    m_EntitiesList.CreateLine(v1x, v1y, v2x, v2y, "0", true, 5, 0, 3, "");
                }
            }
            // Drawn once, after every side has been added.
            m_EntitiesList.DrawWpf(ref graphics);
            return m_EntitiesList;
        }

        /// <summary>
        /// Same construction as the file-based overload, but the flags and angle values are taken
        /// from the Ird as they are, without the forcing pass of GetRulesFromFile. The loop runs
        /// over the Ird's edge count while the points come from Path, so the Ird must describe four
        /// sides and four vertices to line up with the four points.
        /// </summary>
        public TentitiesList ReadIRDWpfSquare(Ird currentIrd, ref GeometryVisualizer graphics, Point[] Path, Rectangle Rect, int Thickness = 100)
        {
            graphics.Clear();
            this.m_EntitiesList = null;
            if (Path.Length != 4)
            {
                return m_EntitiesList;
            }
            m_EntitiesList = new TentitiesList();

            ShiftNegative(ref Path);

            int[] EdgeArray = new int[currentIrd.Edges.Length];
            int[] AngleArray = new int[currentIrd.Angles.Length];
            // From here on the arrays are whatever Edges and Angles returned; nothing in this
            // method writes to them.
            EdgeArray = currentIrd.Edges;
            AngleArray = currentIrd.Angles;

            for (int i = 0; i < EdgeArray.Count<int>(); i++)
            {
                double v1x = 0;
                double v1y = 0;
                double v2x = 0;
                double v2y = 0;
                getVertex(out v1x, out v1y, out v2x, out v2y, i, Path);
                double v1xPar = 0;
                double v1yPar = 0;
                double v2xPar = 0;
                double v2yPar = 0;

                int precEdgeVertexValue = AngleArray[0];
                int succEdgeVertexValue = AngleArray[0];
                // The corner rules below repeat those of the file-based overload case for case;
                // keep the two in step when changing either one.
                if (i == 0)
                {
                    precEdgeVertexValue = AngleArray[AngleArray.Count<int>() - 1];
                    succEdgeVertexValue = AngleArray[i];
                    if (succEdgeVertexValue == (int)AngleVertexValue.Left)
                    {
                        v2xPar = v2x + Thickness;
                        v2yPar = v2y + Thickness;
                        v2x = v2x + Thickness;

                    }
                    else if (succEdgeVertexValue == (int)AngleVertexValue.Centered)
                    {
                        v2xPar = v2x;
                        v2yPar = v2y + Thickness;

                    }
                    else if (succEdgeVertexValue == (int)AngleVertexValue.Right)
                    {
                        v2xPar = v2x + Thickness;
                        v2yPar = v2y + Thickness;
                    }

                    if (precEdgeVertexValue == (int)AngleVertexValue.Left)
                    {
                        v1xPar = v1x;
                        v1yPar = v1y + Thickness;
                    }
                    else if (precEdgeVertexValue == (int)AngleVertexValue.Centered)
                    {
                        v1xPar = v1x - Thickness;
                        v1yPar = v1y + Thickness;
                        v1x = v1x - Thickness;
                    }
                    else if (precEdgeVertexValue == (int)AngleVertexValue.Right)
                    {
                        v1xPar = v1x - Thickness;
                        v1yPar = v1y + Thickness;
                    }
                }
                else
                {
                    precEdgeVertexValue = AngleArray[i - 1];
                    if (i == EdgeArray.Count<int>())
                    {
                        succEdgeVertexValue = AngleArray[0];
                    }
                    else
                    {
                        succEdgeVertexValue = AngleArray[i];
                    }

                    if (i == 1)
                    {
                        if (succEdgeVertexValue == (int)AngleVertexValue.Left)
                        {
                            v2xPar = v2x + Thickness;
                            v2yPar = v2y - Thickness;
                            v2y = v2y - Thickness;
                        }
                        else if (succEdgeVertexValue == (int)AngleVertexValue.Centered)
                        {
                            v2xPar = v2x + Thickness;
                            v2yPar = v2y;

                        }
                        else if (succEdgeVertexValue == (int)AngleVertexValue.Right)
                        {
                            v2xPar = v2x + Thickness;
                            v2yPar = v2y - Thickness;
                        }

                        if (precEdgeVertexValue == (int)AngleVertexValue.Left)
                        {
                            v1xPar = v1x + Thickness;
                            v1yPar = v1y;
                        }
                        else if (precEdgeVertexValue == (int)AngleVertexValue.Centered)
                        {
                            v1xPar = v1x + Thickness;
                            v1yPar = v1y + Thickness;
                            v1y = v1y + Thickness;
                        }
                        else if (precEdgeVertexValue == (int)AngleVertexValue.Right)
                        {
                            v1xPar = v1x + Thickness;
                            v1yPar = v1y + Thickness;
                        }
                    }
                    if (i == 2)
                    {
                        if (succEdgeVertexValue == (int)AngleVertexValue.Left)
                        {
                            v2xPar = v2x - Thickness;
                            v2yPar = v2y - Thickness;
                            v2x = v2x - Thickness;
                        }
                        else if (succEdgeVertexValue == (int)AngleVertexValue.Centered)
                        {
                            v2xPar = v2x;
                            v2yPar = v2y - Thickness;

                        }
                        else if (succEdgeVertexValue == (int)AngleVertexValue.Right)
                        {
                            v2xPar = v2x - Thickness;
                            v2yPar = v2y - Thickness;
                        }

                        if (precEdgeVertexValue == (int)AngleVertexValue.Left)
                        {
                            v1xPar = v1x;
                            v1yPar = v1y - Thickness;
                        }
                        else if (precEdgeVertexValue == (int)AngleVertexValue.Centered)
                        {
                            v1xPar = v1x + Thickness;
                            v1yPar = v1y - Thickness;
                            v1x = v1x + Thickness;
                        }
                        else if (precEdgeVertexValue == (int)AngleVertexValue.Right)
                        {
                            v1xPar = v1x + Thickness;
                            v1yPar = v1y - Thickness;
                        }
                    }
                    if (i == 3)
                    {
                        if (precEdgeVertexValue == (int)AngleVertexValue.Left)
                        {
                            v1xPar = v1x - Thickness;
                            v1yPar = v1y;
                        }
                        else if (precEdgeVertexValue == (int)AngleVertexValue.Centered)
                        {
                            v1xPar = v1x - Thickness;
                            v1yPar = v1y - Thickness;
                            v1y = v1y - Thickness;
                        }
                        else if (precEdgeVertexValue == (int)AngleVertexValue.Right)
                        {
                            v1xPar = v1x - Thickness;
                            v1yPar = v1y - Thickness;
                        }

                        if (succEdgeVertexValue == (int)AngleVertexValue.Left)
                        {
                            v2xPar = v2x - Thickness;
                            v2yPar = v2y + Thickness;
                            v2y = v2y + Thickness;
                        }
                        else if (succEdgeVertexValue == (int)AngleVertexValue.Centered)
                        {
                            v2xPar = v2x - Thickness;
                            v2yPar = v2y;

                        }
                        else if (succEdgeVertexValue == (int)AngleVertexValue.Right)
                        {
                            v2xPar = v2x - Thickness;
                            v2yPar = v2y + Thickness;
                        }
                    }
                }
                // Same output as the file-based overload: a polygon for a banded side and a line
                // otherwise.
                if (EdgeArray[i] == 1)
                {
                    PointF[] vertexes = new PointF[] 
                    {
                        new PointF() { X = (float)v1x, Y = (float)v1y },
                        new PointF() { X = (float)v1xPar, Y = (float)v1yPar },
                        new PointF() { X = (float)v2xPar, Y = (float)v2yPar },
                        new PointF() { X = (float)v2x, Y = (float)v2y},
                    };
                    m_EntitiesList.CreatePolygon(vertexes, "0", cad.CADCommon.TLike.Seg, 1, 0);
                }
                else
                {
                    m_EntitiesList.CreateLine(v1x, v1y, v2x, v2y, "0", true, 5, 0, 3, "");
                }
            }
            m_EntitiesList.DrawWpf(ref graphics, 1, false);
            return m_EntitiesList;
        }

        /// <summary>
        /// Returns side currVertex as the segment ending at that vertex. 0 gives the last point to
        /// the first, k gives point k-1 to point k, and -1 gives the last two points. Because -1
        /// equals side n-1, a caller asking for side i-1 gets the previous side even at i=0.
        /// Example with four points: 0 gives P3 to P0, 2 gives P1 to P2, and -1 gives P2 to P3.
        /// Values below -1, or at or above the point count, index outside Path and throw
        /// IndexOutOfRangeException.
        /// </summary>
        private void getVertex(out double _v1x, out double _v1y, out double _v2x, out double _v2y, int currVertex, Point[] Path)
        {
            if (currVertex == -1)
            {
                _v1x = Path[Path.Length - 2].X;
                _v1y = Path[Path.Length - 2].Y;
                _v2x = Path[Path.Length - 1].X;
                _v2y = Path[Path.Length - 1].Y;
            }
            else if (currVertex == 0)
            {
                _v1x = Path[Path.Length - 1].X;
                _v1y = Path[Path.Length - 1].Y;
                _v2x = Path[currVertex].X;
                _v2y = Path[currVertex].Y;
            }
            else
            {
                _v1x = Path[currVertex - 1].X;
                _v1y = Path[currVertex - 1].Y;
                _v2x = Path[currVertex].X;
                _v2y = Path[currVertex].Y;
            }
        }

        //ritorna true se orizzontale el segmento, false se verticale
        private Boolean IsSegmentHorizontal(ref TEntity currEntity, Boolean alignValue)
        {
            // The entity's endpoint coordinates are passed by reference, so an alignment swap
            // rewrites the entity itself.
            return IsSegmentHorizontal(ref currEntity.X1, ref currEntity.Y1, ref currEntity.X2, ref currEntity.Y2, alignValue);
        }

        //ritorna true se orizzontale el segmento, false se verticale
        private Boolean IsSegmentHorizontal(ref double x1, ref double y1, ref double x2, ref double y2, Boolean alignValue)
        {
            // A segment is horizontal only when its x extent strictly exceeds its y extent, so a
            // diagonal at exactly 45 degrees or a zero-length segment counts as vertical. Example:
            // (0,0)-(10,9) is horizontal, while (0,0)-(10,10) is vertical.
            Boolean isHorizontal = false;
            if (Math.Abs(x2 - x1) > Math.Abs(y2 - y1))
            {
                isHorizontal = true;
            }

            // With alignValue set, the endpoints swap so the segment runs toward +x if horizontal
            // or +y if vertical; the calls in this class that pass false keep their point order.
            if (((isHorizontal && x2 < x1) || (!isHorizontal && y2 < y1)) && alignValue)
            {
                double tempVal = x2;
                x2 = x1;
                x1 = tempVal;
                tempVal = y2;
                y2 = y1;
                y1 = tempVal;
            }

            return isHorizontal;
            
        }

        /// <summary>
        /// Sets the offset copy of one side for ReadIRD and ReadIRDWpf and advances
        /// precParallelType, the state carried from side to side: -1 before the first side, then 0
        /// to 3 as set by the branches below. precParallelVerso is this side's direction code from
        /// the caller. With useAngle false the copy is a plain translation by Thickness, the angle
        /// values are ignored and the endpoints stay put; both callers in this class omit useAngle.
        /// Callers pass the start vertex's angle as CurrAngleVertexValue.
        /// </summary>
        private void getPolygonVertex(ref double _v1x, ref double _v1y, ref double _v2x, ref double _v2y, ref double _v1xPar, ref double _v1yPar, ref double _v2xPar, ref double _v2yPar, ref int precParallelType, int precParallelVerso, int Thickness, int SuccAngleVertexValue, int CurrAngleVertexValue, Boolean useAngle = false)
        {
            // Horizontal sides get a copy shifted in y; the sign depends on the state left by the
            // previous side and on this side's direction.
            if (IsSegmentHorizontal(ref _v1x, ref _v1y, ref _v2x, ref _v2y, false))   //occasioni in cui questo segmento incontra una parallelita'
            {
                
                //orizzontali
                if (precParallelType != -1)           //la segmento precedente ha definito una parallelita'
                {
                    // After state 1 or 2, a side not heading toward -x sets state 2 and puts its
                    // copy at -Thickness in y; a side heading toward -x sets state 0 and, without
                    // angles, puts its copy at +Thickness.
                    if (precParallelType == 1 || precParallelType == 2)    //parallela superiore
                    {
                        if (precParallelVerso != 2)   //la parallela prosegue della stessa parallelita' (precParallelType), si vede se continua con lo stesso verso
                        {
                            precParallelType = 2;
                            // With angles, the corners follow side 2 of the four-point method: the
                            // end's x shifts by -Thickness and the start's x by +Thickness.
                            if (useAngle)
                            {
                                if (SuccAngleVertexValue == (int)AngleVertexValue.Left)
                                {   //il segmento successivo deve essere parallelo al bordo destro => 
                                    _v2xPar = _v2x - Thickness;
                                    _v2yPar = _v2y - Thickness;
                                    _v2x = _v2x - Thickness;
                                    
                                }
                                else if (SuccAngleVertexValue == (int)AngleVertexValue.Centered)
                                {
                                    _v2xPar = _v2x;
                                    _v2yPar = _v2y - Thickness;

                                }
                                else if (SuccAngleVertexValue == (int)AngleVertexValue.Right)
                                {
                                    _v2xPar = _v2x - Thickness;
                                    _v2yPar = _v2y - Thickness;
                                }
                                if (CurrAngleVertexValue == (int)AngleVertexValue.Left)
                                {
                                    _v1xPar = _v1x;
                                    _v1yPar = _v1y - Thickness;
                                }
                                else if (CurrAngleVertexValue == (int)AngleVertexValue.Centered)
                                {
                                    _v1xPar = _v1x + Thickness;
                                    _v1yPar = _v1y - Thickness;
                                    _v1x = _v1x + Thickness;
                                }
                                else if (CurrAngleVertexValue == (int)AngleVertexValue.Right)
                                {
                                    _v1xPar = _v1x + Thickness;
                                    _v1yPar = _v1y - Thickness;
                                }
                            }
                            else
                            {
                                _v2xPar = _v2x;
                                _v2yPar = _v2y - Thickness;
                                _v1xPar = _v1x;
                                _v1yPar = _v1y - Thickness;
                            }
                        }
                        else                          //finisce la parallelita'
                        {
                            // Angle handling is identical to the branch above; only the plain copy
                            // differs, sitting at +Thickness in y.
                            precParallelType = 0;
                            if (useAngle)
                            {
                                if (SuccAngleVertexValue == (int)AngleVertexValue.Left)
                                {   //il segmento successivo deve essere parallelo al bordo destro => 
                                    _v2xPar = _v2x - Thickness;
                                    _v2yPar = _v2y - Thickness;
                                    _v2x = _v2x - Thickness;
                                }
                                else if (SuccAngleVertexValue == (int)AngleVertexValue.Centered)
                                {
                                    _v2xPar = _v2x;
                                    _v2yPar = _v2y - Thickness;
                                }
                                else if (SuccAngleVertexValue == (int)AngleVertexValue.Right)
                                {
                                    _v2xPar = _v2x - Thickness;
                                    _v2yPar = _v2y - Thickness;
                                }
                                if (CurrAngleVertexValue == (int)AngleVertexValue.Left)
                                {
                                    _v1xPar = _v1x;
                                    _v1yPar = _v1y - Thickness;
                                }
                                else if (CurrAngleVertexValue == (int)AngleVertexValue.Centered)
                                {
                                    _v1xPar = _v1x + Thickness;
                                    _v1yPar = _v1y - Thickness;
                                    _v1x = _v1x + Thickness;
                                }
                                else if (CurrAngleVertexValue == (int)AngleVertexValue.Right)
                                {
                                    _v1xPar = _v1x + Thickness;
                                    _v1yPar = _v1y - Thickness;
                                }
                            }
                            else
                            {
                                _v2xPar = _v2x;
                                _v2yPar = _v2y + Thickness;
                                _v1xPar = _v1x;
                                _v1yPar = _v1y + Thickness;
                            }
                        }
                    }
                    // Checked after the block above, so a state just reset to 0 there also enters
                    // here and the copy is recomputed. Without angles the result is the same
                    // +Thickness offset; with angles these values replace the copy set above,
                    // while any endpoint shift made there remains.
                    if (precParallelType == 3 || precParallelType == 0)     //parallela inferiore
                    {
                        precParallelType = 0;
                        if (useAngle)
                        {
                            // Angle case for state 0, with the copy at +y. At the end, Centered
                            // moves v2 and the copy by -Thickness in x; at the start, Left moves
                            // v1 and the copy by +Thickness.
                            if (SuccAngleVertexValue == (int)AngleVertexValue.Left)
                            {   
                                _v2xPar = _v2x;
                                _v2yPar = _v2y + Thickness;
                            }
                            else if (SuccAngleVertexValue == (int)AngleVertexValue.Centered)
                            {
                                _v2xPar = _v2x - Thickness;
                                _v2yPar = _v2y + Thickness;
                                _v2x = _v2x - Thickness;

                            }
                            else if (SuccAngleVertexValue == (int)AngleVertexValue.Right)
                            {
                                _v2xPar = _v2x - Thickness;
                                _v2yPar = _v2y + Thickness;
                            }
                            if (CurrAngleVertexValue == (int)AngleVertexValue.Left)
                            {
                                _v1xPar = _v1x + Thickness;
                                _v1yPar = _v1y + Thickness;
                                _v1x = _v1x + Thickness;
                            }
                            else if (CurrAngleVertexValue == (int)AngleVertexValue.Centered)
                            {
                                _v1xPar = _v1x;
                                _v1yPar = _v1y + Thickness;
                            }
                            else if (CurrAngleVertexValue == (int)AngleVertexValue.Right)
                            {
                                _v1xPar = _v1x + Thickness;
                                _v1yPar = _v1y + Thickness;
                            }
                        }
                        else
                        {
                            _v2xPar = _v2x;
                            _v2yPar = _v2y + Thickness;
                            _v1xPar = _v1x;
                            _v1yPar = _v1y + Thickness;
                        }
                    }
                }
                else
                {

                    // A horizontal first side (state -1) sets state 0 and puts the plain copy at
                    // +Thickness in y; with angles, the corners follow side 0 of the four-point
                    // method.
                    precParallelType = 0;
                    if (useAngle)
                    {
                        if (SuccAngleVertexValue == (int)AngleVertexValue.Left)
                        {   //il segmento successivo deve essere parallelo al bordo destro => 
                            _v2xPar = _v2x + Thickness;
                            _v2yPar = _v2y + Thickness;
                            _v2x = _v2x + Thickness;
                        }
                        else if (SuccAngleVertexValue == (int)AngleVertexValue.Centered)
                        {
                            _v2xPar = _v2x;
                            _v2yPar = _v2y + Thickness;

                        }
                        else if (SuccAngleVertexValue == (int)AngleVertexValue.Right)
                        {
                            _v2xPar = _v2x + Thickness;
                            _v2yPar = _v2y + Thickness;
                        }
                        if (CurrAngleVertexValue == (int)AngleVertexValue.Left)
                        {
                            _v1xPar = _v1x;
                            _v1yPar = _v1y + Thickness;
                        }
                        else if (CurrAngleVertexValue == (int)AngleVertexValue.Centered)
                        {
                            _v1xPar = _v1x - Thickness;
                            _v1yPar = _v1y + Thickness;
                            _v1x = _v1x - Thickness;
                        }
                        else if (CurrAngleVertexValue == (int)AngleVertexValue.Right)
                        {
                            _v1xPar = _v1x - Thickness;
                            _v1yPar = _v1y + Thickness;
                        }
                    }
                    else
                    {
                        _v2xPar = _v2x;
                        _v2yPar = _v2y + Thickness;
                        _v1xPar = _v1x;
                        _v1yPar = _v1y + Thickness;
                    }
                    
                }
            }
            else   //parallelita' destra-sinistra
            {
                // Vertical sides ignore the incoming state: only the direction picks the result,
                // because both branches for sides heading toward -y are identical. A side heading
                // toward +y sets state 1 with its copy at +Thickness in x; with angles, the
                // corners follow side 1 of the four-point method.
                if (precParallelVerso == 1)       //il precedente aveva la parallela destra
                {
                    precParallelType = 1;         //parallelismo orizzontale superiore
                    if (useAngle)
                    {
                        if (SuccAngleVertexValue == (int)AngleVertexValue.Left)
                        {   //il segmento successivo deve essere parallelo al bordo destro => 
                            _v2xPar = _v2x + Thickness;
                            _v2yPar = _v2y - Thickness;
                            _v2y = _v2y - Thickness;
                        }
                        else if (SuccAngleVertexValue == (int)AngleVertexValue.Centered)
                        {
                            _v2xPar = _v2x + Thickness;
                            _v2yPar = _v2y;

                        }
                        else if (SuccAngleVertexValue == (int)AngleVertexValue.Right)
                        {
                            _v2xPar = _v2x + Thickness;
                            _v2yPar = _v2y - Thickness;
                        }
                        if (CurrAngleVertexValue == (int)AngleVertexValue.Left)
                        {
                            _v1xPar = _v1x + Thickness;
                            _v1yPar = _v1y;
                        }
                        else if (CurrAngleVertexValue == (int)AngleVertexValue.Centered)
                        {
                            _v1xPar = _v1x + Thickness;
                            _v1yPar = _v1y + Thickness;
                            _v1y = _v1y + Thickness;
                        }
                        else if (CurrAngleVertexValue == (int)AngleVertexValue.Right)
                        {
                            _v1xPar = _v1x + Thickness;
                            _v1yPar = _v1y + Thickness;
                        }
                    }
                    else
                    {
                        _v2xPar = _v2x + Thickness;
                        _v2yPar = _v2y;
                        _v1xPar = _v1x + Thickness;
                        _v1yPar = _v1y;
                    }
                }
                else if (precParallelType == 2)       //parallelismo orizzontale superiore
                {
                    // A side heading toward -y sets state 3 with its copy at -Thickness in x; with
                    // angles, the corners follow side 3 of the four-point method.
                    precParallelType = 3;
                    if (useAngle)
                    {
                        if (SuccAngleVertexValue == (int)AngleVertexValue.Left)
                        {   //il segmento successivo deve essere parallelo al bordo destro => 
                            _v2xPar = _v2x - Thickness;
                            _v2yPar = _v2y + Thickness;
                            _v2y = _v2y + Thickness;
                        }
                        else if (SuccAngleVertexValue == (int)AngleVertexValue.Centered)
                        {
                            _v2xPar = _v2x - Thickness;
                            _v2yPar = _v2y;

                        }
                        else if (SuccAngleVertexValue == (int)AngleVertexValue.Right)
                        {
                            _v2xPar = _v2x - Thickness;
                            _v2yPar = _v2y + Thickness;
                        }
                        if (CurrAngleVertexValue == (int)AngleVertexValue.Left)
                        {
                            _v1xPar = _v1x - Thickness;
                            _v1yPar = _v1y;
                        }
                        else if (CurrAngleVertexValue == (int)AngleVertexValue.Centered)
                        {
                            _v1xPar = _v1x - Thickness;
                            _v1yPar = _v1y - Thickness;
                            _v1y = _v1y - Thickness;
                        }
                        else if (CurrAngleVertexValue == (int)AngleVertexValue.Right)
                        {
                            _v1xPar = _v1x - Thickness;
                            _v1yPar = _v1y - Thickness;
                        }
                    }
                    else
                    {
                        _v2xPar = _v2x - Thickness;
                        _v2yPar = _v2y;
                        _v1xPar = _v1x - Thickness;
                        _v1yPar = _v1y;
                    }
                }
                else       //parallela inferiore
                {
                    // Same state and offsets as the state-2 branch above.
                    precParallelType = 3;
                    if (useAngle)
                    {
                        if (SuccAngleVertexValue == (int)AngleVertexValue.Left)
                        {   //il segmento successivo deve essere parallelo al bordo destro => 
                            _v2xPar = _v2x - Thickness;
                            _v2yPar = _v2y + Thickness;
                            _v2y = _v2y + Thickness;
                        }
                        else if (SuccAngleVertexValue == (int)AngleVertexValue.Centered)
                        {
                            _v2xPar = _v2x - Thickness;
                            _v2yPar = _v2y;

                        }
                        else if (SuccAngleVertexValue == (int)AngleVertexValue.Right)
                        {
                            _v2xPar = _v2x - Thickness;
                            _v2yPar = _v2y + Thickness;
                        }
                        if (CurrAngleVertexValue == (int)AngleVertexValue.Left)
                        {
                            _v1xPar = _v1x - Thickness;
                            _v1yPar = _v1y;
                        }
                        else if (CurrAngleVertexValue == (int)AngleVertexValue.Centered)
                        {
                            _v1xPar = _v1x - Thickness;
                            _v1yPar = _v1y - Thickness;
                            _v1y = _v1y - Thickness;
                        }
                        else if (CurrAngleVertexValue == (int)AngleVertexValue.Right)
                        {
                            _v1xPar = _v1x - Thickness;
                            _v1yPar = _v1y - Thickness;
                        }
                    }
                    else
                    {
                        _v2xPar = _v2x - Thickness;
                        _v2yPar = _v2y;
                        _v1xPar = _v1x - Thickness;
                        _v1yPar = _v1y;
                    }
                }
            }
        }

        /// <summary>
        /// Moves the path out of negative coordinates, shifting x and y independently by just
        /// enough to bring the smallest value to 0. The minima start at 0, so an axis with no
        /// negative value is not shifted. The points change inside the array the public method
        /// received, so that method's caller sees the shifted coordinates afterwards. Example:
        /// (-50,10),(20,-30) become (0,40),(70,0), while (5,5),(9,9) stay as they are.
        /// </summary>
        private void ShiftNegative(ref Point[] Path)
        {
            int min_x = 0;
            int min_y = 0;

            for (int i = 0; i < Path.Length; i++)
            {
                if (Path[i].X < min_x)
                    min_x = Path[i].X;
                if (Path[i].Y < min_y)
                    min_y = Path[i].Y;
            }

            if (min_x == 0 && min_y == 0)
                return;

            for (int i = 0; i < Path.Length; i++)
            {

                // Math.Abs turns the non-positive minimum into the shift amount; an axis whose
                // minimum is 0 adds 0.
                Path[i].X += Math.Abs(min_x);
                Path[i].Y += Math.Abs(min_y);
            }
        }

        /// <summary>
        /// Graphics-based variant for paths of three or more points, with each offset side chosen
        /// by getPolygonVertex from the side's orientation. Unlike the WPF methods, it does not
        /// clear the target. It also adds a plain line for every side besides the band and outlines
        /// each band with four separate lines instead of a polygon.
        /// </summary>
        public TentitiesList ReadIRD(string in_FileName, string workingDir, ref Graphics graphics, Point[] Path, Rectangle Rect, int Thickness = 100)
        {
            
            // A rejected path returns null and leaves whatever is already on the Graphics.
            this.m_EntitiesList = null;
            if (Path.Length < 3)
            {
                return m_EntitiesList;
            }
            m_EntitiesList = new TentitiesList();
            
            ShiftNegative(ref Path);

            int[] EdgeArray = new int[Path.Length];
            int[] AngleArray = new int[Path.Length];
            for (int j = 0; j < AngleArray.Length; j++)
            {
                AngleArray[j] = 1;
            }
            String[] allLines = Common.SafeReadAllLines(in_FileName,workingDir);
            GetRulesFromFile(ref EdgeArray, ref AngleArray, allLines);

            // The state carries across sides, so sides must be processed in path order. Example
            // with Thickness 100 and points (0,0),(400,0),(400,300),(0,300): side 0 heads -y,
            // giving state 3 and a copy at x -100; side 1 heads +x after state 3, giving state 0
            // and a copy at y 100; side 2 heads +y, giving state 1 and a copy at x 500; side 3
            // heads -x after state 1, giving state 0 and a copy at y 400.
            int precParallelType = -1, precParallelVerso = -1;

            /*R3 - itero sulla lista dei segmenti */
            for (int i = 0; i < EdgeArray.Count<int>(); i++)    //per ogni segmento
            {
                double v1x = 0;
                double v1y = 0;
                double v2x = 0;
                double v2y = 0;
                // Same side numbering as getVertex: side i ends at vertex i.
                getVertex(out v1x, out v1y, out v2x, out v2y, i, Path);
                double v1xPar = 0;
                double v1yPar = 0;
                double v2xPar = 0;
                double v2yPar = 0;

                //Lines (Cartesian)
                m_EntitiesList.CreateLine(v1x, v1y, v2x, v2y, "0", true, 1, 2, 2, "");

                /* calcolo parallelita' del segmento corrente */
                double v1xPrec = 0;
                double v1yPrec = 0;
                double v2xPrec = 0;
                double v2yPrec = 0;
                getVertex(out v1xPrec, out v1yPrec, out v2xPrec, out v2yPrec, i-1, Path);
                // Direction codes for getPolygonVertex: horizontal sides give 2 toward -x and 3
                // otherwise, and vertical sides give 0 toward -y and 1 otherwise, so a zero-length
                // side gets 1.
                if (IsSegmentHorizontal(ref v1x, ref v1y, ref v2x, ref v2y, false))        //orizzontale
                {
                    if (v2x < v1x)
                    {
                        precParallelVerso = 2;          //parallela verso sinistra
                    }
                    else
                    {
                        precParallelVerso = 3;          //parallela verso destra
                    }
                }
                else
                {
                    if (v2y < v1y)
                    {
                        precParallelVerso = 0;          //parallela verso sopra
                    }
                    else
                    {
                        precParallelVerso = 1;          //parallela verso sotto
                    }
                }
                // prec is the angle at the side's start vertex and succ the angle at its end
                // vertex; side 0 starts at the last vertex.
                int precEdgeVertexValue = AngleArray[0];
                int succEdgeVertexValue = AngleArray[0];
                if (i == 0)
                {
                    precEdgeVertexValue = AngleArray[AngleArray.Count<int>() - 1];
                    succEdgeVertexValue = AngleArray[0];
                }
                else
                {
                    precEdgeVertexValue = AngleArray[i-1];
                    if (i == AngleArray.Count<int>())
                    {
                        succEdgeVertexValue = AngleArray[0];
                    }
                    else
                    {
                        succEdgeVertexValue = AngleArray[i];
                    }
                }                
                // prec goes in as CurrAngleVertexValue; precParallelType is updated here and read
                // again for the next side.
                getPolygonVertex(ref v1x, ref v1y, ref v2x, ref v2y, ref v1xPar, ref v1yPar, ref v2xPar, ref v2yPar, ref precParallelType, precParallelVerso, Thickness, succEdgeVertexValue, precEdgeVertexValue);

                //Draw RD Lines
                if (EdgeArray[i] == 1)
                {
                    // Band outline: the side, its copy, and the two joins between matching ends.
                    m_EntitiesList.CreateLine(v1x, v1y, v2x, v2y, "1", true, 0, 2, 0, "");
                    m_EntitiesList.CreateLine(v1xPar, v1yPar, v2xPar, v2yPar, "1", true, 0, 2, 0, "");
                    m_EntitiesList.CreateLine(v1x, v1y, v1xPar, v1yPar, "1", true, 0, 2, 0, "");
                    m_EntitiesList.CreateLine(v2x, v2y, v2xPar, v2yPar, "1", true, 0, 2, 0, "");
                }
                else
                {
                    // An unbanded side gets a second line, with different arguments, over the
                    // plain one added at the top of the loop.
                    m_EntitiesList.CreateLine(v1x, v1y, v2x, v2y, "0", true, 0, 1, 3, "");
                }

                // Draw runs after each side with the whole list built so far, and once more after
                // the loop.
                m_EntitiesList.Draw(ref graphics, Rect.X, Rect.Y, Rect.Width, Rect.Height, 2, false, 1, false, false);
            }
            m_EntitiesList.Draw(ref graphics, Rect.X, Rect.Y, Rect.Width, Rect.Height, 2, false, 1, false, false);
            return m_EntitiesList;
        }

        /// <summary>
        /// WPF counterpart of ReadIRD: it clears the view and uses the same per-side state logic
        /// and direction codes. It builds one four-point polygon per banded side and a single line
        /// otherwise, and draws once at the end.
        /// </summary>
        public TentitiesList ReadIRDWpf(string in_FileName, string workingDir, ref GeometryVisualizer graphics, Point[] Path, Rectangle Rect, int Thickness = 100)
        {
            // Cleared before the count check, so a path with fewer than three points leaves an
            // empty view and a null result.
            graphics.Clear();
            this.m_EntitiesList = null;
            if (Path.Length < 3)
            {
                return m_EntitiesList;
            }
            m_EntitiesList = new TentitiesList();

            ShiftNegative(ref Path);

            int[] EdgeArray = new int[Path.Length];
            int[] AngleArray = new int[Path.Length];
            for (int j = 0; j < AngleArray.Length; j++)
            {
                AngleArray[j] = 1;
            }
            String[] allLines = Common.SafeReadAllLines(in_FileName, workingDir);
            GetRulesFromFile(ref EdgeArray, ref AngleArray, allLines);

            // Starts at -1 so that a horizontal first side takes getPolygonVertex's first-side
            // branch; a vertical first side ignores the state.
            int precParallelType = -1, precParallelVerso = -1;

            /*R3 - itero sulla lista dei segmenti */
            for (int i = 0; i < EdgeArray.Count<int>(); i++)    //per ogni segmento
            {
                double v1x = 0;
                double v1y = 0;
                double v2x = 0;
                double v2y = 0;
                getVertex(out v1x, out v1y, out v2x, out v2y, i, Path);
                double v1xPar = 0;
                double v1yPar = 0;
                double v2xPar = 0;
                double v2yPar = 0;

                /* calcolo parallelita' del segmento corrente */
                double v1xPrec = 0;
                double v1yPrec = 0;
                double v2xPrec = 0;
                double v2yPrec = 0;
                getVertex(out v1xPrec, out v1yPrec, out v2xPrec, out v2yPrec, i - 1, Path);
                // Same direction codes as in ReadIRD.
                if (IsSegmentHorizontal(ref v1x, ref v1y, ref v2x, ref v2y, false))        //orizzontale
                {
                    if (v2x < v1x)
                    {
                        precParallelVerso = 2;          //parallela verso sinistra
                    }
                    else
                    {
                        precParallelVerso = 3;          //parallela verso destra
                    }
                }
                else
                {
                    if (v2y < v1y)
                    {
                        precParallelVerso = 0;          //parallela verso sopra
                    }
                    else
                    {
                        precParallelVerso = 1;          //parallela verso sotto
                    }
                }

                // Start-vertex and end-vertex angles, wrapping to the last vertex for side 0.
                int precEdgeVertexValue = AngleArray[0];
                int succEdgeVertexValue = AngleArray[0];
                if (i == 0)
                {
                    precEdgeVertexValue = AngleArray[AngleArray.Count<int>() - 1];
                    succEdgeVertexValue = AngleArray[0];
                }
                else
                {
                    precEdgeVertexValue = AngleArray[i - 1];
                    if (i == AngleArray.Count<int>())
                    {
                        succEdgeVertexValue = AngleArray[0];
                    }
                    else
                    {
                        succEdgeVertexValue = AngleArray[i];
                    }
                }     

                // precParallelType carries over to the next side, so the loop must keep path
                // order.
                getPolygonVertex(ref v1x, ref v1y, ref v2x, ref v2y, ref v1xPar, ref v1yPar, ref v2xPar, ref v2yPar, ref precParallelType, precParallelVerso, Thickness, succEdgeVertexValue, precEdgeVertexValue);

                //Draw RD Lines
                if (EdgeArray[i] == 1)
                {
                    // With the plain translation getPolygonVertex applies here, these four points
                    // form a parallelogram: side start, copy start, copy end, side end.
                    PointF[] vertexes = new PointF[] 
                    {
                        new PointF() { X = (float)v1x, Y = (float)v1y },
                        new PointF() { X = (float)v1xPar, Y = (float)v1yPar },
                        new PointF() { X = (float)v2xPar, Y = (float)v2yPar },
                        new PointF() { X = (float)v2x, Y = (float)v2y},
                    };
                    m_EntitiesList.CreatePolygon(vertexes, "0", cad.CADCommon.TLike.Seg, 1, 0);
                }
                else
                {
                    m_EntitiesList.CreateLine(v1x, v1y, v2x, v2y, "0", true, 5, 0, 3, "");
                }
            }
            // Drawn once after all sides; the list stays in m_EntitiesList until the next call.
            m_EntitiesList.DrawWpf(ref graphics);
            return m_EntitiesList;
        }
    }
}
