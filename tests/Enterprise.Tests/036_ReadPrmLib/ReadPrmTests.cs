/*
 * Runs the PRM script reader and the IRD rule writer and reader against files written into a
 * temporary folder, each call given that folder with a trailing slash. The first test reads one
 * script three ways: its variables, its options, then its entities, passing the variables from the
 * first read into the third. The Entities helper draws a script with no Graphics and no caller
 * variables, so the IF, ELSE and WHILE tests need only compare the lines that come out. The IRD
 * test writes rules from a model, reads them back along an outline and compares the count with a
 * plain outline.
 */
using System.Drawing;
using System.Linq;
using BrareRel;
using ReadPrmLib;
using Xunit;

namespace Enterprise.Tests.ReadPrm
{
    public class ReadPrmTests
    {
        /// <summary>
        /// Expected from this script: W is 1000, H is W/2 = 500, and P[2] gives P1 and P2, with P2
        /// at 10; the IF is false because 1000 is not above 2000, and the circle's radius is P2*5 =
        /// 50.
        /// </summary>
        private const string Script =
            "VAR W = 1000 ; width\n" +
            "VAR H = W/2\n" +
            "VAR P[2] = 10\n" +
            "ENDVAR\n" +
            "MOVETO 0,0\n" +
            "LINETO W,0\n" +
            "LINETO W,H\n" +
            "IF W>2000\n" +
            "LINETO 0,0\n" +
            "ENDIF\n" +
            "CIRCLE P2*5\n" +
            "OPTIONS HANDLE\n" +
            "1=SX-01\n" +
            "W>500=SX-02\n" +
            "Q>1=SX-09\n" +
            "ENDOPTIONS\n";

        [Fact]
        public void ReadsVariablesOptionsAndEntitiesOfAPrmScript()
        {
            using (var dir = new TempDir())
            {
                dir.File("DOOR.PRM", Script);
                var reader = new ReadPrmClass();
                string folder = dir.Path + "/";

                PRM_VAR_DATA[] vars = null;
                // GetVarList returns the count and fills vars: W, H and the two entries of P give
                // 4, and vars[1] is H, 1000/2 = 500.
                Assert.Equal(4, reader.GetVarList("DOOR.PRM", ref vars, folder));
                Assert.Equal(new[] { "W", "H", "P1", "P2" }, vars.Select(v => v.Name).ToArray());
                Assert.Equal(500, vars[1].Value);

                OPTIONS_DATA[] options = null;
                // One OPTIONS block, so one entry, whose PRMName holds only the names whose
                // condition solved.
                Assert.Equal(1, reader.GetOptions("DOOR.PRM", ref options, folder));
                // The option solver holds no script variables, so only the constant condition solves.
                Assert.Equal(new[] { "SX-01" }, options[0].PRMName);

                // g stays null because the fourth argument is false here; the origin test passes
                // true together with a Graphics taken from a bitmap.
                Graphics g = null;
                SCALING_DATA sd = new SCALING_DATA();
                // vars and its length come from GetVarList, so W and H are known when the LINETO
                // coordinates are solved.
                TentitiesList list = reader.ReadPRM("DOOR.PRM", ref g, new Rectangle(0, 0, 200, 100), false, true,
                    ref vars, vars.Length, 0, 0, true, ref sd, false, folder);
                TEntity[] ents = list.ToArray();
                // Two lines (the IF is false), then the circle as two half arcs of radius P2*5.
                Assert.Equal(4, ents.Length);
                Assert.Equal(TEntityTypeEnum.LINE_ID, ents[0].ID);
                // The second line is LINETO W,H, so it ends at (1000, 500).
                Assert.Equal(1000, ents[1].X2);
                Assert.Equal(500, ents[1].Y2);
                Assert.Equal(TEntityTypeEnum.ARC_ID, ents[2].ID);
                // 10 * 5 = 50, the radius given by CIRCLE P2*5.
                Assert.Equal(50, ents[2].R);
            }
        }

        /// <summary>
        /// Draws a script with no caller variables (null, count 0), so W is known only from the
        /// script's own VAR block; ToArray runs before the temporary folder is removed.
        /// </summary>
        private static TEntity[] Entities(string script)
        {
            using (var dir = new TempDir())
            {
                dir.File("PART.PRM", script);
                PRM_VAR_DATA[] vars = null;
                Graphics g = null;
                SCALING_DATA sd = new SCALING_DATA();
                return new ReadPrmClass().ReadPRM("PART.PRM", ref g, new Rectangle(0, 0, 200, 100), false, true,
                    ref vars, 0, 0, 0, true, ref sd, false, dir.Path + "/").ToArray();
            }
        }

