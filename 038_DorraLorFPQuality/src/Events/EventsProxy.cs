/*
 * Defines event-argument classes that each wrap one quality production object and share a settable
 * Cancel flag, plus one internal EventsProxy instance that carries an Accepted and a Deleted event
 * per object kind and a Raise method for each. Listeners subscribe through EventsProxy.Manager,
 * and other code fires events by calling the matching Raise method, so publishers and listeners
 * meet only through this shared instance. A Raise method runs the attached handlers synchronously
 * on the caller's thread and does nothing when none are attached. The same args object reaches
 * every handler, so a Cancel value set by a handler is visible to the raiser once the Raise call
 * returns.
 */
using System;
using DorraLor.DLKData;

namespace DorraLor.FPQuality.Events
{
    /// <summary>
    /// Holds only the Cancel flag. It does not derive from System.EventArgs, so these args cannot
    /// be passed where an EventArgs is required.
    /// </summary>
    public abstract class BaseEventArgs
    {
        /// <summary>
        /// Defaults to false, so an event counts as not cancelled unless some handler sets it.
        /// </summary>
        private bool _cancel;

        /// <summary>
        /// Every handler gets the same instance, so a later handler sees, and can overwrite, the
        /// value an earlier handler set.
        /// </summary>
        public bool Cancel
        {
            get { return this._cancel; }
            set { this._cancel = value; }
        }
    }

    /// <summary>
    /// Each args class below stores the object it was built with, unchecked, so a null argument
    /// gives a null property.
    /// </summary>
    public class JobQualityNonconformitySolutionEventArgs
        : BaseEventArgs
    {
        /// <summary>
        /// Readonly, so the args always refer to the object they were created with.
        /// </summary>
        private readonly IJobQualityProductionNonconformitySolution _solution;

        public IJobQualityProductionNonconformitySolution Solution
        {
            get { return this._solution; }
        }

        public JobQualityNonconformitySolutionEventArgs(IJobQualityProductionNonconformitySolution solution)
            : base()
        {
            this._solution = solution;
        }
    }

    public class JobQualityNonconformityEventArgs
        : BaseEventArgs
    {
        private readonly IJobQualityProductionNonconformity _nonconformity;

        public IJobQualityProductionNonconformity Nonconformity
        {
            get { return this._nonconformity; }
        }

        public JobQualityNonconformityEventArgs(IJobQualityProductionNonconformity nonconformity)
            : base()
        {
            this._nonconformity = nonconformity;
        }
    }

    public class JobQualityPlanEventArgs
        : BaseEventArgs
    {
        private readonly IJobQualityProductionPlan _plan;

        public IJobQualityProductionPlan Plan
        {
            get { return this._plan; }
        }

        public JobQualityPlanEventArgs(IJobQualityProductionPlan plan)
            : base()
        {
            this._plan = plan;
        }
    }

    public class JobQualityPhaseEventArgs
        : BaseEventArgs
    {
        private readonly IJobQualityProductionPhase _phase;

        public IJobQualityProductionPhase Phase
        {
            get { return this._phase; }
        }

        public JobQualityPhaseEventArgs(IJobQualityProductionPhase phase)
            : base()
        {
            this._phase = phase;
        }
    }

    public class JobQualityUtensilEventArgs
        : BaseEventArgs
    {
        private readonly IJobQualityProductionUtensil _utensil;

        public IJobQualityProductionUtensil Utensil
        {
            get { return this._utensil; }
        }

        public JobQualityUtensilEventArgs(IJobQualityProductionUtensil utensil)
            : base()
        {
            this._utensil = utensil;
        }
    }

    public class JobQualitySamplingEventArgs
        : BaseEventArgs
    {
        private readonly IJobQualityProductionSampling _sampling;

        public IJobQualityProductionSampling Sampling
        {
            get { return this._sampling; }
        }

        public JobQualitySamplingEventArgs(IJobQualityProductionSampling sampling)
            : base()
        {
            this._sampling = sampling;
        }
    }

    public class JobQualityAcceptanceEventArgs
        : BaseEventArgs
    {
        private readonly IJobQualityProductionAcceptance _acceptance;

        public IJobQualityProductionAcceptance Acceptance
        {
            get { return this._acceptance; }
        }

        public JobQualityAcceptanceEventArgs(IJobQualityProductionAcceptance acceptance)
            : base()
        {
            this._acceptance = acceptance;
        }
    }

    public class JobQualityDocumentEventArgs
        : BaseEventArgs
    {
        private readonly IJobQualityProductionDocument _document;

        public IJobQualityProductionDocument Document
        {
            get { return this._document; }
        }

        public JobQualityDocumentEventArgs(IJobQualityProductionDocument document)
            : base()
        {
            this._document=document;
        }
    }

