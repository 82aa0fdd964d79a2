using System;
using System.Linq;
using BrareRel;
using FppArchivi.Model.FppCorrection;
using FppArchivi.ViewModel.FppCorrection;
using GalaSoft.MvvmLight.Messaging;
using ResourceLibrary.Messages;
using Xunit;

namespace Enterprise.Tests.FppArchivi
{
    public class CorrectionViewModelTests
    {
        /// <summary>
        /// The correction window's Apply: after the user confirms, a correction added to a
        /// profile (marked INSERT, as the window marks it) is inserted, a changed one is updated
        /// and a deleted one is removed; a changed series value is saved too.
        /// </summary>
        [Fact]
        public void ApplySavesTheAddedChangedAndDeletedCorrectionsOnceConfirmed()
        {
            int asked = 0;
            OnProfileWithTwoCorrections(m => { asked++; return m.Yes; }, (db, vm, serie, profilo) =>
            {
                Assert.Equal(new[] { 1.5, 2.5 }, profilo.CorrezioneProfiliVM.Select(c => c.Correzione));

                // Nothing changed: Apply asks nothing.
                vm.CmdApplica.Execute(null);
                Assert.Equal(0, asked);

                profilo.CorrezioneProfiliVM[0].Correzione = 1.75;
                CorrezioneProfiloVM removed = profilo.CorrezioneProfiliVM[1];
                removed.OperationType = OperationType.DELETE;
                profilo.CorrezioneProfiliVM.Remove(removed);
                profilo.ListDeletedCorrection.Add(removed);
                var added = new CorrezioneProfiloVM { Correzione = 4, Tipo = ElementType.RIPORTO, ProfiloParent = profilo };
                added.OperationType = OperationType.INSERT;
                added.IsChanged = true;
                profilo.CorrezioneProfiliVM.Add(added);
                serie.ListDescrizioneValore.First(d => d.ElementType == ElementType.PRESSORE).Valore = 0.5;

                vm.CmdApplica.Execute(null);

                Assert.Equal(1, asked);
                Assert.Equal("1.75;4", string.Join(";", new[] { 1.75, 4.0 }.Where(v =>
                    db.Scalar("SELECT COUNT(*) FROM correzioni_profili WHERE ProfiloId = @p AND Tipo = 1 AND Correzione = @v", "@p", profilo.Id, "@v", v).Equals(1L))));
                Assert.Equal(2L, db.Scalar("SELECT COUNT(*) FROM correzioni_profili"));
                Assert.Equal(0.5, db.Scalar("SELECT CorrezionePressore FROM Serie_Profili"));
            });
        }

        /// <summary>
        /// Apply pressed again after a confirmed Apply saves nothing twice: the added correction
        /// is stored once and nothing more is asked.
        /// </summary>
        [Fact]
        public void ApplyTwiceStoresAnAddedCorrectionOnce()
        {
            int asked = 0;
            OnProfileWithTwoCorrections(m => { asked++; return m.Yes; }, (db, vm, serie, profilo) =>
            {
                var added = new CorrezioneProfiloVM { Correzione = 4, Tipo = ElementType.RIPORTO, ProfiloParent = profilo };
                added.OperationType = OperationType.INSERT;
                added.IsChanged = true;
                profilo.CorrezioneProfiliVM.Add(added);

                vm.CmdApplica.Execute(null);
                vm.CmdApplica.Execute(null);

                Assert.Equal(1, asked);
                Assert.Equal(3L, db.Scalar("SELECT COUNT(*) FROM correzioni_profili"));
            });
        }

        /// <summary>
        /// Deleting all corrections of a profile: answered No, nothing changes; answered Yes, they
        /// leave the profile and Apply deletes them from the database.
        /// </summary>
        [Fact]
        public void DeleteAllCorrectionsRunsOnYesAndApplyDeletesThem()
        {
            bool yes = false;
            OnProfileWithTwoCorrections(m => yes ? m.Yes : m.No, (db, vm, serie, profilo) =>
            {
                vm.CmdDeleteAllCorrection.Execute(profilo);
                Assert.Equal(2, profilo.CorrezioneProfiliVM.Count);

                yes = true;
                vm.CmdDeleteAllCorrection.Execute(profilo);
                Assert.Empty(profilo.CorrezioneProfiliVM);
                vm.CmdApplica.Execute(vm);
                Assert.Equal(0L, db.Scalar("SELECT COUNT(*) FROM correzioni_profili"));
            });
        }

        /// <summary>
        /// Series S1 whose profile P1 has two RIPORTO corrections, shown by the view-model with
        /// S1 and RIPORTO selected; each confirmation runs the callback that answer picks.
        /// </summary>
        private static void OnProfileWithTwoCorrections(Func<ConfirmMessage, Action> answer, Action<ArchiviTestDb, CorrectionViewModel, SerieProfiloVM, ProfiloVM> test)
        {
            using (var db = new ArchiviTestDb("fp_test_fppcorrection"))
            {
                long s1 = db.Insert("INSERT INTO Serie_Profili (Serie) VALUES ('S1')");
                long p1 = db.Insert("INSERT INTO Profili (SerieId, Codice) VALUES (@s, 'P1')", "@s", s1);
                db.Insert("INSERT INTO correzioni_profili (ProfiloId, Tipo, Correzione) VALUES (@p, 1, 1.5)", "@p", p1);
                db.Insert("INSERT INTO correzioni_profili (ProfiloId, Tipo, Correzione) VALUES (@p, 1, 2.5)", "@p", p1);
                FppLogManager.LogManager.InitLog("FppCorrection");
                db.UseMessageFiles();

                var vm = new CorrectionViewModel();
                object recipient = new object();
                // The messenger holds the handler weakly; kept alive, a collection mid-test cannot drop it.
                Messenger.Default.Register<ConfirmMessage>(recipient, m => answer(m)(), true);
                try
                {
                    SerieProfiloVM serie = vm.ListSerieProfiloVM.Single();
                    vm.SelectedSerieProfilo = serie;
                    vm.SelectedDescrizioneValore = serie.ListDescrizioneValore.First(d => d.ElementType == ElementType.RIPORTO);
                    test(db, vm, serie, vm.ListProfiliVM.Single());
                }
                finally
                {
                    Messenger.Default.Unregister(recipient);
                }
            }
        }
    }
}
