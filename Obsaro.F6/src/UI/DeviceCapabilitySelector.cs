/*
 * Shows three checkboxes that mirror the protection, transducer and PMU flags of a Relay and write
 * user changes back to it. Assigning Relay loads the boxes under a guard flag, so the load itself
 * is not treated as an edit. Each user tick writes the flag, notifies Dispatcher, then wraps the
 * change in a RelayCheckChanged and passes it to the nearest enclosing LeafPanelBase through its
 * DoAction. Relay and Dispatcher must both be set before the user can change a box. OnLayout and
 * SetReducedSize resize the bordered panel around the checkboxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Obsaro.UI.Shared;
using Obsaro.UI.LeafPanels;
using Obsaro.Util;
using Obsaro.F6.Model;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.UI
{
	public class DeviceCapabilitySelector : UserControl
	{
		#region RelayCheckChanged Helper Class

		/// <summary>
		/// Each value picks exactly one Relay flag in ToggleProperty.
		/// </summary>
		internal enum EDeviceCapability { Protection, Transducer, Pmu }

		/// <summary>
		/// Records an already applied change. ToggleProperty flips the stored flag rather than
		/// setting a value, so each application reverses the last one, whatever the flag holds at
		/// that time.
		/// </summary>
		private class RelayCheckChanged : CheckAction<EDeviceCapability>
		{
			/// <summary>
			/// Captured when the action is created, so toggling acts on this relay even after the
			/// selector is given a different one.
			/// </summary>
			Relay m_oRelay;

			internal RelayCheckChanged(EDeviceCapability eProperty, Relay oRelay)
				: base(eProperty)
			{
				m_oRelay = oRelay;
			}

			protected override void ToggleProperty(EDeviceCapability eProperty)
			{
				// A value outside the three cases changes nothing.
				switch (eProperty)
				{
					case EDeviceCapability.Protection:
						m_oRelay.HasProtectionCapability = !m_oRelay.HasProtectionCapability;
						break;
					case EDeviceCapability.Transducer:
						m_oRelay.HasTransducerCapability = !m_oRelay.HasTransducerCapability;
						break;
					case EDeviceCapability.Pmu:
						m_oRelay.HasPmuCapability = !m_oRelay.HasPmuCapability;
						break;
				}
			}
		}

		#endregion

		#region Public Properties

		public string Caption
		{
			// Write-only. SetReducedSize also writes this label, so whichever of the two runs last
			// decides the text shown.
			set { lblCaption.Text = value; }
		}

		public Relay Relay
		{
			// Calls SetupCheckboxes, which reads the relay, so a null value throws here.
			set 
			{ 
                m_oRelay = value;
				SetupCheckboxes();
			}
		}

        public DispatcherBase Dispatcher { get; set; }

		#endregion

		#region Private Members

		/// <summary>
		/// True only while SetupCheckboxes copies relay values into the boxes.
		/// </summary>
		private bool m_bIgnoreEvents = false;
        private Relay m_oRelay;
        /// <summary>
        /// Holds the last panel found by DoAction. A later search that finds nothing leaves the
        /// earlier panel in place.
        /// </summary>
        private LeafPanelBase ParentPanel; 

		#endregion
		
		public DeviceCapabilitySelector()
		{
			InitializeComponent();
            InitializeLiterals();

            // The handlers are attached only after designer setup, so nothing that runs in the
            // constructor reaches them while m_oRelay is still null.
            chkRelay.CheckedChanged += new EventHandler(chkRelay_CheckedChanged);
            chkTransducer.CheckedChanged += new EventHandler(chkTransducer_CheckedChanged);
            chkPmu.CheckedChanged += new EventHandler(chkPmu_CheckedChanged);
		}

		public void SetBasicMode(bool bBasic)
		{
			// Hiding the box leaves the relay's PMU flag unchanged. OnLayout still measures the
			// width from the hidden box.
			chkPmu.Visible = !bBasic;
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			// Sizes the panel to end just past the last checkbox. With the designer positions: 695
			// + 59 = 754, plus far margin 10 plus 5 gives a width of 769. With the panel at (15,
			// 7) and height 43, that gives a control of 785 by 51.
			gradientPanel1.Width = chkPmu.Right + flowLayoutInner.HorzFarMargin + 5;
			Width = gradientPanel1.Right + 1;
			Height = gradientPanel1.Bottom + 1;
		}

        //******************************************************************
        // Event Handlers
        //******************************************************************

		private void chkRelay_CheckedChanged(object sender, EventArgs e)
		{
			// Requires Relay and Dispatcher to be set before the user can tick a box. The model is
			// updated and the change signalled before the action is recorded.
			if (!m_bIgnoreEvents)
			{
				m_oRelay.HasProtectionCapability = chkRelay.Checked;

                Dispatcher.NotifyModelChanged(true);

				// The model already holds the new value, so the first toggle of this action
				// reverses it. For example, ticking the box sets the flag to true, and applying
				// the action once sets it back to false.
				RelayCheckChanged oAction = new RelayCheckChanged(EDeviceCapability.Protection, m_oRelay);
				DoAction(oAction);
			}
		}

        private void chkTransducer_CheckedChanged(object sender, EventArgs e)
		{
			if (!m_bIgnoreEvents)
			{
				m_oRelay.HasTransducerCapability = chkTransducer.Checked;

                Dispatcher.NotifyModelChanged(true);

				RelayCheckChanged oAction = new RelayCheckChanged(EDeviceCapability.Transducer, m_oRelay);
				DoAction(oAction);
			}
		}

        private void chkPmu_CheckedChanged(object sender, EventArgs e)
		{
			if (!m_bIgnoreEvents)
			{
                m_oRelay.HasPmuCapability = chkPmu.Checked;

                Dispatcher.NotifyModelChanged(true);

				RelayCheckChanged oAction = new RelayCheckChanged(EDeviceCapability.Pmu, m_oRelay);
				DoAction(oAction);
			}
		}

        //******************************************************************
        // General
        //******************************************************************

		private void SetupCheckboxes()
		{
			// Setting Checked raises CheckedChanged. Without this guard, loading a relay would
			// write the same values back, signal a model change and record three undo actions.
			m_bIgnoreEvents = true;

			// Checked raises CheckedChanged only when the value actually differs, so boxes already
			// matching the relay raise nothing.
			chkRelay.Checked = m_oRelay.HasProtectionCapability;
			chkTransducer.Checked = m_oRelay.HasTransducerCapability;
			chkPmu.Checked = m_oRelay.HasPmuCapability;

			m_bIgnoreEvents = false;
		}

        private void InitializeLiterals()
        {
            // These localized texts replace the designer placeholders.
            lblCaption.Text = SR.DevCapability_Label;
            chkRelay.Text = SR.DevCapability_Relay;
            chkTransducer.Text = SR.DevCapability_Trans;
            chkPmu.Text = SR.DevCapability_PMU;
        }

		public void SetReducedSize()
		{
			// shorter text and no border for tighter layout

            gradientPanel1.BorderStyle = BorderStyle.None;
            // Halves the designer's top margin of 10.
            flowLayoutInner.TopMargin = 5;

            lblCaption.Text = SR.DevCapability_ShortLabel;

			// trim height to just below checkboxes
			
            gradientPanel1.Height = chkPmu.Bottom + 5;
		}

        /// <summary>
        /// The nearest enclosing LeafPanelBase receives the action. If no such ancestor has ever
        /// been found, the change is applied but not recorded.
        /// </summary>
        private void DoAction(RelayCheckChanged oAction)
        {
            // find parent test panel

            for (Control oParent = this.Parent; oParent != null; oParent = oParent.Parent)
            {
                // The search stops at the first match walking upward, so the nearest ancestor
                // wins. A subclass of LeafPanelBase also matches.
                if (oParent is LeafPanelBase)
                {
                    ParentPanel = (LeafPanelBase)oParent;
                    break;
                }
            }

            if (ParentPanel != null)
            {
                ParentPanel.DoAction(oAction);
            }
        }

        #region Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The locations and sizes set here are the values the arithmetic in OnLayout starts from.
        /// flowLayoutInner is given gradientPanel1 as its container, with margins and a gap of 10.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gradientPanel1 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.chkRelay = new System.Windows.Forms.CheckBox();
            this.chkTransducer = new System.Windows.Forms.CheckBox();
            this.chkPmu = new System.Windows.Forms.CheckBox();
            this.flowLayoutInner = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).BeginInit();
            this.gradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutInner)).BeginInit();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.gradientPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gradientPanel1.Controls.Add(this.lblCaption);
            this.gradientPanel1.Controls.Add(this.chkRelay);
            this.gradientPanel1.Controls.Add(this.chkTransducer);
            this.gradientPanel1.Controls.Add(this.chkPmu);
            this.gradientPanel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gradientPanel1.Location = new System.Drawing.Point(15, 7);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(840, 43);
            this.gradientPanel1.TabIndex = 1;
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaption.Location = new System.Drawing.Point(83, 10);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(292, 19);
            this.lblCaption.TabIndex = 6;
            this.lblCaption.Text = "$Device includes these capabilities";
            // 
            // chkRelay
            // 
            this.chkRelay.AutoSize = true;
            this.chkRelay.Location = new System.Drawing.Point(385, 10);
            this.chkRelay.Name = "chkRelay";
            this.chkRelay.Size = new System.Drawing.Size(136, 20);
            this.chkRelay.TabIndex = 3;
            this.chkRelay.Text = "$Protection (Relay)";
            this.chkRelay.UseVisualStyleBackColor = true;
            // 
            // chkTransducer
            // 
            this.chkTransducer.AutoSize = true;
            this.chkTransducer.Location = new System.Drawing.Point(531, 10);
            this.chkTransducer.Name = "chkTransducer";
            this.chkTransducer.Size = new System.Drawing.Size(154, 20);
            this.chkTransducer.TabIndex = 4;
            this.chkTransducer.Text = "$Transducer/Metering";
            this.chkTransducer.UseVisualStyleBackColor = true;
            // 
            // chkPmu
            // 
            this.chkPmu.AutoSize = true;
            this.chkPmu.Location = new System.Drawing.Point(695, 10);
            this.chkPmu.Name = "chkPmu";
            this.chkPmu.Size = new System.Drawing.Size(59, 20);
            this.chkPmu.TabIndex = 5;
            this.chkPmu.Text = "$PMU";
            this.chkPmu.UseVisualStyleBackColor = true;
            // 
            // flowLayoutInner
            // 
            this.flowLayoutInner.ContainerControl = this.gradientPanel1;
            this.flowLayoutInner.HGap = 10;
            this.flowLayoutInner.HorzFarMargin = 10;
            this.flowLayoutInner.HorzNearMargin = 10;
            this.flowLayoutInner.TopMargin = 10;
            // 
            // DeviceCapabilitySelector
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.gradientPanel1);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DeviceCapabilitySelector";
            this.Size = new System.Drawing.Size(871, 60);
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).EndInit();
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutInner)).EndInit();
            this.ResumeLayout(false);

        }


        private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel1;
        private System.Windows.Forms.CheckBox chkRelay;
        private System.Windows.Forms.CheckBox chkTransducer;
        private System.Windows.Forms.CheckBox chkPmu;
        private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayoutInner;
        private System.Windows.Forms.Label lblCaption;
        private System.ComponentModel.IContainer components;
        #endregion
    }
}