    public class JobQualityFeatureEventArgs
        : BaseEventArgs
    {
        private readonly IJobQualityProductionFeature _feature;

        public IJobQualityProductionFeature Feature
        {
            get { return this._feature; }
        }

        public JobQualityFeatureEventArgs(IJobQualityProductionFeature feature)
            : base()
        {
            this._feature = feature;
        }
    }

    internal class EventsProxy
    {
        /// <summary>
        /// Created once when the type is initialized. Every caller of Manager shares these
        /// subscriber lists, and a handler stays attached until it is removed.
        /// </summary>
        private static readonly EventsProxy _manager = new EventsProxy();

        internal static EventsProxy Manager
        {
            get { return _manager; }
        }

        /// <summary>
        /// Private, so Manager is the only instance and all events go through it.
        /// </summary>
        private EventsProxy()
            : base()
        {

        }

        #region Events
        /// <summary>
        /// Each kind has separate Accepted and Deleted events of the same handler type, so a
        /// listener can take one without the other.
        /// </summary>
        public event JobQualityAccountEventHandler AccountAccepted;
        public event JobQualityAccountEventHandler AccountDeleted;
        public event JobQualityCheckEventHandler CheckAccepted;
        public event JobQualityCheckEventHandler CheckDeleted;
        public event JobQualityFeatureEventHandler FeatureAccepted;
        public event JobQualityFeatureEventHandler FeatureDeleted;
        /// <summary>
        /// The document events are named Reference*, but their raise methods are
        /// RaiseDocumentAccepted and RaiseDocumentDeleted.
        /// </summary>
        public event JobQualityDocumentEventHandler ReferenceAccepted;
        public event JobQualityDocumentEventHandler ReferenceDeleted;
        public event JobQualityAcceptanceEventHandler AcceptanceAccepted;
        public event JobQualityAcceptanceEventHandler AcceptanceDeleted;
        public event JobQualitySamplingEventHandler SamplingAccepted;
        public event JobQualitySamplingEventHandler SamplingDeleted;
        public event JobQualityUtensilEventHandler UtensilAccepted;
        public event JobQualityUtensilEventHandler UtensilDeleted;
        public event JobQualityPhaseEventHandler PhaseAccepted;
        public event JobQualityPhaseEventHandler PhaseDeleted;
        public event JobQualityPlanEventHandler PlanAccepted;
        public event JobQualityPlanEventHandler PlanDeleted;
        public event JobQualityNonconformityEventHandler NonconformityAccepted;
        public event JobQualityNonconformityEventHandler NonconformityDeleted;
        public event JobQualityNonconformitySolutionEventHandler NonconformitySolutionAccepted;
        public event JobQualityNonconformitySolutionEventHandler NonconformitySolutionDeleted;
        /// <summary>
        /// Uses plain EventHandler and EventArgs, so this event has no Cancel flag.
        /// </summary>
        public event EventHandler DLKDriverInvoked;

        /// <summary>
        /// Same pattern in every Raise method: with no subscribers the call does nothing. Otherwise
        /// the handlers run in the order they subscribed. An exception in one handler skips the
        /// rest and reaches the caller.
        /// </summary>
        public void RaiseAccountAccepted(Object sender, JobQualityAccountEventArgs e)
        {
            if (this.AccountAccepted != null)
                this.AccountAccepted(sender, e);
        }

        public void RaiseAccountDeleted(Object sender, JobQualityAccountEventArgs e)
        {
            if (this.AccountDeleted!=null)
                this.AccountDeleted(sender, e);
        }

        public void RaiseCheckAccepted(Object sender, JobQualityCheckEventArgs e)
        {
            if (this.CheckAccepted != null)
                this.CheckAccepted(sender, e);
        }

        public void RaiseCheckDeleted(Object sender, JobQualityCheckEventArgs e)
        {
            if (this.CheckDeleted!=null)
                this.CheckDeleted(sender, e);
        }

        public void RaiseFeatureAccepted(Object sender, JobQualityFeatureEventArgs e)
        {
            if (this.FeatureAccepted != null)
                this.FeatureAccepted(sender, e);
        }

        public void RaiseFeatureDeleted(Object sender, JobQualityFeatureEventArgs e)
        {
            if (this.FeatureDeleted != null)
                this.FeatureDeleted(sender, e);
        }

        /// <summary>
        /// Fires ReferenceAccepted, so listeners must subscribe to that event to get document
        /// acceptances.
        /// </summary>
        public void RaiseDocumentAccepted(Object sender, JobQualityDocumentEventArgs e)
        {
            if (this.ReferenceAccepted!=null)
                this.ReferenceAccepted(sender, e);
        }

