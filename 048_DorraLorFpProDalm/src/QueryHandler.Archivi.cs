/*
 * Reads and writes profile-series data through named queries: graphic contacts per series and
 * contact type, the five correction values of each series, the profiles of a series with their
 * corrections for one element kind, and the styling lines. Each public method passes a query name
 * and name/value parameter pairs to ExecuteNonQuery or ReadList, and mapper delegates build
 * objects from reader columns by name through Str, Int, Dbl and Bool. Any exception is rethrown as
 * a new Exception whose message is the method name, " - " and the caught message. A styling line
 * id of 0 stands for "no line" on both the read side and the write side.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Data.Common;
using BrareRel;
#endregion

namespace DorraLor.FpPro.Dal_m
{
    /// <summary>
    /// Profile series corrections and graphic contacts of the archives (ARCHIVICS.XML).
    /// </summary>
    public static partial class QueryHandler
    {
        #region Graphic contacts

        /// <summary>
        /// Graphic contact of a profile series: offsets Dx/Dy (and glass thickness) of one
        /// contact type.
        /// </summary>
        public class ContattiGP
        {
            public double Dx;
            public double Dy;
            public double SpessoreVetro;
            public string SerieProf;
            public int TipoContatto;

            /// <summary>
            /// SerieProf starts as an empty string, so a new contact never carries a null series
            /// unless a caller sets one.
            /// </summary>
            public ContattiGP()
            {
                SerieProf = string.Empty;
            }
        }

        /// <summary>
        /// Builds one contact from the current reader row, pulling each column by name; ReadList
        /// calls it once per row.
        /// </summary>
        private static ContattiGP MapContatto(DbDataReader r)
        {
            return new ContattiGP
            {
                Dx = Dbl(r, "Dx"),
                Dy = Dbl(r, "Dy"),
                SpessoreVetro = Dbl(r, "SpessoreVetro"),
                SerieProf = Str(r, "SerieProf"),
                TipoContatto = Int(r, "TipoContatto")
            };
        }

        /// <summary>
        /// Works on every contact row of the given type, whatever its series, and returns the value
        /// ExecuteNonQuery gives for that statement.
        /// </summary>
        public static int DelContactGPForType(int tipoContatto)
        {
            try { return ExecuteNonQuery(QueryNameConstants.DEL_CONTACT_GP_FOR_TYPE, "@type", tipoContatto); }
            catch (Exception ex) { throw new Exception("DelContactGPForType - " + ex.Message); }
        }

        /// <summary>
        /// Returns the rows inserted (1).
        /// </summary>
        public static int InsContactGP(ContattiGP contatto)
        {
            try
            {
                // A null series is sent as an empty string, so the @serie parameter always has a
                // value.
                return ExecuteNonQuery(QueryNameConstants.INS_CONTACT_GP, "@serie", contatto.SerieProf ?? string.Empty, "@dx", contatto.Dx,
                                       "@dy", contatto.Dy, "@glass", contatto.SpessoreVetro, "@type", contatto.TipoContatto);
            }
            catch (Exception ex) { throw new Exception("InsContactGP - " + ex.Message); }
        }

        /// <summary>
        /// Contacts of the type, in series order.
        /// </summary>
        public static List<ContattiGP> GetContactGPAll(int tipoContatto)
        {
            // The contact type is the only filter, so contacts of every series come back.
            try { return ReadList(QueryNameConstants.GET_CONTACT_GP_ALL, MapContatto, "@type", tipoContatto); }
            catch (Exception ex) { throw new Exception("GetContactGPAll - " + ex.Message); }
        }

        /// <summary>
        /// Contact of the series and type; null when there is none.
        /// </summary>
        public static ContattiGP GetContactGP(string serieProf, int tipoContatto)
        {
            try
            {
                List<ContattiGP> list = ReadList(QueryNameConstants.GET_CONTACT_GP, MapContatto, "@serie", serieProf, "@type", tipoContatto);
                // When the query returns several rows for the pair, only the first, in query
                // order, is kept.
                return list.Count > 0 ? list[0] : null;
            }
            catch (Exception ex) { throw new Exception("GetContactGP - " + ex.Message); }
        }

        #endregion

        #region Series corrections

        private static SerieProfilo MapSerieProfilo(DbDataReader r)
        {
            return new SerieProfilo
            {
                Id = Int(r, "pkId"),
                Serie = Str(r, "Serie"),
                CorrezioneRiporto = Dbl(r, "CorrezioneRiporto"),
                CorrezioneSottozoccolo = Dbl(r, "CorrezioneSottozoccolo"),
                CorrezioneDistanziale = Dbl(r, "CorrezioneDistanziale"),
                CorrezionePressore = Dbl(r, "CorrezionePressore"),
                CorrezioneCartellina = Dbl(r, "CorrezioneCartellina")
            };
        }

        public static List<SerieProfilo> GetAllSerieProfile()
        {
            // Takes no parameters and returns every row the query yields.
            try { return ReadList(QueryNameConstants.GET_ALL_SERIE_PROFILE, MapSerieProfilo); }
            catch (Exception ex) { throw new Exception("GetAllSerieProfile - " + ex.Message); }
        }

        /// <summary>
        /// Series with this name; null when there is none.
        /// </summary>
        public static SerieProfilo GetSerieProfileById(string serie)
        {
            try
            {
                // The filter is the series name passed as @serie, not a numeric id.
                List<SerieProfilo> list = ReadList(QueryNameConstants.GET_SERIE_PROFILE_BY_ID, MapSerieProfilo, "@serie", serie);
                return list.Count > 0 ? list[0] : null;
            }
            catch (Exception ex) { throw new Exception("GetSerieProfileById - " + ex.Message); }
        }

        /// <summary>
        /// Stores the five corrections of the series; returns the rows changed.
        /// </summary>
        public static int UpdateCorrezioneProfilo(SerieProfilo serieProfilo)
        {
            try
            {
                // The row is chosen by serieProfilo.Id; if no row has that id, nothing changes and
                // the returned count is 0.
                return ExecuteNonQuery(QueryNameConstants.UPDATE_CORREZIONE_PROFILO,
                                       "@riporto", serieProfilo.CorrezioneRiporto, "@sottozoccolo", serieProfilo.CorrezioneSottozoccolo,
                                       "@distanziale", serieProfilo.CorrezioneDistanziale, "@pressore", serieProfilo.CorrezionePressore,
                                       "@cartellina", serieProfilo.CorrezioneCartellina, "@id", serieProfilo.Id);
            }
            catch (Exception ex) { throw new Exception("UpdateCorrezioneProfilo - " + ex.Message); }
        }

        /// <summary>
        /// Profiles of the series, each with its corrections of the element kind given.
        /// </summary>
        public static List<Profilo> GetAssignedProfile(int idSerie, ElementType type)
        {
            try
            {
                // The first query loads only the id and code of each profile assigned to the
                // series; corrections are attached in the loop below.
                List<Profilo> profili = ReadList(QueryNameConstants.GET_ASSIGNED_PROFILE, r => new Profilo
                {
                    Id = Int(r, "pkId"),
                    Codice = Str(r, "Codice")
                }, "@id", idSerie);

                // Indexes the profiles by id so that each correction row finds its profile
                // directly; if two profiles share an id, the later one wins.
                Dictionary<int, Profilo> byId = new Dictionary<int, Profilo>();
                foreach (Profilo p in profili)
                    byId[p.Id] = p;

                // The second query returns, for the same series and element kind, pairs of profile
                // id and correction; a LineaEsteticaId of 0 gives a correction with no styling
                // line.
                foreach (object[] row in ReadList(QueryNameConstants.GET_PROFILE_CORRECTIONS, r => new object[]
                {
                    Int(r, "ProfiloId"),
                    new CorrezioneProfilo
                    {
                        Id = Int(r, "pkId"),
                        Correzione = Dbl(r, "Correzione"),
                        Tipo = (ElementType)Int(r, "Tipo"),
                        LineaEsteticaProfilo = Int(r, "LineaEsteticaId") == 0 ? null : new LineaEsteticaProfilo
                        {
                            Id = Int(r, "LineaEsteticaId"),
                            LineaEstetica = Str(r, "LineaEstetica"),
                            GUID = Str(r, "GUID")
                        }
                    }
                }, "@id", idSerie, "@type", (int)type))
                {
                    Profilo p;
                    // Corrections of a profile that is not in the first list are dropped. Example:
                    // profiles 7 and 9 with correction rows for 9, 9 and 12 give profile 9 two
                    // corrections, profile 7 none, and the row for 12 is discarded.
                    if (byId.TryGetValue((int)row[0], out p))
                        p.CorrezioneProfili.Add((CorrezioneProfilo)row[1]);
                }
                // The same objects from the first query are returned, now holding their
                // corrections, in the order of the first query.
                return profili;
            }
            catch (Exception ex) { throw new Exception("GetAssignedProfile - " + ex.Message); }
        }

        public static List<LineaEsteticaProfilo> GetAllLineaEsteticaProfilo()
        {
            try
            {
                return ReadList(QueryNameConstants.GET_ALL_LINEA_ESTETICA_PROFILO, r => new LineaEsteticaProfilo
                {
                    Id = Int(r, "pkId"),
                    LineaEstetica = Str(r, "LineaEstetica"),
                    GUID = Str(r, "GUID")
                });
            }
            catch (Exception ex) { throw new Exception("GetAllLineaEsteticaProfilo - " + ex.Message); }
        }

        /// <summary>
        /// Styling lines of the profile with id idProfilo.
        /// </summary>
        public static List<LineaEsteticaProfilo_Profilo> GetAllLineaEsteticaByIdProfilo(int idProfilo)
        {
            try
            {
                // Principale is read as a bool and marks the main styling line of the profile.
                return ReadList(QueryNameConstants.GET_ALL_LINEA_ESTETICA_BY_ID_PROFILO, r => new LineaEsteticaProfilo_Profilo
                {
                    IdProfilo = Int(r, "ProfiloId"),
                    IdLineaEstetica = Int(r, "LineaEsteticaId"),
                    IsLineaEsteticaPrincipale = Bool(r, "Principale")
                }, "@id", idProfilo);
            }
            catch (Exception ex) { throw new Exception("GetAllLineaEsteticaByIdProfilo - " + ex.Message); }
        }

        /// <summary>
        /// Turns a missing styling line into id 0, the same value that GetAssignedProfile maps back
        /// to null.
        /// </summary>
        private static int LineaId(CorrezioneProfilo correzione)
        {
            return correzione.LineaEsteticaProfilo == null ? 0 : correzione.LineaEsteticaProfilo.Id;
        }

        public static int InsertCorrezione(CorrezioneProfilo correzione, int profiloId)
        {
            try
            {
                // The profile id comes from the caller, not from the correction, and the element
                // kind is sent as its integer value.
                return ExecuteNonQuery(QueryNameConstants.INSERT_CORREZIONE, "@profilo", profiloId, "@type", (int)correzione.Tipo,
                                       "@value", correzione.Correzione, "@linea", LineaId(correzione));
            }
            catch (Exception ex) { throw new Exception("InsertCorrezione - " + ex.Message); }
        }

        public static int ModifyCorrection(CorrezioneProfilo correzione, int profiloId)
        {
            try
            {
                // correzione.Id selects the row; the profile, kind, value and styling line are all
                // written again from the arguments.
                return ExecuteNonQuery(QueryNameConstants.MODIFY_CORRECTION, "@profilo", profiloId, "@type", (int)correzione.Tipo,
                                       "@value", correzione.Correzione, "@linea", LineaId(correzione), "@id", correzione.Id);
            }
            catch (Exception ex) { throw new Exception("ModifyCorrection - " + ex.Message); }
        }

        public static int DeleteCorrection(int correzioneId)
        {
            // Only the correction id is needed; the profile it belongs to is not checked here.
            try { return ExecuteNonQuery(QueryNameConstants.DELETE_CORRECTION, "@id", correzioneId); }
            catch (Exception ex) { throw new Exception("DeleteCorrection - " + ex.Message); }
        }

        #endregion
    }
}
