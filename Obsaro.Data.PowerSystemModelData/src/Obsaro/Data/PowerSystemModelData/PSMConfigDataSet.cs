using System;
using System.Data;

namespace Obsaro.Data.PowerSystemModelData
{
	/// <summary>
	/// The tables of the named power system model configurations kept in PSMDB.xml. Every table has
	/// its own id column and the id of its parent row; PSMConfiguration links and deletes the rows.
	/// </summary>
	[Serializable]
	public partial class PSMConfigDataSet : DataSet
	{
		private PSMParametersTableDataTable tablePSMParametersTable;
		private Src_ImpedanceListTableDataTable tableSrc_ImpedanceListTable;
		private LineImpedanceTableDataTable tableLineImpedanceTable;
		private SequenceImpedanceTableDataTable tableSequenceImpedanceTable;
		private PSFaultTableDataTable tablePSFaultTable;
		private RelayLocationTableDataTable tableRelayLocationTable;
		private BreakerTableDataTable tableBreakerTable;
		private SourceTableDataTable tableSourceTable;
		private SymmetricComponentTableDataTable tableSymmetricComponentTable;
		private LoadFlowTableDataTable tableLoadFlowTable;
		private LoadFlowParametersTableDataTable tableLoadFlowParametersTable;
		private LoadFlowElementsTableDataTable tableLoadFlowElementsTable;
		private LoadFlowPowerTableDataTable tableLoadFlowPowerTable;
		private LoadFlowRelayListTableDataTable tableLoadFlowRelayListTable;
		private Relay_SourceTableDataTable tableRelay_SourceTable;

		public PSMConfigDataSet()
		{
			this.DataSetName = "PSMConfigDataSet";
			this.tablePSMParametersTable = new PSMParametersTableDataTable();
			this.Tables.Add(this.tablePSMParametersTable);
			this.tableSrc_ImpedanceListTable = new Src_ImpedanceListTableDataTable();
			this.Tables.Add(this.tableSrc_ImpedanceListTable);
			this.tableLineImpedanceTable = new LineImpedanceTableDataTable();
			this.Tables.Add(this.tableLineImpedanceTable);
			this.tableSequenceImpedanceTable = new SequenceImpedanceTableDataTable();
			this.Tables.Add(this.tableSequenceImpedanceTable);
			this.tablePSFaultTable = new PSFaultTableDataTable();
			this.Tables.Add(this.tablePSFaultTable);
			this.tableRelayLocationTable = new RelayLocationTableDataTable();
			this.Tables.Add(this.tableRelayLocationTable);
			this.tableBreakerTable = new BreakerTableDataTable();
			this.Tables.Add(this.tableBreakerTable);
			this.tableSourceTable = new SourceTableDataTable();
			this.Tables.Add(this.tableSourceTable);
			this.tableSymmetricComponentTable = new SymmetricComponentTableDataTable();
			this.Tables.Add(this.tableSymmetricComponentTable);
			this.tableLoadFlowTable = new LoadFlowTableDataTable();
			this.Tables.Add(this.tableLoadFlowTable);
			this.tableLoadFlowParametersTable = new LoadFlowParametersTableDataTable();
			this.Tables.Add(this.tableLoadFlowParametersTable);
			this.tableLoadFlowElementsTable = new LoadFlowElementsTableDataTable();
			this.Tables.Add(this.tableLoadFlowElementsTable);
			this.tableLoadFlowPowerTable = new LoadFlowPowerTableDataTable();
			this.Tables.Add(this.tableLoadFlowPowerTable);
			this.tableLoadFlowRelayListTable = new LoadFlowRelayListTableDataTable();
			this.Tables.Add(this.tableLoadFlowRelayListTable);
			this.tableRelay_SourceTable = new Relay_SourceTableDataTable();
			this.Tables.Add(this.tableRelay_SourceTable);
		}

		public PSMParametersTableDataTable PSMParametersTable
		{
			get { return this.tablePSMParametersTable; }
		}

		public Src_ImpedanceListTableDataTable Src_ImpedanceListTable
		{
			get { return this.tableSrc_ImpedanceListTable; }
		}

		public LineImpedanceTableDataTable LineImpedanceTable
		{
			get { return this.tableLineImpedanceTable; }
		}

		public SequenceImpedanceTableDataTable SequenceImpedanceTable
		{
			get { return this.tableSequenceImpedanceTable; }
		}

		public PSFaultTableDataTable PSFaultTable
		{
			get { return this.tablePSFaultTable; }
		}

		public RelayLocationTableDataTable RelayLocationTable
		{
			get { return this.tableRelayLocationTable; }
		}

		public BreakerTableDataTable BreakerTable
		{
			get { return this.tableBreakerTable; }
		}

		public SourceTableDataTable SourceTable
		{
			get { return this.tableSourceTable; }
		}

		public SymmetricComponentTableDataTable SymmetricComponentTable
		{
			get { return this.tableSymmetricComponentTable; }
		}

		public LoadFlowTableDataTable LoadFlowTable
		{
			get { return this.tableLoadFlowTable; }
		}

		public LoadFlowParametersTableDataTable LoadFlowParametersTable
		{
			get { return this.tableLoadFlowParametersTable; }
		}

		public LoadFlowElementsTableDataTable LoadFlowElementsTable
		{
			get { return this.tableLoadFlowElementsTable; }
		}

		public LoadFlowPowerTableDataTable LoadFlowPowerTable
		{
			get { return this.tableLoadFlowPowerTable; }
		}

		public LoadFlowRelayListTableDataTable LoadFlowRelayListTable
		{
			get { return this.tableLoadFlowRelayListTable; }
		}

		public Relay_SourceTableDataTable Relay_SourceTable
		{
			get { return this.tableRelay_SourceTable; }
		}

		public class PSMParametersTableDataTable : DataTable
		{
			private DataColumn columnPSM_ID;
			private DataColumn columnFileName;
			private DataColumn columnIsDefault;
			private DataColumn columnSelectedConfig;
			private DataColumn columnPTNumerator;
			private DataColumn columnPTDenominator;
			private DataColumn columnCTNumerator;
			private DataColumn columnCTDenominator;
			private DataColumn columnSys_Voltage_RealOrMag;
			private DataColumn columnSys_Voltage_ImgOrAng;
			private DataColumn columnTap_Position;
			private DataColumn columnMutualImpedance;
			private DataColumn columnIncludeLoadFlow;
			private DataColumn columnSys_Frequency;
			private DataColumn columnSrc_Impedance_Coordinate;

