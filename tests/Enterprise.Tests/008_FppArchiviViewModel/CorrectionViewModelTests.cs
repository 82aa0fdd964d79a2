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
                int asked = 0;
                Messenger.Default.Register<ConfirmMessage>(recipient, m => { asked++; m.Yes(); });
                try
                {
                    SerieProfiloVM serie = vm.ListSerieProfiloVM.Single();
                    vm.SelectedSerieProfilo = serie;
                    vm.SelectedDescrizioneValore = serie.ListDescrizioneValore.First(d => d.ElementType == ElementType.RIPORTO);
                    ProfiloVM profilo = vm.ListProfiliVM.Single();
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
                        db.Scalar("SELECT COUNT(*) FROM correzioni_profili WHERE ProfiloId = @p AND Tipo = 1 AND Correzione = @v", "@p", p1, "@v", v).Equals(1L))));
                    Assert.Equal(2L, db.Scalar("SELECT COUNT(*) FROM correzioni_profili"));
                    Assert.Equal(0.5, db.Scalar("SELECT CorrezionePressore FROM Serie_Profili"));
                }
                finally
                {
                    Messenger.Default.Unregister(recipient);
                }
            }
        }
    }
}
