/*
 * Runs an F6 instrument tools panel: it reads and writes the instrument's IP address, mask and
 * gateway, and launches the firmware upgrade, key set, FPGA, embedded control panel upload and GPS
 * UTC offset tools. Every action goes through the inherited F6Dispatcher. Most buttons first get
 * the instrument with GetF6Instrument, show a wait cursor, and report the outcome in the shared
 * txtMessage box. The key set, FPGA and upload handlers then call StopInstrument. OnActivated
 * refreshes the instrument type, the channel label and the gateway box state from the dispatcher's
 * instrument panel. The upload path erases flash, streams the file in 1000-byte writes, finalizes
 * it, then reboots the instrument and waits for it to answer.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO.Ports;

using Obsaro.UI.Shared;
using CysaRo;
using Obsaro.F6.UI;
using Obsaro.F6.Services;
using Obsaro.F6.IO;
using Obsaro.F6.Protocol;
using Obsaro.Communications;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.FPGAProgrammer;

namespace Obsaro.F6.UI
{
   /// <summary>
   /// Leaf panel with no instrument state of its own; every call to the instrument goes through the
   /// base class's F6Dispatcher.
   /// </summary>
   public class F6ToolsPanel : F6LeafPanelBase
   {
      #region Constructors

      public override string HelpContext
      { get { return "463"; } }

      /// Initialization
      public F6ToolsPanel()
      {
        InitializeComponent();
        // Has to run after InitializeComponent, because it overwrites the "$"-prefixed placeholder
        // texts of controls that must already exist.
        InitializeComponentLiterals();
		

         // Events
         btnSet.Click += btnSet_Click;
         btnGet.Click += btnGet_Click;
         btnFWUpgrade.Click += btnFWUpg_Click;
         btnKeySet.Click += btnKeySet_Click;
         btnFPGAProg.Click += btnFPGAProg_Click;
         // The embedded content upload button is handled by btnMcpUpgrade_Click.
         btnEmbeddedContentUpload.Click += btnMcpUpgrade_Click;
         btnSatelliteStatus.Click += btnSatelliteStatus_Click;

         // Starting state only; InstrumentPanelSelectedInstrument later turns btnKeySet off
         // whenever a slave instrument is selected.
         btnFWUpgrade.Enabled = btnKeySet.Enabled = btnSet.Enabled = btnGet.Enabled = true;

         // Localizes the labels and buttons that InitializeComponentLiterals leaves untouched.
         InitializeLiterals();
      }


      #endregion Constructors

      #region Control initialization


      /// <summary>
      /// The components container owns every HintPanelButton built with it in InitializeComponent,
      /// so disposing it releases them as well; this happens only on an explicit dispose.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if( components != null )
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }


      #region Windows Form Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.lblUser2 = new System.Windows.Forms.Label();
         this.lblDot3 = new System.Windows.Forms.Label();
         this.lblDot2 = new System.Windows.Forms.Label();
         this.lblDot1 = new System.Windows.Forms.Label();
         this.ip2 = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
         this.ip3 = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
         this.ip4 = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
         this.ip1 = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
         this.label1 = new System.Windows.Forms.Label();
         this.label2 = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.msk2 = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
         this.msk3 = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
         this.msk4 = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
         this.msk1 = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
         this.label4 = new System.Windows.Forms.Label();
         this.label5 = new System.Windows.Forms.Label();
         this.grpIPAddrMask = new System.Windows.Forms.GroupBox();
         this.lblGateway = new System.Windows.Forms.Label();
         this.label8 = new System.Windows.Forms.Label();
         this.label9 = new System.Windows.Forms.Label();
         this.gtWay1 = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
         this.label10 = new System.Windows.Forms.Label();
         this.gtWay4 = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
         this.gtWay2 = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
         this.gtWay3 = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
         this.lblChannelData = new System.Windows.Forms.Label();
         this.lblChannelName = new System.Windows.Forms.Label();
         this.lblInstrumentTypeData = new System.Windows.Forms.Label();
         this.lblInstrumentType = new System.Windows.Forms.Label();
         this.label6 = new System.Windows.Forms.Label();
         this.txtMessage = new System.Windows.Forms.TextBox();
         this.btnSet = new Obsaro.UI.Shared.HintPanelButton( this.components );
         this.btnGet = new Obsaro.UI.Shared.HintPanelButton( this.components );
         this.btnFWUpgrade = new Obsaro.UI.Shared.HintPanelButton( this.components );
         this.grpTools = new System.Windows.Forms.GroupBox();
         this.btnEmbeddedContentUpload = new Obsaro.UI.Shared.HintPanelButton( this.components );
         this.btnFPGAProg = new Obsaro.UI.Shared.HintPanelButton( this.components );
         this.btnKeySet = new Obsaro.UI.Shared.HintPanelButton( this.components );
         this.lblGpsUtcOffset = new System.Windows.Forms.Label();
         this.btnSatelliteStatus = new Obsaro.UI.Shared.HintPanelButton( this.components );
         this.txtBoxGpsUtcOffset = new System.Windows.Forms.TextBox();
         ((System.ComponentModel.ISupportInitialize)(this.ip2)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.ip3)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.ip4)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.ip1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.msk2)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.msk3)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.msk4)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.msk1)).BeginInit();
         this.grpIPAddrMask.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.gtWay1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.gtWay4)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.gtWay2)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.gtWay3)).BeginInit();
         this.grpTools.SuspendLayout();
         this.SuspendLayout();
         // 
         // lblUser2
         // 
         this.lblUser2.Location = new System.Drawing.Point(502, 187);
         this.lblUser2.Name = "lblUser2";
         this.lblUser2.Size = new System.Drawing.Size(200, 35);
         this.lblUser2.TabIndex = 0;
         // 
         // lblDot3
         // 
         this.lblDot3.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblDot3.Location = new System.Drawing.Point(473, 92);
         this.lblDot3.Name = "lblDot3";
         this.lblDot3.Size = new System.Drawing.Size(11, 24);
         this.lblDot3.TabIndex = 6;
         this.lblDot3.Text = ".";
         // 
         // lblDot2
         // 
         this.lblDot2.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblDot2.Location = new System.Drawing.Point(389, 92);
         this.lblDot2.Name = "lblDot2";
         this.lblDot2.Size = new System.Drawing.Size(11, 24);
         this.lblDot2.TabIndex = 4;
         this.lblDot2.Text = ".";
         // 
         // lblDot1
         // 
         this.lblDot1.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblDot1.Location = new System.Drawing.Point(304, 92);
         this.lblDot1.Name = "lblDot1";
         this.lblDot1.Size = new System.Drawing.Size(11, 24);
         this.lblDot1.TabIndex = 2;
         this.lblDot1.Text = ".";
         // 
         // ip2
         // 
         this.ip2.BackGroundColor = System.Drawing.SystemColors.Window;
         this.ip2.Cursor = System.Windows.Forms.Cursors.IBeam;
         this.ip2.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ip2.IntegerValue = 0;
         this.ip2.Location = new System.Drawing.Point( 321, 91 );
         this.ip2.MaxValue = ((long)(255));
         this.ip2.Metrocolor = System.Drawing.Color.Empty;
         this.ip2.MinValue = ((long)(0));
         this.ip2.Name = "ip2";
         this.ip2.NullString = "0";
         this.ip2.OverflowIndicatorToolTipText = null;
         this.ip2.Size = new System.Drawing.Size( 61, 25 );
         this.ip2.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
         this.ip2.TabIndex = 2;
         this.ip2.Text = "0";
         this.ip2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // ip3
         // 
         this.ip3.BackGroundColor = System.Drawing.SystemColors.Window;
         this.ip3.Cursor = System.Windows.Forms.Cursors.IBeam;
         this.ip3.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ip3.IntegerValue = 0;
         this.ip3.Location = new System.Drawing.Point( 406, 91 );
         this.ip3.MaxValue = ((long)(255));
         this.ip3.Metrocolor = System.Drawing.Color.Empty;
         this.ip3.MinValue = ((long)(0));
         this.ip3.Name = "ip3";
         this.ip3.NullString = "0";
         this.ip3.OverflowIndicatorToolTipText = null;
         this.ip3.Size = new System.Drawing.Size( 61, 25 );
         this.ip3.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
         this.ip3.TabIndex = 3;
         this.ip3.Text = "0";
         this.ip3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // ip4
         // 
         this.ip4.BackGroundColor = System.Drawing.SystemColors.Window;
         this.ip4.Cursor = System.Windows.Forms.Cursors.IBeam;
         this.ip4.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ip4.IntegerValue = 0;
         this.ip4.Location = new System.Drawing.Point( 491, 91 );
         this.ip4.MaxValue = ((long)(254));
         this.ip4.Metrocolor = System.Drawing.Color.Empty;
         this.ip4.MinValue = ((long)(0));
         this.ip4.Name = "ip4";
         this.ip4.NullString = "0";
         this.ip4.OverflowIndicatorToolTipText = null;
         this.ip4.Size = new System.Drawing.Size( 61, 25 );
         this.ip4.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
         this.ip4.TabIndex = 4;
         this.ip4.Text = "0";
         this.ip4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // ip1
         // 
         this.ip1.BackGroundColor = System.Drawing.SystemColors.Window;
         this.ip1.Cursor = System.Windows.Forms.Cursors.IBeam;
         this.ip1.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ip1.IntegerValue = 0;
         this.ip1.Location = new System.Drawing.Point( 236, 91 );
         this.ip1.MaxValue = ((long)(255));
         this.ip1.Metrocolor = System.Drawing.Color.Empty;
         this.ip1.MinValue = ((long)(0));
         this.ip1.Name = "ip1";
         this.ip1.NullString = "0";
         this.ip1.OverflowIndicatorToolTipText = null;
         this.ip1.Size = new System.Drawing.Size( 61, 25 );
         this.ip1.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
         this.ip1.TabIndex = 1;
         this.ip1.Text = "0";
         this.ip1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // label1
         // 
         this.label1.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.label1.Location = new System.Drawing.Point(474, 130);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(11, 24);
         this.label1.TabIndex = 15;
         this.label1.Text = ".";
         // 
         // label2
         // 
         this.label2.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.label2.Location = new System.Drawing.Point(389, 130);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(11, 24);
         this.label2.TabIndex = 13;
         this.label2.Text = ".";
         // 
         // label3
         // 
         this.label3.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.label3.Location = new System.Drawing.Point(303, 130);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(11, 24);
         this.label3.TabIndex = 11;
         this.label3.Text = ".";
         // 
         // msk2
         // 
         this.msk2.BackGroundColor = System.Drawing.SystemColors.Window;
         this.msk2.Cursor = System.Windows.Forms.Cursors.IBeam;
         this.msk2.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.msk2.IntegerValue = 0;
         this.msk2.Location = new System.Drawing.Point( 321, 129 );
         this.msk2.MaxValue = ((long)(255));
         this.msk2.Metrocolor = System.Drawing.Color.Empty;
         this.msk2.MinValue = ((long)(0));
         this.msk2.Name = "msk2";
         this.msk2.NullString = "0";
         this.msk2.OverflowIndicatorToolTipText = null;
         this.msk2.Size = new System.Drawing.Size( 61, 25 );
         this.msk2.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
         this.msk2.TabIndex = 6;
         this.msk2.Text = "0";
         this.msk2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // msk3
         // 
         this.msk3.BackGroundColor = System.Drawing.SystemColors.Window;
         this.msk3.Cursor = System.Windows.Forms.Cursors.IBeam;
         this.msk3.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.msk3.IntegerValue = 0;
         this.msk3.Location = new System.Drawing.Point( 406, 129 );
         this.msk3.MaxValue = ((long)(255));
         this.msk3.Metrocolor = System.Drawing.Color.Empty;
         this.msk3.MinValue = ((long)(0));
         this.msk3.Name = "msk3";
         this.msk3.NullString = "0";
         this.msk3.OverflowIndicatorToolTipText = null;
         this.msk3.Size = new System.Drawing.Size( 61, 25 );
         this.msk3.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
         this.msk3.TabIndex = 7;
         this.msk3.Text = "0";
         this.msk3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // msk4
         // 
         this.msk4.BackGroundColor = System.Drawing.SystemColors.Window;
         this.msk4.Cursor = System.Windows.Forms.Cursors.IBeam;
         this.msk4.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.msk4.IntegerValue = 0;
         this.msk4.Location = new System.Drawing.Point( 491, 129 );
         this.msk4.MaxValue = ((long)(255));
         this.msk4.Metrocolor = System.Drawing.Color.Empty;
         this.msk4.MinValue = ((long)(0));
         this.msk4.Name = "msk4";
         this.msk4.NullString = "0";
         this.msk4.OverflowIndicatorToolTipText = null;
         this.msk4.Size = new System.Drawing.Size( 61, 25 );
         this.msk4.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
         this.msk4.TabIndex = 8;
         this.msk4.Text = "0";
         this.msk4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // msk1
         // 
         this.msk1.BackGroundColor = System.Drawing.SystemColors.Window;
         this.msk1.Cursor = System.Windows.Forms.Cursors.IBeam;
         this.msk1.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.msk1.IntegerValue = 0;
         this.msk1.Location = new System.Drawing.Point( 236, 129 );
         this.msk1.MaxValue = ((long)(255));
         this.msk1.Metrocolor = System.Drawing.Color.Empty;
         this.msk1.MinValue = ((long)(0));
         this.msk1.Name = "msk1";
         this.msk1.NullString = "0";
         this.msk1.OverflowIndicatorToolTipText = null;
         this.msk1.Size = new System.Drawing.Size( 61, 25 );
         this.msk1.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
         this.msk1.TabIndex = 5;
         this.msk1.Text = "0";
         this.msk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // label4
         // 
         this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.69307F);
         this.label4.Location = new System.Drawing.Point(69, 97);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(100, 23);
         this.label4.TabIndex = 0;
         this.label4.Text = "$IP Address";
         // 
         // label5
         // 
         this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.69307F);
         this.label5.Location = new System.Drawing.Point(68, 131);
         this.label5.Name = "label5";
         this.label5.Size = new System.Drawing.Size(100, 23);
         this.label5.TabIndex = 9;
         this.label5.Text = "$IP Mask";
         // 
         // grpIPAddrMask
         // 
         this.grpIPAddrMask.Controls.Add( this.lblGateway );
         this.grpIPAddrMask.Controls.Add( this.label8 );
         this.grpIPAddrMask.Controls.Add( this.label9 );
         this.grpIPAddrMask.Controls.Add( this.gtWay1 );
         this.grpIPAddrMask.Controls.Add( this.label10 );
         this.grpIPAddrMask.Controls.Add( this.gtWay4 );
         this.grpIPAddrMask.Controls.Add( this.gtWay2 );
         this.grpIPAddrMask.Controls.Add( this.gtWay3 );
         this.grpIPAddrMask.Controls.Add( this.lblChannelData );
         this.grpIPAddrMask.Controls.Add( this.lblChannelName );
         this.grpIPAddrMask.Controls.Add( this.lblInstrumentTypeData );
         this.grpIPAddrMask.Controls.Add( this.lblInstrumentType );
         this.grpIPAddrMask.Controls.Add( this.label6 );
         this.grpIPAddrMask.Controls.Add( this.txtMessage );
         this.grpIPAddrMask.Controls.Add( this.btnSet );
         this.grpIPAddrMask.Controls.Add( this.btnGet );
         this.grpIPAddrMask.Controls.Add( this.ip4 );
         this.grpIPAddrMask.Controls.Add( this.lblDot1 );
         this.grpIPAddrMask.Controls.Add( this.lblDot2 );
         this.grpIPAddrMask.Controls.Add( this.lblDot3 );
         this.grpIPAddrMask.Controls.Add( this.label5 );
         this.grpIPAddrMask.Controls.Add( this.ip1 );
         this.grpIPAddrMask.Controls.Add( this.label4 );
         this.grpIPAddrMask.Controls.Add( this.ip3 );
         this.grpIPAddrMask.Controls.Add( this.label1 );
         this.grpIPAddrMask.Controls.Add( this.ip2 );
         this.grpIPAddrMask.Controls.Add( this.label2 );
         this.grpIPAddrMask.Controls.Add( this.msk1 );
         this.grpIPAddrMask.Controls.Add( this.label3 );
         this.grpIPAddrMask.Controls.Add( this.msk4 );
         this.grpIPAddrMask.Controls.Add( this.msk2 );
         this.grpIPAddrMask.Controls.Add( this.msk3 );
         this.grpIPAddrMask.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.grpIPAddrMask.Location = new System.Drawing.Point( 3, 3 );
         this.grpIPAddrMask.Name = "grpIPAddrMask";
         this.grpIPAddrMask.Size = new System.Drawing.Size( 871, 400 );
         this.grpIPAddrMask.TabIndex = 0;
         this.grpIPAddrMask.TabStop = false;
         this.grpIPAddrMask.Text = "$IP Address and Mask";
         // 
         // lblGateway
         // 
         this.lblGateway.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.69307F);
         this.lblGateway.Location = new System.Drawing.Point(68, 173);
         this.lblGateway.Name = "lblGateway";
         this.lblGateway.Size = new System.Drawing.Size(154, 27);
         this.lblGateway.TabIndex = 24;
         this.lblGateway.Text = "$Gateway Address";
         // 
         // label8
         // 
         this.label8.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.label8.Location = new System.Drawing.Point(474, 172);
         this.label8.Name = "label8";
         this.label8.Size = new System.Drawing.Size(11, 24);
         this.label8.TabIndex = 30;
         this.label8.Text = ".";
         // 
         // label9
         // 
         this.label9.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.label9.Location = new System.Drawing.Point(389, 172);
         this.label9.Name = "label9";
         this.label9.Size = new System.Drawing.Size(11, 24);
         this.label9.TabIndex = 28;
         this.label9.Text = ".";
         // 
         // gtWay1
         // 
         this.gtWay1.BackGroundColor = System.Drawing.SystemColors.Window;
         this.gtWay1.Cursor = System.Windows.Forms.Cursors.IBeam;
         this.gtWay1.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.gtWay1.IntegerValue = 0;
         this.gtWay1.Location = new System.Drawing.Point( 236, 171 );
         this.gtWay1.MaxValue = ((long)(255));
         this.gtWay1.Metrocolor = System.Drawing.Color.Empty;
         this.gtWay1.MinValue = ((long)(0));
         this.gtWay1.Name = "gtWay1";
         this.gtWay1.NullString = "0";
         this.gtWay1.OverflowIndicatorToolTipText = null;
         this.gtWay1.Size = new System.Drawing.Size( 61, 25 );
         this.gtWay1.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
         this.gtWay1.TabIndex = 9;
         this.gtWay1.Text = "0";
         this.gtWay1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // label10
         // 
         this.label10.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.label10.Location = new System.Drawing.Point(303, 172);
         this.label10.Name = "label10";
         this.label10.Size = new System.Drawing.Size(11, 24);
         this.label10.TabIndex = 26;
         this.label10.Text = ".";
         // 
         // gtWay4
         // 
         this.gtWay4.BackGroundColor = System.Drawing.SystemColors.Window;
         this.gtWay4.Cursor = System.Windows.Forms.Cursors.IBeam;
         this.gtWay4.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.gtWay4.IntegerValue = 0;
         this.gtWay4.Location = new System.Drawing.Point( 491, 171 );
         this.gtWay4.MaxValue = ((long)(255));
         this.gtWay4.Metrocolor = System.Drawing.Color.Empty;
         this.gtWay4.MinValue = ((long)(0));
         this.gtWay4.Name = "gtWay4";
         this.gtWay4.NullString = "0";
         this.gtWay4.OverflowIndicatorToolTipText = null;
         this.gtWay4.Size = new System.Drawing.Size( 61, 25 );
         this.gtWay4.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
         this.gtWay4.TabIndex = 12;
         this.gtWay4.Text = "0";
         this.gtWay4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // gtWay2
         // 
         this.gtWay2.BackGroundColor = System.Drawing.SystemColors.Window;
         this.gtWay2.Cursor = System.Windows.Forms.Cursors.IBeam;
         this.gtWay2.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.gtWay2.IntegerValue = 0;
         this.gtWay2.Location = new System.Drawing.Point( 321, 171 );
         this.gtWay2.MaxValue = ((long)(255));
         this.gtWay2.Metrocolor = System.Drawing.Color.Empty;
         this.gtWay2.MinValue = ((long)(0));
         this.gtWay2.Name = "gtWay2";
         this.gtWay2.NullString = "0";
         this.gtWay2.OverflowIndicatorToolTipText = null;
         this.gtWay2.Size = new System.Drawing.Size( 61, 25 );
         this.gtWay2.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
         this.gtWay2.TabIndex = 10;
         this.gtWay2.Text = "0";
         this.gtWay2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // gtWay3
         // 
         this.gtWay3.BackGroundColor = System.Drawing.SystemColors.Window;
         this.gtWay3.Cursor = System.Windows.Forms.Cursors.IBeam;
         this.gtWay3.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.gtWay3.IntegerValue = 0;
         this.gtWay3.Location = new System.Drawing.Point( 406, 171 );
         this.gtWay3.MaxValue = ((long)(255));
         this.gtWay3.Metrocolor = System.Drawing.Color.Empty;
         this.gtWay3.MinValue = ((long)(0));
         this.gtWay3.Name = "gtWay3";
         this.gtWay3.NullString = "0";
         this.gtWay3.OverflowIndicatorToolTipText = null;
         this.gtWay3.Size = new System.Drawing.Size( 61, 25 );
         this.gtWay3.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
         this.gtWay3.TabIndex = 11;
         this.gtWay3.Text = "0";
         this.gtWay3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // lblChannelData
         // 
         this.lblChannelData.AutoSize = true;
         this.lblChannelData.Font = new System.Drawing.Font("Tahoma", 10.69307F);
         this.lblChannelData.Location = new System.Drawing.Point(233, 57);
         this.lblChannelData.Name = "lblChannelData";
         this.lblChannelData.Size = new System.Drawing.Size(0, 18);
         this.lblChannelData.TabIndex = 23;
         // 
         // lblChannelName
         // 
         this.lblChannelName.AutoSize = true;
         this.lblChannelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.69307F);
         this.lblChannelName.Location = new System.Drawing.Point(68, 57);
         this.lblChannelName.Name = "lblChannelName";
         this.lblChannelName.Size = new System.Drawing.Size(74, 18);
         this.lblChannelName.TabIndex = 22;
         this.lblChannelName.Text = "$Channel:";
         // 
         // lblInstrumentTypeData
         // 
         this.lblInstrumentTypeData.AutoSize = true;
         this.lblInstrumentTypeData.Font = new System.Drawing.Font("Tahoma", 10.69307F);
         this.lblInstrumentTypeData.Location = new System.Drawing.Point(233, 26);
         this.lblInstrumentTypeData.Name = "lblInstrumentTypeData";
         this.lblInstrumentTypeData.Size = new System.Drawing.Size(0, 18);
         this.lblInstrumentTypeData.TabIndex = 21;
         // 
         // lblInstrumentType
         // 
         this.lblInstrumentType.AutoSize = true;
         this.lblInstrumentType.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.69307F);
         this.lblInstrumentType.Location = new System.Drawing.Point(68, 26);
         this.lblInstrumentType.Name = "lblInstrumentType";
         this.lblInstrumentType.Size = new System.Drawing.Size(125, 18);
         this.lblInstrumentType.TabIndex = 20;
         this.lblInstrumentType.Text = "$Instrument Type:";
         // 
         // label6
         // 
         this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.69307F);
         this.label6.Location = new System.Drawing.Point(69, 227);
         this.label6.Name = "label6";
         this.label6.Size = new System.Drawing.Size(472, 23);
         this.label6.TabIndex = 18;
         this.label6.Text = "$Instrument log";
         // 
         // txtMessage
         // 
         this.txtMessage.BackColor = System.Drawing.Color.AliceBlue;
         this.txtMessage.Location = new System.Drawing.Point(66, 253);
         this.txtMessage.Multiline = true;
         this.txtMessage.Name = "txtMessage";
         this.txtMessage.ReadOnly = true;
         this.txtMessage.Size = new System.Drawing.Size( 790, 130 );
         this.txtMessage.TabIndex = 19;
         // 
         // btnSet
         // 
         this.btnSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
         this.btnSet.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btnSet.ForeColor = System.Drawing.Color.DarkBlue;
         this.btnSet.Location = new System.Drawing.Point(740, 129);
         this.btnSet.Name = "btnSet";
         this.btnSet.Size = new System.Drawing.Size(116, 30);
         this.btnSet.TabIndex = 14;
         this.btnSet.Text = "$Set >>";
         this.btnSet.UseVisualStyleBackColor = true;
         // 
         // btnGet
         // 
         this.btnGet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
         this.btnGet.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btnGet.ForeColor = System.Drawing.Color.DarkBlue;
         this.btnGet.Location = new System.Drawing.Point(740, 91);
         this.btnGet.Name = "btnGet";
         this.btnGet.Size = new System.Drawing.Size(116, 30);
         this.btnGet.TabIndex = 13;
         this.btnGet.Text = "$<< Get";
         this.btnGet.UseVisualStyleBackColor = true;
         // 
         // btnFWUpgrade
         // 
         this.btnFWUpgrade.BackColor = System.Drawing.Color.FromArgb( ((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250))))) ;
         this.btnFWUpgrade.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btnFWUpgrade.ForeColor = System.Drawing.Color.DarkBlue;
         this.btnFWUpgrade.Location = new System.Drawing.Point(15, 30);
         this.btnFWUpgrade.Name = "btnFWUpgrade";
         this.btnFWUpgrade.Size = new System.Drawing.Size(177, 30);
         this.btnFWUpgrade.TabIndex = 15;
         this.btnFWUpgrade.Text = "$Firmware Upgrade ...";
         this.btnFWUpgrade.UseVisualStyleBackColor = true;
         // 
         // grpTools
         // 
         this.grpTools.Controls.Add( this.lblGpsUtcOffset );
         this.grpTools.Controls.Add( this.btnEmbeddedContentUpload );
         this.grpTools.Controls.Add( this.btnSatelliteStatus );
         this.grpTools.Controls.Add( this.txtBoxGpsUtcOffset );
         this.grpTools.Controls.Add( this.btnFPGAProg );
         this.grpTools.Controls.Add(this.btnKeySet);
         this.grpTools.Controls.Add(this.btnFWUpgrade);
         this.grpTools.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.grpTools.Location = new System.Drawing.Point(3, 409);
         this.grpTools.Name = "grpTools";
         this.grpTools.Size = new System.Drawing.Size(871, 127);
         this.grpTools.TabIndex = 1;
         this.grpTools.TabStop = false;
         this.grpTools.Text = "$F6 Tools";
         // 
         // btnEmbeddedContentUpload
         // 
         this.btnEmbeddedContentUpload.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
         this.btnEmbeddedContentUpload.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btnEmbeddedContentUpload.ForeColor = System.Drawing.Color.DarkBlue;
         this.btnEmbeddedContentUpload.Location = new System.Drawing.Point(208, 30);
         this.btnEmbeddedContentUpload.Name = "btnEmbeddedContentUpload";
         this.btnEmbeddedContentUpload.Size = new System.Drawing.Size(214, 30);
         this.btnEmbeddedContentUpload.TabIndex = 16;
         this.btnEmbeddedContentUpload.Text = "$Upload Mobile Control Panel";
         this.btnEmbeddedContentUpload.UseVisualStyleBackColor = true;
         // 
         // btnFPGAProg
         // 
         this.btnFPGAProg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
         this.btnFPGAProg.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btnFPGAProg.ForeColor = System.Drawing.Color.DarkBlue;
         this.btnFPGAProg.Location = new System.Drawing.Point(631, 30);
         this.btnFPGAProg.Name = "btnFPGAProg";
         this.btnFPGAProg.Size = new System.Drawing.Size(223, 30);
         this.btnFPGAProg.TabIndex = 18;
         this.btnFPGAProg.Text = "$FPGA Reprogramming Tool ...";
         this.btnFPGAProg.UseVisualStyleBackColor = true;
         // 
         // btnKeySet
         // 
         this.btnKeySet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
         this.btnKeySet.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btnKeySet.ForeColor = System.Drawing.Color.DarkBlue;
         this.btnKeySet.Location = new System.Drawing.Point(438, 30);
         this.btnKeySet.Name = "btnKeySet";
         this.btnKeySet.Size = new System.Drawing.Size(177, 30);
         this.btnKeySet.TabIndex = 17;
         this.btnKeySet.Text = "$Key Set Tool ...";
         this.btnKeySet.UseVisualStyleBackColor = true;
         // 
         // lblGpsUtcOffset
         // 
         this.lblGpsUtcOffset.AutoSize = true;
         this.lblGpsUtcOffset.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblGpsUtcOffset.Location = new System.Drawing.Point(12, 86);
         this.lblGpsUtcOffset.Name = "lblGpsUtcOffset";
         this.lblGpsUtcOffset.Size = new System.Drawing.Size(95, 13);
         this.lblGpsUtcOffset.TabIndex = 20;
         this.lblGpsUtcOffset.Text = "$GPS Utc Offset";
         // 
         // btnSatelliteStatus
         // 
         this.btnSatelliteStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
         this.btnSatelliteStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btnSatelliteStatus.ForeColor = System.Drawing.Color.DarkBlue;
         this.btnSatelliteStatus.Location = new System.Drawing.Point(208, 78);
         this.btnSatelliteStatus.Name = "btnSatelliteStatus";
         this.btnSatelliteStatus.Size = new System.Drawing.Size(214, 30);
         this.btnSatelliteStatus.TabIndex = 19;
         this.btnSatelliteStatus.Text = "$Get Satellite Timing Offset";
         this.btnSatelliteStatus.UseVisualStyleBackColor = true;
         // 
         // txtBoxGpsUtcOffset
         // 
         this.txtBoxGpsUtcOffset.BackColor = System.Drawing.Color.AliceBlue;
         this.txtBoxGpsUtcOffset.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.txtBoxGpsUtcOffset.Font = new System.Drawing.Font("Tahoma", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.txtBoxGpsUtcOffset.Location = new System.Drawing.Point(137, 81);
         this.txtBoxGpsUtcOffset.Name = "txtBoxGpsUtcOffset";
         this.txtBoxGpsUtcOffset.ReadOnly = true;
         this.txtBoxGpsUtcOffset.Size = new System.Drawing.Size(56, 18);
         this.txtBoxGpsUtcOffset.TabIndex = 1;
         // 
         // F6ToolsPanel
         // 
         this.BackColor = System.Drawing.Color.AliceBlue;
         this.Controls.Add( this.grpTools );
         this.Controls.Add( this.grpIPAddrMask );
         this.Name = "F6ToolsPanel";
         this.Size = new System.Drawing.Size(892, 565);
         ((System.ComponentModel.ISupportInitialize)(this.ip2)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.ip3)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.ip4)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.ip1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.msk2)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.msk3)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.msk4)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.msk1)).EndInit();
         this.grpIPAddrMask.ResumeLayout(false);
         this.grpIPAddrMask.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.gtWay1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.gtWay4)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.gtWay2)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.gtWay3)).EndInit();
         this.grpTools.ResumeLayout(false);
         this.grpTools.PerformLayout();
         this.ResumeLayout(false);
      }
		#endregion
		#endregion


        /// <summary>
        /// Sizes the panel to hug grpTools. With the designer values (Left 3, Width 871), the width
        /// is 874 + 3 = 877, leaving equal margins on both sides, and the height is 409 + 127 + 5 =
        /// 541.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Width = grpTools.Right + grpTools.Left;
            Height = grpTools.Bottom + 5;
        }


        private void InitializeComponentLiterals()
        {
            grpTools.Text = SR.F6ToolsPanel_Tools;
            btnFWUpgrade.Text = SR.F6ToolsPanel_FWUpgrade;
            btnKeySet.Text =SR.F6ToolsPanel_KeySet;
            btnGet.Text = SR.F6ToolsPanel_Get;
            btnSet.Text = SR.F6ToolsPanel_Set;
            label6.Text = SR.F6ToolsPanel_InstLog;
            grpIPAddrMask.Text = SR.F6ToolsPanel_IPAddr_Mask;
            label5.Text = SR.F6ToolsPanel_IPMask;
            label4.Text = SR.F6ToolsPanel_IPAddress;
            btnEmbeddedContentUpload.Text = SR.F6ToolsPanel_EmbeddedContentUpload;
        }


        /// <summary>
        /// Sends the address, mask and gateway typed into the three rows of boxes. Only an all-zero
        /// address is refused; the mask and gateway are sent as entered. SetIP returning false is
        /// shown as "no instrument", any exception shows its message, and the cursor is reset on
        /// every path.
        /// </summary>
        void btnSet_Click(object sender,EventArgs e)
        {
            F6Dispatcher oDispatcher = F6Dispatcher;
            string sIP = MakeIP(ip1,ip2,ip3,ip4).ToString();
            string sMask = MakeIP(msk1,msk2,msk3,msk4).ToString();
            string sGateway = MakeIP(gtWay1,gtWay2,gtWay3,gtWay4).ToString();

            if( sIP == "0.0.0.0" )
            {
                txtMessage.Text =  SR.SpecifyAnIPAddress;
                txtMessage.Refresh();
            }
            else
            {
                Cursor = Cursors.WaitCursor;

                try
                {
                    txtMessage.Text =  SR.IPWorking;
                    // Forces the "working" text to paint before SetIP runs synchronously and holds
                    // the UI thread.
                    txtMessage.Refresh();
                    string sMessage;

                    if (oDispatcher.SetIP(sIP, sMask, sGateway))
                        sMessage = SR.IPSetMsg;
                    else
                        sMessage = SR.F6ToolsPanel_NoInstrument;

                    txtMessage.Text = sMessage;

                }
                catch( Exception ex )
                {
                    txtMessage.Text = ex.Message;
                }
            }
            Cursor = Cursors.Default;
        }


        /// <summary>
        /// GetIP fills the three strings by reference. A null address or mask means the instrument
        /// could not be reached, and the boxes are then left as they were.
        /// </summary>
        void btnGet_Click(object sender,EventArgs e)
        {
            F6Dispatcher oDispatcher = F6Dispatcher;
            string sIP = null;
            string sMask = null;
            string sGateway = null;

            Cursor = Cursors.WaitCursor;

            try
            {
                txtMessage.Text = SR.IPWorking;
                txtMessage.Refresh();
                string sMessage;

                oDispatcher.GetIP(ref sIP,ref sMask, ref sGateway);

                sMessage = SR.IPGetMsg;

                if (sIP != null && sMask != null)
                {
                    // Parsing sits inside the try, so a string that won't parse ends in the catch
                    // and its exception message is shown in txtMessage.
                    FillIP(IPAddress.Parse(sIP), ip1, ip2, ip3, ip4);
                    FillIP(IPAddress.Parse(sMask), msk1, msk2, msk3, msk4);
                    FillIP(IPAddress.Parse(sGateway), gtWay1, gtWay2, gtWay3, gtWay4);
                }
                else
                    sMessage = SR.F6ToolsPanel_NoInstrument;

                txtMessage.Text = sMessage;
            }
            catch( Exception ex )
            {
                txtMessage.Text = ex.Message;
            }
            Cursor = Cursors.Default;
        }


        /// <summary>
        /// lblChannelData is filled by InstrumentPanelSelectedInstrument, so an empty label means
        /// no channel was chosen. The channel is opened for the whole modal dialog and closed after
        /// it returns. A null channel returns silently.
        /// </summary>
        void btnFWUpg_Click(object sender,EventArgs e)
        {
            if (string.IsNullOrEmpty(lblChannelData.Text))
            {
                MessageBox.Show(SR.F6ToolsPanel_NoChannelSpecified);
                return;
            }
            FChannel channel = F6Dispatcher.InstrumentPanel?.GetInstrumentChannel();
            if (channel == null)
                return;            
            channel.Open();

            Cursor = Cursors.WaitCursor;
            FirmwareUpdateDialog f = new FirmwareUpdateDialog(F6Dispatcher,channel);
            f.ShowDialog(TopLevelControl);
            channel.Close();

            Cursor = Cursors.Default;
        }


        /// <summary>
        /// If GetF6Instrument fails, it has already written the no-instrument message, so only the
        /// cursor is reset. The dialog is disposed before StopInstrument runs. The reboot notice
        /// appears only when the dialog reports a change.
        /// </summary>
        void btnKeySet_Click(object oSender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            FInstrument6000 oInstrument = GetF6Instrument();
            bool changed = false;

            if (oInstrument != null)
            {
                using (F6KeySetDialog KeySetDialog = new F6KeySetDialog(oInstrument, F6DescriptorBase.SessionF6Preferences, F6Dispatcher))
                {
                    KeySetDialog.ShowDialog(this.TopLevelControl);
                    changed = KeySetDialog.Changed;
                }
                F6Dispatcher.StopInstrument();
            }

            if (changed)
                MessageBox.Show(TopLevelControl, SR.F6ToolsPanel_Reboot, CysaRo.LocalizedStrings.SR.Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            Cursor = Cursors.Default;
        }


        void btnFPGAProg_Click(object oSender, EventArgs e)
        {
            // Used here only as a check that an instrument can be initialized; the FPGA form is
            // built without any instrument reference.
            if (GetF6Instrument() == null)
                return;

            Cursor = Cursors.WaitCursor;
            try {
                FPGAProgrammerForm FPGAForm = new FPGAProgrammerForm();
                FPGAForm.ShowDialog(TopLevelControl);
            }
            catch (Exception ex) {
                // Shows the full exception text, including the stack trace, not just the message.
                MessageBox.Show(ex.ToString());
            }

            F6Dispatcher.StopInstrument();

            Cursor = Cursors.Default;
        }


        /// <summary>
        /// Lets the user pick a file and writes it to flash at a fixed base address. The firmware
        /// support flag is tested before LoadFlash, so an instrument that can't take the upload is
        /// never erased. StopInstrument runs whether or not a file was chosen.
        /// </summary>
        void btnMcpUpgrade_Click(object oSender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            FInstrument6000 oInstrument = GetF6Instrument();

            if (oInstrument != null)
            {
                using (OpenFileDialog oFileDialog = new OpenFileDialog()) 
                {
                    oFileDialog.Filter = SR.F6ToolsPanel_McpFilter;
                    oFileDialog.AddExtension = true;
                    oFileDialog.RestoreDirectory = true;

                    if (DialogResult.OK == oFileDialog.ShowDialog(this))
                    {
                        Cursor = Cursors.WaitCursor;

                        string sMessage;

                        if (!oInstrument.SupportsEmbeddedControlPanelUpload)
                            sMessage = SR.F6ToolsPanel_EmbeddedUploadFW;
                        else if (!LoadFlash(oFileDialog.FileName, 0xffb00000))
                            sMessage = SR.F6ToolsPanel_EmbeddedUploadFailed;
                        else
                            sMessage = SR.F6ToolsPanel_EmbeddedUploadComplete;

                        txtMessage.Text = sMessage;
                    }
                }
                F6Dispatcher.StopInstrument();
            }
            
            Cursor = Cursors.Default;
        }


        /// <summary>
        /// Runs a GPS UTC mode query on the instrument's channel and shows the offset followed by
        /// the localized seconds symbol; an offset of 5 would appear as "5" and then that symbol.
        /// </summary>
        void btnSatelliteStatus_Click(object oSender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            FInstrument6000 oInstrument = GetF6Instrument();
            if (oInstrument != null)
            {
                GpsGetUtcMode oGetUtcMode = new GpsGetUtcMode();
                oGetUtcMode.Execute(oInstrument.Channel);
                string displayValue = String.Format("{0}{1}", oGetUtcMode.UtcOffset.ToString(), CysaRo.LocalizedStrings.SR.EDisplayUnitsTime_Seconds_SYMBOL);
                txtBoxGpsUtcOffset.Text = displayValue;
            }
            Cursor = Cursors.Default;
        }


        /// <summary>
        /// Runs each time the panel is shown, so the labels, button states and gateway boxes follow
        /// whichever instrument is currently selected.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();
            InstrumentPanelSelectedInstrument();
            InitializeGateway();
        }


        /// <summary>
        /// Returns false for a missing file or for any exception; the exception itself is
        /// discarded, so callers only learn that the upload failed. On success the instrument has
        /// been rebooted and has answered again.
        /// </summary>
        bool LoadFlash( string sFile,uint iBaseAddress )
        {
            try
            {
                if (System.IO.File.Exists(sFile) == false)
                    return false;

                System.IO.FileInfo oInfo = new System.IO.FileInfo(sFile);
                // Size of each write. For a 2500-byte file, the erase covers 2500 bytes from the
                // base, the writes go to base+0 (1000 bytes), base+1000 (1000) and base+2000
                // (500), and finalize is given a length of 2500.
                const int iTransferSize = 1000;
                uint iTransferLength = (uint)oInfo.Length;

                using (System.IO.FileStream oStream = System.IO.File.OpenRead( sFile ) )
                {
                    FlashLoader oFlashLoader = new FlashLoader();
                    // Assumes the dispatcher's instrument is an FInstrument6000; the caller has
                    // already obtained it through GetF6Instrument.
                    FChannel oChannel = ((FInstrument6000)F6Dispatcher.Instrument).Channel;
                    byte[] aData = new byte[iTransferSize];
                    int iAddress = 0;

                    txtMessage.Text = SR.F6ToolsPanel_EmbeddedUploadMessage;
                    txtMessage.Refresh();

                    // Have the flash loader erase the entire flash area
                    oFlashLoader.BaseAddress = iBaseAddress;
                    oFlashLoader.FlashAction = EFlashAction.eFLASH_ACTION_ERASE;
                    oFlashLoader.Length = iTransferLength;
                    // The whole target range is erased before any chunk is written.
                    oFlashLoader.Execute(oChannel);

                    // Now write the flash sections
                    while (true)
                    {
                        int iRead = oStream.Read(aData, 0, iTransferSize);
                        if (iRead == 0)
                            break;

                        oFlashLoader.BaseAddress = iBaseAddress + (uint) iAddress;
                        oFlashLoader.FlashAction = EFlashAction.eFLASH_ACTION_WRITE;
                        oFlashLoader.Length = (uint)iRead;
                        // The full 1000-byte buffer is always passed; Length says how many leading
                        // bytes are valid. On a short last chunk, the bytes past iRead are left
                        // over from the previous read.
                        oFlashLoader.Data = aData;
                        oFlashLoader.Execute(oChannel);
                        iAddress += iRead;

                        // Progress text: bytes written so far against the file length.
                        txtMessage.Text = SR.F6ToolsPanel_EmbeddedUploadProgress(iAddress, (int)iTransferLength);
                        txtMessage.Refresh();
                    }

                    // Have the flash loader finalize and calc the flash checksum
                    oFlashLoader.BaseAddress = iBaseAddress;
                    oFlashLoader.FlashAction = EFlashAction.eFLASH_ACTION_FINALIZE;
                    oFlashLoader.Length = iTransferLength;
                    // Finalize sends no payload, only the base address and the total length.
                    oFlashLoader.Data = new byte[0];
                    oFlashLoader.Execute(oChannel);

                    // Reboot the instrument and wait for it to respond
                    txtMessage.Text = SR.F6ToolsPanel_EmbeddedUploadRebooting;
                    txtMessage.Refresh();
                    FInstrument6000.RebootInstrument(oChannel);
                    // Blocks the UI thread until the rebooted instrument responds on the same
                    // channel.
                    FInstrument6000.WaitForInstrumentToRespond(oChannel);
				}
                return true;

            }
            catch (Exception )
            {
            }
            return false;
        }


        /// <summary>
        /// Initializes the instrument through the dispatcher each time it is called. On failure it
        /// writes the no-instrument message and returns null, so callers only need a null check.
        /// </summary>
        FInstrument6000 GetF6Instrument()
		{
			if (F6Dispatcher.InitializeInstrument(false, false, false, false))
				return (FInstrument6000)F6Dispatcher.Instrument;
			txtMessage.Text = SR.F6ToolsPanel_NoInstrument;
			return null;
		}


        /// <summary>
        /// The channel label shows the COM port for a serial connection and the IP address string
        /// otherwise; firmware upgrade depends on this label being non-empty. A selected slave
        /// disables the key set and upload buttons. With no instrument panel, the type label
        /// becomes empty and the other controls keep their current state.
        /// </summary>
        public void InstrumentPanelSelectedInstrument()
        {
            lblInstrumentTypeData.Text = GetInstrumentString();
            F6InstrumentPanel oInstrumentPanel = this.F6Dispatcher.InstrumentPanel;
            if (oInstrumentPanel != null)
            {
                lblChannelData.Text = oInstrumentPanel.IsSerialSelected ? oInstrumentPanel.ComPort : oInstrumentPanel.IPAddressString;

                if (oInstrumentPanel.IsSlaveSelected)
                {
                    btnKeySet.Enabled = false;
                    btnEmbeddedContentUpload.Enabled = false;
                }
                else
                {
                    btnKeySet.Enabled = true;
                    btnEmbeddedContentUpload.Enabled = true;
                }
            }
        }



        /// <summary>
        /// The checks run in order: an F2 selection wins over a slave selection, and anything else
        /// is reported as an F6x type. Returns an empty string when there is no instrument panel.
        /// </summary>
        private string GetInstrumentString()
        {
            string s = string.Empty;
            F6InstrumentPanel oInstrumentPanel = this.F6Dispatcher.InstrumentPanel;

            if (oInstrumentPanel != null)
            {
                if (oInstrumentPanel.IsF2InstrumentSelected)
                    s = SR.F6InstrToolPanel_InstTypeF2K;
                else if (oInstrumentPanel.IsSlaveSelected)
                    s = SR.F6InstrToolPanel_InstTypeF63X0;
                else
                    s = SR.F6InstrToolPanel_InstTypeF6x;
            }
            return s;
        }


        private void InitializeLiterals()
        {
            lblInstrumentType.Text = SR.F6ToolsPanel_InstrumentType;
            lblChannelName.Text = SR.F6ToolsPanel_ChannelName;
            lblGateway.Text = SR.F6ToolsPanel_GatewayAddress;
            btnFPGAProg.Text = SR.F6ToolsPanel_FPGAReprogrammingTool;
            lblGpsUtcOffset.Text = SR.F6ToolsPanel_GpsUtcOffset;
            btnSatelliteStatus.Text = SR.F6ToolsPanel_btnSatelliteStatus;
        }


        /// <summary>
        /// Disables the gateway boxes first, so they stay disabled when the instrument is
        /// unverified or not an FInstrument6000. They are enabled only when the instrument reports
        /// a gateway.
        /// </summary>
        private void InitializeGateway()
        {
            EnableDisableGateway(false);
            if (!F6Dispatcher.HasVerifiedInstrument || !(F6Dispatcher.Instrument is FInstrument6000))
                return;
            FInstrument6000 oInstrument = (FInstrument6000)F6Dispatcher.Instrument;
            EnableDisableGateway(oInstrument.IsGatewayAvailable());
        }


        private void EnableDisableGateway(bool bEnable)
        {
            gtWay1.Enabled  = bEnable;
            gtWay2.Enabled  = bEnable;
            gtWay3.Enabled  = bEnable;
            gtWay4.Enabled  = bEnable;
        }


        /// <summary>
        /// Process.Exited is raised on a thread other than the UI thread, so the handler calls
        /// itself again through Invoke before it touches the main form.
        /// </summary>
        void externalProgram_Finished(object oSender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new externalProgram_FinishedDelegate(externalProgram_Finished), new object[] { oSender, e });
                return;
            }

            // This event orginates from a thread so modify control data only on the main thread.
            F6Dispatcher.MainForm.Enabled = true;
        }


        /// <summary>
        /// Has the same signature as externalProgram_Finished so that method can be passed to
        /// Invoke.
        /// </summary>
        private delegate void externalProgram_FinishedDelegate(object oSender, EventArgs e);


        /// <summary>
        /// EnableRaisingEvents must be true for Exited, and so oExitHandler, to fire.
        /// UseShellExecute must be false for standard output to be redirected.
        /// </summary>
        private static void RunExternalProgram(string sExternalProgram, EventHandler oExitHandler)
        {
            Process oProcess = new Process
            {
                EnableRaisingEvents = true,
                StartInfo =
                {
                    FileName = sExternalProgram,
                    WindowStyle = ProcessWindowStyle.Normal,
                    UseShellExecute = false,
                    CreateNoWindow = false,
                    RedirectStandardOutput = true
                }
            };
            oProcess.Exited += oExitHandler;

            oProcess.Start();
        }


        #region Private Data

        // These are the user's control variables.
        private Label lblUser2;
        private Label lblDot3;
        private Label lblDot2;
        private Label lblDot1;
        /// <summary>
        /// The ip1–ip3 and msk and gtWay boxes accept 0–255; ip4 is limited to 0–254 in the
        /// designer.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.IntegerTextBox ip2;
        private Syncfusion.Windows.Forms.Tools.IntegerTextBox ip3;
        private Syncfusion.Windows.Forms.Tools.IntegerTextBox ip4;
        private Syncfusion.Windows.Forms.Tools.IntegerTextBox ip1;

        private Label label1;
        private Label label2;
        private Label label3;

        private Syncfusion.Windows.Forms.Tools.IntegerTextBox msk2;
        private Syncfusion.Windows.Forms.Tools.IntegerTextBox msk3;
        private Syncfusion.Windows.Forms.Tools.IntegerTextBox msk4;
        private Syncfusion.Windows.Forms.Tools.IntegerTextBox msk1;

        private Label label4;
        private Label label5;
        private GroupBox grpIPAddrMask;
        private HintPanelButton btnFWUpgrade;
        private HintPanelButton btnSet;
        private HintPanelButton btnGet;

        private GroupBox grpTools;
        private Label label6;
        /// <summary>
        /// Shared status area; every handler writes its progress or result here instead of using a
        /// dialog.
        /// </summary>
        private TextBox txtMessage;
        private HintPanelButton btnKeySet;
        private Label lblChannelName;
        private Label lblInstrumentTypeData;
        private Label lblInstrumentType;
        private Label lblChannelData;
        private HintPanelButton btnFPGAProg;
        private Label lblGateway;
        private Label label8;
        private Label label9;
        private Syncfusion.Windows.Forms.Tools.IntegerTextBox gtWay1;
        private Label label10;
        private Syncfusion.Windows.Forms.Tools.IntegerTextBox gtWay4;
        private Syncfusion.Windows.Forms.Tools.IntegerTextBox gtWay2;
        private Syncfusion.Windows.Forms.Tools.IntegerTextBox gtWay3;
        private HintPanelButton btnEmbeddedContentUpload;
        private TextBox txtBoxGpsUtcOffset;
        private HintPanelButton btnSatelliteStatus;
        private Label lblGpsUtcOffset;
        /// <summary>
        /// Designer container that owns the HintPanelButtons; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion Private Data
    }
}