			internal PSMParametersTableDataTable() : base("PSMParametersTable")
			{
				this.columnPSM_ID = new DataColumn("PSM_ID", typeof(int));
				this.Columns.Add(this.columnPSM_ID);
				this.columnFileName = new DataColumn("FileName", typeof(string));
				this.Columns.Add(this.columnFileName);
				this.columnIsDefault = new DataColumn("IsDefault", typeof(bool));
				this.Columns.Add(this.columnIsDefault);
				this.columnSelectedConfig = new DataColumn("SelectedConfig", typeof(int));
				this.Columns.Add(this.columnSelectedConfig);
				this.columnPTNumerator = new DataColumn("PTNumerator", typeof(double));
				this.Columns.Add(this.columnPTNumerator);
				this.columnPTDenominator = new DataColumn("PTDenominator", typeof(double));
				this.Columns.Add(this.columnPTDenominator);
				this.columnCTNumerator = new DataColumn("CTNumerator", typeof(double));
				this.Columns.Add(this.columnCTNumerator);
				this.columnCTDenominator = new DataColumn("CTDenominator", typeof(double));
				this.Columns.Add(this.columnCTDenominator);
				this.columnSys_Voltage_RealOrMag = new DataColumn("Sys_Voltage_RealOrMag", typeof(double));
				this.Columns.Add(this.columnSys_Voltage_RealOrMag);
				this.columnSys_Voltage_ImgOrAng = new DataColumn("Sys_Voltage_ImgOrAng", typeof(double));
				this.Columns.Add(this.columnSys_Voltage_ImgOrAng);
				this.columnTap_Position = new DataColumn("Tap_Position", typeof(double));
				this.Columns.Add(this.columnTap_Position);
				this.columnMutualImpedance = new DataColumn("MutualImpedance", typeof(bool));
				this.Columns.Add(this.columnMutualImpedance);
				this.columnIncludeLoadFlow = new DataColumn("IncludeLoadFlow", typeof(bool));
				this.Columns.Add(this.columnIncludeLoadFlow);
				this.columnSys_Frequency = new DataColumn("Sys_Frequency", typeof(int));
				this.Columns.Add(this.columnSys_Frequency);
				this.columnSrc_Impedance_Coordinate = new DataColumn("Src_Impedance_Coordinate", typeof(int));
				this.Columns.Add(this.columnSrc_Impedance_Coordinate);
			}

			public DataColumn PSM_IDColumn
			{
				get { return this.columnPSM_ID; }
			}

			public DataColumn FileNameColumn
			{
				get { return this.columnFileName; }
			}

			public DataColumn IsDefaultColumn
			{
				get { return this.columnIsDefault; }
			}

			public DataColumn SelectedConfigColumn
			{
				get { return this.columnSelectedConfig; }
			}

			public DataColumn PTNumeratorColumn
			{
				get { return this.columnPTNumerator; }
			}

			public DataColumn PTDenominatorColumn
			{
				get { return this.columnPTDenominator; }
			}

			public DataColumn CTNumeratorColumn
			{
				get { return this.columnCTNumerator; }
			}

			public DataColumn CTDenominatorColumn
			{
				get { return this.columnCTDenominator; }
			}

			public DataColumn Sys_Voltage_RealOrMagColumn
			{
				get { return this.columnSys_Voltage_RealOrMag; }
			}

			public DataColumn Sys_Voltage_ImgOrAngColumn
			{
				get { return this.columnSys_Voltage_ImgOrAng; }
			}

			public DataColumn Tap_PositionColumn
			{
				get { return this.columnTap_Position; }
			}

			public DataColumn MutualImpedanceColumn
			{
				get { return this.columnMutualImpedance; }
			}

			public DataColumn IncludeLoadFlowColumn
			{
				get { return this.columnIncludeLoadFlow; }
			}

			public DataColumn Sys_FrequencyColumn
			{
				get { return this.columnSys_Frequency; }
			}

			public DataColumn Src_Impedance_CoordinateColumn
			{
				get { return this.columnSrc_Impedance_Coordinate; }
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new PSMParametersTableRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(PSMParametersTableRow);
			}
		}

		public partial class PSMParametersTableRow : DataRow
		{
			private PSMParametersTableDataTable tablePSMParametersTable;

			internal PSMParametersTableRow(DataRowBuilder builder) : base(builder)
			{
				this.tablePSMParametersTable = (PSMParametersTableDataTable)this.Table;
			}
		}

		public class PSMParametersTableRowChangeEvent : EventArgs
		{
			private PSMParametersTableRow eventRow;
			private DataRowAction eventAction;

			public PSMParametersTableRowChangeEvent(PSMParametersTableRow row, DataRowAction action)
			{
				this.eventRow = row;
				this.eventAction = action;
			}

			public PSMParametersTableRow Row
			{
				get { return this.eventRow; }
			}

			public DataRowAction Action
			{
				get { return this.eventAction; }
			}
		}

		public class Src_ImpedanceListTableDataTable : DataTable
		{
			private DataColumn columnSrc_Impedance_ID;
			private DataColumn columnPSM_ID;
			private DataColumn columnSrcImpedanceName;
			private DataColumn columnZeroSrcRealOrMag;
			private DataColumn columnZeroSrcImgOrAng;
			private DataColumn columnPosSrcRealOrMag;
			private DataColumn columnPosSrcImgOrAng;

			internal Src_ImpedanceListTableDataTable() : base("Src_ImpedanceListTable")
			{
				this.columnSrc_Impedance_ID = new DataColumn("Src_Impedance_ID", typeof(int));
				this.Columns.Add(this.columnSrc_Impedance_ID);
				this.columnPSM_ID = new DataColumn("PSM_ID", typeof(int));
				this.Columns.Add(this.columnPSM_ID);
				this.columnSrcImpedanceName = new DataColumn("SrcImpedanceName", typeof(int));
				this.Columns.Add(this.columnSrcImpedanceName);
				this.columnZeroSrcRealOrMag = new DataColumn("ZeroSrcRealOrMag", typeof(double));
				this.Columns.Add(this.columnZeroSrcRealOrMag);
				this.columnZeroSrcImgOrAng = new DataColumn("ZeroSrcImgOrAng", typeof(double));
				this.Columns.Add(this.columnZeroSrcImgOrAng);
				this.columnPosSrcRealOrMag = new DataColumn("PosSrcRealOrMag", typeof(double));
				this.Columns.Add(this.columnPosSrcRealOrMag);
				this.columnPosSrcImgOrAng = new DataColumn("PosSrcImgOrAng", typeof(double));
				this.Columns.Add(this.columnPosSrcImgOrAng);
			}

