using System;

namespace DorraLor.DLKData
{
    /// <summary>
    /// Where a job stands (Table = Production: the jobs being produced; History; Exit; flags, so
    /// Production | History is both lists) and how far it is (InProgress, the same value as
    /// Production: a job in production is in progress; Completed).
    /// </summary>
    [Flags]
    public enum JobStatus
    {
        None = 0,
        Table = 1,
        Production = Table,
        History = 2,
        Exit = 4,
        InProgress = Production,
        Completed = 16
    }

    public enum JobQualityCheckStatus
    {
        NotVerified = 0,
        Compliant = 1,
        NotCompliant = 2,
        NotCompliantSolved = 3,
        NotExecuted = 4
    }

    public enum JobQualityPhaseType
    {
        Job = 0,
        JobItem = 1
    }

    public enum JobItemType
    {
        None = 0,
        Window = 1,
        Door = 2,
        Shutter = 3,
        Structure = 4
    }

    public enum JobImportType
    {
        None = 0,
        Partial = 1,
        Fully = 2
    }

    [Flags]
    public enum JobQualityPlanOption
    {
        None = 0,
        ShowOnJobRegistration = 1
    }
}