        /// <summary>
        /// Fires ReferenceDeleted.
        /// </summary>
        public void RaiseDocumentDeleted(Object sender, JobQualityDocumentEventArgs e)
        {
            if (this.ReferenceDeleted != null)
                this.ReferenceDeleted(sender, e);
        }

        public void RaiseAcceptanceAccepted(Object sender, JobQualityAcceptanceEventArgs e)
        {
            if (this.AcceptanceAccepted != null)
                this.AcceptanceAccepted(sender, e);
        }

        public void RaiseAcceptanceDeleted(Object sender, JobQualityAcceptanceEventArgs e)
        {
            if (this.AcceptanceDeleted != null)
                this.AcceptanceDeleted(sender, e);
        }

        public void RaiseSamplingAccepted(Object sender, JobQualitySamplingEventArgs e)
        {
            if (this.SamplingAccepted != null)
                this.SamplingAccepted(sender, e);
        }
        
        public void RaiseSamplingDeleted(Object sender, JobQualitySamplingEventArgs e)
        {
            if (this.SamplingDeleted != null)
                this.SamplingDeleted(sender, e);
        }

        public void RaiseUtensilAccepted(Object sender, JobQualityUtensilEventArgs e)
        {
            if (this.UtensilAccepted != null)
                this.UtensilAccepted(sender, e);
        }
        
        public void RaiseUtensilDeleted(Object sender, JobQualityUtensilEventArgs e)
        {
            if (this.UtensilDeleted != null)
                this.UtensilDeleted(sender, e);
        }

        public void RaisePhaseAccepted(Object sender, JobQualityPhaseEventArgs e)
        {
            if (this.PhaseAccepted != null)
                this.PhaseAccepted(sender, e);
        }

        public void RaisePhaseDeleted(Object sender, JobQualityPhaseEventArgs e)
        {
            if (this.PhaseDeleted != null)
                this.PhaseDeleted(sender, e);
        }

        public void RaisePlanAccepted(Object sender, JobQualityPlanEventArgs e)
        {
            if (this.PlanAccepted != null)
                this.PlanAccepted(sender, e);
        }

        public void RaisePlanDeleted(Object sender, JobQualityPlanEventArgs e)
        {
            if (this.PlanDeleted != null)
                this.PlanDeleted(sender, e);
        }

        public void RaiseNonconformityAccepted(Object sender, JobQualityNonconformityEventArgs e)
        {
            if (this.NonconformityAccepted != null)
                this.NonconformityAccepted(sender, e);
        }

        public void RaiseNonconformityDeleted(Object sender, JobQualityNonconformityEventArgs e)
        {
            if (this.NonconformityDeleted != null)
                this.NonconformityDeleted(sender, e);
        }

        public void RaiseNonconformitySolutionAccepted(Object sender, JobQualityNonconformitySolutionEventArgs e)
        {
            if (this.NonconformitySolutionAccepted != null)
                this.NonconformitySolutionAccepted(sender, e);
        }

        public void RaiseNonconformitySolutionDeleted(Object sender, JobQualityNonconformitySolutionEventArgs e)
        {
            if (this.NonconformitySolutionDeleted != null)
                this.NonconformitySolutionDeleted(sender, e);
        }

        /// <summary>
        /// Passes the caller's EventArgs through unchanged.
        /// </summary>
        public void RaiseDLKDriverInvoked(Object sender, EventArgs e)
        {
            if (this.DLKDriverInvoked != null)
                this.DLKDriverInvoked(sender, e);
        }
        #endregion
    }

    /// <summary>
    /// Built like the other args classes, but declared after the proxy, which already uses it.
    /// </summary>
    public class JobQualityAccountEventArgs
        : BaseEventArgs
    {
        private readonly IJobQualityProductionAccount _account;
        
        public IJobQualityProductionAccount Account
        {
            get { return this._account; }
        }

        public JobQualityAccountEventArgs(IJobQualityProductionAccount account)
            : base()
        {
            this._account = account;
        }
    }

    public class JobQualityCheckEventArgs
        : BaseEventArgs
    {
        private readonly IJobQualityProductionCheck _check;

        public IJobQualityProductionCheck Check
        {
            get { return this._check; }
        }

        public JobQualityCheckEventArgs(IJobQualityProductionCheck check)
            : base()
        {
            this._check = check;
        }

        /// <summary>
        /// Uses the wrapped check's own Equals, so the result depends on that type's definition of
        /// equality. If the args were built with a null check, this call throws
        /// NullReferenceException.
        /// </summary>
        public Boolean IsEqual(IJobQualityProductionCheck check)
        {
            return this._check.Equals(check);
        }
    }
}