			public DataColumn Src_Impedance_IDColumn
			{
				get { return this.columnSrc_Impedance_ID; }
			}

			public DataColumn PSM_IDColumn
			{
				get { return this.columnPSM_ID; }
			}

			public DataColumn SrcImpedanceNameColumn
			{
				get { return this.columnSrcImpedanceName; }
			}

			public DataColumn ZeroSrcRealOrMagColumn
			{
				get { return this.columnZeroSrcRealOrMag; }
			}

			public DataColumn ZeroSrcImgOrAngColumn
			{
				get { return this.columnZeroSrcImgOrAng; }
			}

			public DataColumn PosSrcRealOrMagColumn
			{
				get { return this.columnPosSrcRealOrMag; }
			}

			public DataColumn PosSrcImgOrAngColumn
			{
				get { return this.columnPosSrcImgOrAng; }
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new Src_ImpedanceListTableRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(Src_ImpedanceListTableRow);
			}
		}

		public partial class Src_ImpedanceListTableRow : DataRow
		{
			private Src_ImpedanceListTableDataTable tableSrc_ImpedanceListTable;

			internal Src_ImpedanceListTableRow(DataRowBuilder builder) : base(builder)
			{
				this.tableSrc_ImpedanceListTable = (Src_ImpedanceListTableDataTable)this.Table;
			}
		}

		public class LineImpedanceTableDataTable : DataTable
		{
			private DataColumn columnLineImpedance_ID;
			private DataColumn columnPSM_ID;
			private DataColumn columnPrimaryorSecondary;
			private DataColumn columnCoordinate_Type;

			internal LineImpedanceTableDataTable() : base("LineImpedanceTable")
			{
				this.columnLineImpedance_ID = new DataColumn("LineImpedance_ID", typeof(int));
				this.Columns.Add(this.columnLineImpedance_ID);
				this.columnPSM_ID = new DataColumn("PSM_ID", typeof(int));
				this.Columns.Add(this.columnPSM_ID);
				this.columnPrimaryorSecondary = new DataColumn("PrimaryorSecondary", typeof(int));
				this.Columns.Add(this.columnPrimaryorSecondary);
				this.columnCoordinate_Type = new DataColumn("Coordinate_Type", typeof(int));
				this.Columns.Add(this.columnCoordinate_Type);
			}

			public DataColumn LineImpedance_IDColumn
			{
				get { return this.columnLineImpedance_ID; }
			}

			public DataColumn PSM_IDColumn
			{
				get { return this.columnPSM_ID; }
			}

			public DataColumn PrimaryorSecondaryColumn
			{
				get { return this.columnPrimaryorSecondary; }
			}

			public DataColumn Coordinate_TypeColumn
			{
				get { return this.columnCoordinate_Type; }
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new LineImpedanceTableRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(LineImpedanceTableRow);
			}
		}

		public partial class LineImpedanceTableRow : DataRow
		{
			private LineImpedanceTableDataTable tableLineImpedanceTable;

			internal LineImpedanceTableRow(DataRowBuilder builder) : base(builder)
			{
				this.tableLineImpedanceTable = (LineImpedanceTableDataTable)this.Table;
			}
		}

		public class LineImpedanceTableRowChangeEvent : EventArgs
		{
			private LineImpedanceTableRow eventRow;
			private DataRowAction eventAction;

			public LineImpedanceTableRowChangeEvent(LineImpedanceTableRow row, DataRowAction action)
			{
				this.eventRow = row;
				this.eventAction = action;
			}

			public LineImpedanceTableRow Row
			{
				get { return this.eventRow; }
			}

			public DataRowAction Action
			{
				get { return this.eventAction; }
			}
		}

		public class SequenceImpedanceTableDataTable : DataTable
		{
			private DataColumn columnSequenceImpedence_ID;
			private DataColumn columnLineImpedance_ID;
			private DataColumn columnSequenceImpedanceName;
			private DataColumn columnZeroSeqRealOrMag;
			private DataColumn columnZeroSeqImgOrAng;
			private DataColumn columnPosSeqRealOrMag;
			private DataColumn columnPosSeqImgOrAng;

			internal SequenceImpedanceTableDataTable() : base("SequenceImpedanceTable")
			{
				this.columnSequenceImpedence_ID = new DataColumn("SequenceImpedence_ID", typeof(int));
				this.Columns.Add(this.columnSequenceImpedence_ID);
				this.columnLineImpedance_ID = new DataColumn("LineImpedance_ID", typeof(int));
				this.Columns.Add(this.columnLineImpedance_ID);
				this.columnSequenceImpedanceName = new DataColumn("SequenceImpedanceName", typeof(string));
				this.Columns.Add(this.columnSequenceImpedanceName);
				this.columnZeroSeqRealOrMag = new DataColumn("ZeroSeqRealOrMag", typeof(double));
				this.Columns.Add(this.columnZeroSeqRealOrMag);
				this.columnZeroSeqImgOrAng = new DataColumn("ZeroSeqImgOrAng", typeof(double));
				this.Columns.Add(this.columnZeroSeqImgOrAng);
				this.columnPosSeqRealOrMag = new DataColumn("PosSeqRealOrMag", typeof(double));
				this.Columns.Add(this.columnPosSeqRealOrMag);
				this.columnPosSeqImgOrAng = new DataColumn("PosSeqImgOrAng", typeof(double));
				this.Columns.Add(this.columnPosSeqImgOrAng);
			}

			public DataColumn SequenceImpedence_IDColumn
			{
				get { return this.columnSequenceImpedence_ID; }
			}

			public DataColumn LineImpedance_IDColumn
			{
				get { return this.columnLineImpedance_ID; }
			}

