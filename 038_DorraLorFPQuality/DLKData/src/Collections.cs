/*
 * Gives each record interface a named list type, so that the data source and the records can
 * return typed collections. Each class only derives from List of its interface and adds no
 * members, so all list methods such as AddRange, Contains, Sort and Remove behave as on a plain
 * list.
 */
using System.Collections.Generic;

namespace DorraLor.DLKData
{
    public class JobQualityProductionAccountCollection : List<IJobQualityProductionAccount> { }
    public class JobQualityProductionCheckCollection : List<IJobQualityProductionCheck> { }
    public class JobQualityProductionFeatureCollection : List<IJobQualityProductionFeature> { }
    public class JobQualityProductionDocumentCollection : List<IJobQualityProductionDocument> { }
    public class JobQualityProductionAcceptanceCollection : List<IJobQualityProductionAcceptance> { }
    public class JobQualityProductionSamplingCollection : List<IJobQualityProductionSampling> { }
    public class JobQualityProductionUtensilCollection : List<IJobQualityProductionUtensil> { }
    public class JobQualityProductionPhaseCollection : List<IJobQualityProductionPhase> { }
    public class JobQualityProductionPlanCollection : List<IJobQualityProductionPlan> { }
    public class JobQualityProductionNonconformityCollection : List<IJobQualityProductionNonconformity> { }
    public class JobQualityProductionNonconformitySolutionCollection : List<IJobQualityProductionNonconformitySolution> { }
    public class JobQualityProductionCheckMappedCollection : List<IJobQualityProductionCheckMapped> { }
    public class JobQualityHistoryCheckSetCollection : List<IJobQualityHistoryCheckSet> { }
    public class JobQualityProductionProfileserieCollection : List<IJobQualityProductionProfileserie> { }
}
