/*
 * Declares the contracts the quality screens work against, in two groups. The job side (IJob,
 * IJobItemInfo, the mapped checks, and the history sets with their executed checks) is read-only:
 * Job builds it from the job tables and resolves each mapped check or history set against its job,
 * item and phase. The quality manual side (accounts, features, acceptances, samplings, utensils,
 * documents, phases, checks, plans, nonconformities and their solutions) is editable: a caller
 * sets properties, then calls Save to write the row and its links, or Delete to remove them. The
 * records of the manual reached from a history check are these same editable types.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace DorraLor.DLKData
{
    public interface IJob
    {
        string Code { get; }
        string FullCode { get; }
        string Name { get; }
        string Description { get; }
        string FullDescription { get; }
        string Customer { get; }
        string Site { get; }
        /// <summary>
        /// In Job this is Production while the job sits in the production list, and otherwise its
        /// progress, so a job in History reads Completed or InProgress.
        /// </summary>
        JobStatus Status { get; }
        /// <summary>
        /// Job gives DateTime.MinValue when the row holds no end of production date, so test for
        /// MinValue before showing it.
        /// </summary>
        DateTime EndProductionDate { get; }
        /// <summary>
        /// In Job each call queries the database again and returns a new collection in position
        /// order.
        /// </summary>
        JobQualityProductionCheckMappedCollection GetQualityCheckMapped();
        /// <summary>
        /// The sets come ordered by verification date, and each already holds its executed checks.
        /// </summary>
        JobQualityHistoryCheckSetCollection GetQualitySetHistory();
    }

    public interface IJobItemInfo
    {
        int ID { get; }
        /// <summary>
        /// True only when the row carried a non-empty picture; GetImage and GetImageStream return
        /// null otherwise.
        /// </summary>
        bool IsImageValid { get; }
        string FullDescription { get; }
        double Area { get; }
        int Height { get; }
        int Length { get; }
        int Quantity { get; }
        /// <summary>
        /// The picture is fitted on white into exactly width by height pixels, keeping its
        /// proportions; the caller owns and disposes the returned image.
        /// </summary>
        Image GetImage(int width, int height);
        /// <summary>
        /// The same fitted picture encoded in the given format, or null when there is no picture.
        /// </summary>
        byte[] GetImageStream(ImageFormat format, int width, int height);
    }

    public interface IJobQualityPhase
    {
        string Name { get; }
        string Description { get; }
        JobQualityPhaseType Type { get; }
        string TypeDescription { get; }
        int Position { get; }
    }

    /// <summary>The sampling of a check mapped onto a job.</summary>
    public interface IJobQualitySampling
    {
        string Name { get; }
        string Description { get; }
        /// <summary>
        /// The share of pieces to check, on the same 0..1 scale as
        /// IJobQualityProductionSampling.Frequency; JobQualitySampling serves both interfaces.
        /// </summary>
        double Frequency { get; }
    }

    public interface IJobQualityHistoryCheckSet
    {
        IJobQualityPhase Phase { get; }
        DateTime VerificationDate { get; }
        IJob Job { get; }
        IJobItemInfo JobItem { get; }
        /// <summary>
        /// Filled when the set is resolved, in position order; ChecksCount is its length.
        /// </summary>
        IEnumerable<IJobQualityHistoryCheckExec> Checks { get; }
        int ChecksCount { get; }
    }

    public interface IJobQualityHistoryCheckExec
    {
        string Name { get; }
        string Description { get; }
        int Position { get; }
        DateTime VerificationDate { get; }
        JobQualityCheckStatus Status { get; }
        IJob Job { get; }
        IJobItemInfo JobItem { get; }
        JobItemType JobItemType { get; }
        string JobItemTypeDescription { get; }
        string Account { get; }
        string Note { get; }
        IJobQualityProductionFeature Feature { get; }
        IJobQualityProductionAcceptance Acceptance { get; }
        IJobQualityProductionSampling Sampling { get; }
        IJobQualityProductionDocument Document { get; }
        IJobQualityProductionUtensil Utensil { get; }
        /// <summary>
        /// The executed check's own phase when its row names one, else the phase of its set.
        /// </summary>
        IJobQualityPhase Phase { get; }
        IJobQualityProductionNonconformity Nonconformity { get; }
        IJobQualityProductionNonconformitySolution NonconformitySolution { get; }
    }

    public interface IJobQualityProductionCheckMapped
    {
        string Name { get; }
        string Description { get; }
        int Position { get; }
        JobItemType JobItemType { get; }
        string JobItemTypeDescription { get; }
        IJob Job { get; }
        IJobItemInfo JobItem { get; }
        IJobQualityPhase Phase { get; }
        IJobQualitySampling Sampling { get; }
    }

    public interface IJobQualityProductionAccount
    {
        string Name { get; set; }
        string Description { get; set; }
        /// <summary>
        /// Save stores it in the password column of qa_account, next to name and description; null
        /// becomes empty.
        /// </summary>
        string Password { get; set; }
        void Save();
        void Delete();
    }

    public interface IJobQualityProductionFeature
    {
        string Name { get; set; }
        string Description { get; set; }
        /// <summary>
        /// The number of qa_check rows that point at this record, and 0 until it is saved. Delete
        /// clears those references rather than deleting the checks.
        /// </summary>
        int ChecksCount { get; }
        void Save();
        void Delete();
    }

    public interface IJobQualityProductionAcceptance
    {
        string Name { get; set; }
        string Description { get; set; }
        int ChecksCount { get; }
        void Save();
        void Delete();
    }

    public interface IJobQualityProductionSampling
    {
        string Name { get; set; }
        string Description { get; set; }
        /// <summary>The share of the pieces to check, 0..1.</summary>
        double Frequency { get; set; }
        int ChecksCount { get; }
        void Save();
        void Delete();
    }

    public interface IJobQualityProductionUtensil
    {
        string Name { get; set; }
        string Description { get; set; }
        DateTime Expiration { get; set; }
        /// <summary>False when the utensil has no expiration; setting Expiration sets it.</summary>
        bool IsExpirationValid { get; set; }
        int ChecksCount { get; }
        void Save();
        void Delete();
    }

    public interface IJobQualityProductionDocument
    {
        string Name { get; set; }
        string Description { get; set; }
        /// <summary>
        /// Kept in the document column; null is stored as empty.
        /// </summary>
        string Document { get; set; }
        int ChecksCount { get; }
        void Save();
        void Delete();
    }

    public interface IJobQualityProductionPhase
    {
        string Name { get; set; }
        string Description { get; set; }
        JobQualityPhaseType Type { get; set; }
        string TypeDescription { get; }
        int Position { get; set; }
        /// <summary>
        /// Read afresh on each get, ordered by position, then name; empty for a phase not yet
        /// saved.
        /// </summary>
        JobQualityProductionCheckCollection Checks { get; }
        int ChecksCount { get; }
        void Save();
        void Delete();
    }

    public interface IJobQualityProductionCheck
    {
        string Name { get; set; }
        string Description { get; set; }
        JobItemType JobItemType { get; set; }
        string JobItemTypeDescription { get; }
        int Position { get; set; }
        IJobQualityProductionPhase Phase { get; set; }
        IJobQualityProductionFeature Feature { get; set; }
        IJobQualityProductionAcceptance Acceptance { get; set; }
        IJobQualityProductionDocument Document { get; set; }
        IJobQualityProductionUtensil Utensil { get; set; }
        IJobQualityProductionSampling Sampling { get; set; }
        JobQualityProductionNonconformityCollection Nonconformities { get; }
        void AddNonconformity(IEnumerable<IJobQualityProductionNonconformity> nonconformities);
        void RemoveNonconformity(IEnumerable<IJobQualityProductionNonconformity> nonconformities);
        bool HasPhase(IJobQualityProductionPhase phase);
        void Save();
        void Delete();
    }

    public interface IJobQualityProductionPlan
    {
        string Name { get; set; }
        string Description { get; set; }
        JobItemType JobItemType { get; set; }
        JobQualityPlanOption Option { get; set; }
        JobQualityProductionPhaseCollection Phases { get; }
        JobQualityProductionProfileserieCollection Series { get; }
        /// <summary>The series codes the plan applies to, written on Save.</summary>
        List<string> SeriesUpdate { set; }
        JobQualityProductionCheckCollection GetChecks(IJobQualityProductionPhase phase);
        void AddCheck(IEnumerable<IJobQualityProductionCheck> checks);
        void RemoveCheck(IEnumerable<IJobQualityProductionCheck> checks);
        /// <summary>Every profile series: code to material, ordered by material.</summary>
        Dictionary<string, string> GetSerie();
        void Save();
        void Delete();
    }

    public interface IJobQualityProductionNonconformity
    {
        string Name { get; set; }
        string Description { get; set; }
        /// <summary>
        /// A copy of the linked solutions. Change the links with AddSolution and RemoveSolution,
        /// then Save to write them.
        /// </summary>
        JobQualityProductionNonconformitySolutionCollection Solutions { get; }
        /// <summary>
        /// A solution already linked (the same saved id, or the same unsaved object) is skipped.
        /// Unsaved solutions are dropped when the links are written, so save them first.
        /// </summary>
        void AddSolution(IEnumerable<IJobQualityProductionNonconformitySolution> solutions);
        void RemoveSolution(IEnumerable<IJobQualityProductionNonconformitySolution> solutions);
        void Save();
        void Delete();
    }

    public interface IJobQualityProductionNonconformitySolution
    {
        string Name { get; set; }
        string Description { get; set; }
        void Save();
        void Delete();
    }

    public interface IJobQualityProductionProfileserie
    {
        string Name { get; }
    }
}