			public DataColumn SequenceImpedanceNameColumn
			{
				get { return this.columnSequenceImpedanceName; }
			}

			public DataColumn ZeroSeqRealOrMagColumn
			{
				get { return this.columnZeroSeqRealOrMag; }
			}

			public DataColumn ZeroSeqImgOrAngColumn
			{
				get { return this.columnZeroSeqImgOrAng; }
			}

			public DataColumn PosSeqRealOrMagColumn
			{
				get { return this.columnPosSeqRealOrMag; }
			}

			public DataColumn PosSeqImgOrAngColumn
			{
				get { return this.columnPosSeqImgOrAng; }
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new SequenceImpedanceTableRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(SequenceImpedanceTableRow);
			}
		}

		public partial class SequenceImpedanceTableRow : DataRow
		{
			private SequenceImpedanceTableDataTable tableSequenceImpedanceTable;

			internal SequenceImpedanceTableRow(DataRowBuilder builder) : base(builder)
			{
				this.tableSequenceImpedanceTable = (SequenceImpedanceTableDataTable)this.Table;
			}
		}

		public class SequenceImpedanceTableRowChangeEvent : EventArgs
		{
			private SequenceImpedanceTableRow eventRow;
			private DataRowAction eventAction;

			public SequenceImpedanceTableRowChangeEvent(SequenceImpedanceTableRow row, DataRowAction action)
			{
				this.eventRow = row;
				this.eventAction = action;
			}

			public SequenceImpedanceTableRow Row
			{
				get { return this.eventRow; }
			}

			public DataRowAction Action
			{
				get { return this.eventAction; }
			}
		}

		public class PSFaultTableDataTable : DataTable
		{
			private DataColumn columnPS_Fault_ID;
			private DataColumn columnPSM_ID;
			private DataColumn columnSelected_Fault_Element;
			private DataColumn columnFault_Location;
			private DataColumn columnSelected_Fault_Type;
			private DataColumn columnfaultImpOrR;
			private DataColumn columnfaultAngOrX;
			private DataColumn columngFaultImpOrR;
			private DataColumn columngFaultAngOrX;
			private DataColumn columnCoordinate_Type;
			private DataColumn columnZValue_PrimaryOrSecondary;
			private DataColumn columnFault_Type_Picture;

			internal PSFaultTableDataTable() : base("PSFaultTable")
			{
				this.columnPS_Fault_ID = new DataColumn("PS_Fault_ID", typeof(int));
				this.Columns.Add(this.columnPS_Fault_ID);
				this.columnPSM_ID = new DataColumn("PSM_ID", typeof(int));
				this.Columns.Add(this.columnPSM_ID);
				this.columnSelected_Fault_Element = new DataColumn("Selected_Fault_Element", typeof(int));
				this.Columns.Add(this.columnSelected_Fault_Element);
				this.columnFault_Location = new DataColumn("Fault_Location", typeof(double));
				this.Columns.Add(this.columnFault_Location);
				this.columnSelected_Fault_Type = new DataColumn("Selected_Fault_Type", typeof(int));
				this.Columns.Add(this.columnSelected_Fault_Type);
				this.columnfaultImpOrR = new DataColumn("faultImpOrR", typeof(double));
				this.Columns.Add(this.columnfaultImpOrR);
				this.columnfaultAngOrX = new DataColumn("faultAngOrX", typeof(double));
				this.Columns.Add(this.columnfaultAngOrX);
				this.columngFaultImpOrR = new DataColumn("gFaultImpOrR", typeof(double));
				this.Columns.Add(this.columngFaultImpOrR);
				this.columngFaultAngOrX = new DataColumn("gFaultAngOrX", typeof(double));
				this.Columns.Add(this.columngFaultAngOrX);
				this.columnCoordinate_Type = new DataColumn("Coordinate_Type", typeof(int));
				this.Columns.Add(this.columnCoordinate_Type);
				this.columnZValue_PrimaryOrSecondary = new DataColumn("ZValue_PrimaryOrSecondary", typeof(int));
				this.Columns.Add(this.columnZValue_PrimaryOrSecondary);
				this.columnFault_Type_Picture = new DataColumn("Fault_Type_Picture", typeof(string));
				this.Columns.Add(this.columnFault_Type_Picture);
			}

			public DataColumn PS_Fault_IDColumn
			{
				get { return this.columnPS_Fault_ID; }
			}

			public DataColumn PSM_IDColumn
			{
				get { return this.columnPSM_ID; }
			}

			public DataColumn Selected_Fault_ElementColumn
			{
				get { return this.columnSelected_Fault_Element; }
			}

			public DataColumn Fault_LocationColumn
			{
				get { return this.columnFault_Location; }
			}

			public DataColumn Selected_Fault_TypeColumn
			{
				get { return this.columnSelected_Fault_Type; }
			}

			public DataColumn faultImpOrRColumn
			{
				get { return this.columnfaultImpOrR; }
			}

			public DataColumn faultAngOrXColumn
			{
				get { return this.columnfaultAngOrX; }
			}

			public DataColumn gFaultImpOrRColumn
			{
				get { return this.columngFaultImpOrR; }
			}

			public DataColumn gFaultAngOrXColumn
			{
				get { return this.columngFaultAngOrX; }
			}

			public DataColumn Coordinate_TypeColumn
			{
				get { return this.columnCoordinate_Type; }
			}

			public DataColumn ZValue_PrimaryOrSecondaryColumn
			{
				get { return this.columnZValue_PrimaryOrSecondary; }
			}

			public DataColumn Fault_Type_PictureColumn
			{
				get { return this.columnFault_Type_Picture; }
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new PSFaultTableRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(PSFaultTableRow);
			}
		}

		public partial class PSFaultTableRow : DataRow
		{
			private PSFaultTableDataTable tablePSFaultTable;

			internal PSFaultTableRow(DataRowBuilder builder) : base(builder)
			{
				this.tablePSFaultTable = (PSFaultTableDataTable)this.Table;
			}
		}

		public class PSFaultTableRowChangeEvent : EventArgs
		{
			private PSFaultTableRow eventRow;
			private DataRowAction eventAction;

			public PSFaultTableRowChangeEvent(PSFaultTableRow row, DataRowAction action)
			{
				this.eventRow = row;
				this.eventAction = action;
			}

