using DorraLor.FPQuality.Enumerations;
using FarsiLibrary.Win;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DorraLor.FPQuality.Components
{
	//Tabstrip item with supporting a control to be parent.
	public class TabStripItem : FATabStripItem
	{
		/// <summary>
		/// Fixed at construction; callers can use it to find an already open tab of the same kind
		/// without inspecting the hosted control.
		/// </summary>
		private readonly TabStripItemType _type;
		private readonly Control _displayControl;

		#region Constructors

		// Constructor for Modules: Account, Feature, Acceptance, Sampling,
		//							Utensil, Phase, Plan, Nonconformity, SolutionType
		public TabStripItem(string caption, TabStripItemType type, Control displayControl)
			: base(caption, displayControl)
		{
			// Runs before the fields are set, so the designer's AutoScroll settings are applied to
			// the item before any caller can reach Type or DisplayControl.
			InitializeComponent();

			_type = type;
			// The same control is also handed to the base constructor, so the item holds a
			// reference to the control it shows.
			_displayControl = displayControl;
		}

		#endregion

		#region "Properties"

		public TabStripItemType Type
		{
			get
			{
				return _type;
			}
		}

		public Control DisplayControl
		{
			get
			{
				return _displayControl;
			}
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; everything else is left to the base
			// class.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// TabStripItem
			// 
			this.AutoScroll = true;
			this.AutoScrollMargin = new System.Drawing.Size(10, 10);
			this.AutoScrollMinSize = new System.Drawing.Size(10, 10);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
