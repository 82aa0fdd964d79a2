/*
 * Tests the series and profile correction business object against a database seeded with two
 * series, two profiles of S1, two aesthetic lines on P1 and one correction of each of two kinds on
 * P1. The single test runs in a fixed order: list and fetch series, update a series' correction
 * values, read S1's profiles with one kind of correction, then insert, update and delete a profile
 * correction. Each step is checked by reading back through the same object, and later assertions
 * depend on rows written by earlier steps.
 */
using System.Linq;
using BrareRel;
using DorraLor.FpPro.Dal_m;
using FppArchivi.BO.FppCorrection;
using Xunit;

namespace Enterprise.Tests.FppArchivi
{
    public class BOCorrectionTests
    {
        /// <summary>
        /// The profile-series correction window's data: the series with their general
        /// corrections, the profiles of a series with their corrections of one kind, and the
        /// insert, change and delete of a profile correction.
        /// </summary>
        [Fact]
        public void ListsAssignsInsertsModifiesAndDeletesTheCorrectionsOfASeries()
        {
            using (var db = new ArchiviTestDb("fp_test_fpparchivi"))
            {
                // Insert returns the new row's id; s1 links the profiles to S1 and is the series
                // id the BO is later queried by.
                long s1 = db.Insert("INSERT INTO Serie_Profili (Serie, CorrezioneRiporto) VALUES ('S1', 1.0)");
                db.Insert("INSERT INTO Serie_Profili (Serie) VALUES ('S2')");
                // Both profiles belong to S1 and none to S2, so S1's assigned list holds P1 then
                // P2.
                long p1 = db.Insert("INSERT INTO Profili (SerieId, Codice) VALUES (@s, 'P1')", "@s", s1);
                db.Insert("INSERT INTO Profili (SerieId, Codice) VALUES (@s, 'P2')", "@s", s1);
                long l1 = db.Insert("INSERT INTO linee_estetiche (LineaEstetica, GUID) VALUES ('Classic', 'G1')");
                long l2 = db.Insert("INSERT INTO linee_estetiche (LineaEstetica, GUID) VALUES ('Modern', 'G2')");
                // P1 gets Classic as principal (1) and Modern as not (0); they are expected back
                // in this order with only Classic flagged.
                db.Insert("INSERT INTO linee_estetiche_profili (ProfiloId, LineaEsteticaId, Principale) VALUES (@p, @l, 1)", "@p", p1, "@l", l1);
                db.Insert("INSERT INTO linee_estetiche_profili (ProfiloId, LineaEsteticaId, Principale) VALUES (@p, @l, 0)", "@p", p1, "@l", l2);
                // Tipo 1 is read back under ElementType.RIPORTO and Tipo 4 under
                // ElementType.PRESSORE, as the last assertions show.
                db.Insert("INSERT INTO correzioni_profili (ProfiloId, Tipo, Correzione) VALUES (@p, 1, 1.5)", "@p", p1);
                db.Insert("INSERT INTO correzioni_profili (ProfiloId, Tipo, Correzione) VALUES (@p, 4, 9)", "@p", p1);

                var bo = new BOCorrection();

                Assert.Equal(new[] { "S1", "S2" }, bo.GetAllSerieProfilo().Select(s => s.Serie));
                SerieProfilo serie = bo.GetSerieProfiloById("S1");
                Assert.Equal((int)s1, serie.Id);
                // An empty series name finds nothing and yields null.
                Assert.Null(bo.GetSerieProfiloById(""));

                serie.CorrezioneRiporto = 2.5;
                serie.CorrezioneCartellina = -1;
                // Both changed fields go in one update, which reports 1 affected row; a null
                // series is answered with -1.
                Assert.Equal(1, bo.UpdateCorrezioneSerie(serie));
                Assert.Equal(2.5, bo.GetSerieProfiloById("S1").CorrezioneRiporto);
                Assert.Equal(-1, bo.GetSerieProfiloById("S1").CorrezioneCartellina);
                Assert.Equal(-1, bo.UpdateCorrezioneSerie(null));

                // Profiles of the series with their corrections of the kind asked for.
                var assigned = bo.GetAssignedProfile((int)s1, ElementType.RIPORTO).ToList();
                Assert.Equal(new[] { "P1", "P2" }, assigned.Select(p => p.Codice));
                Assert.Equal(new[] { 1.5 }, assigned[0].CorrezioneProfili.Select(c => c.Correzione));
                // P2 has no corrections yet still appears, with an empty list, and P1's PRESSORE
                // value 9 is not among its RIPORTO ones.
                Assert.Empty(assigned[1].CorrezioneProfili);

                var lines = bo.GetAllLineaEsteticaProfiloById((int)p1).ToList();
                Assert.Equal(new[] { (int)l1, (int)l2 }, lines.Select(l => l.IdLineaEstetica));
                Assert.True(lines[0].IsLineaEsteticaPrincipale);
                Assert.Equal(2, bo.GetAllLineaEsteticaProfilo().Count);

                // The new correction refers to the Modern line through Id, set to l2's row id; the
                // line's name is read back after saving.
                var added = new CorrezioneProfilo
                {
                    Tipo = ElementType.RIPORTO,
                    Correzione = 3,
                    LineaEsteticaProfilo = new LineaEsteticaProfilo { Id = (int)l2, LineaEstetica = "Modern", GUID = "G2" }
                };
                Assert.True(bo.SaveAddedCorrection(added, (int)p1));
                // First() is P1, whose RIPORTO corrections are now the seeded 1.5 and the inserted
                // 3, in that order.
                var corrections = bo.GetAssignedProfile((int)s1, ElementType.RIPORTO).First().CorrezioneProfili.ToList();
                Assert.Equal(new[] { 1.5, 3 }, corrections.Select(c => c.Correzione));
                Assert.Equal("Modern", corrections[1].LineaEsteticaProfilo.LineaEstetica);

                // corrections[1] is the inserted row, now carrying its database Id, so the update
                // targets it while the seeded 1.5 is deleted by its Id.
                corrections[1].Correzione = 4;
                Assert.True(bo.SaveUpdatedCorrection(corrections[1], (int)p1));
                Assert.True(bo.SaveDeletedCorrection(corrections[0].Id));
                // Id 0 matches no row, so the delete returns false.
                Assert.False(bo.SaveDeletedCorrection(0));
                Assert.Equal(new[] { 4.0 }, bo.GetAssignedProfile((int)s1, ElementType.RIPORTO).First().CorrezioneProfili.Select(c => c.Correzione));
                // The other kind is left alone.
                Assert.Equal(new[] { 9.0 }, bo.GetAssignedProfile((int)s1, ElementType.PRESSORE).First().CorrezioneProfili.Select(c => c.Correzione));
            }
        }
    }
}