			public PSFaultTableRow Row
			{
				get { return this.eventRow; }
			}

			public DataRowAction Action
			{
				get { return this.eventAction; }
			}
		}

		public class RelayLocationTableDataTable : DataTable
		{
			private DataColumn columnRelayLocation_Id;
			private DataColumn columnPSM_ID;
			private DataColumn columnCoordinate_Type;
			private DataColumn columnSelected_SourceName;

			internal RelayLocationTableDataTable() : base("RelayLocationTable")
			{
				this.columnRelayLocation_Id = new DataColumn("RelayLocation_Id", typeof(int));
				this.Columns.Add(this.columnRelayLocation_Id);
				this.columnPSM_ID = new DataColumn("PSM_ID", typeof(int));
				this.Columns.Add(this.columnPSM_ID);
				this.columnCoordinate_Type = new DataColumn("Coordinate_Type", typeof(int));
				this.Columns.Add(this.columnCoordinate_Type);
				this.columnSelected_SourceName = new DataColumn("Selected_SourceName", typeof(int));
				this.Columns.Add(this.columnSelected_SourceName);
			}

			public DataColumn RelayLocation_IdColumn
			{
				get { return this.columnRelayLocation_Id; }
			}

			public DataColumn PSM_IDColumn
			{
				get { return this.columnPSM_ID; }
			}

			public DataColumn Coordinate_TypeColumn
			{
				get { return this.columnCoordinate_Type; }
			}

			public DataColumn Selected_SourceNameColumn
			{
				get { return this.columnSelected_SourceName; }
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new RelayLocationTableRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(RelayLocationTableRow);
			}
		}

		public partial class RelayLocationTableRow : DataRow
		{
			private RelayLocationTableDataTable tableRelayLocationTable;

			internal RelayLocationTableRow(DataRowBuilder builder) : base(builder)
			{
				this.tableRelayLocationTable = (RelayLocationTableDataTable)this.Table;
			}
		}

		public class RelayLocationTableRowChangeEvent : EventArgs
		{
			private RelayLocationTableRow eventRow;
			private DataRowAction eventAction;

			public RelayLocationTableRowChangeEvent(RelayLocationTableRow row, DataRowAction action)
			{
				this.eventRow = row;
				this.eventAction = action;
			}

			public RelayLocationTableRow Row
			{
				get { return this.eventRow; }
			}

			public DataRowAction Action
			{
				get { return this.eventAction; }
			}
		}

		public class BreakerTableDataTable : DataTable
		{
			private DataColumn columnBreaker_ID;
			private DataColumn columnRelayLocation_ID;
			private DataColumn columnBreaker_Name;
			private DataColumn columnSelected_Source;
			private DataColumn columnSelected_Quantity;

			internal BreakerTableDataTable() : base("BreakerTable")
			{
				this.columnBreaker_ID = new DataColumn("Breaker_ID", typeof(int));
				this.Columns.Add(this.columnBreaker_ID);
				this.columnRelayLocation_ID = new DataColumn("RelayLocation_ID", typeof(int));
				this.Columns.Add(this.columnRelayLocation_ID);
				this.columnBreaker_Name = new DataColumn("Breaker_Name", typeof(string));
				this.Columns.Add(this.columnBreaker_Name);
				this.columnSelected_Source = new DataColumn("Selected_Source", typeof(int));
				this.Columns.Add(this.columnSelected_Source);
				this.columnSelected_Quantity = new DataColumn("Selected_Quantity", typeof(int));
				this.Columns.Add(this.columnSelected_Quantity);
			}

			public DataColumn Breaker_IDColumn
			{
				get { return this.columnBreaker_ID; }
			}

			public DataColumn RelayLocation_IDColumn
			{
				get { return this.columnRelayLocation_ID; }
			}

			public DataColumn Breaker_NameColumn
			{
				get { return this.columnBreaker_Name; }
			}

			public DataColumn Selected_SourceColumn
			{
				get { return this.columnSelected_Source; }
			}

			public DataColumn Selected_QuantityColumn
			{
				get { return this.columnSelected_Quantity; }
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new BreakerTableRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(BreakerTableRow);
			}
		}

		public partial class BreakerTableRow : DataRow
		{
			private BreakerTableDataTable tableBreakerTable;

			internal BreakerTableRow(DataRowBuilder builder) : base(builder)
			{
				this.tableBreakerTable = (BreakerTableDataTable)this.Table;
			}
		}

		public class BreakerTableRowChangeEvent : EventArgs
		{
			private BreakerTableRow eventRow;
			private DataRowAction eventAction;

			public BreakerTableRowChangeEvent(BreakerTableRow row, DataRowAction action)
			{
				this.eventRow = row;
				this.eventAction = action;
			}

			public BreakerTableRow Row
			{
				get { return this.eventRow; }
			}

			public DataRowAction Action
			{
				get { return this.eventAction; }
			}
		}

		public class SourceTableDataTable : DataTable
		{
			private DataColumn columnSource_ID;
			private DataColumn columnBreaker_ID;
			private DataColumn columnSource_Name;
			private DataColumn columnSource_RealOrMag;
			private DataColumn columnSource_ImgOrAng;

			internal SourceTableDataTable() : base("SourceTable")
			{
				this.columnSource_ID = new DataColumn("Source_ID", typeof(int));
				this.Columns.Add(this.columnSource_ID);
				this.columnBreaker_ID = new DataColumn("Breaker_ID", typeof(int));
				this.Columns.Add(this.columnBreaker_ID);
				this.columnSource_Name = new DataColumn("Source_Name", typeof(string));
				this.Columns.Add(this.columnSource_Name);
				this.columnSource_RealOrMag = new DataColumn("Source_RealOrMag", typeof(double));
				this.Columns.Add(this.columnSource_RealOrMag);
				this.columnSource_ImgOrAng = new DataColumn("Source_ImgOrAng", typeof(double));
				this.Columns.Add(this.columnSource_ImgOrAng);
			}

			public DataColumn Source_IDColumn
			{
				get { return this.columnSource_ID; }
			}

			public DataColumn Breaker_IDColumn
			{
				get { return this.columnBreaker_ID; }
			}

			public DataColumn Source_NameColumn
			{
				get { return this.columnSource_Name; }
			}

			public DataColumn Source_RealOrMagColumn
			{
				get { return this.columnSource_RealOrMag; }
			}

