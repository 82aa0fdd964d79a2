/*
 * Exercises the sliding-door matrix of rails and sashes. Matrix builds the sash and rail objects
 * and joins them through BOMatrixBinarioAnta, and Move shifts one sash onto a chosen rail. The
 * tests then read the result back through the static helpers: sash positions, chain continuity,
 * adjacency, empty rails and the main-sash flag. Each test builds its own matrix, so no state
 * passes between tests.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CysaRio.BO;
using CysaRio.Model;
using ResourceLibrary.Constants;
using Xunit;

namespace Enterprise.Tests.SlidingDoor
{
    public class CysaRioBOTests
    {
        /// <summary>
        /// Both the sash set and the rail set are created with the same sash count before
        /// CreaMatrixAntaBinario combines them. The result is one Binario row per rail, each
        /// holding an entry per sash, wrapped in the ObservableCollection the helpers take.
        /// </summary>
        private static ObservableCollection<Binario> Matrix(int rails, int sashes)
        {
            var ante = new BOAnta();
            ante.CreaAnte(sashes);
            var binari = new BOBinario();
            binari.CreaBinari(rails, sashes);
            return new ObservableCollection<Binario>(new BOMatrixBinarioAnta().CreaMatrixAntaBinario(ante, binari));
        }

        /// <summary>
        /// Sets IsSelected true only on the row whose NumeroBinario equals rail and false on every
        /// other row, so the sash sits on exactly one rail afterwards. Rails are numbered from 0,
        /// as the position arrays below show.
        /// </summary>
        private static void Move(ObservableCollection<Binario> m, int sash, int rail)
        {
            foreach (Binario b in m) b.Ante[sash].IsSelected = b.NumeroBinario == rail;
        }

        [Fact]
        public void MatrixChecksFollowTheSashesOnTheRails()
        {
            // Two rails and three sashes.
            var m = Matrix(2, 3);
            // A new matrix puts every sash on the first rail.
            Assert.Equal(new short[] { 0, 0, 0 }, BOMatrixBinarioAnta.GetPositionSashOnLines(m));

            // Sash 2 goes to rail 1, giving positions 0, 0, 1. The chain stays continuous because
            // neither rail is empty. Rail 0 now holds only sashes 0 and 1, so the adjacency check
            // holds for index 0 and fails for index 1.
            Move(m, 2, 1);
            short[] pos = BOMatrixBinarioAnta.GetPositionSashOnLines(m);
            Assert.Equal(new short[] { 0, 0, 1 }, pos);
            Assert.True(BOMatrixBinarioAnta.IsContinuousChain(m));
            Assert.True(BOMatrixBinarioAnta.HasAdjacentRight(m, 0, 0));
            Assert.False(BOMatrixBinarioAnta.HasAdjacentRight(m, 0, 1));

            // Sash 0 becomes the main sash of its run on rail 0; sash 2 is alone on rail 1.
            BOMatrixBinarioAnta.SelectedPrincipal(m, 0, 0);
            Assert.True(BOMatrixBinarioAnta.LineHasPrincipal(m, 0));
            // -1 marks sash 2, which has no main sash because it is alone on rail 1. The entries
            // for sashes 0 and 1 come from the run on rail 0, whose main sash is sash 0.
            Assert.Equal(new short[] { 1, 0, -1 }, BOMatrixBinarioAnta.GetMainSashIndexComp(m, pos));

            // A sash alone on its rail cannot be the main one.
            BOMatrixBinarioAnta.SelectedPrincipal(m, 1, 2);
            // The flag is read on that row's own sash entry, since the rejected selection leaves
            // it unset.
            Assert.False(m[1].Ante[2].IsPrincipal);
        }

        [Fact]
        public void CatalogueServesBothOpeningTypesPerOrientation()
        {
            // The wizard's BOPrm.getPrmList(SelectedOrientation, TypeOpening), TypeOpening 0 or 1.
            var names = new List<string>();
            foreach (int orientation in new[] { 0, 1 })
                foreach (int type in new[] { 0, 1 })
                {
                    // Each orientation returns as many drawings as its constant allows, with
                    // VarNumber running 0, 1, 2 and so on. The file names across all four
                    // orientation and type pairs are collected and must all differ.
                    List<Prm> list = PrmFilesData.Read(orientation, type);
                    // One drawing per sash the orientation allows, numbered by position.
                    Assert.Equal(orientation == 0 ? CysaRio_Constants.ANTE_NUM_MAX_ORIZ : CysaRio_Constants.ANTE_NUM_MAX_VERT, list.Count);
                    Assert.Equal(Enumerable.Range(0, list.Count), list.Select(p => (int)p.VarNumber));
                    names.AddRange(list.Select(p => p.FileName));
                }
            Assert.Equal(names.Count, names.Distinct().Count());
            // An opening type outside 0 and 1 gives an empty list rather than an error.
            Assert.Empty(PrmFilesData.Read(0, 2));
        }

        [Fact]
        public void GapsBetweenRailsBreakTheChain()
        {
            // Three rails and two sashes. Moving sash 1 to rail 2 leaves rail 1 empty between rail
            // 0 and rail 2. That empty rail is what MatrixHasEmptyLine and LineIsEmpy report, and
            // it is why the chain counts as broken.
            var m = Matrix(3, 2);
            Move(m, 1, 2);
            Assert.True(BOMatrixBinarioAnta.MatrixHasEmptyLine(m));
            Assert.True(BOMatrixBinarioAnta.LineIsEmpy(m, 1));
            Assert.False(BOMatrixBinarioAnta.IsContinuousChain(m));
        }
    }
}
