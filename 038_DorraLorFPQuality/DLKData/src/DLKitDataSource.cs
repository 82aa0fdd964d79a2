/*
 * Reads and writes the quality database through MySQL, opening a new connection for each statement
 * and closing it before the call returns. Every statement takes its parameters as name and value
 * pairs, which Command turns into command parameters. The manual's records are built by a factory
 * and filled by their Read method; each list method returns a new collection, and each Create
 * method returns an unsaved record bound to this source. Checks for both the full list and a
 * plan's list go through GetChecks, so they are built the same way. Jobs and their items are read
 * from the job tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DorraLor.Core.Device;
using DorraLor.Core.FPPro;
using MySql.Data.MySqlClient;

namespace DorraLor.DLKData
{
    /// <summary>
    /// The quality data of one database: the records of the quality manual (checks, phases, plans
    /// and what they use), the jobs and their check history.
    /// </summary>
    public class DLKitDataSource
    {
        private readonly DLKitDataConfiguration _configuration;
        /// <summary>
        /// Kept from Create; it is not read by the methods of this class.
        /// </summary>
        private readonly AladdinHardLock.FPProVersion _version;

        private DLKitDataSource(DLKitDataConfiguration configuration, AladdinHardLock.FPProVersion version)
        {
            _configuration = configuration;
            _version = version;
        }

        /// <summary>
        /// Opens the source. With test set, the database is reached once here, so that a wrong
        /// configuration fails at once.
        /// </summary>
        public static DLKitDataSource Create(DLKitDataConfiguration configuration, bool test, AladdinHardLock.FPProVersion version)
        {
            if (configuration == null)
                throw new ArgumentNullException("configuration");
            DLKitDataSource source = new DLKitDataSource(configuration, version);
            if (test)
            {
                // The connection is opened and closed at once, so a bad connection string or an
                // unreachable server throws from Create rather than on first use.
                using (MySqlConnection connection = source.Open())
                { }
            }
            return source;
        }

        public DLKitDataConfiguration Configuration
        {
            get { return _configuration; }
        }

        public string QualityRoot
        {
            get { return _configuration.QualityRoot ?? string.Empty; }
        }

        #region Database access
        internal MySqlConnection Open()
        {
            MySqlConnection connection = new MySqlConnection(_configuration.ConnectionString);
            connection.Open();
            return connection;
        }

        private static MySqlCommand Command(MySqlConnection connection, string sql, object[] parameters)
        {
            MySqlCommand command = new MySqlCommand(sql, connection);
            // Reads pairs until fewer than two values are left: ("@id", 5) adds one parameter, and
            // a trailing name with no value is ignored.
            for (int i = 0; i + 1 < parameters.Length; i += 2)
                command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1] ?? DBNull.Value);
            return command;
        }

        /// <summary>Runs a statement; parameters come as name, value pairs.</summary>
        internal int Execute(string sql, params object[] parameters)
        {
            // Returns the number of rows the statement affected.
            using (MySqlConnection connection = Open())
            using (MySqlCommand command = Command(connection, sql, parameters))
                return command.ExecuteNonQuery();
        }

        /// <summary>Runs an INSERT and returns the new AUTO_INCREMENT id.</summary>
        internal int Insert(string sql, params object[] parameters)
        {
            using (MySqlConnection connection = Open())
            using (MySqlCommand command = Command(connection, sql, parameters))
            {
                command.ExecuteNonQuery();
                // LastInsertedId belongs to this command's connection, so it must be read before
                // the using blocks close it.
                return (int)command.LastInsertedId;
            }
        }

        internal object Scalar(string sql, params object[] parameters)
        {
            using (MySqlConnection connection = Open())
            using (MySqlCommand command = Command(connection, sql, parameters))
                return command.ExecuteScalar();
        }

        /// <summary>
        /// Every row is mapped and stored before the reader and connection close, so the caller
        /// gets a full list; no rows gives an empty list.
        /// </summary>
        internal List<T> Query<T>(string sql, Func<IDataRecord, T> map, params object[] parameters)
        {
            List<T> result = new List<T>();
            using (MySqlConnection connection = Open())
            using (MySqlCommand command = Command(connection, sql, parameters))
            using (MySqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                    result.Add(map(reader));
            }
            return result;
        }

        internal static string Text(IDataRecord record, string column)
        {
            object value = record[column];
            // NULL becomes an empty string, so callers never get null from a text column.
            return value == DBNull.Value ? string.Empty : Convert.ToString(value);
        }

        internal static int? NullableId(IDataRecord record, string column)
        {
            object value = record[column];
            // NULL becomes null; any other value is converted to int, for example a column holding
            // 12 gives 12.
            return value == DBNull.Value ? (int?)null : Convert.ToInt32(value);
        }
        #endregion

        #region Records of the quality manual
        /// <summary>
        /// The table name is put into the statement text because a table name cannot be sent as a
        /// parameter; rows come in id order.
        /// </summary>
        private List<T> Load<T>(string table, Func<T> create) where T : JobQualityItem
        {
            return Query("SELECT * FROM " + table + " ORDER BY id", r =>
            {
                T item = create();
                item.Read(r);
                return item;
            });
        }

        internal T LoadOne<T>(int? id, Func<T> create) where T : JobQualityItem
        {
            // A null id returns null without reaching the database.
            if (id == null)
                return null;
            // This item is created only to learn its Table; the returned record is a second one
            // filled from the row.
            T item = create();
            List<T> found = Query("SELECT * FROM " + item.Table + " WHERE id=@id", r =>
            {
                T one = create();
                one.Read(r);
                return one;
            }, "@id", id.Value);
            // No matching row gives null.
            return found.FirstOrDefault();
        }

        public JobQualityProductionAccountCollection GetJobQualityAccount()
        {
            JobQualityProductionAccountCollection result = new JobQualityProductionAccountCollection();
            result.AddRange(Load("qa_account", () => new JobQualityAccount(this)));
            return result;
        }

        public IJobQualityProductionAccount CreateJobQualityAccount()
        {
            return new JobQualityAccount(this);
        }

        public JobQualityProductionFeatureCollection GetJobQualityFeature()
        {
            JobQualityProductionFeatureCollection result = new JobQualityProductionFeatureCollection();
            result.AddRange(Load("qa_feature", () => new JobQualityFeature(this)));
            return result;
        }

        public IJobQualityProductionFeature CreateJobQualityFeature()
        {
            return new JobQualityFeature(this);
        }

        public JobQualityProductionAcceptanceCollection GetJobQualityAcceptance()
        {
            JobQualityProductionAcceptanceCollection result = new JobQualityProductionAcceptanceCollection();
            result.AddRange(Load("qa_acceptance", () => new JobQualityAcceptance(this)));
            return result;
        }

        public IJobQualityProductionAcceptance CreateJobQualityAcceptance()
        {
            return new JobQualityAcceptance(this);
        }

        public JobQualityProductionSamplingCollection GetJobQualitySampling()
        {
            JobQualityProductionSamplingCollection result = new JobQualityProductionSamplingCollection();
            result.AddRange(Load("qa_sampling", () => new JobQualitySampling(this)));
            return result;
        }

        public IJobQualityProductionSampling CreateJobQualitySampling()
        {
            return new JobQualitySampling(this);
        }

        public JobQualityProductionUtensilCollection GetJobQualityUtensil()
        {
            JobQualityProductionUtensilCollection result = new JobQualityProductionUtensilCollection();
            result.AddRange(Load("qa_utensil", () => new JobQualityUtensil(this)));
            return result;
        }

        public IJobQualityProductionUtensil CreateJobQualityUtensil()
        {
            return new JobQualityUtensil(this);
        }

        public JobQualityProductionDocumentCollection GetJobQualityDocument()
        {
            JobQualityProductionDocumentCollection result = new JobQualityProductionDocumentCollection();
            result.AddRange(Load("qa_document", () => new JobQualityDocument(this)));
            return result;
        }

        public IJobQualityProductionDocument CreateJobQualityDocument()
        {
            return new JobQualityDocument(this);
        }

        public JobQualityProductionPhaseCollection GetJobQualityPhase()
        {
            JobQualityProductionPhaseCollection result = new JobQualityProductionPhaseCollection();
            // Unlike the other lists, phases come in position, then name order, not by id.
            result.AddRange(Query("SELECT * FROM qa_phase ORDER BY position, name", r =>
            {
                JobQualityPhase phase = new JobQualityPhase(this);
                phase.Read(r);
                return phase;
            }));
            return result;
        }

        public IJobQualityProductionPhase CreateJobQualityPhase()
        {
            return new JobQualityPhase(this);
        }

        public JobQualityProductionCheckCollection GetJobQualityCheck()
        {
            // Checks come in position, then name order.
            return GetChecks("SELECT * FROM qa_check ORDER BY position, name");
        }

        internal JobQualityProductionCheckCollection GetChecks(string sql, params object[] parameters)
        {
            JobQualityProductionCheckCollection result = new JobQualityProductionCheckCollection();
            result.AddRange(Query(sql, r =>
            {
                // Each row becomes a JobQualityCheck whose references are loaded on first use, as
                // Read leaves them unloaded.
                JobQualityCheck check = new JobQualityCheck(this);
                check.Read(r);
                return check;
            }, parameters));
            return result;
        }

        public IJobQualityProductionCheck CreateJobQualityCheck()
        {
            return new JobQualityCheck(this);
        }

        public JobQualityProductionPlanCollection GetJobQualityPlan()
        {
            JobQualityProductionPlanCollection result = new JobQualityProductionPlanCollection();
            result.AddRange(Load("qa_plan", () => new JobQualityPlan(this)));
            return result;
        }

        public IJobQualityProductionPlan CreateJobQualityPlan()
        {
            return new JobQualityPlan(this);
        }

        public JobQualityProductionNonconformityCollection GetJobQualityNonconformity()
        {
            JobQualityProductionNonconformityCollection result = new JobQualityProductionNonconformityCollection();
            result.AddRange(Load("qa_nonconformity", () => new JobQualityNonconformity(this)));
            return result;
        }

        public IJobQualityProductionNonconformity CreateJobQualityNonconformity()
        {
            return new JobQualityNonconformity(this);
        }

        public JobQualityProductionNonconformitySolutionCollection GetJobQualityNonconformitySolution()
        {
            JobQualityProductionNonconformitySolutionCollection result = new JobQualityProductionNonconformitySolutionCollection();
            result.AddRange(Load("qa_solution", () => new JobQualityNonconformitySolution(this)));
            return result;
        }

        public IJobQualityProductionNonconformitySolution CreateJobQualityNonconformitySolution()
        {
            return new JobQualityNonconformitySolution(this);
        }
        #endregion

        #region Jobs
        /// <summary>
        /// The jobs of the given lists (flags of Table/Production, History, Exit); None gives every
        /// job. The edition does not narrow the list.
        /// </summary>
        public IEnumerable<IJob> GetJobs(JobStatus status, AladdinHardLock.FPProVersion version)
        {
            // Keeps only the Table, History and Exit flags: a status with none of them gives mask
            // 0, and the query then returns every job.
            int mask = (int)(status & (JobStatus.Table | JobStatus.History | JobStatus.Exit));
            // A job is listed if its location shares any bit with the mask, so Table|History lists
            // jobs in either list.
            return Query("SELECT * FROM job WHERE @mask=0 OR (location & @mask)<>0 ORDER BY code", r => (IJob)new Job(this, r), "@mask", mask);
        }

        public IJob GetJob(string code)
        {
            // Returns null if no job has that code.
            return Query("SELECT * FROM job WHERE code=@code", r => (IJob)new Job(this, r), "@code", code).FirstOrDefault();
        }

        /// <summary>The items of the job with that name, as FP PRO lists them (item number, label, sizes).</summary>
        public FPProJobItemData[] getStruttureCommessaFppro(string jobName)
        {
            // Jobs are matched by name, not code; the job's name and description are repeated on
            // every item row, ordered by item id.
            return Query("SELECT j.name, j.description AS job_description, i.* FROM job_item i JOIN job j ON j.code=i.job_code WHERE j.name=@name ORDER BY i.id", r => new FPProJobItemData
            {
                jobName = Text(r, "name"),
                jobDescription = Text(r, "job_description"),
                item = Convert.ToInt32(r["id"]),
                label = Text(r, "label"),
                quantity = Convert.ToInt32(r["quantity"]),
                length = Convert.ToInt32(r["length"]),
                height = Convert.ToInt32(r["height"]),
                description = Text(r, "description")
            }, "@name", jobName).ToArray();
        }

        internal JobItemInfo GetJobItem(string jobCode, int? id)
        {
            // A null id returns null without a query, as does an id with no row for that job.
            if (id == null)
                return null;
            return Query("SELECT * FROM job_item WHERE job_code=@code AND id=@id", r => new JobItemInfo(r), "@code", jobCode, "@id", id.Value).FirstOrDefault();
        }
        #endregion
    }
}