			public DataColumn Source_ImgOrAngColumn
			{
				get { return this.columnSource_ImgOrAng; }
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new SourceTableRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(SourceTableRow);
			}
		}

		public partial class SourceTableRow : DataRow
		{
			private SourceTableDataTable tableSourceTable;

			internal SourceTableRow(DataRowBuilder builder) : base(builder)
			{
				this.tableSourceTable = (SourceTableDataTable)this.Table;
			}
		}

		public class SourceTableRowChangeEvent : EventArgs
		{
			private SourceTableRow eventRow;
			private DataRowAction eventAction;

			public SourceTableRowChangeEvent(SourceTableRow row, DataRowAction action)
			{
				this.eventRow = row;
				this.eventAction = action;
			}

			public SourceTableRow Row
			{
				get { return this.eventRow; }
			}

			public DataRowAction Action
			{
				get { return this.eventAction; }
			}
		}

		public class SymmetricComponentTableDataTable : DataTable
		{
			private DataColumn columnSymmetricComponent_Id;
			private DataColumn columnBreaker_ID;
			private DataColumn columnSource_Name;
			private DataColumn columnSource_RealOrMag;
			private DataColumn columnSource_ImgOrAng;

			internal SymmetricComponentTableDataTable() : base("SymmetricComponentTable")
			{
				this.columnSymmetricComponent_Id = new DataColumn("SymmetricComponent_Id", typeof(int));
				this.Columns.Add(this.columnSymmetricComponent_Id);
				this.columnBreaker_ID = new DataColumn("Breaker_ID", typeof(int));
				this.Columns.Add(this.columnBreaker_ID);
				this.columnSource_Name = new DataColumn("Source_Name", typeof(string));
				this.Columns.Add(this.columnSource_Name);
				this.columnSource_RealOrMag = new DataColumn("Source_RealOrMag", typeof(double));
				this.Columns.Add(this.columnSource_RealOrMag);
				this.columnSource_ImgOrAng = new DataColumn("Source_ImgOrAng", typeof(double));
				this.Columns.Add(this.columnSource_ImgOrAng);
			}

			public DataColumn SymmetricComponent_IdColumn
			{
				get { return this.columnSymmetricComponent_Id; }
			}

			public DataColumn Breaker_IDColumn
			{
				get { return this.columnBreaker_ID; }
			}

			public DataColumn Source_NameColumn
			{
				get { return this.columnSource_Name; }
			}

			public DataColumn Source_RealOrMagColumn
			{
				get { return this.columnSource_RealOrMag; }
			}

			public DataColumn Source_ImgOrAngColumn
			{
				get { return this.columnSource_ImgOrAng; }
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new SymmetricComponentTableRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(SymmetricComponentTableRow);
			}
		}

		public partial class SymmetricComponentTableRow : DataRow
		{
			private SymmetricComponentTableDataTable tableSymmetricComponentTable;

			internal SymmetricComponentTableRow(DataRowBuilder builder) : base(builder)
			{
				this.tableSymmetricComponentTable = (SymmetricComponentTableDataTable)this.Table;
			}
		}

		public class SymmetricComponentTableRowChangeEvent : EventArgs
		{
			private SymmetricComponentTableRow eventRow;
			private DataRowAction eventAction;

			public SymmetricComponentTableRowChangeEvent(SymmetricComponentTableRow row, DataRowAction action)
			{
				this.eventRow = row;
				this.eventAction = action;
			}

			public SymmetricComponentTableRow Row
			{
				get { return this.eventRow; }
			}

			public DataRowAction Action
			{
				get { return this.eventAction; }
			}
		}

		public class LoadFlowTableDataTable : DataTable
		{
			private DataColumn columnLoadFlow_Id;
			private DataColumn columnPSM_ID;

			internal LoadFlowTableDataTable() : base("LoadFlowTable")
			{
				this.columnLoadFlow_Id = new DataColumn("LoadFlow_Id", typeof(int));
				this.Columns.Add(this.columnLoadFlow_Id);
				this.columnPSM_ID = new DataColumn("PSM_ID", typeof(int));
				this.Columns.Add(this.columnPSM_ID);
			}

			public DataColumn LoadFlow_IdColumn
			{
				get { return this.columnLoadFlow_Id; }
			}

			public DataColumn PSM_IDColumn
			{
				get { return this.columnPSM_ID; }
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new LoadFlowTableRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(LoadFlowTableRow);
			}
		}

		public partial class LoadFlowTableRow : DataRow
		{
			private LoadFlowTableDataTable tableLoadFlowTable;

			internal LoadFlowTableRow(DataRowBuilder builder) : base(builder)
			{
				this.tableLoadFlowTable = (LoadFlowTableDataTable)this.Table;
			}
		}

		public class LoadFlowTableRowChangeEvent : EventArgs
		{
			private LoadFlowTableRow eventRow;
			private DataRowAction eventAction;

			public LoadFlowTableRowChangeEvent(LoadFlowTableRow row, DataRowAction action)
			{
				this.eventRow = row;
				this.eventAction = action;
			}

			public LoadFlowTableRow Row
			{
				get { return this.eventRow; }
			}

			public DataRowAction Action
			{
				get { return this.eventAction; }
			}
		}

		public class LoadFlowParametersTableDataTable : DataTable
		{
			private DataColumn columnLoadFlowParameters_Id;
			private DataColumn columnLoadFlow_Id;
			private DataColumn columnCoordinateType;
			private DataColumn columnPrimaryorSecondary;

			internal LoadFlowParametersTableDataTable() : base("LoadFlowParametersTable")
			{
				this.columnLoadFlowParameters_Id = new DataColumn("LoadFlowParameters_Id", typeof(int));
				this.Columns.Add(this.columnLoadFlowParameters_Id);
				this.columnLoadFlow_Id = new DataColumn("LoadFlow_Id", typeof(int));
				this.Columns.Add(this.columnLoadFlow_Id);
				this.columnCoordinateType = new DataColumn("CoordinateType", typeof(int));
				this.Columns.Add(this.columnCoordinateType);
				this.columnPrimaryorSecondary = new DataColumn("PrimaryorSecondary", typeof(int));
				this.Columns.Add(this.columnPrimaryorSecondary);
			}

