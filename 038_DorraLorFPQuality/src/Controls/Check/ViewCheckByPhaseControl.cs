/*
 * Shows the quality checks of one production phase in a tab, reusing the check list behaviour of
 * ViewCheckControl with the phase's own Checks as its data. Handlers on the shared EventsProxy
 * manager keep the tab in step with the phase: an accepted change refreshes the tab title, and a
 * deletion closes the tab. Both handlers are removed when the control is disposed.
 */
using System;
using System.Windows.Forms;
using DorraLor.Core;
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;

namespace DorraLor.FPQuality.Controls.Check
{
	public partial class ViewCheckByPhaseControl : ViewCheckControl
	{
		private IJobQualityProductionPhase _phase;

		#region Costruttori

		public ViewCheckByPhaseControl(TabStrip container, DLKitDataSource dataSource, IJobQualityProductionPhase phase)
			: base(container, dataSource, phase.Checks)
		{
			_phase = phase;

			EventsProxy events = EventsProxy.Manager;
			events.PhaseAccepted += new JobQualityPhaseEventHandler(OnPhaseAccepted);
			events.PhaseDeleted += new JobQualityPhaseEventHandler(OnPhaseDeleted);
			Disposed += new EventHandler(DetachPhaseEvents);
		}

		#endregion

		#region Eventi

		private void OnPhaseAccepted(object sender, JobQualityPhaseEventArgs e)
		{
			// Matching by Equals and then storing e.Phase swaps in the event's instance, so
			// Caption reads the accepted name.
			if (e.Phase.Equals(_phase))
			{
				_phase = e.Phase as IJobQualityProductionPhase;
				TabStripItem.Title = Caption;
			}
		}

		private void OnPhaseDeleted(object sender, JobQualityPhaseEventArgs e)
		{
			if (e.Phase.Equals(_phase))
				TabStrip.CloseTab(this);
		}

		private void DetachPhaseEvents(object sender, EventArgs e)
		{
			// New delegates over the same method and target compare equal, so these removals undo
			// the subscriptions made in the constructor.
			EventsProxy events = EventsProxy.Manager;
			events.PhaseAccepted -= new JobQualityPhaseEventHandler(OnPhaseAccepted);
			events.PhaseDeleted -= new JobQualityPhaseEventHandler(OnPhaseDeleted);
		}

		#endregion

		#region Proprietà

		public IJobQualityProductionPhase Phase
		{
			get { return _phase; }
		}

		#endregion

		#region Metodi

		public override string Caption
		{
			get
			{
				try
				{
					return Translator.Run("TSIVIEWCHECK_PHASECAPTION", new Translator.Argument("PHASE", _phase.Name));
				}
				catch
				{				
					// If the translation or the phase name lookup throws, the title falls back to
					// the base caption.
					return base.Caption;
				}
			}
		}

		protected override bool CheckToAccept(IJobQualityProductionCheck check)
		{
			// Limits the inherited list to checks that belong to this phase.
			return check.HasPhase(_phase);
		}

		protected override IJobQualityProductionCheck CreateNew()
		{
			IJobQualityProductionCheck check = DataSource.CreateJobQualityCheck();
			check.Phase = _phase;
			return check;
		}

		#endregion
	}
}
