using System.Collections.Generic;
using System.Linq;
using FppArchivi.BO.PelmeDex;
using FppArchivi.Model.PelmeDex;
using FppArchivi.ViewModel.PelmeDex;
using Xunit;

namespace Enterprise.Tests.FppArchivi
{
    public class PelmeDexTests
    {
        /// <summary>
        /// The graphic contacts per type: saving a type replaces only that type's rows, and a
        /// contact is read back by series and type.
        /// </summary>
        [Fact]
        public void ReplacesAndReadsTheContactsOfEachType()
        {
            using (var db = new ArchiviTestDb("fp_test_pelmedex"))
            {
                // The editor opens the log before the BO can write to it.
                FppLogManager.LogManager.InitLog("PelmeDex");
                var bo = new FppBOContactGP();
                int apribili = (int)PelmeDexModel.TYPE_OF_CONTACTGP.FACILE;
                int press = (int)PelmeDexModel.TYPE_OF_CONTACTGP.FACPRESS;

                // Saving relies on a query handler set up by an earlier read, as in the editor.
                Assert.Empty(bo.GetContattiGPAll(apribili));

                Assert.Equal(1, bo.SetContattiGP(new List<PelmeDexModel>
                {
                    new PelmeDexModel { Serie = "S2", Dx = 2, Dy = 3 },
                    new PelmeDexModel { Serie = "S1", Dx = 1, Dy = 1.5 },
                }, apribili));
                bo.SetContattiGP(new List<PelmeDexModel> { new PelmeDexModel { Serie = "S1", Dx = 7, Dy = 8 } }, press);

                Assert.Equal(new[] { "S1", "S2" }, bo.GetContattiGPAll(apribili).Select(c => c.Serie));
                PelmeDexModel s2 = bo.GetContattoGP("S2", apribili);
                Assert.Equal(2, s2.Dx);
                Assert.Equal(3, s2.Dy);

                bo.SetContattiGP(new List<PelmeDexModel> { new PelmeDexModel { Serie = "S3", Dx = 4, Dy = 5 } }, apribili);
                Assert.Equal(new[] { "S3" }, bo.GetContattiGPAll(apribili).Select(c => c.Serie));
                Assert.Equal(7, bo.GetContattoGP("S1", press).Dx);

                // An empty list deletes the type and reports -1.
                Assert.Equal(-1, bo.SetContattiGP(new List<PelmeDexModel>(), press));
                Assert.Empty(bo.GetContattiGPAll(press));
                // No contact for the series: an empty model.
                Assert.Equal(string.Empty, bo.GetContattoGP("S9", apribili).Serie);
            }
        }

        /// <summary>
        /// The graphic contacts editor: the grid of a type filtered by series, an edited cell
        /// copied back, and Save writing the types and asking the view to close.
        /// </summary>
        [Fact]
        public void TheEditorFiltersBySeriesAndSavesTheEditedContacts()
        {
            using (var db = new ArchiviTestDb("fp_test_pelmedex"))
            {
                db.Insert("INSERT INTO Serie_Profili (Serie) VALUES ('S1')");
                db.Insert("INSERT INTO Serie_Profili (Serie) VALUES ('S2')");
                db.Insert("INSERT INTO contatti_gp (SerieProf, Dx, Dy, TipoContatto) VALUES ('S1', 1, 1, 1)");
                db.Insert("INSERT INTO contatti_gp (SerieProf, Dx, Dy, TipoContatto) VALUES ('S2', 2, 2, 1)");
                db.Insert("INSERT INTO contatti_gp (SerieProf, Dx, Dy, TipoContatto) VALUES ('S1', 5, 5, 2)");

                var vm = new PelmeDexViewModel();
                Assert.Equal(new[] { "(tutti)", "S1", "S2" }, vm.ListSerieProfVM);
                Assert.Equal(2, vm.ListContattiGPApribili.Count);

                vm.SelectedSerie = "S2";
                var row = vm.ListContattiGPApribili.Single();
                Assert.Equal("S2", row.Serie);
                Assert.Equal(new[] { "S2" }, vm.ListSerieProfCB);

                row.Dx = 20;
                vm.CellEditEndingApribiliCommand.Execute(row);
                vm.SaveCommand.Execute(null);

                Assert.True(vm.CloseSignal);
                Assert.Equal(20.0, db.Scalar("SELECT Dx FROM contatti_gp WHERE SerieProf = 'S2' AND TipoContatto = 1"));
                Assert.Equal(5.0, db.Scalar("SELECT Dx FROM contatti_gp WHERE SerieProf = 'S1' AND TipoContatto = 2"));
                Assert.Equal(3L, db.Scalar("SELECT COUNT(*) FROM contatti_gp"));
            }
        }

        /// <summary>
        /// A row added in the grid filtered on a series that has no contact yet is added, while
        /// the one contact of another series stays as it was.
        /// </summary>
        [Fact]
        public void ARowAddedUnderASeriesFilterIsAddedBesideTheOtherSeries()
        {
            using (var db = new ArchiviTestDb("fp_test_pelmedex"))
            {
                db.Insert("INSERT INTO Serie_Profili (Serie) VALUES ('S1')");
                db.Insert("INSERT INTO Serie_Profili (Serie) VALUES ('S2')");
                db.Insert("INSERT INTO contatti_gp (SerieProf, Dx, Dy, TipoContatto) VALUES ('S1', 1, 1, 1)");

                var vm = new PelmeDexViewModel();
                vm.SelectedSerie = "S2";
                var row = new PelmeDexModel { Serie = "S2", Dx = 4, Dy = 5 };
                vm.ListContattiGPApribili.Add(row);
                vm.SelectionChangedCommandApribili.Execute(row);
                vm.SaveCommand.Execute(null);

                Assert.Equal(1.0, db.Scalar("SELECT Dx FROM contatti_gp WHERE SerieProf = 'S1' AND TipoContatto = 1"));
                Assert.Equal(4.0, db.Scalar("SELECT Dx FROM contatti_gp WHERE SerieProf = 'S2' AND TipoContatto = 1"));
            }
        }
    }
}