			public DataColumn LoadFlowParameters_IdColumn
			{
				get { return this.columnLoadFlowParameters_Id; }
			}

			public DataColumn LoadFlow_IdColumn
			{
				get { return this.columnLoadFlow_Id; }
			}

			public DataColumn CoordinateTypeColumn
			{
				get { return this.columnCoordinateType; }
			}

			public DataColumn PrimaryorSecondaryColumn
			{
				get { return this.columnPrimaryorSecondary; }
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new LoadFlowParametersTableRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(LoadFlowParametersTableRow);
			}
		}

		public partial class LoadFlowParametersTableRow : DataRow
		{
			private LoadFlowParametersTableDataTable tableLoadFlowParametersTable;

			internal LoadFlowParametersTableRow(DataRowBuilder builder) : base(builder)
			{
				this.tableLoadFlowParametersTable = (LoadFlowParametersTableDataTable)this.Table;
			}
		}

		public class LoadFlowParametersTableRowChangeEvent : EventArgs
		{
			private LoadFlowParametersTableRow eventRow;
			private DataRowAction eventAction;

			public LoadFlowParametersTableRowChangeEvent(LoadFlowParametersTableRow row, DataRowAction action)
			{
				this.eventRow = row;
				this.eventAction = action;
			}

			public LoadFlowParametersTableRow Row
			{
				get { return this.eventRow; }
			}

			public DataRowAction Action
			{
				get { return this.eventAction; }
			}
		}

		public class LoadFlowElementsTableDataTable : DataTable
		{
			private DataColumn columnSource_ID;
			private DataColumn columnLoadFlowParameters_Id;
			private DataColumn columnSource_Name;
			private DataColumn columnSource_Amplitude;
			private DataColumn columnSource_Angle;

			internal LoadFlowElementsTableDataTable() : base("LoadFlowElementsTable")
			{
				this.columnSource_ID = new DataColumn("Source_ID", typeof(int));
				this.Columns.Add(this.columnSource_ID);
				this.columnLoadFlowParameters_Id = new DataColumn("LoadFlowParameters_Id", typeof(int));
				this.Columns.Add(this.columnLoadFlowParameters_Id);
				this.columnSource_Name = new DataColumn("Source_Name", typeof(string));
				this.Columns.Add(this.columnSource_Name);
				this.columnSource_Amplitude = new DataColumn("Source_Amplitude", typeof(double));
				this.Columns.Add(this.columnSource_Amplitude);
				this.columnSource_Angle = new DataColumn("Source_Angle", typeof(double));
				this.Columns.Add(this.columnSource_Angle);
			}

			public DataColumn Source_IDColumn
			{
				get { return this.columnSource_ID; }
			}

			public DataColumn LoadFlowParameters_IdColumn
			{
				get { return this.columnLoadFlowParameters_Id; }
			}

			public DataColumn Source_NameColumn
			{
				get { return this.columnSource_Name; }
			}

			public DataColumn Source_AmplitudeColumn
			{
				get { return this.columnSource_Amplitude; }
			}

			public DataColumn Source_AngleColumn
			{
				get { return this.columnSource_Angle; }
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new LoadFlowElementsTableRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(LoadFlowElementsTableRow);
			}
		}

		public partial class LoadFlowElementsTableRow : DataRow
		{
			private LoadFlowElementsTableDataTable tableLoadFlowElementsTable;

			internal LoadFlowElementsTableRow(DataRowBuilder builder) : base(builder)
			{
				this.tableLoadFlowElementsTable = (LoadFlowElementsTableDataTable)this.Table;
			}
		}

		public class LoadFlowElementsTableRowChangeEvent : EventArgs
		{
			private LoadFlowElementsTableRow eventRow;
			private DataRowAction eventAction;

			public LoadFlowElementsTableRowChangeEvent(LoadFlowElementsTableRow row, DataRowAction action)
			{
				this.eventRow = row;
				this.eventAction = action;
			}

			public LoadFlowElementsTableRow Row
			{
				get { return this.eventRow; }
			}

			public DataRowAction Action
			{
				get { return this.eventAction; }
			}
		}

		public class LoadFlowPowerTableDataTable : DataTable
		{
			private DataColumn columnLoadFlowPower_Id;
			private DataColumn columnLoadFlow_Id;
			private DataColumn columnLine_Name;
			private DataColumn columnRealPower;
			private DataColumn columnRealPowerUnit;
			private DataColumn columnReactivePower;
			private DataColumn columnReactivePowerUnit;
			private DataColumn columnLeadOrLag;

			internal LoadFlowPowerTableDataTable() : base("LoadFlowPowerTable")
			{
				this.columnLoadFlowPower_Id = new DataColumn("LoadFlowPower_Id", typeof(int));
				this.Columns.Add(this.columnLoadFlowPower_Id);
				this.columnLoadFlow_Id = new DataColumn("LoadFlow_Id", typeof(int));
				this.Columns.Add(this.columnLoadFlow_Id);
				this.columnLine_Name = new DataColumn("Line_Name", typeof(string));
				this.Columns.Add(this.columnLine_Name);
				this.columnRealPower = new DataColumn("RealPower", typeof(double));
				this.Columns.Add(this.columnRealPower);
				this.columnRealPowerUnit = new DataColumn("RealPowerUnit", typeof(string));
				this.Columns.Add(this.columnRealPowerUnit);
				this.columnReactivePower = new DataColumn("ReactivePower", typeof(double));
				this.Columns.Add(this.columnReactivePower);
				this.columnReactivePowerUnit = new DataColumn("ReactivePowerUnit", typeof(string));
				this.Columns.Add(this.columnReactivePowerUnit);
				this.columnLeadOrLag = new DataColumn("LeadOrLag", typeof(int));
				this.Columns.Add(this.columnLeadOrLag);
			}

			public DataColumn LoadFlowPower_IdColumn
			{
				get { return this.columnLoadFlowPower_Id; }
			}

			public DataColumn LoadFlow_IdColumn
			{
				get { return this.columnLoadFlow_Id; }
			}

			public DataColumn Line_NameColumn
			{
				get { return this.columnLine_Name; }
			}

			public DataColumn RealPowerColumn
			{
				get { return this.columnRealPower; }
			}

			public DataColumn RealPowerUnitColumn
			{
				get { return this.columnRealPowerUnit; }
			}

