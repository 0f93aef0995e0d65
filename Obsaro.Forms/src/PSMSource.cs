/*
 * Shows a dialog for editing the source sequence impedances held by a shared PSMDataObject, in a
 * three-row, five-column spreadsheet where each row is one source with a positive-sequence pair
 * and a zero-sequence pair. The constructor localises the labels and fills in default numbers. On
 * Load, ReadPSMDataSource sets the coordinate radio buttons, copies the stored list into the rows
 * and hides rows whose name does not end in the Source value. Toggling Polar or Cartesian converts
 * every row in place through Conversion and relabels the header. LeaveCell checks each edit and
 * restores oldValueDouble, captured when edit mode starts; OK or Escape writes the sheet back
 * through WritePSMDataSource before closing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Obsaro.FControl.PowerSystemModelControls;
using Obsaro.Data.PowerSystemModelData;

using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;

namespace Obsaro.Forms
{
	/// <summary>
	/// Summary description for PSMSource.
	/// </summary>
	public class PSMSource : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared data object that is read on Load and receives a newly built list on OK or Escape;
		/// the constructor sets it, and DataObject can swap it before Load.
		/// </summary>
		private PSMDataObject _psmDataObject;

        /// <summary>
        /// Compared with the last character of each stored impedance name; if it is never set, no
        /// name equals it, so every loaded row is hidden.
        /// </summary>
        private string sourceName;

        private FpSpread fpsSource;

        private SheetView fpsSource_Sheet1;

        private GroupBox grpCoOrdinate;

        private RadioButton optPolar;

        private RadioButton optCartesian;

		private System.ComponentModel.Container components;

        private Obsaro.FControl.PowerSystemModelControls.Conversion conversion;

		/// <summary>
		/// Scratch outputs filled by ref from Conversion.CartesianToPolar and shared across rows;
		/// only their values right after each call matter.
		/// </summary>
		private double magnitude;

		private double angle;

		/// <summary>
		/// Scratch outputs filled by ref from Conversion.PolarToCartesian, one pair at a time.
		/// </summary>
		private double resistance;

        private Button btnSourceOK;
        
        private Button btnCancel;

		private double reactance;

		private ResourceClass resClass;

		/// <summary>
		/// Cell value captured when edit mode starts; LeaveCell writes it back when an edit is
		/// rejected. Empty text leaves the previous capture in place.
		/// </summary>
		private double oldValueDouble;

        private Validation validator;

        /// <summary>
        /// Shared cell types: numThree shows three decimals and is used for every column in
        /// Cartesian mode and for magnitudes in Polar mode; numTwo shows two decimals for polar
        /// angles.
        /// </summary>
        private NumberCellType numThree = new NumberCellType();
        private NumberCellType numTwo   = new NumberCellType();

		/// <summary>
		/// The order matters here: InitializeComponent creates the sheet before UpdateUI writes
		/// localised text into it, and resClass must exist before UpdateUI runs. Defaults go into
		/// all three rows; rows covered by the stored list are overwritten on Load, and the others
		/// keep these numbers.
		/// </summary>
		public PSMSource(string selectedLanguage, string xmlDbPath)
		{
			//
			// Required for Win32 Form Designer support
			//
			InitializeComponent();

			resClass = new ResourceClass( selectedLanguage );
			UpdateUI();

            // Set the decimalplaces
            numThree.DecimalPlaces = 3;
            numTwo.DecimalPlaces = 2;

			conversion = new Conversion();

            validator = new Validation();

            // Later reads and writes all go through this instance unless DataObject replaces it.
            _psmDataObject = PSMDataObject.GetInstance(0, xmlDbPath);

            SetDefaultValueToSpread(fpsSource_Sheet1);
		}

		/// <summary>
		/// A replacement made after Load does not change the sheet, but the next write overwrites
		/// that object's coordinate and list from the sheet, using its list count.
		/// </summary>
		public PSMDataObject DataObject 
		{
			get 
			{
				return _psmDataObject;
			}
			set 
			{
				_psmDataObject = value;
			}

		}

		/// <summary>
		/// Matched as a single character against stored names, so a value such as "2" shows only
		/// the row whose name ends in "2"; a longer value never matches.
		/// </summary>
		public String Source
		{
			set
			{
				sourceName = value;
			}
			get
			{
				return sourceName ;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only when disposing is true; the base class then
			// releases the window.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Designer layout: three source rows sit under a two-row header in which Positive and Zero
		/// Sequence each span two columns, and column 0 holds locked labels. Polar starts checked.
		/// The spread's KeyPress, EditModeOn and LeaveCell events and each button's Click and
		/// KeyPress events are wired here.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PSMSource));
            this.fpsSource = new FarPoint.Win.Spread.FpSpread();
            this.fpsSource_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.grpCoOrdinate = new System.Windows.Forms.GroupBox();
            this.optPolar = new System.Windows.Forms.RadioButton();
            this.optCartesian = new System.Windows.Forms.RadioButton();
            this.btnSourceOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSource_Sheet1)).BeginInit();
            this.grpCoOrdinate.SuspendLayout();
            this.SuspendLayout();
            // 
            // fpsSource
            // 
            this.fpsSource.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.Never;
            this.fpsSource.Location = new System.Drawing.Point(0, 0);
            this.fpsSource.Name = "fpsSource";
            this.fpsSource.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpsSource_Sheet1});
            this.fpsSource.Size = new System.Drawing.Size(384, 120);
            this.fpsSource.TabIndex = 3;
            this.fpsSource.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.Never;
            this.fpsSource.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fpsSource_KeyPress);
            this.fpsSource.EditModeOn += new System.EventHandler(this.fpsSource_EditModeOn);
            this.fpsSource.LeaveCell += new FarPoint.Win.Spread.LeaveCellEventHandler(this.fpsSource_LeaveCell);
            // 
            // fpsSource_Sheet1
            // 
            this.fpsSource_Sheet1.Reset();
            this.fpsSource_Sheet1.ColumnCount = 5;
            this.fpsSource_Sheet1.ColumnHeader.RowCount = 2;
            this.fpsSource_Sheet1.RowCount = 3;
            this.fpsSource_Sheet1.RowHeader.ColumnCount = 0;
            this.fpsSource_Sheet1.Cells.Get(0, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSource_Sheet1.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Left;
            this.fpsSource_Sheet1.Cells.Get(0, 0).Locked = true;
            this.fpsSource_Sheet1.Cells.Get(0, 0).ParseFormatString = "G";
            this.fpsSource_Sheet1.Cells.Get(0, 0).Text = "Source 1";
            this.fpsSource_Sheet1.Cells.Get(0, 0).VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
            this.fpsSource_Sheet1.Cells.Get(1, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSource_Sheet1.Cells.Get(1, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Left;
            this.fpsSource_Sheet1.Cells.Get(1, 0).ParseFormatString = "G";
            this.fpsSource_Sheet1.Cells.Get(1, 0).Text = "Source 2";
            this.fpsSource_Sheet1.Cells.Get(1, 0).VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
            this.fpsSource_Sheet1.Cells.Get(2, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSource_Sheet1.Cells.Get(2, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Left;
            this.fpsSource_Sheet1.Cells.Get(2, 0).ParseFormatString = "G";
            this.fpsSource_Sheet1.Cells.Get(2, 0).Text = "Source 3";
            this.fpsSource_Sheet1.Cells.Get(2, 0).VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
            this.fpsSource_Sheet1.ColumnHeader.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSource_Sheet1.ColumnHeader.Cells.Get(0, 0).RowSpan = 2;
            this.fpsSource_Sheet1.ColumnHeader.Cells.Get(0, 0).Text = "Impedance";
            this.fpsSource_Sheet1.ColumnHeader.Cells.Get(0, 0).VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
            this.fpsSource_Sheet1.ColumnHeader.Cells.Get(0, 1).ColumnSpan = 2;
            this.fpsSource_Sheet1.ColumnHeader.Cells.Get(0, 1).Text = "Positive Sequence";
            this.fpsSource_Sheet1.ColumnHeader.Cells.Get(0, 3).ColumnSpan = 2;
            this.fpsSource_Sheet1.ColumnHeader.Cells.Get(0, 3).Text = "Zero Sequence";
            this.fpsSource_Sheet1.ColumnHeader.Cells.Get(1, 1).Text = "Magnitude";
            this.fpsSource_Sheet1.ColumnHeader.Cells.Get(1, 2).Text = "Angle";
            this.fpsSource_Sheet1.ColumnHeader.Cells.Get(1, 3).Text = "Magnitude";
            this.fpsSource_Sheet1.ColumnHeader.Cells.Get(1, 4).Text = "Angle";
            this.fpsSource_Sheet1.ColumnHeader.Rows.Get(0).Height = 22F;
            this.fpsSource_Sheet1.ColumnHeader.Rows.Get(1).Height = 23F;
            this.fpsSource_Sheet1.Columns.Default.Width = 100F;
            this.fpsSource_Sheet1.Columns.Get(0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Left;
            this.fpsSource_Sheet1.Columns.Get(0).Locked = true;
            this.fpsSource_Sheet1.Columns.Get(0).Width = 65F;
            this.fpsSource_Sheet1.Columns.Get(1).Label = "Magnitude";
            this.fpsSource_Sheet1.Columns.Get(1).Width = 76F;
            this.fpsSource_Sheet1.Columns.Get(2).Label = "Angle";
            this.fpsSource_Sheet1.Columns.Get(2).Width = 75F;
            this.fpsSource_Sheet1.Columns.Get(3).Label = "Magnitude";
            this.fpsSource_Sheet1.Columns.Get(3).Width = 81F;
            this.fpsSource_Sheet1.Columns.Get(4).Label = "Angle";
            this.fpsSource_Sheet1.Columns.Get(4).Width = 81F;
            this.fpsSource_Sheet1.RowHeader.Columns.Default.Resizable = true;
            this.fpsSource_Sheet1.Rows.Default.Height = 25F;
            this.fpsSource_Sheet1.Rows.Get(0).Height = 22F;
            this.fpsSource_Sheet1.Rows.Get(1).Height = 22F;
            this.fpsSource_Sheet1.Rows.Get(2).Height = 22F;
            this.fpsSource_Sheet1.SheetName = "Sheet1";
            // 
            // grpCoOrdinate
            // 
            this.grpCoOrdinate.Controls.Add(this.optPolar);
            this.grpCoOrdinate.Controls.Add(this.optCartesian);
            this.grpCoOrdinate.Location = new System.Drawing.Point(392, 0);
            this.grpCoOrdinate.Name = "grpCoOrdinate";
            this.grpCoOrdinate.Size = new System.Drawing.Size(88, 64);
            this.grpCoOrdinate.TabIndex = 2;
            this.grpCoOrdinate.TabStop = false;
            this.grpCoOrdinate.Text = "Coordinate";
            // 
            // optPolar
            // 
            this.optPolar.Checked = true;
            this.optPolar.Location = new System.Drawing.Point(8, 40);
            this.optPolar.Name = "optPolar";
            this.optPolar.Size = new System.Drawing.Size(72, 16);
            this.optPolar.TabIndex = 4;
            this.optPolar.TabStop = true;
            this.optPolar.Text = "Polar";
            this.optPolar.CheckedChanged += new System.EventHandler(this.optPolar_CheckedChanged);
            this.optPolar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.optPolar_KeyPress);
            // 
            // optCartesian
            // 
            this.optCartesian.Location = new System.Drawing.Point(8, 16);
            this.optCartesian.Name = "optCartesian";
            this.optCartesian.Size = new System.Drawing.Size(72, 16);
            this.optCartesian.TabIndex = 3;
            this.optCartesian.Text = "Cartesian";
            this.optCartesian.CheckedChanged += new System.EventHandler(this.optCartesian_CheckedChanged);
            this.optCartesian.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.optCartesian_KeyPress);
            // 
            // btnSourceOK
            // 
            this.btnSourceOK.Location = new System.Drawing.Point(152, 136);
            this.btnSourceOK.Name = "btnSourceOK";
            this.btnSourceOK.Size = new System.Drawing.Size(80, 24);
            this.btnSourceOK.TabIndex = 0;
            this.btnSourceOK.Text = "&OK";
            this.btnSourceOK.Click += new System.EventHandler(this.btnSourceOK_Click);
            this.btnSourceOK.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.btnSourceOK_KeyPress);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(248, 136);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.btnCancel_KeyPress);
            // 
            // PSMSource
            // 
            this.AcceptButton = this.btnSourceOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(496, 173);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpCoOrdinate);
            this.Controls.Add(this.fpsSource);
            this.Controls.Add(this.btnSourceOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PSMSource";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Source Impedance";
            this.Load += new System.EventHandler(this.PSMSource_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PSMSource_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.fpsSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSource_Sheet1)).EndInit();
            this.grpCoOrdinate.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        
        #region - Control Events -

        /// <summary>
        /// Runs after the constructor, so the sheet still holds defaults when ReadPSMDataSource
        /// overwrites them; focus then starts on OK.
        /// </summary>
        private void PSMSource_Load(object sender, System.EventArgs e)
        {
            // Disable Keyboard Select next Active element T
            disableSpreadProcessTab( fpsSource );

            ReadPSMDataSource();

            btnSourceOK.Focus();
        }

        /// <summary>
        /// CheckedChanged fires on both checking and unchecking, hence the guard. Each row's two
        /// pairs are read as magnitude and angle and replaced in place by the PolarToCartesian
        /// results, and the headers switch to resistance and reactance.
        /// </summary>
        private void optCartesian_CheckedChanged(object sender, System.EventArgs e)
        {
            if (optCartesian.Checked == true)
            {
                SetSpreadLabel(fpsSource_Sheet1,
                    resClass.m_ResourceManager.GetString("Resistance"), 
                    resClass.m_ResourceManager.GetString("Reactance") );
                                
                // Every row is converted, hidden ones included, so their values stay in the same
                // form as the selected radio button.
                for(int sourceIndex = 0;sourceIndex < fpsSource_Sheet1.RowCount;sourceIndex++)
                {
                    // Cell types are set before the results are written, so the three-decimal
                    // format applies to the new values.
                    SetCellTypes(Coordinate.CARTESIAN, sourceIndex );

                    conversion.PolarToCartesian(Convert.ToDouble(fpsSource_Sheet1.Cells[sourceIndex,1].Value), 
                        Convert.ToDouble(fpsSource_Sheet1.Cells[sourceIndex,2].Value),ref resistance, ref reactance); 

                    fpsSource_Sheet1.Cells[sourceIndex,1].Value = resistance;
                    fpsSource_Sheet1.Cells[sourceIndex,2].Value = reactance;

                    // reinitialised to zero before polar to cartesian conversion
                    resistance = 0.0;
                    reactance = 0.0;

                    conversion.PolarToCartesian(Convert.ToDouble(fpsSource_Sheet1.Cells[sourceIndex,3].Value),
                        Convert.ToDouble(fpsSource_Sheet1.Cells[sourceIndex,4].Value), ref resistance, ref reactance); 

                    fpsSource_Sheet1.Cells[sourceIndex,3].Value = resistance;
                    fpsSource_Sheet1.Cells[sourceIndex,4].Value = reactance;
                }
            }
        }

        /// <summary>
        /// Mirror of the Cartesian handler: each pair is read as resistance and reactance, replaced
        /// by CartesianToPolar's magnitude and angle, and the angle columns switch to two decimals.
        /// Checking optCartesian unchecks this button and raises this event with Checked false,
        /// which the guard ignores.
        /// </summary>
        private void optPolar_CheckedChanged(object sender, System.EventArgs e)
        {
            if (optPolar.Checked == true)
            {
            SetSpreadLabel(fpsSource_Sheet1, 
                resClass.m_ResourceManager.GetString("Magnitude"), 
                resClass.m_ResourceManager.GetString("Angle") );

            for(int sourceIndex = 0;sourceIndex < fpsSource_Sheet1.RowCount;sourceIndex++)
            {
                SetCellTypes( Coordinate.POLAR, sourceIndex );

                conversion.CartesianToPolar(Convert.ToDouble(fpsSource_Sheet1.Cells[sourceIndex,1].Value), 
                    Convert.ToDouble(fpsSource_Sheet1.Cells[sourceIndex,2].Value), 
                    ref magnitude, ref angle);

                fpsSource_Sheet1.Cells[sourceIndex,1].Value = magnitude;
                fpsSource_Sheet1.Cells[sourceIndex,2].Value = angle;

                // reinitialised to zero before Cartesian to Polar conversion
                magnitude = 0.0;
                angle = 0.0;

                conversion.CartesianToPolar(Convert.ToDouble(fpsSource_Sheet1.Cells[sourceIndex,3].Value),
                    Convert.ToDouble(fpsSource_Sheet1.Cells[sourceIndex,4].Value), 
                    ref magnitude, ref angle);

                fpsSource_Sheet1.Cells[sourceIndex,3].Value = magnitude;
                fpsSource_Sheet1.Cells[sourceIndex,4].Value = angle;
            }
            }
        }

        /// <summary>
        /// Validates the cell just left; setting e.Cancel to true keeps the cursor in that cell,
        /// and the captured value is put back. The checks do not return early, so a cell that fails
        /// the empty test still goes through the polar or Cartesian tests on the restored value.
        /// </summary>
        private void fpsSource_LeaveCell(object sender, LeaveCellEventArgs e)
        {
            // Column 0 holds the locked source labels and is never checked.
            if(e.Column != 0)
            {
                // Check the Textbox left blank
                if( !validator.CheckForNull( 
                    fpsSource_Sheet1.Cells[ e.Row, e.Column ].Text ) )
                {
                    e.Cancel = true;
                    MessageBox.Show( 
                        resClass.m_ResourceManager.GetString( "IDS_PSM_NULL" ), 
                        resClass.m_ResourceManager.GetString( "IDS_PSM_INFORMATION" ), 
                        MessageBoxButtons.OK, MessageBoxIcon.Information );
                    fpsSource_Sheet1.Cells[ e.Row, e.Column ].Value = oldValueDouble	;
                }
                // Polar
                if(optPolar.Checked == true)
                {
                    //if the column is an angle column
                    if(e.Column == 2 || e.Column == 4)
                    {
                        // Angles must pass CheckForMaximum with 360 and CheckForMinimum with -360.
                        // The upper bound is tested first, so at most one angle message appears
                        // each time a cell is left.
                        if( !validator.CheckForMaximum(
                            fpsSource_Sheet1.Cells[ e.Row, e.Column ].Text, 360 ) )
                        {
                            e.Cancel = true;
                            MessageBox.Show( 
                                resClass.m_ResourceManager.GetString( "IDS_PSM_GTANGLE" ),
                                resClass.m_ResourceManager.GetString( "Information" ), 
                                MessageBoxButtons.OK, MessageBoxIcon.Information );
                            fpsSource_Sheet1.Cells[e.Row, e.Column].Value = oldValueDouble;
                        }
                        else if( !validator.CheckForMinimum(
                            fpsSource_Sheet1.Cells[ e.Row, e.Column ].Text, -360 ) )
                        {
                            e.Cancel = true;
                            MessageBox.Show( 
                                resClass.m_ResourceManager.GetString( "IDS_PSM_LTANGLE" ),
                                resClass.m_ResourceManager.GetString( "Information" ), 
                                MessageBoxButtons.OK, MessageBoxIcon.Information );
                            fpsSource_Sheet1.Cells[e.Row, e.Column].Value = oldValueDouble;
                        }
                    }
                    // if the column value is magnitude.
                    else
                    {
                        // Zero is tested on Value and negatives on Text: 0 is rejected with
                        // IDS_PSM_ZERO and -0.5 with IDS_PSM_POLAR_NEGATIVE, so only positive
                        // magnitudes pass.
                        if( 
                            Convert.ToDouble( fpsSource_Sheet1.Cells[ e.Row, e.Column ].Value ) == 0 )
                        {
                            //magnitude value should be > 0
                            e.Cancel = true;
                            MessageBox.Show( 
                                resClass.m_ResourceManager.GetString( "IDS_PSM_ZERO" ),
                                resClass.m_ResourceManager.GetString( "Information" ), 
                                MessageBoxButtons.OK, MessageBoxIcon.Information );
                            fpsSource_Sheet1.Cells[e.Row, e.Column].Value = oldValueDouble;
                        }
                        else if( 
                            Convert.ToDouble( fpsSource_Sheet1.Cells[ e.Row, e.Column ].Text ) < 0 )
                        {
                            //magnitude value should be > 0
                            e.Cancel = true;
                            MessageBox.Show( 
                                resClass.m_ResourceManager.GetString( "IDS_PSM_POLAR_NEGATIVE" ),
                                resClass.m_ResourceManager.GetString( "Information" ), 
                                MessageBoxButtons.OK, MessageBoxIcon.Information );
                            fpsSource_Sheet1.Cells[ e.Row ,e.Column ].Value = oldValueDouble;
                        }
                    }
                }
                //Cartesian	
                else
                {
                    //Cartesian	
                    if( e.Column == 1 || e.Column == 3 )
                    {
                        // Resistance columns 1 and 3 pair with the reactance at column+1; the edit
                        // is rejected only when both parts are zero, so 0 with 0.2 passes but 0
                        // with 0 does not.
                        if( 
                            Convert.ToDouble( fpsSource_Sheet1.Cells[ e.Row, e.Column ].Text ) == 0.0 && 
                            Convert.ToDouble( fpsSource_Sheet1.Cells[ e.Row, e.Column + 1 ].Text ) == 0 )
                        {
                            e.Cancel = true;
                            MessageBox.Show( 
                                resClass.m_ResourceManager.GetString( "CheckResistanceZero" ),
                                resClass.m_ResourceManager.GetString( "Information" ), 
                                MessageBoxButtons.OK, MessageBoxIcon.Information );
                            fpsSource_Sheet1.Cells[e.Row, e.Column].Value = oldValueDouble;
                        }
                    }
                    else if(e.Column == 2 || e.Column == 4)
                    {
                        // Reactance columns 2 and 4 pair with the resistance at column-1, applying
                        // the same both-zero rule from the other side.
                        if( 
                            Convert.ToDouble( fpsSource_Sheet1.Cells[ e.Row, e.Column ].Text ) == 0.0 && 
                            Convert.ToDouble( fpsSource_Sheet1.Cells[ e.Row, e.Column - 1 ].Text ) == 0 )
                        {
                            e.Cancel = true;
                            MessageBox.Show( 
                                resClass.m_ResourceManager.GetString( "CheckResistanceZero" ),
                                resClass.m_ResourceManager.GetString("Information"), 
                                MessageBoxButtons.OK, MessageBoxIcon.Information );
                            fpsSource_Sheet1.Cells[e.Row, e.Column].Value = oldValueDouble;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes before closing so the data object holds the sheet's values and the chosen
        /// coordinate mode.
        /// </summary>
        private void btnSourceOK_Click(object sender, System.EventArgs e)
        {
                WritePSMDataSource();
                Close();
        }

        /// <summary>
        /// Closes without writing, leaving the data object as it was loaded.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Captures the active cell's text before editing starts, so LeaveCell has a value to
        /// restore.
        /// </summary>
        private void fpsSource_EditModeOn(object sender, System.EventArgs e)
        {
            FpsEnterCellEvent(fpsSource_Sheet1.Cells[ fpsSource_Sheet1.ActiveRowIndex, fpsSource_Sheet1.ActiveColumnIndex ].Text,
                fpsSource_Sheet1.ActiveColumnIndex);
        }

        /// <summary>
        /// Escape while this radio button has focus saves the sheet and closes, the same as OK.
        /// </summary>
        private void optCartesian_KeyPress(object sender, KeyPressEventArgs e)
        {
            if( e.KeyChar == (char)Keys.Escape )
            {
                //data file needs to be written when click cancel button
                WritePSMDataSource();

                Close();
            }
        }

        /// <summary>
        /// The same Escape save-and-close as the Cartesian button, for when Polar has focus.
        /// </summary>
        private void optPolar_KeyPress(object sender, KeyPressEventArgs e)
        {
            if( e.KeyChar == (char)Keys.Escape )
            {
                //data file needs to be written when click cancel button
                WritePSMDataSource();

                Close();
            }
        }

        /// <summary>
        /// Escape on OK saves and closes, just as clicking it does.
        /// </summary>
        private void btnSourceOK_KeyPress(object sender, KeyPressEventArgs e)
        {
            if( e.KeyChar == (char)Keys.Escape )
            {
                //data file needs to be written when click cancel button
                WritePSMDataSource();

                Close();
            }
        }

        /// <summary>
        /// Escape on Cancel still saves before closing, unlike a mouse click on Cancel, which skips
        /// the write.
        /// </summary>
        private void btnCancel_KeyPress(object sender, KeyPressEventArgs e)
        {
            if( e.KeyChar == (char)Keys.Escape )
            {
                //data file needs to be written when click cancel button
                WritePSMDataSource();

                Close();
            }
        }

        /// <summary>
        /// Form-level Escape handler with the same save-and-close behaviour.
        /// </summary>
        private void PSMSource_KeyPress(object sender, KeyPressEventArgs e)
        {
            if( e.KeyChar == (char)Keys.Escape )
            {
                //data file needs to be written when click cancel button
                WritePSMDataSource();

                Close();
            }
        }

        /// <summary>
        /// Escape inside the grid also saves and closes.
        /// </summary>
        private void fpsSource_KeyPress(object sender, KeyPressEventArgs e)
        {
            if( e.KeyChar == (char)Keys.Escape )
            {
                //data file needs to be written when click cancel button
                WritePSMDataSource();

                Close();
            }
        }

        #endregion
        #region - Event handling functions -

        /// <summary>
        /// Empty text or the label column leaves oldValueDouble unchanged; otherwise text such as
        /// "0.25" becomes 0.25.
        /// </summary>
        private void FpsEnterCellEvent(String textValue, Int32 column)
        {
            if(textValue.Length != 0 && column != 0)
            {
                oldValueDouble = Convert.ToDouble(textValue);
            }
        }
        #endregion

        /// <summary>
        /// Setting optCartesian.Checked triggers its CheckedChanged handler, which converts the
        /// defaults; the loop then overwrites every row held in the list. optPolar is already
        /// checked by the designer, so setting it again raises no event.
        /// </summary>
        private void ReadPSMDataSource()
        {
            Coordinate srcCoordinate = _psmDataObject.srcImpCoordinate;
            if( srcCoordinate == Coordinate.CARTESIAN)
            {
                optCartesian.Checked = true;
            }
            else
            {
                optPolar.Checked = true;
            }            

            // Row i takes list entry i, so the list order decides which sheet row each source
            // lands in.
            for( int i = 0; i < _psmDataObject.srcSeqImpedanceList.Count; i++)
            {
                SetCellTypes( _psmDataObject.srcImpCoordinate, i );
                AddSourceImpedenceData( _psmDataObject.srcSeqImpedanceList[i], i  );
            }

            // With two or fewer entries, the third row, which still holds defaults, is hidden even
            // if AddSourceImpedenceData made it visible.
            if( _psmDataObject.srcSeqImpedanceList.Count <= 2 )
            {
                this.fpsSource_Sheet1.Rows[2].Visible = false;
            }
        }

        /// <summary>
        /// Sets decimal places per cell: three for all columns in Cartesian mode, and two for angle
        /// columns 2 and 4 in Polar mode. Any other coordinate value leaves the cells unchanged.
        /// </summary>
        private void SetCellTypes( Coordinate coordinate, int index )
        {
            switch( coordinate )
            {
                // Positive/Zero sequence to be in cartesian in spreadsheet
                case Coordinate.CARTESIAN:

                    fpsSource_Sheet1.Cells[index,1].CellType = numThree;
                    fpsSource_Sheet1.Cells[index,2].CellType = numThree;

                    fpsSource_Sheet1.Cells[index,3].CellType = numThree;
                    fpsSource_Sheet1.Cells[index,4].CellType = numThree;

                    break;

                // Positive/Zero sequence to be in polar in spreadsheet
                case Coordinate.POLAR:

                    fpsSource_Sheet1.Cells[index,1].CellType = numThree;
                    fpsSource_Sheet1.Cells[index,2].CellType = numTwo;

                    fpsSource_Sheet1.Cells[index,3].CellType = numThree;
                    fpsSource_Sheet1.Cells[index,4].CellType = numTwo;

                    break;
                default:

                    break;
            }
        }

        /// <summary>
        /// Builds a fresh list instead of editing the stored entries, reading rows up to the stored
        /// count, hidden rows included, so every entry is rebuilt from the sheet.
        /// </summary>
        private void WritePSMDataSource()
        {
            if(optCartesian.Checked == true)
                _psmDataObject.srcImpCoordinate = Coordinate.CARTESIAN;
            else
                _psmDataObject.srcImpCoordinate = Coordinate.POLAR;

            SequenceImpedenceList srcSeqImpedanceList = new SequenceImpedenceList();
            for(Int32 sourceIndex = 0; sourceIndex < _psmDataObject.srcSeqImpedanceList.Count; sourceIndex++)
            {
                // Extract the last char in String Eg:. Item B as srouce 'B' as Source
                Int32 lastChar = fpsSource_Sheet1.Cells[sourceIndex, 0].Text.Length - 1;

                SequenceImpedence srcSeqImpedence = new SequenceImpedence();
                srcSeqImpedence.impedenceName    = fpsSource_Sheet1.Cells[sourceIndex, 0].Text.Substring( lastChar );

                // Read the Positive Sequence Impedence 
                srcSeqImpedence.positiveSequence1 = Convert.ToDouble(
                    fpsSource_Sheet1.Cells[sourceIndex, 1].Value );
                srcSeqImpedence.positiveSequence2 = Convert.ToDouble(
                    fpsSource_Sheet1.Cells[sourceIndex, 2].Value );

                // Read the Zero Edit Cell
                srcSeqImpedence.zeroSequence1     = Convert.ToDouble(
                    fpsSource_Sheet1.Cells[sourceIndex, 3].Value );
                srcSeqImpedence.zeroSequence2     = Convert.ToDouble(
                    fpsSource_Sheet1.Cells[sourceIndex, 4].Value );

                srcSeqImpedanceList.Add( srcSeqImpedence );
            }

            // The stored list is replaced only after every row has been read.
            _psmDataObject.srcSeqImpedanceList = srcSeqImpedanceList;
        }

        /// <summary>
        /// Copies one stored entry into a row and shows the row only when the name's last character
        /// equals sourceName; for example, a name ending in "3" with Source set to "1" is hidden.
        /// </summary>
        private void AddSourceImpedenceData( SequenceImpedence seqImpedence, int index )
        {
            // The label column keeps the control background, like a read-only header.
            fpsSource_Sheet1.Cells[index, 0].BackColor = SystemColors.Control;

            fpsSource_Sheet1.Cells[index, 1].Value = seqImpedence.positiveSequence1;
            fpsSource_Sheet1.Cells[index, 2].Value = seqImpedence.positiveSequence2;

            fpsSource_Sheet1.Cells[index, 3].Value = seqImpedence.zeroSequence1;
            fpsSource_Sheet1.Cells[index, 4].Value = seqImpedence.zeroSequence2;

            // Extract the last char in String Eg:. Item B as srouce 'B' as Source
            Int32 lastChar = seqImpedence.impedenceName.Length - 1;
            if(seqImpedence.impedenceName.Substring( lastChar ) != sourceName )
            {
                fpsSource_Sheet1.Rows[index].Visible = false;
            }
            else
            {
                fpsSource_Sheet1.Rows[index].Visible = true;
            }
        }

        /// <summary>
        /// Default pairs are in polar form, a magnitude followed by a 90 angle, to match Polar
        /// being checked at design time.
        /// </summary>
        private void SetDefaultValueToSpread( SheetView fpsSheet )
        {
            fpsSheet.Cells[0, 1].Value = 0.25;
            fpsSheet.Cells[0, 2].Value = 90;
            fpsSheet.Cells[0, 3].Value = 0.03;
            fpsSheet.Cells[0, 4].Value = 90;

            fpsSheet.Cells[1, 1].Value = 0.2;
            fpsSheet.Cells[1, 2].Value = 90;
            fpsSheet.Cells[1, 3].Value = 0.02;
            fpsSheet.Cells[1, 4].Value = 90;

            fpsSheet.Cells[2, 1].Value = 0.3;
            fpsSheet.Cells[2, 2].Value = 90;
            fpsSheet.Cells[2, 3].Value = 0.025;
            fpsSheet.Cells[2, 4].Value = 90;
        }

        /// <summary>
        /// Writes the same two labels under both sequence headers, since each sequence uses the
        /// same pair layout.
        /// </summary>
        private void SetSpreadLabel( SheetView fpsSheet, string resOrMag, string reaOrAngle )
        {
            fpsSheet.ColumnHeader.Cells.Get(1, 1).Text = resOrMag;
            fpsSheet.ColumnHeader.Cells.Get(1, 2).Text = reaOrAngle;

            fpsSheet.ColumnHeader.Cells.Get(1, 3).Text = resOrMag;
            fpsSheet.ColumnHeader.Cells.Get(1, 4).Text = reaOrAngle;
        }

        /// <summary>
        /// Tab and Shift+Tab are both bound to no action in the map that applies while focus is
        /// inside the spread.
        /// </summary>
        private void disableSpreadProcessTab( FpSpread sprCtrl )
        {
            InputMap focusInputMap = sprCtrl.GetInputMap( InputMapMode.WhenAncestorOfFocused );
            focusInputMap.Put(new Keystroke(System.Windows.Forms.Keys.Tab, 
                System.Windows.Forms.Keys.None ), SpreadActions.None);

            focusInputMap = sprCtrl.GetInputMap( InputMapMode.WhenAncestorOfFocused );
            focusInputMap.Put(new Keystroke( System.Windows.Forms.Keys.Tab, 
                System.Windows.Forms.Keys.Shift ) , SpreadActions.None);				
        }

        // Sets the language mode to the controls in active forms.
        #region - Language Selecter funtions -
        private void UpdateUI()
        {
            // Labels come from the resource manager for the chosen language; if a lookup throws,
            // the empty catch stops the remaining assignments and those controls keep their
            // designer text.
            try
            {
                // Each row label is the localised word plus a number, so WritePSMDataSource still
                // reads "1", "2" or "3" as the name.
                fpsSource_Sheet1.Cells.Get(0,0).Text = resClass.m_ResourceManager.GetString("Source") + " 1";
                fpsSource_Sheet1.Cells.Get(1,0).Text = resClass.m_ResourceManager.GetString("Source") + " 2";
                fpsSource_Sheet1.Cells.Get(2,0).Text = resClass.m_ResourceManager.GetString("Source") + " 3";
                
                fpsSource_Sheet1.ColumnHeader.Cells.Get(0,0).Text = resClass.m_ResourceManager.GetString("Impedance");
                fpsSource_Sheet1.ColumnHeader.Cells.Get(0,1).Text = resClass.m_ResourceManager.GetString("PosSequence");
                fpsSource_Sheet1.ColumnHeader.Cells.Get(0,3).Text = resClass.m_ResourceManager.GetString("ZeroSequence");
                
                fpsSource_Sheet1.ColumnHeader.Cells.Get(1,1).Text = resClass.m_ResourceManager.GetString("Magnitude");
                fpsSource_Sheet1.ColumnHeader.Cells.Get(1,2).Text = resClass.m_ResourceManager.GetString("Angle");
                
                fpsSource_Sheet1.ColumnHeader.Cells.Get(1,3).Text = resClass.m_ResourceManager.GetString("Magnitude");
                fpsSource_Sheet1.ColumnHeader.Cells.Get(1,4).Text = resClass.m_ResourceManager.GetString("Angle");
                
                grpCoOrdinate.Text = resClass.m_ResourceManager.GetString("Coordinate");
                optPolar.Text      = resClass.m_ResourceManager.GetString("Polar");
                optCartesian.Text  = resClass.m_ResourceManager.GetString("Cartesian");

                btnSourceOK.Text   = resClass.m_ResourceManager.GetString("Ok");
                btnCancel.Text     = resClass.m_ResourceManager.GetString("Cancel");
                this.Text = resClass.m_ResourceManager.GetString("PSMSourceTitle");
            }
            catch{}
        }

        #endregion
    }
}
