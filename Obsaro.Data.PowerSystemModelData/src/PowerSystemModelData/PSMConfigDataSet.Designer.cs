namespace Obsaro.Data.PowerSystemModelData {
	using System;
	
	///<summary>
	///Represents a strongly typed in-memory cache of data.
	///</summary>
	public partial class PSMConfigDataSet : global::System.Data.DataSet {
        #region Delegates
        public delegate void BreakerTableRowChangeEventHandler(object sender, BreakerTableRowChangeEvent e);
        public delegate void LineImpedanceTableRowChangeEventHandler(object sender, LineImpedanceTableRowChangeEvent e);
        public delegate void LoadFlowElementsTableRowChangeEventHandler(object sender, LoadFlowElementsTableRowChangeEvent e);
        public delegate void LoadFlowParametersTableRowChangeEventHandler(object sender, LoadFlowParametersTableRowChangeEvent e);
        public delegate void LoadFlowPowerTableRowChangeEventHandler(object sender, LoadFlowPowerTableRowChangeEvent e);
        public delegate void LoadFlowRelayListTableRowChangeEventHandler(object sender, LoadFlowRelayListTableRowChangeEvent e);
        public delegate void LoadFlowTableRowChangeEventHandler(object sender, LoadFlowTableRowChangeEvent e);
        public delegate void PSFaultTableRowChangeEventHandler(object sender, PSFaultTableRowChangeEvent e);
        public delegate void PSMParametersTableRowChangeEventHandler(object sender, PSMParametersTableRowChangeEvent e);
        public delegate void RelayLocationTableRowChangeEventHandler(object sender, RelayLocationTableRowChangeEvent e);
        public delegate void Relay_SourceTableRowChangeEventHandler(object sender, Relay_SourceTableRowChangeEvent e);
        public delegate void SequenceImpedanceTableRowChangeEventHandler(object sender, SequenceImpedanceTableRowChangeEvent e);
        public delegate void SourceTableRowChangeEventHandler(object sender, SourceTableRowChangeEvent e);
        public delegate void Src_ImpedanceListTableRowChangeEventHandler(object sender, Src_ImpedanceListTableRowChangeEvent e);
        public delegate void SymmetricComponentTableRowChangeEventHandler(object sender, SymmetricComponentTableRowChangeEvent e);
        #endregion

		public partial class Src_ImpedanceListTableRow : global::System.Data.DataRow {            
			public double PosSrcRealOrMag {
				get {
					try {
						return ((double)(this[this.tableSrc_ImpedanceListTable.PosSrcRealOrMagColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				set {
					this[this.tableSrc_ImpedanceListTable.PosSrcRealOrMagColumn] = value;
				}
			}
			
			public double PosSrcImgOrAng {
				get {
					try {
						return ((double)(this[this.tableSrc_ImpedanceListTable.PosSrcImgOrAngColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				set {
					this[this.tableSrc_ImpedanceListTable.PosSrcImgOrAngColumn] = value;
				}
			}
			
			public int SrcImpedanceName {
				get {
					return ((int)(this[this.tableSrc_ImpedanceListTable.SrcImpedanceNameColumn]));
				}
				set {
					this[this.tableSrc_ImpedanceListTable.SrcImpedanceNameColumn] = value;
				}
			}
			
			public bool IsZeroSrcRealOrMagNull() {
				return this.IsNull(this.tableSrc_ImpedanceListTable.ZeroSrcRealOrMagColumn);
			}
			
			public void SetZeroSrcRealOrMagNull() {
				this[this.tableSrc_ImpedanceListTable.ZeroSrcRealOrMagColumn] = global::System.Convert.DBNull;
			}
			
			public bool IsZeroSrcImgOrAngNull() {
				return this.IsNull(this.tableSrc_ImpedanceListTable.ZeroSrcImgOrAngColumn);
			}
			
			public void SetZeroSrcImgOrAngNull() {
				this[this.tableSrc_ImpedanceListTable.ZeroSrcImgOrAngColumn] = global::System.Convert.DBNull;
			}
			
			public bool IsPosSrcRealOrMagNull() {
				return this.IsNull(this.tableSrc_ImpedanceListTable.PosSrcRealOrMagColumn);
			}
			
			public void SetPosSrcRealOrMagNull() {
				this[this.tableSrc_ImpedanceListTable.PosSrcRealOrMagColumn] = global::System.Convert.DBNull;
			}
			
			public bool IsPosSrcImgOrAngNull() {
				return this.IsNull(this.tableSrc_ImpedanceListTable.PosSrcImgOrAngColumn);
			}
			
			public void SetPosSrcImgOrAngNull() {
				this[this.tableSrc_ImpedanceListTable.PosSrcImgOrAngColumn] = global::System.Convert.DBNull;
			}
		}

		[global::System.Diagnostics.DebuggerStepThrough()]
		public class Src_ImpedanceListTableRowChangeEvent : global::System.EventArgs {
			
			private Src_ImpedanceListTableRow eventRow;
			
			private global::System.Data.DataRowAction eventAction;
			
			public Src_ImpedanceListTableRowChangeEvent(Src_ImpedanceListTableRow row, global::System.Data.DataRowAction action) {
				this.eventRow = row;
				this.eventAction = action;
			}
			
			public Src_ImpedanceListTableRow Row {
				get {
					return this.eventRow;
				}
			}
			
			public global::System.Data.DataRowAction Action {
				get {
					return this.eventAction;
				}
			}
		}
	}
}
#pragma warning restore 1591
