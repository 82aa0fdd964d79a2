/*
 * Drives ManagedSolver32 as a table of variables plus an expression evaluator. SetVariable fills
 * the table, SetExpression sets the text, SolveExpression returns 1 on success or 0 on failure,
 * and GetResult reads the last value. Each test owns its solver and disposes it through using.
 */
using solver32w;
using Xunit;

namespace Enterprise.Tests.Solver
{
    public class ManagedSolver32Tests
    {
        [Fact]
        public void SolvesExpressionsOverItsVariables()
        {
            using (var solver = new ManagedSolver32())
            {
                solver.SetVariable("H", 1200);
                solver.SetVariable("L", 800);
                solver.SetVariable("h", 1000);   // same name: redefined, not added
                // Names match without regard to case. With h = 1000, (1000 - 40) / 2 gives 480,
                // and l^2/l with l = 800 gives 800, so the result is 1280.
                solver.SetExpression("(h - 2*20) / 2 + l^2/l", 1);
                Assert.Equal(1, solver.SolveExpression());
                Assert.Equal(1280, solver.GetResult(), 6);

                // A true comparison chain gives 1 as its result.
                solver.SetExpression("H>900 AND L<=800", 1);
                Assert.Equal(1, solver.SolveExpression());
                Assert.Equal(1, solver.GetResult());

                // Only two variables remain because "h" replaced "H". Index 1 is L, the second one
                // set.
                Assert.Equal(2, solver.GetVarNumber());
                string name = "";
                double value = 0;
                solver.GetVariable(1, ref name, ref value);
                Assert.Equal("L", name);
                Assert.Equal(800, value);
                Assert.Equal(1, solver.GetVariable("H", ref value));
                Assert.Equal(1000, value);
                // An unknown name returns 0 and leaves value untouched.
                Assert.Equal(0, solver.GetVariable("Q", ref value));
            }
        }

        [Fact]
        public void UnknownNamesAndBadSyntaxDoNotSolve()
        {
            using (var solver = new ManagedSolver32())
            {
                solver.SetExpression("2+3", 1);
                Assert.Equal(1, solver.SolveExpression());
                solver.SetExpression("Q+1", 1);
                Assert.Equal(0, solver.SolveExpression());
                solver.SetExpression("(2+3", 1);
                Assert.Equal(0, solver.SolveExpression());
                // The failed solves leave the result of "2+3" in place.
                Assert.Equal(5, solver.GetResult());
            }
        }
    }
}
