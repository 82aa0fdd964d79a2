/*
 * Keeps the quality checks and plans in memory and writes them back to their tables. A check is
 * filled from a row by Read, and the records it uses are only fetched when one of its reference
 * properties is first touched. Its nonconformities and a plan's checks and series codes are lists
 * that are read when first needed, changed in memory, and rewritten by SaveLinks only if they were
 * loaded. The job item type helpers at the end turn the enum into labels for display.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DorraLor.DLKData
{
    public class JobQualityCheck : JobQualityItem, IJobQualityProductionCheck
    {
        private JobItemType _jobItemType;
        private int _position;
        /// <summary>
        /// Raw ids from the row, set by Read; they are only used by LoadReferences to fetch the
        /// objects.
        /// </summary>
        private int? _phaseId, _featureId, _acceptanceId, _documentId, _utensilId, _samplingId;
        private IJobQualityProductionPhase _phase;
        private IJobQualityProductionFeature _feature;
        private IJobQualityProductionAcceptance _acceptance;
        private IJobQualityProductionDocument _document;
        private IJobQualityProductionUtensil _utensil;
        private IJobQualityProductionSampling _sampling;
        /// <summary>
        /// Starts true because a new check has no stored ids to fetch; Read sets it false so that
        /// the first access fetches them.
        /// </summary>
        private bool _loaded = true;
        private List<IJobQualityProductionNonconformity> _nonconformities;

        internal JobQualityCheck(DLKitDataSource dataSource) : base(dataSource) { }

        internal override string Table { get { return "qa_check"; } }

        public JobItemType JobItemType
        {
            get { return _jobItemType; }
            set { _jobItemType = value; }
        }

        public string JobItemTypeDescription
        {
            get { return JobItemTypeDescriptor.Describe(_jobItemType); }
        }

        public int Position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>The records a check uses are read on first use.</summary>
        private void LoadReferences()
        {
            // Runs at most once per Read, so a reference set afterwards is not overwritten by a
            // later load.
            if (_loaded)
                return;
            _loaded = true;
            // LoadOne returns null for a null id, so a check without a phase keeps _phase null
            // without a query.
            _phase = _dataSource.LoadOne(_phaseId, () => new JobQualityPhase(_dataSource));
            _feature = _dataSource.LoadOne(_featureId, () => new JobQualityFeature(_dataSource));
            _acceptance = _dataSource.LoadOne(_acceptanceId, () => new JobQualityAcceptance(_dataSource));
            _document = _dataSource.LoadOne(_documentId, () => new JobQualityDocument(_dataSource));
            _utensil = _dataSource.LoadOne(_utensilId, () => new JobQualityUtensil(_dataSource));
            _sampling = _dataSource.LoadOne(_samplingId, () => new JobQualitySampling(_dataSource));
        }

        public IJobQualityProductionPhase Phase
        {
            get { LoadReferences(); return _phase; }
            // Loading before the assignment matters: without it, a later getter would run the load
            // and replace the value just set with the stored one.
            set { LoadReferences(); _phase = value; }
        }

        public IJobQualityProductionFeature Feature
        {
            get { LoadReferences(); return _feature; }
            set { LoadReferences(); _feature = value; }
        }

        public IJobQualityProductionAcceptance Acceptance
        {
            get { LoadReferences(); return _acceptance; }
            set { LoadReferences(); _acceptance = value; }
        }

        public IJobQualityProductionDocument Document
        {
            get { LoadReferences(); return _document; }
            set { LoadReferences(); _document = value; }
        }

        public IJobQualityProductionUtensil Utensil
        {
            get { LoadReferences(); return _utensil; }
            set { LoadReferences(); _utensil = value; }
        }

        public IJobQualityProductionSampling Sampling
        {
            get { LoadReferences(); return _sampling; }
            set { LoadReferences(); _sampling = value; }
        }

        /// <summary>
        /// Read from the link table on first use and then kept; a check with Id 0 (not yet stored)
        /// starts empty with no query.
        /// </summary>
        private List<IJobQualityProductionNonconformity> Linked
        {
            get
            {
                if (_nonconformities == null)
                {
                    _nonconformities = new List<IJobQualityProductionNonconformity>();
                    if (Id != 0)
                        _nonconformities.AddRange(_dataSource.Query("SELECT n.* FROM qa_nonconformity n JOIN qa_check_nonconformity l ON l.nonconformity_id=n.id WHERE l.check_id=@id ORDER BY n.id", r =>
                        {
                            JobQualityNonconformity nonconformity = new JobQualityNonconformity(_dataSource);
                            nonconformity.Read(r);
                            return (IJobQualityProductionNonconformity)nonconformity;
                        }, "@id", Id));
                }
                return _nonconformities;
            }
        }

        /// <summary>
        /// Returns a new collection each time, so adding to the result does not change the check's
        /// links; use AddNonconformity for that.
        /// </summary>
        public JobQualityProductionNonconformityCollection Nonconformities
        {
            get
            {
                JobQualityProductionNonconformityCollection result = new JobQualityProductionNonconformityCollection();
                result.AddRange(Linked);
                return result;
            }
        }

        public void AddNonconformity(IEnumerable<IJobQualityProductionNonconformity> nonconformities)
        {
            // Duplicates are skipped by the items' Equals, so adding the same nonconformity twice
            // links it once.
            foreach (IJobQualityProductionNonconformity nonconformity in nonconformities)
                if (!Linked.Contains(nonconformity))
                    Linked.Add(nonconformity);
        }

        public void RemoveNonconformity(IEnumerable<IJobQualityProductionNonconformity> nonconformities)
        {
            // The argument is copied first, so its enumeration is complete before the list is
            // changed.
            foreach (IJobQualityProductionNonconformity nonconformity in nonconformities.ToList())
                Linked.Remove(nonconformity);
        }

        public bool HasPhase(IJobQualityProductionPhase phase)
        {
            // Phase triggers the lazy load, so this works on a check just read from the database.
            return Phase != null && Phase.Equals(phase);
        }

        protected override IEnumerable<KeyValuePair<string, object>> Values()
        {
            // Without this load, a check that was read and saved without touching its references
            // would write null in all six id columns.
            LoadReferences();
            yield return new KeyValuePair<string, object>("job_item_type", (int)_jobItemType);
            yield return new KeyValuePair<string, object>("position", _position);
            yield return new KeyValuePair<string, object>("phase_id", IdOf(_phase));
            yield return new KeyValuePair<string, object>("feature_id", IdOf(_feature));
            yield return new KeyValuePair<string, object>("acceptance_id", IdOf(_acceptance));
            yield return new KeyValuePair<string, object>("document_id", IdOf(_document));
            yield return new KeyValuePair<string, object>("utensil_id", IdOf(_utensil));
            yield return new KeyValuePair<string, object>("sampling_id", IdOf(_sampling));
        }

        /// <summary>
        /// Ids are only stored here and fetched later; for example a row with phase_id NULL and
        /// feature_id 7 gives _phaseId null and _featureId 7.
        /// </summary>
        internal override void Read(IDataRecord record)
        {
            base.Read(record);
            _jobItemType = (JobItemType)Convert.ToInt32(record["job_item_type"]);
            _position = Convert.ToInt32(record["position"]);
            _phaseId = DLKitDataSource.NullableId(record, "phase_id");
            _featureId = DLKitDataSource.NullableId(record, "feature_id");
            _acceptanceId = DLKitDataSource.NullableId(record, "acceptance_id");
            _documentId = DLKitDataSource.NullableId(record, "document_id");
            _utensilId = DLKitDataSource.NullableId(record, "utensil_id");
            _samplingId = DLKitDataSource.NullableId(record, "sampling_id");
            _loaded = false;
        }

        protected override void SaveLinks()
        {
            // A list never read was never changed, so the stored links are left as they are.
            if (_nonconformities == null)
                return;
            // Links are replaced as a whole: all rows of this check are deleted, then one row is
            // inserted for each nonconformity in the list.
            _dataSource.Execute("DELETE FROM qa_check_nonconformity WHERE check_id=@id", "@id", Id);
            foreach (IJobQualityProductionNonconformity nonconformity in _nonconformities)
            {
                int? nonconformityId = IdOf(nonconformity);
                // A nonconformity whose IdOf is null is skipped, so it is not linked by this save.
                if (nonconformityId != null)
                    _dataSource.Execute("INSERT INTO qa_check_nonconformity (check_id, nonconformity_id) VALUES (@id, @nonconformity)", "@id", Id, "@nonconformity", nonconformityId.Value);
            }
        }

        protected override void DeleteLinks()
        {
            // Clears the rows of both link tables that name this check.
            _dataSource.Execute("DELETE FROM qa_check_nonconformity WHERE check_id=@id", "@id", Id);
            _dataSource.Execute("DELETE FROM qa_plan_check WHERE check_id=@id", "@id", Id);
        }
    }

    public class JobQualityPlan : JobQualityItem, IJobQualityProductionPlan
    {
        private JobItemType _jobItemType;
        private JobQualityPlanOption _option;
        private List<IJobQualityProductionCheck> _checks;
        private List<string> _series;

        internal JobQualityPlan(DLKitDataSource dataSource) : base(dataSource) { }

        internal override string Table { get { return "qa_plan"; } }

        public JobItemType JobItemType
        {
            get { return _jobItemType; }
            set { _jobItemType = value; }
        }

        public JobQualityPlanOption Option
        {
            get { return _option; }
            set { _option = value; }
        }

        /// <summary>
        /// Checks are read in position, then name order, and only once; a plan with Id 0 starts
        /// with none.
        /// </summary>
        private List<IJobQualityProductionCheck> Linked
        {
            get
            {
                if (_checks == null)
                {
                    _checks = new List<IJobQualityProductionCheck>();
                    if (Id != 0)
                        _checks.AddRange(_dataSource.GetChecks("SELECT c.* FROM qa_check c JOIN qa_plan_check l ON l.check_id=c.id WHERE l.plan_id=@id ORDER BY c.position, c.name", "@id", Id));
                }
                return _checks;
            }
        }

        private List<string> SeriesCodes
        {
            get
            {
                // Codes come sorted; an unsaved plan gets an empty list without a query.
                if (_series == null)
                    _series = Id == 0 ? new List<string>() : _dataSource.Query("SELECT serie FROM qa_plan_serie WHERE plan_id=@id ORDER BY serie", r => DLKitDataSource.Text(r, "serie"), "@id", Id);
                return _series;
            }
        }

        /// <summary>The phases of the plan's checks, by position.</summary>
        public JobQualityProductionPhaseCollection Phases
        {
            get
            {
                JobQualityProductionPhaseCollection result = new JobQualityProductionPhaseCollection();
                foreach (IJobQualityProductionCheck check in Linked)
                    if (check.Phase != null && !result.Contains(check.Phase))
                        result.Add(check.Phase);
                // Phases sort by Position and then by Name: positions 2 "B", 1 "Z", 2 "A" give 1
                // "Z", 2 "A", 2 "B".
                result.Sort((x, y) => x.Position != y.Position ? x.Position.CompareTo(y.Position) : string.Compare(x.Name, y.Name));
                return result;
            }
        }

        /// <summary>
        /// Wraps each stored code in a JobQualityProfileserie; the result is a new collection each
        /// time.
        /// </summary>
        public JobQualityProductionProfileserieCollection Series
        {
            get
            {
                JobQualityProductionProfileserieCollection result = new JobQualityProductionProfileserieCollection();
                foreach (string code in SeriesCodes)
                    result.Add(new JobQualityProfileserie(code));
                return result;
            }
        }

        public List<string> SeriesUpdate
        {
            // Replaces the codes with a copy of the given list, so later changes to the caller's
            // list do not reach the plan; SaveLinks then rewrites qa_plan_serie.
            set { _series = new List<string>(value); }
        }

        public JobQualityProductionCheckCollection GetChecks(IJobQualityProductionPhase phase)
        {
            JobQualityProductionCheckCollection result = new JobQualityProductionCheckCollection();
            // Keeps the plan's order (position, name) and uses the checks' HasPhase, so a null
            // phase matches no check that has a phase.
            result.AddRange(Linked.Where(c => c.HasPhase(phase)));
            return result;
        }

        public void AddCheck(IEnumerable<IJobQualityProductionCheck> checks)
        {
            foreach (IJobQualityProductionCheck check in checks)
                if (!Linked.Contains(check))
                    Linked.Add(check);
        }

        public void RemoveCheck(IEnumerable<IJobQualityProductionCheck> checks)
        {
            foreach (IJobQualityProductionCheck check in checks.ToList())
                Linked.Remove(check);
        }

        /// <summary>
        /// Reads every series in fp_serie, not only this plan's, as code to material; if a code
        /// occurs twice, the row read last sets its material.
        /// </summary>
        public Dictionary<string, string> GetSerie()
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> serie in _dataSource.Query("SELECT code, material FROM fp_serie ORDER BY material, code",
                r => new KeyValuePair<string, string>(DLKitDataSource.Text(r, "code"), DLKitDataSource.Text(r, "material"))))
                result[serie.Key] = serie.Value;
            return result;
        }

        protected override IEnumerable<KeyValuePair<string, object>> Values()
        {
            yield return new KeyValuePair<string, object>("job_item_type", (int)_jobItemType);
            yield return new KeyValuePair<string, object>("options", (int)_option);
        }

        internal override void Read(IDataRecord record)
        {
            base.Read(record);
            _jobItemType = (JobItemType)Convert.ToInt32(record["job_item_type"]);
            _option = (JobQualityPlanOption)Convert.ToInt32(record["options"]);
        }

        /// <summary>
        /// Each list is rewritten only if it was loaded or set, so saving a plan whose checks were
        /// never read leaves qa_plan_check as it is.
        /// </summary>
        protected override void SaveLinks()
        {
            if (_checks != null)
            {
                _dataSource.Execute("DELETE FROM qa_plan_check WHERE plan_id=@id", "@id", Id);
                foreach (IJobQualityProductionCheck check in _checks)
                {
                    int? checkId = IdOf(check);
                    if (checkId != null)
                        _dataSource.Execute("INSERT INTO qa_plan_check (plan_id, check_id) VALUES (@id, @check)", "@id", Id, "@check", checkId.Value);
                }
            }
            if (_series != null)
            {
                _dataSource.Execute("DELETE FROM qa_plan_serie WHERE plan_id=@id", "@id", Id);
                // Distinct keeps one row per code: ["A", "A", "B"] inserts two rows.
                foreach (string serie in _series.Distinct())
                    _dataSource.Execute("INSERT INTO qa_plan_serie (plan_id, serie) VALUES (@id, @serie)", "@id", Id, "@serie", serie);
            }
        }

        protected override void DeleteLinks()
        {
            _dataSource.Execute("DELETE FROM qa_plan_check WHERE plan_id=@id", "@id", Id);
            _dataSource.Execute("DELETE FROM qa_plan_serie WHERE plan_id=@id", "@id", Id);
        }
    }

    public class JobQualityProfileserie : IJobQualityProductionProfileserie
    {
        private readonly string _name;

        public JobQualityProfileserie(string name)
        {
            _name = name;
        }

        public string Name
        {
            get { return _name; }
        }

        public override string ToString()
        {
            return _name;
        }
    }

    public class JobItemTypeDescriptor
    {
        private readonly JobItemType _type;

        public JobItemTypeDescriptor(JobItemType type)
        {
            _type = type;
        }

        public JobItemType Type
        {
            get { return _type; }
        }

        internal static string Describe(JobItemType type)
        {
            // None is shown as "All"; any other value is shown by its enum name.
            return type == JobItemType.None ? "All" : type.ToString();
        }

        public override string ToString()
        {
            return Describe(_type);
        }
    }

    public static class JobProductionItemInfo
    {
        public static JobItemTypeDescriptor[] GetTypesDescription()
        {
            // One descriptor for each enum value, in the order Enum.GetValues gives, with None
            // among them shown as "All".
            return ((JobItemType[])Enum.GetValues(typeof(JobItemType))).Select(t => new JobItemTypeDescriptor(t)).ToArray();
        }
    }
}