			public DataColumn ReactivePowerColumn
			{
				get { return this.columnReactivePower; }
			}

			public DataColumn ReactivePowerUnitColumn
			{
				get { return this.columnReactivePowerUnit; }
			}

			public DataColumn LeadOrLagColumn
			{
				get { return this.columnLeadOrLag; }
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new LoadFlowPowerTableRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(LoadFlowPowerTableRow);
			}
		}

		public partial class LoadFlowPowerTableRow : DataRow
		{
			private LoadFlowPowerTableDataTable tableLoadFlowPowerTable;

			internal LoadFlowPowerTableRow(DataRowBuilder builder) : base(builder)
			{
				this.tableLoadFlowPowerTable = (LoadFlowPowerTableDataTable)this.Table;
			}
		}

		public class LoadFlowPowerTableRowChangeEvent : EventArgs
		{
			private LoadFlowPowerTableRow eventRow;
			private DataRowAction eventAction;

			public LoadFlowPowerTableRowChangeEvent(LoadFlowPowerTableRow row, DataRowAction action)
			{
				this.eventRow = row;
				this.eventAction = action;
			}

			public LoadFlowPowerTableRow Row
			{
				get { return this.eventRow; }
			}

			public DataRowAction Action
			{
				get { return this.eventAction; }
			}
		}

		public class LoadFlowRelayListTableDataTable : DataTable
		{
			private DataColumn columnLoadFlowRelay_Id;
			private DataColumn columnLoadFlow_Id;
			private DataColumn columnCoordinateType;
			private DataColumn columnRelayName;

			internal LoadFlowRelayListTableDataTable() : base("LoadFlowRelayListTable")
			{
				this.columnLoadFlowRelay_Id = new DataColumn("LoadFlowRelay_Id", typeof(int));
				this.Columns.Add(this.columnLoadFlowRelay_Id);
				this.columnLoadFlow_Id = new DataColumn("LoadFlow_Id", typeof(int));
				this.Columns.Add(this.columnLoadFlow_Id);
				this.columnCoordinateType = new DataColumn("CoordinateType", typeof(int));
				this.Columns.Add(this.columnCoordinateType);
				this.columnRelayName = new DataColumn("RelayName", typeof(string));
				this.Columns.Add(this.columnRelayName);
			}

			public DataColumn LoadFlowRelay_IdColumn
			{
				get { return this.columnLoadFlowRelay_Id; }
			}

			public DataColumn LoadFlow_IdColumn
			{
				get { return this.columnLoadFlow_Id; }
			}

			public DataColumn CoordinateTypeColumn
			{
				get { return this.columnCoordinateType; }
			}

			public DataColumn RelayNameColumn
			{
				get { return this.columnRelayName; }
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new LoadFlowRelayListTableRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(LoadFlowRelayListTableRow);
			}
		}

		public partial class LoadFlowRelayListTableRow : DataRow
		{
			private LoadFlowRelayListTableDataTable tableLoadFlowRelayListTable;

			internal LoadFlowRelayListTableRow(DataRowBuilder builder) : base(builder)
			{
				this.tableLoadFlowRelayListTable = (LoadFlowRelayListTableDataTable)this.Table;
			}
		}

		public class LoadFlowRelayListTableRowChangeEvent : EventArgs
		{
			private LoadFlowRelayListTableRow eventRow;
			private DataRowAction eventAction;

			public LoadFlowRelayListTableRowChangeEvent(LoadFlowRelayListTableRow row, DataRowAction action)
			{
				this.eventRow = row;
				this.eventAction = action;
			}

			public LoadFlowRelayListTableRow Row
			{
				get { return this.eventRow; }
			}

			public DataRowAction Action
			{
				get { return this.eventAction; }
			}
		}

		public class Relay_SourceTableDataTable : DataTable
		{
			private DataColumn columnRelay_Id;
			private DataColumn columnLoadFlowRelay_Id;
			private DataColumn columnSourceName;
			private DataColumn columnSource_Magnitude;
			private DataColumn columnSource_Angle;

			internal Relay_SourceTableDataTable() : base("Relay_SourceTable")
			{
				this.columnRelay_Id = new DataColumn("Relay_Id", typeof(int));
				this.Columns.Add(this.columnRelay_Id);
				this.columnLoadFlowRelay_Id = new DataColumn("LoadFlowRelay_Id", typeof(int));
				this.Columns.Add(this.columnLoadFlowRelay_Id);
				this.columnSourceName = new DataColumn("SourceName", typeof(string));
				this.Columns.Add(this.columnSourceName);
				this.columnSource_Magnitude = new DataColumn("Source_Magnitude", typeof(double));
				this.Columns.Add(this.columnSource_Magnitude);
				this.columnSource_Angle = new DataColumn("Source_Angle", typeof(double));
				this.Columns.Add(this.columnSource_Angle);
			}

			public DataColumn Relay_IdColumn
			{
				get { return this.columnRelay_Id; }
			}

			public DataColumn LoadFlowRelay_IdColumn
			{
				get { return this.columnLoadFlowRelay_Id; }
			}

			public DataColumn SourceNameColumn
			{
				get { return this.columnSourceName; }
			}

			public DataColumn Source_MagnitudeColumn
			{
				get { return this.columnSource_Magnitude; }
			}

			public DataColumn Source_AngleColumn
			{
				get { return this.columnSource_Angle; }
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new Relay_SourceTableRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(Relay_SourceTableRow);
			}
		}

		public partial class Relay_SourceTableRow : DataRow
		{
			private Relay_SourceTableDataTable tableRelay_SourceTable;

			internal Relay_SourceTableRow(DataRowBuilder builder) : base(builder)
			{
				this.tableRelay_SourceTable = (Relay_SourceTableDataTable)this.Table;
			}
		}

		public class Relay_SourceTableRowChangeEvent : EventArgs
		{
			private Relay_SourceTableRow eventRow;
			private DataRowAction eventAction;

			public Relay_SourceTableRowChangeEvent(Relay_SourceTableRow row, DataRowAction action)
			{
				this.eventRow = row;
				this.eventAction = action;
			}

			public Relay_SourceTableRow Row
			{
				get { return this.eventRow; }
			}

			public DataRowAction Action
			{
				get { return this.eventAction; }
			}
		}
	}
}
