/*
 * Maps each table of the quality manual onto a record class that reads, inserts, updates and
 * deletes its own row. JobQualityItem holds the id, name and description and builds the SQL. Save
 * sends name, description and whatever Values adds, inserting when the id is 0 and updating
 * otherwise, then calls SaveLinks. Delete calls DeleteLinks first and then removes the row.
 * Subclasses supply the table, their extra columns, how Read fills them, and how links are kept.
 * Most clear the matching column of qa_check on delete, while a nonconformity keeps its own list
 * of linked solutions and rewrites that link table on save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DorraLor.DLKData
{
    /// <summary>
    /// A record of the quality manual: a row of its table, with a name and a description. Two
    /// records are equal when they are the same row (a new record only equals itself).
    /// </summary>
    public abstract class JobQualityItem
    {
        /// <summary>
        /// Shared with subclasses for their link queries and lazy loads.
        /// </summary>
        protected readonly DLKitDataSource _dataSource;
        /// <summary>
        /// 0 means the record has no row yet. Save sets it from Insert, and Delete puts it back to
        /// 0.
        /// </summary>
        private int _id;
        private string _name = string.Empty;
        private string _description = string.Empty;

        protected JobQualityItem(DLKitDataSource dataSource)
        {
            _dataSource = dataSource;
        }

        public int Id
        {
            get { return _id; }
        }

        public string Name
        {
            get { return _name; }
            // Null is turned into an empty string.
            set { _name = value ?? string.Empty; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value ?? string.Empty; }
        }

        /// <summary>
        /// The table name used in every statement this class builds.
        /// </summary>
        internal abstract string Table { get; }

        /// <summary>The columns besides id, name and description.</summary>
        protected virtual IEnumerable<KeyValuePair<string, object>> Values()
        {
            yield break;
        }

        /// <summary>
        /// Subclasses call this first, then read their own columns.
        /// </summary>
        internal virtual void Read(IDataRecord record)
        {
            _id = Convert.ToInt32(record["id"]);
            _name = DLKitDataSource.Text(record, "name");
            _description = DLKitDataSource.Text(record, "description");
        }

        /// <summary>
        /// Runs after the row is written, so Id is already set even for a new record.
        /// </summary>
        protected virtual void SaveLinks()
        { }

        /// <summary>
        /// Runs before the row is deleted, while Id still names it.
        /// </summary>
        protected virtual void DeleteLinks()
        { }

        public virtual void Save()
        {
            List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("name", _name),
                new KeyValuePair<string, object>("description", _description)
            };
            values.AddRange(Values());
            List<object> parameters = new List<object>();
            foreach (KeyValuePair<string, object> value in values)
            {
                // The parameters alternate name and value, the form Insert and Execute take here.
                // Example for a sampling: "@name", name, "@description", description,
                // "@frequency", frequency.
                parameters.Add("@" + value.Key);
                parameters.Add(value.Value);
            }
            if (_id == 0)
            {
                // This gives, for example, INSERT INTO qa_sampling (name, description, frequency)
                // VALUES (@name, @description, @frequency); the value returned becomes the new id.
                _id = _dataSource.Insert(string.Format("INSERT INTO {0} ({1}) VALUES ({2})", Table,
                    string.Join(", ", values.Select(v => v.Key)), string.Join(", ", values.Select(v => "@" + v.Key))), parameters.ToArray());
            }
            else
            {
                // The id is appended last for the WHERE clause. The SET list reads, for example,
                // name=@name, description=@description, frequency=@frequency.
                parameters.Add("@id");
                parameters.Add(_id);
                _dataSource.Execute(string.Format("UPDATE {0} SET {1} WHERE id=@id", Table,
                    string.Join(", ", values.Select(v => v.Key + "=@" + v.Key))), parameters.ToArray());
            }
            // Links are written on both paths, after the insert, so a new record already has its
            // id.
            SaveLinks();
        }

        public virtual void Delete()
        {
            // An unsaved record has nothing in the database to remove.
            if (_id == 0)
                return;
            DeleteLinks();
            _dataSource.Execute("DELETE FROM " + Table + " WHERE id=@id", "@id", _id);
            // After deletion the object counts as new again, so a later Save inserts a fresh row
            // with a new id.
            _id = 0;
        }

        /// <summary>How many checks use this record through the given column of qa_check.</summary>
        protected int CountChecks(string column)
        {
            // An unsaved record cannot be referenced yet, so no query is made.
            if (_id == 0)
                return 0;
            return Convert.ToInt32(_dataSource.Scalar("SELECT COUNT(*) FROM qa_check WHERE " + column + "=@id", "@id", _id));
        }

        /// <summary>The checks that use this record lose it.</summary>
        protected void ReleaseChecks(string column)
        {
            // Checks keep their rows and only lose the reference, so deleting a feature,
            // acceptance, sampling, utensil, document or phase leaves its checks in place.
            _dataSource.Execute("UPDATE qa_check SET " + column + "=NULL WHERE " + column + "=@id", "@id", _id);
        }

        /// <summary>
        /// Null for anything that is not a saved record of the manual, which lets callers skip
        /// links to rows that do not exist yet.
        /// </summary>
        internal static int? IdOf(object item)
        {
            JobQualityItem record = item as JobQualityItem;
            return record == null || record._id == 0 ? (int?)null : record._id;
        }

        public override bool Equals(object obj)
        {
            JobQualityItem other = obj as JobQualityItem;
            // Records of different classes never compare equal, even with the same id, since each
            // class has its own table.
            if (other == null || other.GetType() != GetType())
                return false;
            // Unsaved records have no id to compare, so only the same object matches.
            if (_id == 0 || other._id == 0)
                return ReferenceEquals(this, other);
            return _id == other._id;
        }

        public override int GetHashCode()
        {
            // Matches Equals: saved records hash on type and id, unsaved ones on identity. Saving
            // a new record changes its hash, so a hash set or dictionary it joined while unsaved
            // will not find it afterwards.
            return _id == 0 ? base.GetHashCode() : GetType().GetHashCode() ^ _id;
        }

        public override string ToString()
        {
            return _name;
        }
    }

    public class JobQualityAccount : JobQualityItem, IJobQualityProductionAccount
    {
        private string _password = string.Empty;

        internal JobQualityAccount(DLKitDataSource dataSource) : base(dataSource) { }

        internal override string Table { get { return "qa_account"; } }

        public string Password
        {
            get { return _password; }
            set { _password = value ?? string.Empty; }
        }

        protected override IEnumerable<KeyValuePair<string, object>> Values()
        {
            // The password is written as one more column after name and description.
            yield return new KeyValuePair<string, object>("password", _password);
        }

        internal override void Read(IDataRecord record)
        {
            base.Read(record);
            _password = DLKitDataSource.Text(record, "password");
        }
    }

    public class JobQualityFeature : JobQualityItem, IJobQualityProductionFeature
    {
        internal JobQualityFeature(DLKitDataSource dataSource) : base(dataSource) { }

        internal override string Table { get { return "qa_feature"; } }

        /// <summary>
        /// Counted through feature_id in qa_check on each read.
        /// </summary>
        public int ChecksCount { get { return CountChecks("feature_id"); } }

        protected override void DeleteLinks() { ReleaseChecks("feature_id"); }
    }

    public class JobQualityAcceptance : JobQualityItem, IJobQualityProductionAcceptance
    {
        internal JobQualityAcceptance(DLKitDataSource dataSource) : base(dataSource) { }

        internal override string Table { get { return "qa_acceptance"; } }

        public int ChecksCount { get { return CountChecks("acceptance_id"); } }

        protected override void DeleteLinks() { ReleaseChecks("acceptance_id"); }
    }

    public class JobQualitySampling : JobQualityItem, IJobQualityProductionSampling, IJobQualitySampling
    {
        /// <summary>
        /// A new sampling starts at 1, every piece on the 0..1 scale.
        /// </summary>
        private double _frequency = 1;

        internal JobQualitySampling(DLKitDataSource dataSource) : base(dataSource) { }

        internal override string Table { get { return "qa_sampling"; } }

        public double Frequency
        {
            get { return _frequency; }
            set { _frequency = value; }
        }

        public int ChecksCount { get { return CountChecks("sampling_id"); } }

        protected override IEnumerable<KeyValuePair<string, object>> Values()
        {
            yield return new KeyValuePair<string, object>("frequency", _frequency);
        }

        internal override void Read(IDataRecord record)
        {
            base.Read(record);
            _frequency = Convert.ToDouble(record["frequency"]);
        }

        protected override void DeleteLinks() { ReleaseChecks("sampling_id"); }
    }

    public class JobQualityUtensil : JobQualityItem, IJobQualityProductionUtensil
    {
        private DateTime _expiration;
        private bool _isExpirationValid;

        internal JobQualityUtensil(DLKitDataSource dataSource) : base(dataSource) { }

        internal override string Table { get { return "qa_utensil"; } }

        public DateTime Expiration
        {
            get { return _expiration; }
            // Setting a date also marks it valid; set IsExpirationValid to false afterwards to
            // store no expiration.
            set
            {
                _expiration = value;
                _isExpirationValid = true;
            }
        }

        public bool IsExpirationValid
        {
            get { return _isExpirationValid; }
            set { _isExpirationValid = value; }
        }

        public int ChecksCount { get { return CountChecks("utensil_id"); } }

        protected override IEnumerable<KeyValuePair<string, object>> Values()
        {
            // An invalid expiration is written as NULL, and a valid one loses its time of day.
            yield return new KeyValuePair<string, object>("expiration", _isExpirationValid ? (object)_expiration.Date : null);
        }

        internal override void Read(IDataRecord record)
        {
            base.Read(record);
            // A NULL column means no expiration, and the date is then DateTime.MinValue.
            _isExpirationValid = record["expiration"] != DBNull.Value;
            _expiration = _isExpirationValid ? Convert.ToDateTime(record["expiration"]) : DateTime.MinValue;
        }

        protected override void DeleteLinks() { ReleaseChecks("utensil_id"); }
    }

    public class JobQualityDocument : JobQualityItem, IJobQualityProductionDocument
    {
        private string _document = string.Empty;

        internal JobQualityDocument(DLKitDataSource dataSource) : base(dataSource) { }

        internal override string Table { get { return "qa_document"; } }

        public string Document
        {
            get { return _document; }
            set { _document = value ?? string.Empty; }
        }

        public int ChecksCount { get { return CountChecks("document_id"); } }

        protected override IEnumerable<KeyValuePair<string, object>> Values()
        {
            yield return new KeyValuePair<string, object>("document", _document);
        }

        internal override void Read(IDataRecord record)
        {
            base.Read(record);
            _document = DLKitDataSource.Text(record, "document");
        }

        protected override void DeleteLinks() { ReleaseChecks("document_id"); }
    }

    public class JobQualityPhase : JobQualityItem, IJobQualityProductionPhase, IJobQualityPhase
    {
        private JobQualityPhaseType _type;
        private int _position;

        internal JobQualityPhase(DLKitDataSource dataSource) : base(dataSource) { }

        internal override string Table { get { return "qa_phase"; } }

        public JobQualityPhaseType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string TypeDescription
        {
            get { return JobQualityPhaseTypeDescription(_type); }
        }

        public int Position
        {
            get { return _position; }
            set { _position = value; }
        }

        public JobQualityProductionCheckCollection Checks
        {
            get
            {
                // An unsaved phase cannot have checks, so no query runs.
                if (Id == 0)
                    return new JobQualityProductionCheckCollection();
                return _dataSource.GetChecks("SELECT * FROM qa_check WHERE phase_id=@id ORDER BY position, name", "@id", Id);
            }
        }

        public int ChecksCount { get { return CountChecks("phase_id"); } }

        protected override IEnumerable<KeyValuePair<string, object>> Values()
        {
            yield return new KeyValuePair<string, object>("type", (int)_type);
            yield return new KeyValuePair<string, object>("position", _position);
        }

        internal override void Read(IDataRecord record)
        {
            base.Read(record);
            _type = (JobQualityPhaseType)Convert.ToInt32(record["type"]);
            _position = Convert.ToInt32(record["position"]);
        }

        protected override void DeleteLinks() { ReleaseChecks("phase_id"); }

        internal static string JobQualityPhaseTypeDescription(JobQualityPhaseType type)
        {
            // Any type other than JobItem is described as "Job".
            return type == JobQualityPhaseType.JobItem ? "Job item" : "Job";
        }
    }

    public class JobQualityNonconformitySolution : JobQualityItem, IJobQualityProductionNonconformitySolution
    {
        internal JobQualityNonconformitySolution(DLKitDataSource dataSource) : base(dataSource) { }

        internal override string Table { get { return "qa_solution"; } }

        protected override void DeleteLinks()
        {
            // Only the links to nonconformities are removed; qa_check is not touched.
            _dataSource.Execute("DELETE FROM qa_nonconformity_solution WHERE solution_id=@id", "@id", Id);
        }
    }

    public class JobQualityNonconformity : JobQualityItem, IJobQualityProductionNonconformity
    {
        /// <summary>
        /// Null until first needed. It stays null when the links were never read or changed, which
        /// SaveLinks uses to leave the link table alone.
        /// </summary>
        private List<IJobQualityProductionNonconformitySolution> _solutions;

        internal JobQualityNonconformity(DLKitDataSource dataSource) : base(dataSource) { }

        internal override string Table { get { return "qa_nonconformity"; } }

        private List<IJobQualityProductionNonconformitySolution> Linked
        {
            get
            {
                if (_solutions == null)
                {
                    _solutions = new List<IJobQualityProductionNonconformitySolution>();
                    // A new nonconformity starts with an empty list rather than querying for id 0.
                    if (Id != 0)
                        _solutions.AddRange(_dataSource.Query("SELECT s.* FROM qa_solution s JOIN qa_nonconformity_solution l ON l.solution_id=s.id WHERE l.nonconformity_id=@id ORDER BY s.id", r =>
                        {
                            JobQualityNonconformitySolution solution = new JobQualityNonconformitySolution(_dataSource);
                            solution.Read(r);
                            return (IJobQualityProductionNonconformitySolution)solution;
                        }, "@id", Id));
                }
                return _solutions;
            }
        }

        public JobQualityProductionNonconformitySolutionCollection Solutions
        {
            get
            {
                JobQualityProductionNonconformitySolutionCollection result = new JobQualityProductionNonconformitySolutionCollection();
                // A new collection, so changes to it do not alter the links.
                result.AddRange(Linked);
                return result;
            }
        }

        public void AddSolution(IEnumerable<IJobQualityProductionNonconformitySolution> solutions)
        {
            // Contains uses JobQualityItem.Equals, so a solution already linked by id, or the same
            // unsaved object, is not added twice.
            foreach (IJobQualityProductionNonconformitySolution solution in solutions)
                if (!Linked.Contains(solution))
                    Linked.Add(solution);
        }

        public void RemoveSolution(IEnumerable<IJobQualityProductionNonconformitySolution> solutions)
        {
            // The argument is copied first, so a sequence built over the linked list itself can be
            // passed without changing it during enumeration.
            foreach (IJobQualityProductionNonconformitySolution solution in solutions.ToList())
                Linked.Remove(solution);
        }

        protected override void SaveLinks()
        {
            // Links that were never loaded are left as they are in the database.
            if (_solutions == null)
                return;
            // The link table is rewritten: every old link of this nonconformity goes, then one row
            // is added per listed solution. Example: stored links {1, 2} and a list {2, 3} end as
            // {2, 3}.
            _dataSource.Execute("DELETE FROM qa_nonconformity_solution WHERE nonconformity_id=@id", "@id", Id);
            foreach (IJobQualityProductionNonconformitySolution solution in _solutions)
            {
                int? solutionId = IdOf(solution);
                // Unsaved solutions have no id and are skipped, so save them before the
                // nonconformity.
                if (solutionId != null)
                    _dataSource.Execute("INSERT INTO qa_nonconformity_solution (nonconformity_id, solution_id) VALUES (@id, @solution)", "@id", Id, "@solution", solutionId.Value);
            }
        }

        protected override void DeleteLinks()
        {
            // Both link tables lose this nonconformity's rows, those to its solutions and those to
            // the checks it is attached to; the solutions themselves remain.
            _dataSource.Execute("DELETE FROM qa_nonconformity_solution WHERE nonconformity_id=@id", "@id", Id);
            _dataSource.Execute("DELETE FROM qa_check_nonconformity WHERE nonconformity_id=@id", "@id", Id);
        }
    }
}
