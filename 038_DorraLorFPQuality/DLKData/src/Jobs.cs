/*
 * Builds the read-only job side from database rows and links it to the quality manual. Each type's
 * constructor only copies the columns of one IDataRecord and keeps its foreign keys as nullable
 * ids. A later Resolve call, made through Job.GetQualityCheckMapped or GetQualitySetHistory, uses
 * the data source to turn those ids into the job item, phase, sampling and other records. A
 * history set resolves its executed checks in turn and hands them its job, item and phase. Each
 * Get call on a job queries again and returns new objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace DorraLor.DLKData
{
    public class Job : IJob
    {
        /// <summary>
        /// Kept so that the two Get methods can query the check tables after construction.
        /// </summary>
        private readonly DLKitDataSource _dataSource;

        internal Job(DLKitDataSource dataSource, IDataRecord record)
        {
            _dataSource = dataSource;
            Code = DLKitDataSource.Text(record, "code");
            FullCode = DLKitDataSource.Text(record, "full_code");
            Name = DLKitDataSource.Text(record, "name");
            Description = DLKitDataSource.Text(record, "description");
            FullDescription = DLKitDataSource.Text(record, "full_description");
            Customer = DLKitDataSource.Text(record, "customer");
            Site = DLKitDataSource.Text(record, "site");
            // Location and status are separate columns that both map onto JobStatus; Status below
            // combines them.
            Location = (JobStatus)Convert.ToInt32(record["location"]);
            Progress = (JobStatus)Convert.ToInt32(record["status"]);
            // A NULL date becomes DateTime.MinValue, not an exception or a nullable.
            EndProductionDate = record["end_production_date"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(record["end_production_date"]);
        }

        public string Code { get; private set; }
        public string FullCode { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public string FullDescription { get; private set; }
        public string Customer { get; private set; }
        public string Site { get; private set; }
        /// <summary>The list that holds the job: Table (= Production), History or Exit.</summary>
        public JobStatus Location { get; private set; }
        /// <summary>InProgress or Completed.</summary>
        public JobStatus Progress { get; private set; }
        public DateTime EndProductionDate { get; private set; }

        /// <summary>
        /// Production (= InProgress) for a job still in production, else how far it went (Completed):
        /// the list enables its production buttons on Production and shows InProgress and Completed.
        /// </summary>
        public JobStatus Status
        {
            // Example: location 1 gives Production whatever the status, while location 2 (History)
            // with status 16 gives Completed. Only an exact 1 counts, so a combined location such
            // as 3 falls through to the progress.
            get { return Location == JobStatus.Production ? JobStatus.Production : Progress; }
        }

        public JobQualityProductionCheckMappedCollection GetQualityCheckMapped()
        {
            JobQualityProductionCheckMappedCollection result = new JobQualityProductionCheckMappedCollection();
            // Rows are ordered by position, with id breaking ties. Each row is read into a
            // JobQualityCheckMapped, then resolved against this job, which fills JobItem, Phase
            // and Sampling.
            result.AddRange(_dataSource.Query("SELECT * FROM job_check WHERE job_code=@code ORDER BY position, id", r => new JobQualityCheckMapped(r), "@code", Code)
                .Select(m => (IJobQualityProductionCheckMapped)m.Resolve(_dataSource, this)));
            return result;
        }

        public JobQualityHistoryCheckSetCollection GetQualitySetHistory()
        {
            JobQualityHistoryCheckSetCollection result = new JobQualityHistoryCheckSetCollection();
            // The same pattern for history sets, oldest verification first; resolving a set also
            // loads its executed checks.
            result.AddRange(_dataSource.Query("SELECT * FROM job_history_set WHERE job_code=@code ORDER BY verification_date, id", r => new JobQualityHistoryCheckSet(r), "@code", Code)
                .Select(s => (IJobQualityHistoryCheckSet)s.Resolve(_dataSource, this)));
            return result;
        }

        public override bool Equals(object obj)
        {
            Job other = obj as Job;
            // Jobs are equal when their codes match, so objects read by separate queries compare
            // equal; GetHashCode hashes the same code.
            return other != null && other.Code == Code;
        }

        public override int GetHashCode()
        {
            return Code.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class JobItemInfo : IJobItemInfo
    {
        /// <summary>
        /// The raw picture bytes from the image column, or null when that column is NULL.
        /// </summary>
        private readonly byte[] _image;

        internal JobItemInfo(IDataRecord record)
        {
            ID = Convert.ToInt32(record["id"]);
            Label = DLKitDataSource.Text(record, "label");
            FullDescription = DLKitDataSource.Text(record, "description");
            Area = Convert.ToDouble(record["area"]);
            Height = Convert.ToInt32(record["height"]);
            Length = Convert.ToInt32(record["length"]);
            Quantity = Convert.ToInt32(record["quantity"]);
            _image = record["image"] == DBNull.Value ? null : (byte[])record["image"];
        }

        public int ID { get; private set; }
        public string Label { get; private set; }
        public string FullDescription { get; private set; }
        public double Area { get; private set; }
        public int Height { get; private set; }
        public int Length { get; private set; }
        public int Quantity { get; private set; }

        public bool IsImageValid
        {
            get { return _image != null && _image.Length > 0; }
        }

        /// <summary>The item's picture scaled into width x height, keeping its proportions.</summary>
        public Image GetImage(int width, int height)
        {
            if (!IsImageValid)
                return null;
            using (MemoryStream stream = new MemoryStream(_image))
            using (Image source = Image.FromStream(stream))
            {
                // The smaller ratio makes the picture fit both sides. Example: a 400 x 200 picture
                // placed into 100 x 100 gives scale 0.25, so w = 100 and h = 50, drawn at (0, 25)
                // with white bands above and below.
                double scale = Math.Min((double)width / source.Width, (double)height / source.Height);
                // Max(1, ...) keeps a very thin picture at least one pixel wide or high after the
                // truncation to int.
                int w = Math.Max(1, (int)(source.Width * scale));
                int h = Math.Max(1, (int)(source.Height * scale));
                // The bitmap always has the requested size, not the scaled one. It is a separate
                // object, so it stays valid after the source image and its stream are disposed.
                Bitmap result = new Bitmap(width, height);
                using (Graphics g = Graphics.FromImage(result))
                {
                    g.Clear(Color.White);
                    g.DrawImage(source, (width - w) / 2, (height - h) / 2, w, h);
                }
                return result;
            }
        }

        public byte[] GetImageStream(ImageFormat format, int width, int height)
        {
            // This goes through GetImage, so the bytes hold the fitted picture at width x height
            // rather than the stored original; the temporary image is disposed after encoding.
            using (Image image = GetImage(width, height))
            {
                if (image == null)
                    return null;
                using (MemoryStream stream = new MemoryStream())
                {
                    image.Save(stream, format);
                    return stream.ToArray();
                }
            }
        }

        public override string ToString()
        {
            // Trim drops the trailing space when FullDescription is empty, so ID 5 with no
            // description gives "5".
            return string.Format("{0} {1}", ID, FullDescription).Trim();
        }
    }

    public class JobQualityCheckMapped : IJobQualityProductionCheckMapped
    {
        /// <summary>
        /// Ids of the job item, phase and sampling, kept from the row until Resolve looks them up.
        /// </summary>
        private readonly int? _jobItemId, _phaseId, _samplingId;

        internal JobQualityCheckMapped(IDataRecord record)
        {
            Name = DLKitDataSource.Text(record, "name");
            Description = DLKitDataSource.Text(record, "description");
            Position = Convert.ToInt32(record["position"]);
            JobItemType = (JobItemType)Convert.ToInt32(record["job_item_type"]);
            _jobItemId = DLKitDataSource.NullableId(record, "job_item_id");
            _phaseId = DLKitDataSource.NullableId(record, "phase_id");
            _samplingId = DLKitDataSource.NullableId(record, "sampling_id");
        }

        /// <summary>
        /// Must run before Job, JobItem, Phase or Sampling are read, because until then they are
        /// null. The item is looked up by the job's code together with the item id.
        /// </summary>
        internal JobQualityCheckMapped Resolve(DLKitDataSource dataSource, IJob job)
        {
            Job = job;
            JobItem = dataSource.GetJobItem(job.Code, _jobItemId);
            Phase = dataSource.LoadOne(_phaseId, () => new JobQualityPhase(dataSource));
            Sampling = dataSource.LoadOne(_samplingId, () => new JobQualitySampling(dataSource));
            return this;
        }

        public string Name { get; private set; }
        public string Description { get; private set; }
        public int Position { get; private set; }
        public JobItemType JobItemType { get; private set; }
        /// <summary>
        /// Computed on each read by JobItemTypeDescriptor, so it follows the current JobItemType.
        /// </summary>
        public string JobItemTypeDescription { get { return JobItemTypeDescriptor.Describe(JobItemType); } }
        public IJob Job { get; private set; }
        public IJobItemInfo JobItem { get; private set; }
        public IJobQualityPhase Phase { get; private set; }
        public IJobQualitySampling Sampling { get; private set; }
    }

    public class JobQualityHistoryCheckSet : IJobQualityHistoryCheckSet
    {
        private readonly int _id;
        private readonly int? _jobItemId, _phaseId;
        /// <summary>
        /// Null until Resolve runs. Checks and ChecksCount read it, so a set is usable only after
        /// Resolve.
        /// </summary>
        private List<IJobQualityHistoryCheckExec> _checks;

        internal JobQualityHistoryCheckSet(IDataRecord record)
        {
            _id = Convert.ToInt32(record["id"]);
            _jobItemId = DLKitDataSource.NullableId(record, "job_item_id");
            _phaseId = DLKitDataSource.NullableId(record, "phase_id");
            VerificationDate = Convert.ToDateTime(record["verification_date"]);
        }

        internal JobQualityHistoryCheckSet Resolve(DLKitDataSource dataSource, IJob job)
        {
            Job = job;
            JobItem = dataSource.GetJobItem(job.Code, _jobItemId);
            Phase = dataSource.LoadOne(_phaseId, () => new JobQualityPhase(dataSource));
            // The executed checks of this set, ordered by position, then id. Each one is resolved
            // with this set so it can take the job, item and phase from it. ToList runs every
            // Resolve here, once, rather than on each enumeration of Checks.
            _checks = dataSource.Query("SELECT * FROM job_history_check WHERE set_id=@id ORDER BY position, id", r => new JobQualityHistoryCheckExec(r), "@id", _id)
                .Select(c => (IJobQualityHistoryCheckExec)c.Resolve(dataSource, this)).ToList();
            return this;
        }

        public IJobQualityPhase Phase { get; private set; }
        public DateTime VerificationDate { get; private set; }
        public IJob Job { get; private set; }
        public IJobItemInfo JobItem { get; private set; }

        public IEnumerable<IJobQualityHistoryCheckExec> Checks
        {
            get { return _checks; }
        }

        public int ChecksCount
        {
            get { return _checks.Count; }
        }
    }

    public class JobQualityHistoryCheckExec : IJobQualityHistoryCheckExec
    {
        /// <summary>
        /// Foreign keys of the executed check, turned into records of the manual by Resolve.
        /// </summary>
        private readonly int? _featureId, _acceptanceId, _samplingId, _documentId, _utensilId, _phaseId, _nonconformityId, _solutionId;

        internal JobQualityHistoryCheckExec(IDataRecord record)
        {
            Name = DLKitDataSource.Text(record, "name");
            Description = DLKitDataSource.Text(record, "description");
            Position = Convert.ToInt32(record["position"]);
            VerificationDate = Convert.ToDateTime(record["verification_date"]);
            Status = (JobQualityCheckStatus)Convert.ToInt32(record["status"]);
            JobItemType = (JobItemType)Convert.ToInt32(record["job_item_type"]);
            Account = DLKitDataSource.Text(record, "account");
            Note = DLKitDataSource.Text(record, "note");
            _featureId = DLKitDataSource.NullableId(record, "feature_id");
            _acceptanceId = DLKitDataSource.NullableId(record, "acceptance_id");
            _samplingId = DLKitDataSource.NullableId(record, "sampling_id");
            _documentId = DLKitDataSource.NullableId(record, "document_id");
            _utensilId = DLKitDataSource.NullableId(record, "utensil_id");
            _phaseId = DLKitDataSource.NullableId(record, "phase_id");
            _nonconformityId = DLKitDataSource.NullableId(record, "nonconformity_id");
            _solutionId = DLKitDataSource.NullableId(record, "solution_id");
        }

        /// <summary>
        /// Called by the set while it loads its checks. By then set.Job, set.JobItem and set.Phase
        /// are already filled, because the set assigns them before it queries its checks.
        /// </summary>
        internal JobQualityHistoryCheckExec Resolve(DLKitDataSource dataSource, IJobQualityHistoryCheckSet set)
        {
            Job = set.Job;
            JobItem = set.JobItem;
            // Each linked record is loaded as an editable record of the manual, so it offers Save
            // and Delete like one opened from the manual itself.
            Feature = dataSource.LoadOne(_featureId, () => new JobQualityFeature(dataSource));
            Acceptance = dataSource.LoadOne(_acceptanceId, () => new JobQualityAcceptance(dataSource));
            Sampling = dataSource.LoadOne(_samplingId, () => new JobQualitySampling(dataSource));
            Document = dataSource.LoadOne(_documentId, () => new JobQualityDocument(dataSource));
            Utensil = dataSource.LoadOne(_utensilId, () => new JobQualityUtensil(dataSource));
            // A check with no phase of its own takes the phase of its set.
            Phase = (IJobQualityPhase)dataSource.LoadOne(_phaseId, () => new JobQualityPhase(dataSource)) ?? set.Phase;
            Nonconformity = dataSource.LoadOne(_nonconformityId, () => new JobQualityNonconformity(dataSource));
            NonconformitySolution = dataSource.LoadOne(_solutionId, () => new JobQualityNonconformitySolution(dataSource));
            return this;
        }

        public string Name { get; private set; }
        public string Description { get; private set; }
        public int Position { get; private set; }
        public DateTime VerificationDate { get; private set; }
        public JobQualityCheckStatus Status { get; private set; }
        public IJob Job { get; private set; }
        public IJobItemInfo JobItem { get; private set; }
        public JobItemType JobItemType { get; private set; }
        public string JobItemTypeDescription { get { return JobItemTypeDescriptor.Describe(JobItemType); } }
        public string Account { get; private set; }
        public string Note { get; private set; }
        public IJobQualityProductionFeature Feature { get; private set; }
        public IJobQualityProductionAcceptance Acceptance { get; private set; }
        public IJobQualityProductionSampling Sampling { get; private set; }
        public IJobQualityProductionDocument Document { get; private set; }
        public IJobQualityProductionUtensil Utensil { get; private set; }
        public IJobQualityPhase Phase { get; private set; }
        public IJobQualityProductionNonconformity Nonconformity { get; private set; }
        public IJobQualityProductionNonconformitySolution NonconformitySolution { get; private set; }
    }
}
