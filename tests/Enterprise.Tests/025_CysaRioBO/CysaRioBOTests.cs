using System;
using System.Collections.ObjectModel;
using CysaRio.BO;
using CysaRio.Model;
using Xunit;

namespace Enterprise.Tests.SlidingDoor
{
    public class CysaRioBOTests
    {
        private static ObservableCollection<Binario> Matrix(int rails, int sashes)
        {
            var ante = new BOAnta();
            ante.CreaAnte(sashes);
            var binari = new BOBinario();
            binari.CreaBinari(rails, sashes);
            return new ObservableCollection<Binario>(new BOMatrixBinarioAnta().CreaMatrixAntaBinario(ante, binari));
        }

        private static void Move(ObservableCollection<Binario> m, int sash, int rail)
        {
            foreach (Binario b in m) b.Ante[sash].IsSelected = b.NumeroBinario == rail;
        }

        [Fact]
        public void MatrixChecksFollowTheSashesOnTheRails()
        {
            var m = Matrix(2, 3);
            // A new matrix puts every sash on the first rail.
            Assert.Equal(new short[] { 0, 0, 0 }, BOMatrixBinarioAnta.GetPositionSashOnLines(m));

            Move(m, 2, 1);
            short[] pos = BOMatrixBinarioAnta.GetPositionSashOnLines(m);
            Assert.Equal(new short[] { 0, 0, 1 }, pos);
            Assert.True(BOMatrixBinarioAnta.IsContinuousChain(m));
            Assert.True(BOMatrixBinarioAnta.HasAdjacentRight(m, 0, 0));
            Assert.False(BOMatrixBinarioAnta.HasAdjacentRight(m, 0, 1));

            // Sash 0 becomes the main sash of its run on rail 0; sash 2 is alone on rail 1.
            BOMatrixBinarioAnta.SelectedPrincipal(m, 0, 0);
            Assert.True(BOMatrixBinarioAnta.LineHasPrincipal(m, 0));
            Assert.Equal(new short[] { 1, 0, -1 }, BOMatrixBinarioAnta.GetMainSashIndexComp(m, pos));

            // A sash alone on its rail cannot be the main one.
            BOMatrixBinarioAnta.SelectedPrincipal(m, 1, 2);
            Assert.False(m[1].Ante[2].IsPrincipal);
        }

        [Fact]
        public void GapsBetweenRailsBreakTheChain()
        {
            var m = Matrix(3, 2);
            Move(m, 1, 2);
            Assert.True(BOMatrixBinarioAnta.MatrixHasEmptyLine(m));
            Assert.True(BOMatrixBinarioAnta.LineIsEmpy(m, 1));
            Assert.False(BOMatrixBinarioAnta.IsContinuousChain(m));
        }
    }
}
