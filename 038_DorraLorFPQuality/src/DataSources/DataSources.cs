/*
 * Wraps job-quality objects from DLKData (check sets, executed checks, jobs, mapped production
 * checks and utensils) in read-only data-source objects whose properties return strings, numbers,
 * dates and images for data binding. Each wrapper holds one source reference and computes every
 * property on demand from it. Where the source has nothing, a property returns a translated label,
 * an empty string or zero. The collection classes build wrappers from the domain collections and
 * add custom orderings. JobDataSourceCollection connects those orderings to BindingList, so that a
 * sort request from a bound control reorders the list it shares with its inner list and then
 * raises a Reset notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing;
using DorraLor.DLKData;

namespace DorraLor.FPQuality.DataSources
{
    /// <summary>
    /// Holds check-set wrappers. The constructor numbers them by source order; Sort, GetSetById and
    /// the phase filters work on those wrappers.
    /// </summary>
    public class JobQualityHistoryCheckSetDataSourceCollection : List<JobQualityHistoryCheckSetDataSource>
    {
        /// <summary>
        /// Collects distinct phase names in the order they are first met, using a linear Contains
        /// test for each item. Items with the same name are listed once, and an empty collection
        /// gives an empty array. Call Sort first if the names should follow phase position.
        /// </summary>
        public string[] Phases
        {
            get
            {
                List<string> phases = new List<string>();

                foreach (JobQualityHistoryCheckSetDataSource Item in this)
                {
                    string phase = Item.Phase;

                    if (!phases.Contains(phase)) phases.Add(phase);
                }

                return phases.ToArray();
            }
        }
        /// <summary>
        /// Orders sets by phase Position, lower first. On equal positions it orders by phase name
        /// with a culture-sensitive, case-sensitive compare, and on equal names by earlier
        /// VerificationDate. For example, positions 1 and 2 give -1. Two sets at position 3 named
        /// "A" and "B" give a negative result. Two sets both named "A" fall back to their dates.
        /// </summary>
        private int Compare(JobQualityHistoryCheckSetDataSource x, JobQualityHistoryCheckSetDataSource y)
        {
            IJobQualityHistoryCheckSet X = x.Source;
            IJobQualityHistoryCheckSet Y = y.Source;

            if (X.Phase.Position < Y.Phase.Position)
                return -1;
            else if (X.Phase.Position > Y.Phase.Position)
                return 1;
            else
            {
                int Compare = string.Compare(X.Phase.Name, Y.Phase.Name);

                if (Compare == 0)
                    return DateTime.Compare(X.VerificationDate, Y.VerificationDate);
                else
                    return Compare;
            }
        }

        /// <summary>
        /// Empty constructor, used by the filter methods to build their results.
        /// </summary>
        public JobQualityHistoryCheckSetDataSourceCollection()
        {

        }
        /// <summary>
        /// Gives each wrapper an Id of 0, 1, 2… in enumeration order. The Ids are fixed here,
        /// before any Sort, so an Id records source order and not sorted order. Sorting later does
        /// not change them.
        /// </summary>
        public JobQualityHistoryCheckSetDataSourceCollection(JobQualityHistoryCheckSetCollection sets)
        {
            int Counter = 0;
            foreach (IJobQualityHistoryCheckSet Item in sets)
            {
                this.Add(new JobQualityHistoryCheckSetDataSource(Item, Counter++));
            }
        }
        /// <summary>
        /// Reorders the list in place with Compare. List.Sort is not stable, so sets that compare
        /// equal may swap places, but each keeps its Id.
        /// </summary>
        public void Sort()
        {
            this.Sort(new Comparison<JobQualityHistoryCheckSetDataSource>(Compare));
        }
        /// <summary>
        /// Linear search that returns the first wrapper with this Id, or null if none matches. Ids
        /// are unique only when every item came from the numbering constructor.
        /// </summary>
        public JobQualityHistoryCheckSetDataSource GetSetById(int id)
        {
            foreach (JobQualityHistoryCheckSetDataSource item in this)
            {
                if (item.Id == id) return item;
            }

            return null;
        }
        /// <summary>
        /// Builds a new collection with the matching wrappers in their current order. The match
        /// uses ==, so it is ordinal and case-sensitive. The result holds the same wrapper objects,
        /// not copies of them.
        /// </summary>
        public JobQualityHistoryCheckSetDataSourceCollection FilterByPhase(string phase)
        {
            JobQualityHistoryCheckSetDataSourceCollection collection = new JobQualityHistoryCheckSetDataSourceCollection();

            foreach (JobQualityHistoryCheckSetDataSource item in this)
            {
                if (item.Phase == phase) collection.Add(item);
            }

            return collection;
        }
        /// <summary>
        /// Same as FilterByPhase, but it matches on the phase type enum instead of the phase name.
        /// </summary>
        public JobQualityHistoryCheckSetDataSourceCollection FilterByPhaseType(DLKData.JobQualityPhaseType phaseType)
        {
            JobQualityHistoryCheckSetDataSourceCollection collection = new JobQualityHistoryCheckSetDataSourceCollection();

            foreach (JobQualityHistoryCheckSetDataSource item in this)
            {
                if (item.PhaseType == phaseType) collection.Add(item);
            }

            return collection;
        }
    }
    /// <summary>
    /// Exposes one history check set for binding. It reads every value live from the source, so the
    /// values reflect the source at the moment a property is read.
    /// </summary>
    public class JobQualityHistoryCheckSetDataSource
    {
        /// <summary>
        /// Set by the constructor to the position given by the owning collection. Checks and
        /// FilterCheckByStatus copy it into each check wrapper as its Set.
        /// </summary>
        private readonly int _id = -1;
        private readonly IJobQualityHistoryCheckSet _source;

        public int Id
        {
            get { return _id; }
        }
        public IJobQualityHistoryCheckSet Source
        {
            get { return _source; }
        }
        public string Description
        {
            // Passes the verification date's default string form to the translated description
            // label.
            get { return Translator.LabelJOBQUALITYSETDESCRIPTION(this.VerificationDateDescription); }
        }
        public IJob Job
        {
            get { return _source.Job; }
        }
        public IJobItemInfo JobItemInfo
        {
            get { return _source.JobItem; }
        }
        public string Phase
        {
            get { return _source.Phase.Name; }
        }
        public string PhaseDescription
        {
            get { return _source.Phase.Description; }
        }
        public string PhaseFullDescription
        {
            // The first placeholder receives the phase object itself, so that text comes from the
            // phase's ToString and not from its Name.
            get { return string.Format("{0}: {1}", _source.Phase, _source.Phase.Description); }
        }
        public DLKData.JobQualityPhaseType PhaseType
        {
            get { return _source.Phase.Type; }
        }
        public string PhaseTypeDescription
        {
            get { return _source.Phase.TypeDescription; }
        }
        public int PhasePosition
        {
            get { return _source.Phase.Position; }
        }
        public DateTime VerificationDate
        {
            get { return _source.VerificationDate; }
        }
        public string VerificationDateDescription
        {
            // Uses DateTime.ToString with the current culture's default format, so the text varies
            // with machine settings.
            get { return _source.VerificationDate.ToString(); }
        }
        public bool IsJobItemInfoValid
        {
            get { return _source.JobItem != null ? true : false; }
        }
        /// <summary>
        /// Returns 0 when there is no job item, so 0 means "none" to callers.
        /// </summary>
        public int JobItemInfoID
        {
            get
            {
                if (_source.JobItem != null)
                    return _source.JobItem.ID;
                else
                    return 0;
            }
        }
        /// <summary>
        /// Any exception thrown while reading JobItem or IsImageValid is swallowed, and the
        /// property reports false. This keeps a binding from failing on a bad image.
        /// </summary>
        public bool IsJobItemInfoImageDataValid
        {
            get
            {
                try
                {
                    IJobItemInfo info = _source.JobItem;

                    if (info != null && info.IsImageValid) return true;
                }
                catch
                {
                }

                return false;
            }
        }
        /// <summary>
        /// Requests the image as BMP bytes with the fixed arguments 50 and 50. It returns null when
        /// there is no item, when the image is not valid, or when any exception occurs.
        /// </summary>
        public byte[] JobItemInfoImageData
        {
            get
            {
                try
                {
                    IJobItemInfo info = _source.JobItem;

                    if (info != null && info.IsImageValid) return info.GetImageStream(ImageFormat.Bmp, 50, 50);
                }
                catch
                {
                }

                return null;
            }
        }
        /// <summary>
        /// Falls back to the translated no-info label when there is no job item.
        /// </summary>
        public string JobItemInfoDescription
        {
            get
            {
                if (_source.JobItem != null)
                    return _source.JobItem.FullDescription;
                else
                    return Translator.LabelNOINFO;
            }
        }
        /// <summary>
        /// Builds a new collection each time it is read, by enumerating the source checks and
        /// re-sorting them. Repeated reads therefore cost a full pass and a sort. Each check is
        /// tagged with this set's Id, so it can be traced back through GetSetById.
        /// </summary>
        public JobQualityHistoryCheckDataSourceCollection Checks
        {
            get
            {
                JobQualityHistoryCheckDataSourceCollection collection = new JobQualityHistoryCheckDataSourceCollection();

                foreach (IJobQualityHistoryCheckExec item in _source.Checks)
                {
                    collection.Add(new JobQualityHistoryCheckDataSource(item, _id));
                }

                //ordino la collezione
                collection.Sort(new Comparison<JobQualityHistoryCheckDataSource>(CompareCheck));

                return collection;
            }
        }

        /// <summary>
        /// The id is the value the owning collection uses for lookup. Any value is accepted; the
        /// field's -1 default applies only if this constructor were bypassed.
        /// </summary>
        public JobQualityHistoryCheckSetDataSource(IJobQualityHistoryCheckSet source, int id)
        {
            this._source = source;
            this._id = id;
        }
        /// <summary>
        /// Orders checks by Position, lower first. On equal positions it orders by Name ignoring
        /// case (the true argument), then by earlier VerificationDate. For example, "abc" and "ABC"
        /// at the same position compare as equal names, so their dates decide the order.
        /// </summary>
        private int CompareCheck(JobQualityHistoryCheckDataSource x, JobQualityHistoryCheckDataSource y)
        {
            IJobQualityHistoryCheckExec X = x.Source;
            IJobQualityHistoryCheckExec Y = y.Source;

            if (X.Position < Y.Position)
                return -1;
            else if (X.Position > Y.Position)
                return 1;
            else
            {
                int Compare = string.Compare(X.Name, Y.Name, true);

                if (Compare == 0)
                    return DateTime.Compare(X.VerificationDate, Y.VerificationDate);
                else
                    return Compare;
            }
        }
        /// <summary>
        /// Returns an image at the requested size. It returns null when there is no job item, when
        /// the image is not valid, or when reading it throws.
        /// </summary>
        public Image GetJobItemInfoImage(int width, int height)
        {
            try
            {
                IJobItemInfo info = _source.JobItem;

                if (info != null && info.IsImageValid) return info.GetImage(width, height);
            }
            catch
            {
            }

            return null;
        }
        /// <summary>
        /// A check is added when the flag for its status is false, because filtered is the negation
        /// of that flag. So a true argument removes that status from the result. For example,
        /// filterCompliant=true with the other flags false returns every check except the compliant
        /// ones. A status outside the five listed cases never gets in. The result keeps source
        /// order and is not sorted by CompareCheck.
        /// </summary>
        public JobQualityHistoryCheckDataSourceCollection FilterCheckByStatus(Boolean filterCompliant, Boolean filterNotCompliant, Boolean filterNotCompliantSolved, Boolean filterNotVerified, Boolean filterNotExecuted)
        {
            JobQualityHistoryCheckDataSourceCollection collection = new JobQualityHistoryCheckDataSourceCollection();

            // With a ChecksCount of zero the Checks enumeration is skipped, and an empty
            // collection is returned.
            if (_source.ChecksCount > 0)
            {
                foreach (IJobQualityHistoryCheckExec item in _source.Checks)
                {
                    Boolean filtered = false;

                    switch (item.Status)
                    {
                        case JobQualityCheckStatus.Compliant:
                            filtered = !filterCompliant;
                            break;
                        case JobQualityCheckStatus.NotCompliant:
                            filtered = !filterNotCompliant;
                            break;
                        case JobQualityCheckStatus.NotCompliantSolved:
                            filtered = !filterNotCompliantSolved;
                            break;
                        case JobQualityCheckStatus.NotVerified:
                            filtered = !filterNotVerified;
                            break;
                        case JobQualityCheckStatus.NotExecuted:
                            filtered = !filterNotExecuted;
                            break;
                        default:
                            filtered = false;
                            break;
                    }

                    // Each added check carries this set's Id, as in Checks.
                    if (filtered) collection.Add(new JobQualityHistoryCheckDataSource(item, _id));
                }
            }

            return collection;
        }
    }

    /// <summary>
    /// Exposes one job for binding. Its property names (Code, Name, Description, Customer, Site)
    /// are the names that ApplySortCore matches on.
    /// </summary>
    public class JobDataSource
    {
        /// <summary>
        /// The wrapped job. Code, Name and the other properties read it on every access.
        /// </summary>
        private readonly IJob _source;

        public IJob Source
        {
            get { return _source; }
        }
        public string Code
        {
            get { return _source.FullCode; }
        }
        public string Name
        {
            get { return _source.Name; }
        }
        public string Description
        {
            get { return _source.Description; }
        }
        public string Customer
        {
            get { return _source.Customer; }
        }
        public string Site
        {
            get { return _source.Site; }
        }
        /// <summary>
        /// In-progress jobs show the progress label. Completed jobs show the completed label with
        /// the end production date in short date form, such as "Completed [date]". Any other status
        /// gives an empty string.
        /// </summary>
        public string StatusDescription
        {
            get
            {
                switch (_source.Status)
                {
                    case JobStatus.InProgress:
                        return Translator.LabelJOBPROGRESS;
                    case JobStatus.Completed:
                        return string.Format("{0} [{1}]", Translator.LabelJOBCOMPLETED, _source.EndProductionDate.ToShortDateString());
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Stores the job without validation, so each property fails on first access if source is
        /// null.
        /// </summary>
        public JobDataSource(IJob source)
        {
            this._source = source;
        }
    }
    /// <summary>
    /// Exposes one executed check for binding, together with the Id of the set wrapper that
    /// produced it.
    /// </summary>
    public class JobQualityHistoryCheckDataSource
    {
        /// <summary>
        /// Id of the owning set wrapper, as given to the constructor. Pass it to the set
        /// collection's GetSetById to find the parent.
        /// </summary>
        private readonly int _set = -1;
        /// <summary>
        /// The wrapped check, read by every property on each access.
        /// </summary>
        private readonly IJobQualityHistoryCheckExec _source;

        public int Set
        {
            get { return _set; }
        }
        public IJobQualityHistoryCheckExec Source
        {
            get { return _source; }
        }
        public IJob Job
        {
            get { return _source.Job; }
        }
        public IJobItemInfo JobItemInfo
        {
            get { return _source.JobItem; }
        }
        public string Name
        {
            get { return _source.Name; }
        }
        public string Description
        {
            get { return _source.Description; }
        }
        public string FullDescription
        {
            get { return string.Format("{0}: {1}", _source.Name, _source.Description); }
        }
        public JobItemType JobItemType
        {
            get { return _source.JobItemType; }
        }
        public string JobItemTypeDescription
        {
            get { return _source.JobItemTypeDescription; }
        }
        public string Feature
        {
            get { return _source.Feature.Description; }
        }
        public string Acceptance
        {
            get { return _source.Acceptance.Description; }
        }
        public string Sampling
        {
            get { return _source.Sampling.Description; }
        }
        /// <summary>
        /// Returns the raw frequency from the sampling object. SamplingDescription in the
        /// mapped-check wrapper shows this kind of value multiplied by 100 as a percentage.
        /// </summary>
        public double SamplingFrequency
        {
            get { return _source.Sampling.Frequency; }
        }
        public string Document
        {
            get { return _source.Document.Name; }
        }
        public string DocumentDescription
        {
            get { return _source.Document.Description; }
        }
        public string DocumentAttachment
        {
            get { return _source.Document.Document; }
        }
        public string Utensil
        {
            get { return _source.Utensil.Name; }
        }
        public string UtensilDescription
        {
            get { return _source.Utensil.Description; }
        }
        public DateTime UtensilExpiration
        {
            get { return _source.Utensil.Expiration; }
        }
        public bool UtensilIsExpirationValid
        {
            get { return _source.Utensil.IsExpirationValid; }
        }
        public string Phase
        {
            get { return _source.Phase.Name; }
        }
        public string PhaseDescription
        {
            get { return _source.Phase.Description; }
        }

        public string PhaseFullDescription
        {
            // As in the set wrapper, the first placeholder gets the phase object's ToString and
            // not its Name.
            get { return string.Format("{0}: {1}", _source.Phase, _source.Phase.Description); }
        }
        public DLKData.JobQualityPhaseType PhaseType
        {
            get { return _source.Phase.Type; }
        }
        public string PhaseTypeDescription
        {
            get { return _source.Phase.TypeDescription; }
        }
        public int Position
        {
            get { return _source.Position; }
        }
        public DateTime VerificationDate
        {
            get { return _source.VerificationDate; }
        }
        public string VerificationDateDescription
        {
            get { return _source.VerificationDate.ToString(); }
        }
        public string Account
        {
            get { return _source.Account; }
        }
        public JobQualityCheckStatus Status
        {
            get { return _source.Status; }
        }
        public string StatusDescription
        {
            // Converts the status enum to display text through the translator.
            get { return Translator.Run(_source.Status); }
        }
        /// <summary>
        /// Returns the translated no-info label for a null or empty note. IsNoteValid tells a real
        /// note apart from this placeholder.
        /// </summary>
        public string Note
        {
            get
            {
                if (!string.IsNullOrEmpty(_source.Note))
                    return _source.Note;
                else
                    return Translator.LabelNOINFO;
            }
        }
        public bool IsNoteValid
        {
            get { return !string.IsNullOrEmpty(_source.Note); }
        }
        /// <summary>
        /// True for both the open and the solved non-compliant statuses, so a solved nonconformity
        /// still counts as having one.
        /// </summary>
        public bool HasNonconformity
        {
            get { return _source.Status == JobQualityCheckStatus.NotCompliant || _source.Status == JobQualityCheckStatus.NotCompliantSolved; }
        }
        public bool IsJobItemInfoValid
        {
            get { return _source.JobItem != null ? true : false; }
        }
        public int JobItemInfoID
        {
            get
            {
                if (_source.JobItem != null)
                    return _source.JobItem.ID;
                else
                    return 0;
            }
        }
        /// <summary>
        /// Same guarded check as in the set wrapper. Exceptions give false.
        /// </summary>
        public bool IsJobItemInfoImageDataValid
        {
            get
            {
                try
                {
                    IJobItemInfo info = _source.JobItem;

                    if (info != null && info.IsImageValid) return true;
                }
                catch
                {
                }

                return false;
            }
        }
        /// <summary>
        /// BMP bytes with the fixed arguments 50 and 50. It returns null on a missing item, an
        /// invalid image or any exception.
        /// </summary>
        public byte[] JobItemInfoImageData
        {
            get
            {
                try
                {
                    IJobItemInfo info = _source.JobItem;

                    if (info != null && info.IsImageValid) return info.GetImageStream(ImageFormat.Bmp, 50, 50);
                }
                catch
                {
                }

                return null;
            }
        }
        public string JobItemInfoDescription
        {
            get
            {
                if (_source.JobItem != null)
                    return _source.JobItem.FullDescription;
                else
                    return Translator.LabelNOINFO;
            }
        }
        /// <summary>
        /// Returns an empty string when there is no nonconformity, while
        /// NonconformityFullDescription returns the no-info label in that case. Layouts can use the
        /// empty name to hide a field.
        /// </summary>
        public string Nonconformity
        {
            get
            {
                if (_source.Nonconformity != null)
                    return _source.Nonconformity.Name;
                else
                    return string.Empty;
            }
        }
        public string NonconformityDescription
        {
            get
            {
                if (_source.Nonconformity != null)
                    return _source.Nonconformity.Description;
                else
                    return string.Empty;
            }
        }
        /// <summary>
        /// Joins name and description as "name: description", or gives the no-info label when
        /// absent.
        /// </summary>
        public string NonconformityFullDescription
        {
            get
            {
                if (_source.Nonconformity != null)
                    return string.Format("{0}: {1}", _source.Nonconformity.Name, _source.Nonconformity.Description);
                else
                    return Translator.LabelNOINFO;
            }
        }
        /// <summary>
        /// Same empty-string fallback as Nonconformity, applied to the solution object.
        /// </summary>
        public string NonconformitySolution
        {
            get
            {
                if (_source.NonconformitySolution != null)
                    return _source.NonconformitySolution.Name;
                else
                    return string.Empty;
            }
        }
        public string NonconformitySolutionDescription
        {
            get
            {
                if (_source.NonconformitySolution != null)
                    return _source.NonconformitySolution.Description;
                else
                    return string.Empty;
            }
        }
        /// <summary>
        /// Gives "name: description" for the solution, or the no-info label when there is none.
        /// </summary>
        public string NonconformitySolutionFullDescription
        {
            get
            {
                if (_source.NonconformitySolution != null)
                    return string.Format("{0}: {1}", _source.NonconformitySolution.Name, _source.NonconformitySolution.Description);
                else
                    return Translator.LabelNOINFO;
            }
        }

        /// <summary>
        /// The set argument should be the Id of the set wrapper that owns this check. Both set
        /// wrapper methods pass their own _id.
        /// </summary>
        public JobQualityHistoryCheckDataSource(IJobQualityHistoryCheckExec source, int set)
        {
            this._source = source;
            this._set = set;
        }
        /// <summary>
        /// Returns a sized image. It returns null when there is no item, when the image is not
        /// valid, or when reading it throws.
        /// </summary>
        public Image GetJobItemInfoImage(int width, int height)
        {
            try
            {
                IJobItemInfo info = _source.JobItem;

                if (info != null && info.IsImageValid) return info.GetImage(width, height);
            }
            catch
            {
            }

            return null;
        }
    }
    /// <summary>
    /// Plain list with no ordering of its own. Checks sorts it with CompareCheck, and
    /// FilterCheckByStatus leaves it in source order.
    /// </summary>
    public class JobQualityHistoryCheckDataSourceCollection : List<JobQualityHistoryCheckDataSource>
    {
        public JobQualityHistoryCheckDataSourceCollection()
        {
        }
    }

    /// <summary>
    /// Binding list for jobs. The base class uses the inner list directly as its store, so sorting
    /// that list changes what bound controls see. The overrides below report sort state to
    /// data-binding clients.
    /// </summary>
    public class JobDataSourceCollection : BindingList<JobDataSource>
    {
        /// <summary>
        /// The same list instance that was handed to the base constructor. Sorting it reorders the
        /// items exposed by this BindingList.
        /// </summary>
        private JobDataSourceList _items;
        /// <summary>
        /// Last direction requested through ApplySortCore. It is never cleared, so it keeps its
        /// value after RemoveSortCore or an unsupported property.
        /// </summary>
        private ListSortDirection _sortDirection;
        private PropertyDescriptor _sortProperty;
        /// <summary>
        /// True only after ApplySortCore has matched one of the five supported properties.
        /// RemoveSortCore and unsupported properties reset it.
        /// </summary>
        private bool _isSorted;

        /// <summary>
        /// Inner list that turns the jobs into wrappers and holds every comparison. The
        /// collection's sort methods delegate to it.
        /// </summary>
        class JobDataSourceList : List<JobDataSource>
        {
            /// <summary>
            /// Wraps each job in enumeration order. The order seen before any sort is the source
            /// order.
            /// </summary>
            public JobDataSourceList(IEnumerable<IJob> collection)
            {
                foreach (IJob Item in collection)
                {
                    Add(new JobDataSource(Item));
                }
            }
            /// <summary>
            /// Default order: in-progress jobs come first, sorted by name ignoring case. Every job
            /// with any other status comes after them, sorted by earlier end production date and
            /// then by name ignoring case. For example, an in-progress X against a completed Y
            /// gives -1. Two completed jobs with the same end date fall back to their names.
            /// </summary>
            private int Compare(JobDataSource x, JobDataSource y)
            {
                IJob X = x.Source;
                IJob Y = y.Source;

                //sistemo lo stato fra i job in corso e quelli completati
                if (X.Status == JobStatus.InProgress)
                {
                    if (Y.Status == JobStatus.InProgress)
                        //X e Y sono in corso
                        return string.Compare(X.Name, Y.Name, true);
                    else
                        //X è in corso e Y è concluso
                        return -1;
                }
                else if (Y.Status == JobStatus.InProgress)
                    //X è concluso e Y è in corso
                    return 1;
                else
                {
                    //X e Y sono conclusi
                    int c = DateTime.Compare(X.EndProductionDate, Y.EndProductionDate);
                    if (c == 0)
                        return string.Compare(X.Name, Y.Name, true);
                    else
                        return c;
                }
            }
            /// <summary>
            /// The column comparisons use a culture-sensitive, case-sensitive string.Compare, which
            /// puts null before any string. Each descending variant swaps the arguments instead of
            /// negating the result.
            /// </summary>
            private int CompareByCodeAscending(JobDataSource x, JobDataSource y)
            {
                return string.Compare(x.Code, y.Code);
            }
            private int CompareByCodeDescending(JobDataSource x, JobDataSource y)
            {
                return string.Compare(y.Code, x.Code);
            }
            private int CompareByNameAscending(JobDataSource x, JobDataSource y)
            {
                return string.Compare(x.Name, y.Name);
            }
            private int CompareByNameDescending(JobDataSource x, JobDataSource y)
            {
                return string.Compare(y.Name, x.Name);
            }
            private int CompareByDescriptionAscending(JobDataSource x, JobDataSource y)
            {
                return string.Compare(x.Description, y.Description);
            }
            private int CompareByDescriptionDescending(JobDataSource x, JobDataSource y)
            {
                return string.Compare(y.Description, x.Description);
            }
            private int CompareByCustomerAscending(JobDataSource x, JobDataSource y)
            {
                return string.Compare(x.Customer, y.Customer);
            }
            private int CompareByCustomerDescending(JobDataSource x, JobDataSource y)
            {
                return string.Compare(y.Customer, x.Customer);
            }
            private int CompareBySiteAscending(JobDataSource x, JobDataSource y)
            {
                return string.Compare(x.Site, y.Site);
            }
            private int CompareBySiteDescending(JobDataSource x, JobDataSource y)
            {
                return string.Compare(y.Site, x.Site);
            }

            /// <summary>
            /// Applies the default in-progress-first order described at Compare.
            /// </summary>
            public void Sort()
            {
                Sort(new Comparison<JobDataSource>(Compare));
            }
            public void SortByCodeAscending()
            {
                Sort(new Comparison<JobDataSource>(CompareByCodeAscending));
            }
            public void SortByCodeDescending()
            {
                Sort(new Comparison<JobDataSource>(CompareByCodeDescending));
            }
            public void SortByNameAscending()
            {
                Sort(new Comparison<JobDataSource>(CompareByNameAscending));
            }
            public void SortByNameDescending()
            {
                Sort(new Comparison<JobDataSource>(CompareByNameDescending));
            }
            public void SortByDescriptionAscending()
            {
                Sort(new Comparison<JobDataSource>(CompareByDescriptionAscending));
            }
            public void SortByDescriptionDescending()
            {
                Sort(new Comparison<JobDataSource>(CompareByDescriptionDescending));
            }
            public void SortByCustomerAscending()
            {
                Sort(new Comparison<JobDataSource>(CompareByCustomerAscending));
            }
            public void SortByCustomerDescending()
            {
                Sort(new Comparison<JobDataSource>(CompareByCustomerDescending));
            }
            public void SortBySiteAscending()
            {
                Sort(new Comparison<JobDataSource>(CompareBySiteAscending));
            }
            public void SortBySiteDescending()
            {
                Sort(new Comparison<JobDataSource>(CompareBySiteDescending));
            }
        }

        /// <summary>
        /// Passes the same list to the base and to _items, so both see the same items and the same
        /// order.
        /// </summary>
        private JobDataSourceCollection(JobDataSourceList list)
            : base(list)
        {
            _items = list;
        }
        /// <summary>
        /// Builds the wrappers from the jobs and shares that list through the private constructor.
        /// </summary>
        public JobDataSourceCollection(IEnumerable<IJob> collection)
            : this(new JobDataSourceList(collection))
        {
        }

        /// <summary>
        /// Applies the default order to the shared list. Unlike ApplySortCore, it does not record a
        /// sort property or direction, and it raises no ListChanged event.
        /// </summary>
        public void Sort()
        {
            _items.Sort();
        }

        /// <summary>
        /// Returning true makes BindingList accept ApplySort requests, such as those from a bound
        /// grid's column headers.
        /// </summary>
        protected override bool SupportsSortingCore
        {
            get { return true; }
        }
        protected override bool IsSortedCore
        {
            get { return _isSorted; }
        }
        protected override ListSortDirection SortDirectionCore
        {
            get { return _sortDirection; }
        }
        protected override PropertyDescriptor SortPropertyCore
        {
            get { return _sortProperty; }
        }

        /// <summary>
        /// Records the requested property and direction, then reorders the shared list by property
        /// name. It then raises a Reset notification, so bound controls reload every item, since
        /// any item may have moved. For example, a descending sort on Customer calls
        /// SortByCustomerDescending, and IsSortedCore becomes true.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            //salvo le caratteristiche del sort
            _sortProperty = prop;
            _sortDirection = direction;
            _isSorted = true;

            // Only Code, Name, Description, Customer and Site are sortable. Names must match the
            // JobDataSource property names exactly.
            switch (prop.Name)
            {
                case "Code":
                    if (_sortDirection == ListSortDirection.Ascending)
                        _items.SortByCodeAscending();
                    else
                        _items.SortByCodeDescending();
                    break;
                case "Name":
                    if (_sortDirection == ListSortDirection.Ascending)
                        _items.SortByNameAscending();
                    else
                        _items.SortByNameDescending();
                    break;
                case "Description":
                    if (_sortDirection == ListSortDirection.Ascending)
                        _items.SortByDescriptionAscending();
                    else
                        _items.SortByDescriptionDescending();
                    break;
                case "Customer":
                    if (_sortDirection == ListSortDirection.Ascending)
                        _items.SortByCustomerAscending();
                    else
                        _items.SortByCustomerDescending();
                    break;
                case "Site":
                    if (_sortDirection == ListSortDirection.Ascending)
                        _items.SortBySiteAscending();
                    else
                        _items.SortBySiteDescending();
                    break;
                // Other properties, such as StatusDescription, leave the order unchanged and clear
                // the sort property and flag. The Reset notification is still raised.
                default:
                    _sortProperty = null;
                    _isSorted = false;
                    break;
            }

            //notifico il cambiamento
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, prop));
        }
        /// <summary>
        /// Clears the recorded sort but does not restore the earlier order, so items stay in their
        /// last sorted positions.
        /// </summary>
        protected override void RemoveSortCore()
        {
            //rimuovo le caratteristiche di sort
            _sortProperty = null;
            _isSorted = false;
        }
    }

    /// <summary>
    /// Exposes one production check mapped to a job or job item. Unlike the history wrappers, it
    /// tolerates a missing phase or sampling and returns empty or zero values instead.
    /// </summary>
    public class JobQualityProductionCheckMappedDataSource
    {
        private readonly IJobQualityProductionCheckMapped _source;

        public IJobQualityProductionCheckMapped Source
        {
            get { return _source; }
        }
        public IJob Job
        {
            get { return _source.Job; }
        }
        public IJobItemInfo JobItemInfo
        {
            get { return _source.JobItem; }
        }
        public string Name
        {
            get { return _source.Name; }
        }
        public string Description
        {
            // Returns "name: description" rather than the bare description.
            get { return string.Format("{0}: {1}", _source.Name, _source.Description); }
        }
        public JobItemType JobItemType
        {
            get { return _source.JobItemType; }
        }
        public string JobItemTypeDescription
        {
            get { return _source.JobItemTypeDescription; }
        }
        public string Phase
        {
            get
            {
                IJobQualityPhase phase = _source.Phase;

                if (phase != null)
                {
                    return phase.Name;
                }
                else
                    return string.Empty;
            }
        }
        /// <summary>
        /// Returns "name: description" for the phase, or an empty string when the check has no
        /// phase.
        /// </summary>
        public string PhaseDescription
        {
            get
            {
                IJobQualityPhase phase = _source.Phase;

                if (phase != null)
                {
                    return string.Format("{0}: {1}", phase.Name, phase.Description);
                }
                else
                    return string.Empty;
            }
        }
        /// <summary>
        /// Without a phase it returns the enum's zero value. For a phaseless check, IsJobPhase and
        /// IsJobItemPhase therefore follow whichever member, if any, has the value zero.
        /// </summary>
        public JobQualityPhaseType PhaseType
        {
            get
            {
                IJobQualityPhase phase = _source.Phase;

                if (phase != null)
                {
                    return phase.Type;
                }
                else
                    return default(JobQualityPhaseType);
            }
        }
        public string PhaseTypeDescription
        {
            get
            {
                IJobQualityPhase phase = _source.Phase;

                if (phase != null)
                {
                    return phase.TypeDescription;
                }
                else
                    return string.Empty;
            }
        }
        /// <summary>
        /// Gives 0 when there is no phase, so phaseless checks sort together with phases at
        /// position 0.
        /// </summary>
        public int PhasePosition
        {
            get
            {
                IJobQualityPhase phase = _source.Phase;

                if (phase != null)
                {
                    return phase.Position;
                }
                else
                    return 0;
            }
        }
        public bool IsJobPhase
        {
            get { return this.PhaseType == JobQualityPhaseType.Job; }
        }
        /// <summary>
        /// Depends on PhaseType, so it carries the same zero-value rule for checks without a phase.
        /// </summary>
        public bool IsJobItemPhase
        {
            get { return this.PhaseType == JobQualityPhaseType.JobItem; }
        }
        public int Position
        {
            get { return _source.Position; }
        }
        public bool IsJobItemInfoValid
        {
            get { return _source.JobItem != null ? true : false; }
        }
        public int JobItemInfoID
        {
            get
            {
                if (_source.JobItem != null)
                    return _source.JobItem.ID;
                else
                    return 0;
            }
        }
        /// <summary>
        /// Unlike the history wrappers, this skips the IsImageValid test and relies on the catch to
        /// return null when the image cannot be produced. It uses the fixed arguments 50 and 50.
        /// </summary>
        public byte[] JobItemInfoImageData
        {
            get
            {
                try
                {
                    if (_source.JobItem != null) return _source.JobItem.GetImageStream(ImageFormat.Bmp, 50, 50);
                }
                catch
                {
                }

                return null;
            }
        }
        /// <summary>
        /// Uses the job item's ToString, not its FullDescription, and falls back to the no-info
        /// label.
        /// </summary>
        public string JobItemInfoDescription
        {
            get
            {
                if (_source.JobItem != null)
                    return _source.JobItem.ToString();
                else
                    return Translator.LabelNOINFO;
            }
        }
        /// <summary>
        /// A frequency of exactly 0 shows only the description. Any other value is treated as a
        /// fraction and shown as a percentage with two decimals. For example, 0.125 becomes
        /// "description (12.50%)", with the decimal separator set by the current culture. A missing
        /// sampling gives an empty string.
        /// </summary>
        public string SamplingDescription
        {
            get
            {
                IJobQualitySampling sampling = _source.Sampling;

                if (sampling != null)
                {
                    if (sampling.Frequency == 0)
                        return sampling.Description;
                    else
                        return string.Format("{0} ({1:F2}%)", sampling.Description, sampling.Frequency * 100);
                }
                else
                    return string.Empty;
            }
        }

        public JobQualityProductionCheckMappedDataSource(IJobQualityProductionCheckMapped source)
        {
            this._source = source;
        }
    }
    /// <summary>
    /// Holds the mapped-check wrappers and sorts them by phase, job item and check position through
    /// Compare.
    /// </summary>
    public class JobQualityProductionCheckMappedDataSourceCollection : List<JobQualityProductionCheckMappedDataSource>
    {
        /// <summary>
        /// Orders by phase position, then by phase name (case-sensitive). When both checks belong
        /// to job-item phases and both have a job item, it then orders by job item ID. Otherwise
        /// that step is skipped. Next comes check Position, and finally the name ignoring case. For
        /// example, two checks in phase "P" at position 2, both of job-item type with IDs 7 and 4,
        /// put the ID 4 check first, whatever their check positions.
        /// </summary>
        private int Compare(JobQualityProductionCheckMappedDataSource x, JobQualityProductionCheckMappedDataSource y)
        {
            //ordino per fase
            if (x.PhasePosition < y.PhasePosition)
                return -1;
            else if (x.PhasePosition > y.PhasePosition)
                return 1;
            else
            {
                //se le due fasi sono uguali
                int c = string.Compare(x.Phase, y.Phase);
                if (c == 0)
                {
                    //se entrambi fasi riferite ad un jobitem e se i jobiteminfo sono validi
                    if (x.PhaseType == JobQualityPhaseType.JobItem && y.PhaseType == JobQualityPhaseType.JobItem && x.IsJobItemInfoValid && y.IsJobItemInfoValid)
                    {
                        //li ordino per ID jobiteminfo
                        if (x.JobItemInfoID < y.JobItemInfoID)
                            return -1;
                        else if (x.JobItemInfoID > y.JobItemInfoID)
                            return 1;
                        else
                        {
                            //se sono la stessa ordino per posizione check
                            if (x.Position < y.Position)
                                return -1;
                            else if (x.Position > y.Position)
                                return 1;
                            else
                                //se hanno la stessa posizione check ordino per il nome
                                return string.Compare(x.Name, y.Name, true);
                        }
                    }
                    else
                    {
                        //altrimenti ordino per posizione check
                        if (x.Position < y.Position)
                            return -1;
                        else if (x.Position > y.Position)
                            return 1;
                        else
                            //se hanno la stessa posizione check ordino per il nome
                            return string.Compare(x.Name, y.Name, true);
                    }
                }
                else
                {
                    //le due fasi non sono uguali
                    return c;
                }
            }
        }

        public JobQualityProductionCheckMappedDataSourceCollection()
        {

        }
        /// <summary>
        /// Wraps each mapped check in enumeration order. Call Sort to apply the phase-based order.
        /// </summary>
        public JobQualityProductionCheckMappedDataSourceCollection(JobQualityProductionCheckMappedCollection checkCollection)
        {
            foreach (IJobQualityProductionCheckMapped Item in checkCollection)
            {
                this.Add(new JobQualityProductionCheckMappedDataSource(Item));
            }
        }
        /// <summary>
        /// Reorders in place with Compare. List.Sort is unstable, so checks that compare equal may
        /// swap places.
        /// </summary>
        public void Sort()
        {
            this.Sort(new Comparison<JobQualityProductionCheckMappedDataSource>(Compare));
        }
    }

    /// <summary>
    /// Exposes one production utensil for binding.
    /// </summary>
    public class JobQualityUtensilDataSource
    {
        private readonly IJobQualityProductionUtensil _source;

        public IJobQualityProductionUtensil Source
        {
            get { return _source; }
        }
        public string Name
        {
            get { return _source.Name; }
        }
        public string Description
        {
            get { return _source.Description; }
        }
        /// <summary>
        /// Gives the expiration in short date form when the source marks it valid, or the
        /// no-expiration label otherwise. The raw date is not read when it is not valid.
        /// </summary>
        public string Expiration
        {
            get
            {
                if (_source.IsExpirationValid)
                    return _source.Expiration.ToShortDateString();
                else
                    return Translator.LabelUTENSILNOEXPIRATION;
            }
        }

        public JobQualityUtensilDataSource(IJobQualityProductionUtensil source)
        {
            this._source = source;
        }
    }
    /// <summary>
    /// Holds utensil wrappers in source order and has no sort of its own.
    /// </summary>
    public class JobQualityUtensilDataSourceCollection : List<JobQualityUtensilDataSource>
    {
        public JobQualityUtensilDataSourceCollection()
        {

        }
        /// <summary>
        /// Wraps each utensil in enumeration order.
        /// </summary>
        public JobQualityUtensilDataSourceCollection(JobQualityProductionUtensilCollection utensilCollection)
        {
            foreach (IJobQualityProductionUtensil Item in utensilCollection)
            {
                this.Add(new JobQualityUtensilDataSource(Item));
            }
        }
    }
}