        [Fact]
        public void DrawnGeometryIsMovedToTheCallersOrigin()
        {
            using (var dir = new TempDir())
            using (var bmp = new Bitmap(200, 100))
            {
                dir.File("PART.PRM", "MOVETO 0,0\nLINETO 100,0\n");
                PRM_VAR_DATA[] vars = null;
                Graphics g = Graphics.FromImage(bmp);
                SCALING_DATA sd = new SCALING_DATA();
                // The line from 0,0 starts at the passed origin 10,20, and the bitmap is as large
                // as the rectangle.
                TEntity ent = new ReadPrmClass().ReadPRM("PART.PRM", ref g, new Rectangle(0, 0, 200, 100), true, true,
                    ref vars, 0, 10, 20, true, ref sd, false, dir.Path + "/").Single();
                Assert.Equal(10, ent.X1);
                Assert.Equal(20, ent.Y1);
                g.Dispose();
            }
        }

        [Fact]
        public void FalseIfSkipsItsWholeBranchPastANestedIf()
        {
            // The outer IF is false, so the reading goes on after its ENDIF, past the nested IF
            // and past LINETO 0,20; only LINETO W,0 is drawn, ending at X 1000.
            TEntity[] ents = Entities("VAR W = 1000\nENDVAR\nMOVETO 0,0\nIF W>2000\nIF W>3000\nLINETO 0,10\nENDIF\nLINETO 0,20\nENDIF\nLINETO W,0\n");
            Assert.Single(ents);
            Assert.Equal(1000, ents[0].X2);
        }

        [Fact]
        public void TrueIfSkipsItsWholeElseBranchPastANestedIf()
        {
            // The IF is true, so LINETO W,0 is drawn and everything from ELSE to the last ENDIF,
            // nested IF included, is skipped.
            TEntity[] ents = Entities("VAR W = 1000\nENDVAR\nMOVETO 0,0\nIF W>500\nLINETO W,0\nELSE\nIF W>3000\nLINETO 0,10\nENDIF\nLINETO 0,20\nENDIF\n");
            Assert.Single(ents);
            Assert.Equal(1000, ents[0].X2);
        }

        [Fact]
        public void FalseWhileGoesOnWithTheRowAfterEndwhile()
        {
            // The WHILE condition is false at once, so its body never runs.
            TEntity[] ents = Entities("VAR W = 1000\nENDVAR\nMOVETO 0,0\nWHILE W>2000\nLINETO 0,10\nENDWHILE\nLINETO W,0\n");
            Assert.Single(ents);
            Assert.Equal(1000, ents[0].X2);
        }

        [Fact]
        public void IrdRulesWrittenAreReadBackAsTheSameBands()
        {
            var ird = new CysaRio.Model.Ird { Edges = new[] { 1, 0, 1, 0 }, Angles = new[] { 1, 2, 3, 1 } };
            // Only the text of the first rule and of the seventh is pinned here.
            string[] rules = WriteIRDClass.WriteIrdRules(ird);
            Assert.Equal("#Edge B:Y", rules[0]);
            Assert.Equal("#Angle 3:3", rules[6]);

            using (var dir = new TempDir())
            {
                System.IO.File.WriteAllLines(System.IO.Path.Combine(dir.Path, "SCORR-00.IRD"), rules);
                var reader = new ReadIRDClass();
                var bmp = new Bitmap(80, 100);
                Graphics g = Graphics.FromImage(bmp);
                Point[] path = { new Point(0, 0), new Point(0, 1000), new Point(800, 1000), new Point(800, 0) };
                // The outline is an 800 x 1000 rectangle drawn into an 80 x 100 area.
                TentitiesList list = reader.ReadIRD("SCORR-00.IRD", dir.Path + "/", ref g, path, new Rectangle(0, 0, 80, 100), 50);
                int banded = list.Count;
                System.IO.File.WriteAllLines(System.IO.Path.Combine(dir.Path, "SCORR-01.IRD"), new[] { "#Edge *:N" });
                int plain = reader.ReadIRD("SCORR-01.IRD", dir.Path + "/", ref g, path, new Rectangle(0, 0, 80, 100), 50).Count;
                // The two banded edges add their strips to the plain outline.
                Assert.Equal(8, plain);
                // 14 - 8 = 6 more entities when the rules come from the model than with the single
                // plain edge rule.
                Assert.Equal(14, banded);
            }
        }
    }
}
