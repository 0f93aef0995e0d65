/*
 * Stores power system model configurations in a typed DataSet of linked tables and moves them
 * between that dataset, XML files and a PSMDataObject graph. Each configuration is one
 * PSMParameters row keyed by PSM_ID. Its child rows point back through id columns, and some nest
 * further: relay location to breaker to source and symmetric component rows, and load flow to
 * parameters to elements, power lines and relays with their sources. SaveConfiguration looks up
 * the file name and, depending on the flags, inserts a new tree, rebuilds the existing tree under
 * the same PSM_ID, or updates the existing rows in place. GetSystemConfigurationFromDataSet walks
 * the same tree to refill an object, and DeleteFile removes a tree. Changes stay in memory until
 * WriteToXmlFile writes them out.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;

namespace Obsaro.Data.PowerSystemModelData
{
	public class PSMConfiguration
	{
		/// <summary>
		/// The dataset that every save, read and delete path works on; all configurations and their
		/// child tables live in it.
		/// </summary>
		private PSMConfigDataSet _psmConfigurationDataSet = null;
		/// <summary>
		/// Set by the second constructor and replaced by UpdateConfigurationTable with the object
		/// being saved; of the methods here, only the update path reads it.
		/// </summary>
		private PSMDataObject psmDataObject = null;

        /// <summary>
        /// Starts with an empty dataset of the typed schema, ready to be filled by
        /// SetDataSetFromXmlFile.
        /// </summary>
        public PSMConfiguration() 
        {
            _psmConfigurationDataSet = new PSMConfigDataSet();
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="objPsm"></param>
        /// <param name="dataSetPsm"></param>
        public PSMConfiguration(PSMDataObject objPsm, PSMConfigDataSet dataSetPsm)
        {
            _psmConfigurationDataSet = new PSMConfigDataSet();
            // The caller's dataset instance replaces the one just created, so rows added, changed
            // or deleted here are seen through the caller's own reference as well.
            _psmConfigurationDataSet = dataSetPsm;
            psmDataObject = objPsm;
        }

        /// <summary>
		/// This method sets dataset schema structure from xml file. If file does not exist, creates new file
		/// </summary>
		/// <param name="xmlFile"></param>
		public void SetDataSetFromXmlFile(string xmlFile)
		{
			// An existing file has its data read straight into the dataset.
			if(File.Exists(xmlFile))
				_psmConfigurationDataSet.ReadXml(xmlFile);
			else
			{
				// A missing file is first created holding only the dataset's schema and is then
				// read back, so the path exists afterwards and no data rows come from it.
				_psmConfigurationDataSet.WriteXmlSchema(xmlFile);
				_psmConfigurationDataSet.ReadXml(xmlFile);
			}
		}

		/// <summary>
		/// This method writes dataset contents to the specified xml file.
		/// </summary>
		/// <param name="xmlFile"></param>
		public void WriteToXmlFile(string xmlFile)
		{
			// Writes the dataset's current contents; the save and delete methods change only the
			// in-memory dataset, so this call is what makes their changes persistent.
			_psmConfigurationDataSet.WriteXml(xmlFile);
		}

		#region "Configuration Handling Code"
		
		/// <summary>
		/// This method gets list of the configuration stored in _psmConfigurationDataSet. if getDefault =true, only default configurations are retrieved
		/// </summary>
		/// <param name="getDefault"></param>
		/// <returns></returns>
		public ArrayList GetConfigurationList(bool getDefault)
		{
			ArrayList retVal = new ArrayList();
			DataTable psmParametersTable = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.PSMParametersTable.TableName];
			// The flag becomes a filter such as "IsDefault = True", because Convert.ToString of a
			// bool yields True or False and the DataTable expression syntax reads these as boolean
			// literals; with no matching row the returned list is empty.
			string selString = "IsDefault = " + System.Convert.ToString(getDefault);
			DataRow[] psmParamRows = psmParametersTable.Select(selString);
			for(int i=0;i<psmParamRows.Length;i++)
				retVal.Add(Convert.ToString(psmParamRows[i][_psmConfigurationDataSet.PSMParametersTable.FileNameColumn.ColumnName]));
			return retVal;
		}

		/// <summary>
		/// This method stores the configuration in _psmConfigurationDataSet
		/// </summary>
		/// <param name="psmDataObject"></param>
		public void SaveConfiguration(string configName, bool defaultConfig, PSMDataObject psmDataObj)
		{
			// Scans every PSMParameters row for one whose FileName equals configName using
			// case-sensitive string Equals, and the first such row decides whether the tree is
			// rebuilt, updated in place, or a new tree is inserted.
			DataTable dataTable = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.PSMParametersTable.TableName];
			DataRow[] paramDataRows = dataTable.Select();
			// insertRecord turns false only when a same-name row also has the same selected
			// configuration; psmId is set again on every path that uses it.
			bool insertRecord = true;
			string excitVal = configName;
			int psmId = 1;
			for(int i=0; i<paramDataRows.Length; i++)
			{
				excitVal = Convert.ToString(paramDataRows[i][_psmConfigurationDataSet.PSMParametersTable.FileNameColumn.ColumnName]);
				// Saving as default under an existing name deletes the whole old tree and inserts
				// a new one under the same PSM_ID, so the configuration keeps its id while all its
				// child rows get fresh ids.
				if(excitVal.Equals(configName) && defaultConfig)
				{
					psmId = Convert.ToInt32(paramDataRows[i][_psmConfigurationDataSet.PSMParametersTable.PSM_IDColumn.ColumnName]);
					DeleteRecord(psmId);
					InsertIntoConfigurationTable(psmId, configName, defaultConfig, psmDataObj);
					return;
				}
				else if (excitVal.Equals(configName) && !defaultConfig)
				{
					// For a non-default save the stored SelectedConfig decides. If it differs from
					// the object's selectedConfiguration, for example stored 2 and new 3, the tree
					// is rebuilt under the same PSM_ID. If they are equal, the rows are edited in
					// place below.
					psmId = Convert.ToInt32(paramDataRows[i][_psmConfigurationDataSet.PSMParametersTable.PSM_IDColumn.ColumnName]);
					int configId = Convert.ToInt32(paramDataRows[i][_psmConfigurationDataSet.PSMParametersTable.SelectedConfigColumn.ColumnName]);
					if(configId != psmDataObj.selectedConfiguration)
					{
						DeleteRecord(psmId);
						InsertIntoConfigurationTable(psmId, configName, defaultConfig, psmDataObj);
						return;
					}
					else
					{
						insertRecord = false;
					}
					// Stops at the first matching name so psmId keeps that row's id for the
					// in-place update.
					break;
				}
			}
			// Reached either after a same-name, same-selection match, which leads to an update, or
			// when no row has this name, which leads to an insert.
			if(!insertRecord)
				UpdateConfigurationTable(psmId, defaultConfig, psmDataObj);
			else
			{
				// A new configuration takes the largest PSM_ID plus one. For example, ids 1, 2 and
				// 5 give 6, and an empty table gives 1.
				psmId = GetMaxId(_psmConfigurationDataSet.PSMParametersTable.PSM_IDColumn.ColumnName, dataTable) + 1;
				InsertIntoConfigurationTable(psmId, configName, defaultConfig, psmDataObj);
			}
		}

		/// <summary>
		/// This method returns max id in the datatable
		/// </summary>
		/// <param name="id"></param>
		/// <param name="dataTable"></param>
		/// <returns></returns>
		private int GetMaxId(string fieldName, DataTable dataTable)
		{
			// Returns the largest non-negative value in the named column, or 0 when the table has
			// no rows or no row has a value of at least 0, so callers that add 1 start at 1.
			// Example: values 3, 7 and -1. The filter drops -1, Max gives 7, and the caller uses
			// 8.
			int maxId = 1;
			if(dataTable.Rows.Count == 0)
				return maxId = 0;
			// The field name is concatenated into both the aggregate and the filter, so it must be
			// a plain column name the expression parser accepts; with no row passing the filter
			// Compute returns DBNull, which the next check turns into 0.
			object maxVal = dataTable.Compute("Max(" + fieldName + ")", fieldName + " >= 0");
			if(maxVal == DBNull.Value)
				return maxId = 0;
			maxId = Convert.ToInt32(maxVal);
			return maxId;
		}

		#region Insert Methods
		
		/// <summary>
		/// This method creates the new rows for all the tables and inserts the values into the datatable
		/// </summary>
		/// <param name="psmId"></param>
		/// <param name="fileName"></param>
		/// <param name="defaultConfig"></param>
		/// <param name="psmDataObject"></param>
		private void InsertIntoConfigurationTable(int psmId, string fileName,bool defaultConfig, PSMDataObject psmDataObject) 
		{
			//PSMParameters Table
			DataTable table = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.PSMParametersTable.TableName];
			// The parent row is added before any child, so every child row can carry its PSM_ID.
			// The children follow in a fixed order: source impedances, primary line, secondary
			// line, fault, relays, load flow.
			DataRow psmParametersRow = table.NewRow();
			psmParametersRow[_psmConfigurationDataSet.PSMParametersTable.PSM_IDColumn.ColumnName] = psmId;
			psmParametersRow[_psmConfigurationDataSet.PSMParametersTable.FileNameColumn.ColumnName] = fileName;
			psmParametersRow[_psmConfigurationDataSet.PSMParametersTable.IsDefaultColumn.ColumnName] = defaultConfig;
			FillPSMParametersRow(psmParametersRow, psmDataObject);
			table.Rows.Add(psmParametersRow);
			// The children are keyed by the PSM_ID value read back from the row that was actually
			// added.
			psmId = Convert.ToInt32(psmParametersRow[_psmConfigurationDataSet.PSMParametersTable.PSM_IDColumn.ColumnName].ToString());
			InsertIntoSrc_ImpedanceListTable(psmId, psmDataObject.srcSeqImpedanceList);
			// Primary and secondary each produce one LineImpedance row, told apart only by 0 or 1
			// in PrimaryorSecondary; the update and read paths filter on that same value.
			InsertIntoLineImpedanceTable(psmId, psmDataObject.primary, 0);
			InsertIntoLineImpedanceTable(psmId, psmDataObject.secondary, 1);
			InsertIntoPS_FaultTable(psmId, psmDataObject.faultPS);
			InsertIntoRelayLocationTable(psmId, psmDataObject.relays);
			InsertIntoLoadFlowTable(psmId, psmDataObject.loadFlow);
		}

		/// <summary>
		/// Writes the scalar settings used by both insert and update. FileName and IsDefault are
		/// set by the callers, not here.
		/// </summary>
		private void FillPSMParametersRow(DataRow psmParametersRow, PSMDataObject psmDataObject)
		{
			psmParametersRow[_psmConfigurationDataSet.PSMParametersTable.SelectedConfigColumn.ColumnName] = psmDataObject.selectedConfiguration;
			psmParametersRow[_psmConfigurationDataSet.PSMParametersTable.PTNumeratorColumn.ColumnName] = psmDataObject.PTNumerator;
			psmParametersRow[_psmConfigurationDataSet.PSMParametersTable.PTDenominatorColumn.ColumnName] = psmDataObject.PTDenominator;
			psmParametersRow[_psmConfigurationDataSet.PSMParametersTable.CTDenominatorColumn.ColumnName] = psmDataObject.CTDenominator;
			psmParametersRow[_psmConfigurationDataSet.PSMParametersTable.CTNumeratorColumn.ColumnName] = psmDataObject.CTNumerator;
			psmParametersRow[_psmConfigurationDataSet.PSMParametersTable.Sys_Voltage_RealOrMagColumn.ColumnName] = psmDataObject.systemVoltageRealPart;
			psmParametersRow[_psmConfigurationDataSet.PSMParametersTable.Sys_Voltage_ImgOrAngColumn.ColumnName] = psmDataObject.systemVoltageImaginaryPart;
			psmParametersRow[_psmConfigurationDataSet.PSMParametersTable.Tap_PositionColumn.ColumnName] = psmDataObject.tapPosition;
			psmParametersRow[_psmConfigurationDataSet.PSMParametersTable.MutualImpedanceColumn.ColumnName] = psmDataObject.mutualImpedence;
			psmParametersRow[_psmConfigurationDataSet.PSMParametersTable.IncludeLoadFlowColumn.ColumnName] = psmDataObject.includeLoadFlow;
			psmParametersRow[_psmConfigurationDataSet.PSMParametersTable.Sys_FrequencyColumn.ColumnName] = psmDataObject.systemFrequency;
			// The coordinate enum is stored as its int value; the read path casts the stored value
			// straight back to Coordinate.
			psmParametersRow[_psmConfigurationDataSet.PSMParametersTable.Src_Impedance_CoordinateColumn.ColumnName] = (int)psmDataObject.srcImpCoordinate;
		}

		/// <summary>
		/// This method inserts the values into Src_ImpedanceList table
		/// </summary>
		/// <param name="psmId"></param>
		/// <param name="srcImpedanceList"></param>
		private void InsertIntoSrc_ImpedanceListTable(int psmId, SequenceImpedenceList srcImpedanceList)
		{
			DataTable dataTable = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.Src_ImpedanceListTable.TableName];
			// This batch takes one contiguous run of ids after the table's current maximum. For
			// example, a maximum of 4 and three entries give 5, 6 and 7, all linked to the same
			// PSM_ID.
			int srcImpId = GetMaxId(_psmConfigurationDataSet.Src_ImpedanceListTable.Src_Impedance_IDColumn.ColumnName, dataTable) + 1;

			for(int i=0; i<srcImpedanceList.Count; i++)
			{
				DataRow src_ImpedanceListRow = dataTable.NewRow();
				src_ImpedanceListRow[_psmConfigurationDataSet.Src_ImpedanceListTable.PSM_IDColumn.ColumnName] = psmId;
				src_ImpedanceListRow[_psmConfigurationDataSet.Src_ImpedanceListTable.Src_Impedance_IDColumn.ColumnName] = srcImpId + i;
				// The name column holds the entry's 1-based position, not its own name;
				// GetSrcImpedance later turns a stored 3 into "Source 3".
				src_ImpedanceListRow[_psmConfigurationDataSet.Src_ImpedanceListTable.SrcImpedanceNameColumn.ColumnName] = i+1;
				FillSrc_ImpedanceListTable(src_ImpedanceListRow, srcImpedanceList[i]);
				dataTable.Rows.Add(src_ImpedanceListRow);
			}
		}

		/// <summary>
		/// Copies only the zero- and positive-sequence value pairs; the entry's impedenceName is
		/// not stored for source impedances.
		/// </summary>
		private void FillSrc_ImpedanceListTable(DataRow src_ImpedanceListRow, SequenceImpedence seqImp)
		{
			src_ImpedanceListRow[_psmConfigurationDataSet.Src_ImpedanceListTable.ZeroSrcRealOrMagColumn.ColumnName] = seqImp.zeroSequence1;
			src_ImpedanceListRow[_psmConfigurationDataSet.Src_ImpedanceListTable.ZeroSrcImgOrAngColumn.ColumnName] = seqImp.zeroSequence2;
			src_ImpedanceListRow[_psmConfigurationDataSet.Src_ImpedanceListTable.PosSrcRealOrMagColumn.ColumnName] = seqImp.positiveSequence1;
			src_ImpedanceListRow[_psmConfigurationDataSet.Src_ImpedanceListTable.PosSrcImgOrAngColumn.ColumnName] = seqImp.positiveSequence2;
		}
		
		/// <summary>
		/// This method inserts the values into LineImpedance table
		/// </summary>
		/// <param name="psmId"></param>
		/// <param name="lineImpedance"></param>
		private void InsertIntoLineImpedanceTable(int psmId, LineImpedence lineImpedance, int primOrSec)
		{
			DataTable dataTable = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.LineImpedanceTable.TableName];
			// Each call writes one row with the next free LineImpedance_ID, then attaches that
			// line's sequence impedances to it.
			int lineImpId = GetMaxId(_psmConfigurationDataSet.LineImpedanceTable.LineImpedance_IDColumn.ColumnName, dataTable) + 1;
			DataRow lineImpedanceRow = dataTable.NewRow();
			lineImpedanceRow[_psmConfigurationDataSet.LineImpedanceTable.LineImpedance_IDColumn.ColumnName] = lineImpId;
			lineImpedanceRow[_psmConfigurationDataSet.LineImpedanceTable.PSM_IDColumn.ColumnName] = psmId;
			FillLineImpedanceRow(lineImpedanceRow, lineImpedance, primOrSec);
			dataTable.Rows.Add(lineImpedanceRow);

			// The id read back from the stored row becomes the LineImpedance_ID link of every
			// sequence row written next.
			lineImpId = Convert.ToInt32(lineImpedanceRow[_psmConfigurationDataSet.LineImpedanceTable.LineImpedance_IDColumn.ColumnName].ToString());
			InsertIntoSequenceImpedanceTable(lineImpId, lineImpedance.sequenceImpedenceList);
		}

		private void FillLineImpedanceRow(DataRow lineImpedenceRow, LineImpedence lineImpedance, int primOrSec)
		{
			lineImpedenceRow[_psmConfigurationDataSet.LineImpedanceTable.PrimaryorSecondaryColumn.ColumnName] = primOrSec;
			lineImpedenceRow[_psmConfigurationDataSet.LineImpedanceTable.Coordinate_TypeColumn.ColumnName] = (int)lineImpedance.coordinateType;
		}

		/// <summary>
		/// This method inserts the values into SequenceImpedance table
		/// </summary>
		/// <param name="lineImpedanceId"></param>
		/// <param name="sequenceImpedenceList"></param>
		private void InsertIntoSequenceImpedanceTable(int lineImpedanceId, SequenceImpedenceList sequenceImpedenceList)
		{
			DataTable dataTable = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.SequenceImpedanceTable.TableName];
			// Sequence rows take a contiguous run of ids after the table's maximum; each one
			// points to its line through LineImpedance_ID.
			int seqImpId = GetMaxId(_psmConfigurationDataSet.SequenceImpedanceTable.SequenceImpedence_IDColumn.ColumnName, dataTable) + 1;

			for(int i=0; i<sequenceImpedenceList.Count; i++)
			{
				DataRow seqImpRow = dataTable.NewRow();
				seqImpRow[_psmConfigurationDataSet.SequenceImpedanceTable.SequenceImpedence_IDColumn.ColumnName] = seqImpId + i;
				seqImpRow[_psmConfigurationDataSet.SequenceImpedanceTable.LineImpedance_IDColumn.ColumnName] = lineImpedanceId;
				FillseqImpRow(seqImpRow, sequenceImpedenceList[i]);
				dataTable.Rows.Add(seqImpRow);
			}
		}

		private void FillseqImpRow(DataRow seqImpRow, SequenceImpedence seqImp)
		{
			// Unlike the source impedance rows, sequence rows keep the entry's own name.
			seqImpRow[_psmConfigurationDataSet.SequenceImpedanceTable.SequenceImpedanceNameColumn.ColumnName] = seqImp.impedenceName;
			seqImpRow[_psmConfigurationDataSet.SequenceImpedanceTable.ZeroSeqRealOrMagColumn.ColumnName] = seqImp.zeroSequence1;
			seqImpRow[_psmConfigurationDataSet.SequenceImpedanceTable.ZeroSeqImgOrAngColumn.ColumnName] = seqImp.zeroSequence2;
			seqImpRow[_psmConfigurationDataSet.SequenceImpedanceTable.PosSeqRealOrMagColumn.ColumnName] = seqImp.positiveSequence1;
			seqImpRow[_psmConfigurationDataSet.SequenceImpedanceTable.PosSeqImgOrAngColumn.ColumnName] = seqImp.positiveSequence2;
		}

		/// <summary>
		/// This method inserts the values into PS_Fault table
		/// </summary>
		/// <param name="psmId"></param>
		/// <param name="psFault"></param>
		private void InsertIntoPS_FaultTable(int psmId, PSFault psFault)
		{
			DataTable dataTable = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.PSFaultTable.TableName];
			// One fault row per configuration, with the next free PS_Fault_ID and the
			// configuration's PSM_ID.
			int psFaultId = GetMaxId(_psmConfigurationDataSet.PSFaultTable.PS_Fault_IDColumn.ColumnName, dataTable) + 1;
			DataRow ps_FaultRow = dataTable.NewRow();
			ps_FaultRow[_psmConfigurationDataSet.PSFaultTable.PS_Fault_IDColumn.ColumnName] = psFaultId;
			ps_FaultRow[_psmConfigurationDataSet.PSFaultTable.PSM_IDColumn.ColumnName] = psmId;
			Fillps_FaultRow(ps_FaultRow, psFault);
			dataTable.Rows.Add(ps_FaultRow);
		}

		private void Fillps_FaultRow(DataRow ps_FaultRow, PSFault psFault)
		{
			// The enum fields are stored as their int values and cast back on read.
			ps_FaultRow[_psmConfigurationDataSet.PSFaultTable.Selected_Fault_ElementColumn.ColumnName] = (int)psFault.SelectedFaultElement;
			ps_FaultRow[_psmConfigurationDataSet.PSFaultTable.Fault_LocationColumn.ColumnName] = psFault.faultLocation;
			ps_FaultRow[_psmConfigurationDataSet.PSFaultTable.Selected_Fault_TypeColumn.ColumnName] = psFault.selectedFaultType;
			ps_FaultRow[_psmConfigurationDataSet.PSFaultTable.faultImpOrRColumn.ColumnName] = psFault.faultImpOrR;
			ps_FaultRow[_psmConfigurationDataSet.PSFaultTable.faultAngOrXColumn.ColumnName] = psFault.faultAngOrX;
			ps_FaultRow[_psmConfigurationDataSet.PSFaultTable.gFaultImpOrRColumn.ColumnName] = psFault.gFaultImpOrR;
			ps_FaultRow[_psmConfigurationDataSet.PSFaultTable.gFaultAngOrXColumn.ColumnName] = psFault.gFaultAngOrX;
			ps_FaultRow[_psmConfigurationDataSet.PSFaultTable.Coordinate_TypeColumn.ColumnName] = (int)psFault.coordinateType;
			ps_FaultRow[_psmConfigurationDataSet.PSFaultTable.ZValue_PrimaryOrSecondaryColumn.ColumnName] = (int)psFault.valuesIn;
			// The picture column is always written as "Default", so after a save and read
			// faultTypePicture comes back as "Default" whatever the object held.
			ps_FaultRow[_psmConfigurationDataSet.PSFaultTable.Fault_Type_PictureColumn.ColumnName] = "Default";
		}

		/// <summary>
		/// This method inserts the values into RelayLocation table
		/// </summary>
		/// <param name="psmId"></param>
		/// <param name="relays"></param>
		private void InsertIntoRelayLocationTable(int psmId, Relays relays)
		{
			DataTable dataTable = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.RelayLocationTable.TableName];
			// One relay location row per configuration; its breakers are then attached under the
			// RelayLocation_Id stored here.
			int relayLocId = GetMaxId(_psmConfigurationDataSet.RelayLocationTable.RelayLocation_IdColumn.ColumnName, dataTable) + 1;
			DataRow relayLocationRow = dataTable.NewRow();
			relayLocationRow[_psmConfigurationDataSet.RelayLocationTable.RelayLocation_IdColumn.ColumnName] = relayLocId;
			relayLocationRow[_psmConfigurationDataSet.RelayLocationTable.PSM_IDColumn.ColumnName] = psmId;
			FillrelayLocationRow(relayLocationRow, relays);
			dataTable.Rows.Add(relayLocationRow);
			relayLocId = Convert.ToInt32(relayLocationRow[_psmConfigurationDataSet.RelayLocationTable.RelayLocation_IdColumn.ColumnName]);
			InsertIntoBreakerTable(relayLocId, relays.relayLocationList);
			
		}

		private void FillrelayLocationRow(DataRow relayLocationRow, Relays relays)
		{
			// The coordinate type comes from the first entry of relayLocationList, so that list
			// needs at least one entry whenever a configuration is saved or updated.
			relayLocationRow[_psmConfigurationDataSet.RelayLocationTable.Coordinate_TypeColumn.ColumnName] = relays.relayLocationList[0].coordinateType;
			relayLocationRow[_psmConfigurationDataSet.RelayLocationTable.Selected_SourceNameColumn.ColumnName] = relays.selectedSourceNamesIndex;
		}
		
		/// <summary>
		/// This method inserts the values into Breaker table
		/// </summary>
		/// <param name="relayLocId"></param>
		/// <param name="relayLocationList"></param>
		private void InsertIntoBreakerTable(int relayLocId, RelayLocationList relayLocationList)
		{
			DataTable dataTable = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.BreakerTable.TableName];
			// Breaker ids start after the table's maximum. After each breaker row, its source and
			// symmetric component rows are written, and each of those tables takes ids from its
			// own maximum.
			int breakerId = GetMaxId(_psmConfigurationDataSet.BreakerTable.Breaker_IDColumn.ColumnName, dataTable) + 1;

			for(int i=0; i<relayLocationList.Count; i++)
			{
				DataRow breakerRow = dataTable.NewRow();
				breakerRow[_psmConfigurationDataSet.BreakerTable.Breaker_IDColumn.ColumnName] = breakerId + i;
				breakerRow[_psmConfigurationDataSet.BreakerTable.RelayLocation_IDColumn.ColumnName] = relayLocId;
				FillbreakerRow(breakerRow, relayLocationList[i]);
				dataTable.Rows.Add(breakerRow); 
				breakerId = Convert.ToInt32(breakerRow[_psmConfigurationDataSet.BreakerTable.Breaker_IDColumn.ColumnName]);
				// Both child groups point to this breaker through the Breaker_ID just stored in
				// its row.
				InsertIntoSourceTable(breakerId, relayLocationList[i].sourceList);
                InsertIntoSymmetricComponentTable(breakerId, relayLocationList[i].symmetricComponentsList);
			}
		}
		
		private void FillbreakerRow(DataRow breakerRow, RelayLocation relayLocation)
		{
			breakerRow[_psmConfigurationDataSet.BreakerTable.Breaker_NameColumn.ColumnName] = relayLocation.relayLocationName;
			breakerRow[_psmConfigurationDataSet.BreakerTable.Selected_SourceColumn.ColumnName] = relayLocation.selectedPolarizingSource;
			breakerRow[_psmConfigurationDataSet.BreakerTable.Selected_QuantityColumn.ColumnName] = relayLocation.selectedPolarizingQuantity;
		}

		/// <summary>
		/// This method inserts the values into Source table
		/// </summary>
		/// <param name="breakerId"></param>
		/// <param name="sourceList"></param>
		private void InsertIntoSourceTable(int breakerId, SourceList sourceList)
		{
			DataTable dataTable = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.SourceTable.TableName];
			// Source rows take contiguous ids after the table's maximum, and every one is linked
			// to the given breaker.
			int sourceId = GetMaxId(_psmConfigurationDataSet.SourceTable.Source_IDColumn.ColumnName, dataTable) + 1;

			for(int i=0; i<sourceList.Count; i++)
			{
				DataRow sourceRow = dataTable.NewRow();
				sourceRow[_psmConfigurationDataSet.SourceTable.Source_IDColumn.ColumnName] = sourceId + i;
				sourceRow[_psmConfigurationDataSet.SourceTable.Breaker_IDColumn.ColumnName] = breakerId;
				FillSourceRow(sourceRow, sourceList[i]);
				dataTable.Rows.Add(sourceRow);
			}
		}

		private void FillSourceRow(DataRow sourceRow, Source src)
		{
			sourceRow[_psmConfigurationDataSet.SourceTable.Source_NameColumn.ColumnName] = src.sourceName;
			// Magnitude and angle go into the RealOrMag and ImgOrAng columns; the read path maps
			// them back the same way.
			sourceRow[_psmConfigurationDataSet.SourceTable.Source_RealOrMagColumn.ColumnName] = src.Magnitude;
			sourceRow[_psmConfigurationDataSet.SourceTable.Source_ImgOrAngColumn.ColumnName] = src.angle;
		}
		
		/// <summary>
		/// This method inserts the values into SymmetricComponent table
		/// </summary>
		/// <param name="breakerId"></param>
		/// <param name="symmCompList"></param>
		private void InsertIntoSymmetricComponentTable(int breakerId, SourceList symmCompList)
		{
			DataTable dataTable = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.SymmetricComponentTable.TableName];
			// Symmetric components use the same Source type and columns as sources, but go to
			// their own table with their own ids, also linked by Breaker_ID.
			int symmCompId = GetMaxId(_psmConfigurationDataSet.SymmetricComponentTable.SymmetricComponent_IdColumn.ColumnName, dataTable) + 1;

			for(int i=0; i<symmCompList.Count; i++)
			{
				DataRow symmCompRow = dataTable.NewRow();
				symmCompRow[_psmConfigurationDataSet.SymmetricComponentTable.SymmetricComponent_IdColumn.ColumnName] = symmCompId + i;
				symmCompRow[_psmConfigurationDataSet.SymmetricComponentTable.Breaker_IDColumn.ColumnName] = breakerId;
				FillSymmCompRow(symmCompRow, symmCompList[i]);
				dataTable.Rows.Add(symmCompRow);
			}
		}
		
		private void FillSymmCompRow(DataRow symmCompRow, Source symmComp)
		{
			symmCompRow[_psmConfigurationDataSet.SymmetricComponentTable.Source_NameColumn.ColumnName] = symmComp.sourceName;
			symmCompRow[_psmConfigurationDataSet.SymmetricComponentTable.Source_RealOrMagColumn.ColumnName] = symmComp.Magnitude;
			symmCompRow[_psmConfigurationDataSet.SymmetricComponentTable.Source_ImgOrAngColumn.ColumnName] = symmComp.angle;
		}

		/// <summary>
		/// This method inserts the values into LoadFlow table
		/// </summary>
		/// <param name="psmId"></param>
		/// <param name="loadFlow"></param>
		private void InsertIntoLoadFlowTable(int psmId, LoadFlow loadFlow)
		{
			DataTable dataTable = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.LoadFlowTable.TableName];
			// The LoadFlow row holds only its own id and the PSM_ID link. Its content lives in
			// three child tables, which are written next under its LoadFlow_Id.
			int loadFlowId = GetMaxId(_psmConfigurationDataSet.LoadFlowTable.LoadFlow_IdColumn.ColumnName, dataTable) + 1;
			DataRow loadFlowRow = dataTable.NewRow();
			loadFlowRow[_psmConfigurationDataSet.LoadFlowTable.LoadFlow_IdColumn.ColumnName] = loadFlowId;
			loadFlowRow[_psmConfigurationDataSet.LoadFlowTable.PSM_IDColumn.ColumnName] = psmId;
			// Only the two key columns are filled before the row is added.
			dataTable.Rows.Add(loadFlowRow);
			loadFlowId = Convert.ToInt32(loadFlowRow[_psmConfigurationDataSet.LoadFlowTable.LoadFlow_IdColumn.ColumnName]);
			InsertIntoLoadFlowParametersTable(loadFlowId, loadFlow.loadFlowParameters);
			InsertIntoLoadFlowPowerTable(loadFlowId, loadFlow.loadFlowPower);
			InsertIntoLoadFlowRelayListTable(loadFlowId, loadFlow.loadFlowRelaysList);
		}

		/// <summary>
		/// This method inserts the values into LoadFlowParameters table
		/// </summary>
		/// <param name="loadFlowId"></param>
		/// <param name="loadFlowParameters"></param>
		private void InsertIntoLoadFlowParametersTable(int loadFlowId,LoadFlowParameters loadFlowParameters)
		{
			DataTable dataTable = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.LoadFlowParametersTable.TableName];
			// One parameters row per load flow; its elements are then linked by the
			// LoadFlowParameters_Id stored here.
			int loadFlowparameterId = GetMaxId(_psmConfigurationDataSet.LoadFlowParametersTable.LoadFlowParameters_IdColumn.ColumnName, dataTable) + 1;
			DataRow loadFlowParameterRow = dataTable.NewRow();
			loadFlowParameterRow[_psmConfigurationDataSet.LoadFlowParametersTable.LoadFlowParameters_IdColumn.ColumnName] = loadFlowparameterId;
			loadFlowParameterRow[_psmConfigurationDataSet.LoadFlowParametersTable.LoadFlow_IdColumn.ColumnName] = loadFlowId;
			loadFlowParameterRow[_psmConfigurationDataSet.LoadFlowParametersTable.CoordinateTypeColumn.ColumnName] = loadFlowParameters.coordinateType;
			loadFlowParameterRow[_psmConfigurationDataSet.LoadFlowParametersTable.PrimaryorSecondaryColumn.ColumnName] = loadFlowParameters.valuesIn;
			dataTable.Rows.Add(loadFlowParameterRow);
			loadFlowparameterId = Convert.ToInt32(loadFlowParameterRow[_psmConfigurationDataSet.LoadFlowParametersTable.LoadFlowParameters_IdColumn.ColumnName]);
			InsertIntoLoadFlowElementsTable(loadFlowparameterId, loadFlowParameters.loadFlowElementsList);
		}

		/// <summary>
		/// This method inserts the values into LoadFlowElements table
		/// </summary>
		/// <param name="loadFlowParameterId"></param>
		/// <param name="loadFlowElementsList"></param>
		private void InsertIntoLoadFlowElementsTable(int loadFlowParameterId, LoadFlowElementsList loadFlowElementsList)
		{
			DataTable dataTable = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.LoadFlowElementsTable.TableName];
			// Elements are numbered through their Source_ID column, contiguously after that
			// column's current maximum.
			int ldflwElementsId = GetMaxId(_psmConfigurationDataSet.LoadFlowElementsTable.Source_IDColumn.ColumnName, dataTable) + 1;

			for(int i=0; i<loadFlowElementsList.Count; i++)
			{
				DataRow ldflwEleRow = dataTable.NewRow();
				ldflwEleRow[_psmConfigurationDataSet.LoadFlowElementsTable.Source_IDColumn.ColumnName] = ldflwElementsId + i;
				ldflwEleRow[_psmConfigurationDataSet.LoadFlowElementsTable.LoadFlowParameters_IdColumn.ColumnName] = loadFlowParameterId;
				FillLdflwEleRow(ldflwEleRow, loadFlowElementsList[i]);
				dataTable.Rows.Add(ldflwEleRow);
			}
		}
		
		private void FillLdflwEleRow(DataRow ldflwEleRow, LoadFlowElement loadFlowElement)
		{
			ldflwEleRow[_psmConfigurationDataSet.LoadFlowElementsTable.Source_NameColumn.ColumnName] = loadFlowElement.elementName;
			ldflwEleRow[_psmConfigurationDataSet.LoadFlowElementsTable.Source_AmplitudeColumn.ColumnName] = loadFlowElement.magnitude;
			ldflwEleRow[_psmConfigurationDataSet.LoadFlowElementsTable.Source_AngleColumn.ColumnName] = loadFlowElement.angle;
		}

		/// <summary>
		/// This method inserts the values into LoadFlowPower table
		/// </summary>
		/// <param name="loadFlowId"></param>
		/// <param name="loadFlowPower"></param>
		private void InsertIntoLoadFlowPowerTable(int loadFlowId, LoadFlowPower loadFlowPower)
		{
			DataTable dataTable = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.LoadFlowPowerTable.TableName];
			// One row per entry of loadFlowPowerLinesList, with contiguous ids, each linked to the
			// load flow by LoadFlow_Id.
			int loadFlowPowerId = GetMaxId(_psmConfigurationDataSet.LoadFlowPowerTable.LoadFlowPower_IdColumn.ColumnName, dataTable) + 1;
			
			for(int i=0; i<loadFlowPower.loadFlowPowerLinesList.Count; i++)
			{
				DataRow ldFlowPowerRow = dataTable.NewRow();
				ldFlowPowerRow[_psmConfigurationDataSet.LoadFlowPowerTable.LoadFlowPower_IdColumn.ColumnName] = loadFlowPowerId + i;
				ldFlowPowerRow[_psmConfigurationDataSet.LoadFlowPowerTable.LoadFlow_IdColumn.ColumnName] = loadFlowId;
				FillLdFlowPowerRows(ldFlowPowerRow, loadFlowPower.loadFlowPowerLinesList[i]);         
				dataTable.Rows.Add(ldFlowPowerRow);
			}
		}
		
		private void FillLdFlowPowerRows(DataRow ldFlowPowerRow, LoadFlowPowerLine loadFlowPowerLine)
		{
			ldFlowPowerRow[_psmConfigurationDataSet.LoadFlowPowerTable.Line_NameColumn.ColumnName] = loadFlowPowerLine.lineName;
			ldFlowPowerRow[_psmConfigurationDataSet.LoadFlowPowerTable.RealPowerColumn.ColumnName] = loadFlowPowerLine.realPower;
			ldFlowPowerRow[_psmConfigurationDataSet.LoadFlowPowerTable.RealPowerUnitColumn.ColumnName] = loadFlowPowerLine.realPowerUnit;
			ldFlowPowerRow[_psmConfigurationDataSet.LoadFlowPowerTable.ReactivePowerColumn.ColumnName] = loadFlowPowerLine.reactivePower;
			ldFlowPowerRow[_psmConfigurationDataSet.LoadFlowPowerTable.ReactivePowerUnitColumn.ColumnName] = loadFlowPowerLine.reactivePowerUnit;
			ldFlowPowerRow[_psmConfigurationDataSet.LoadFlowPowerTable.LeadOrLagColumn.ColumnName] = loadFlowPowerLine.leadOrLag;
		}

		/// <summary>
		/// This method inserts the values into LoadFlowRelayList table
		/// </summary>
		/// <param name="loadFlowId"></param>
		/// <param name="loadFlowRelaysList"></param>
		private void InsertIntoLoadFlowRelayListTable(int loadFlowId, LoadFlowRelaysList loadFlowRelaysList)
		{
			DataTable dataTable = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.LoadFlowRelayListTable.TableName];
			// One row per relay. After each row, that relay's source list is written to
			// Relay_Source and linked by the relay's LoadFlowRelay_Id.
			int loadFlowRelayId = GetMaxId(_psmConfigurationDataSet.LoadFlowRelayListTable.LoadFlowRelay_IdColumn.ColumnName, dataTable) + 1;
			
			for(int i=0; i<loadFlowRelaysList.Count; i++)
			{
				DataRow loadFlowRelayListRow = dataTable.NewRow();
				loadFlowRelayListRow[_psmConfigurationDataSet.LoadFlowRelayListTable.LoadFlowRelay_IdColumn.ColumnName] = loadFlowRelayId + i;
				loadFlowRelayListRow[_psmConfigurationDataSet.LoadFlowRelayListTable.LoadFlow_IdColumn.ColumnName] = loadFlowId;
				FillLoadFlowRelayListRow(loadFlowRelayListRow, loadFlowRelaysList[i]);
				dataTable.Rows.Add(loadFlowRelayListRow);
				loadFlowRelayId = Convert.ToInt32(loadFlowRelayListRow[_psmConfigurationDataSet.LoadFlowRelayListTable.LoadFlowRelay_IdColumn.ColumnName]);
				InsertIntoRelay_SourceTable(loadFlowRelayId, loadFlowRelaysList[i].sourceList);
			}
		}
		
		private void FillLoadFlowRelayListRow(DataRow loadFlowRelayListRow, LoadFlowRelay loadFlwRelay)
		{
			loadFlowRelayListRow[_psmConfigurationDataSet.LoadFlowRelayListTable.CoordinateTypeColumn.ColumnName] = loadFlwRelay.coordinateType;
			loadFlowRelayListRow[_psmConfigurationDataSet.LoadFlowRelayListTable.RelayNameColumn.ColumnName] = loadFlwRelay.relayName;
		}
		
		/// <summary>
		/// This method inserts the values into Relay_Source table
		/// </summary>
		/// <param name="relayLocId"></param>
		/// <param name="sourceList"></param>
		private void InsertIntoRelay_SourceTable(int relayLocId, SourceList sourceList)
		{
			DataTable dataTable = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.Relay_SourceTable.TableName];
			// Relay_Id is each source row's own id, contiguous after the table's maximum; the
			// relayLocId argument is written as the LoadFlowRelay_Id link to the parent relay.
			int relaySourceId = GetMaxId(_psmConfigurationDataSet.Relay_SourceTable.Relay_IdColumn.ColumnName, dataTable) + 1;
			for(int i=0; i<sourceList.Count; i++)
			{
				DataRow srcRow = dataTable.NewRow();
				srcRow[_psmConfigurationDataSet.Relay_SourceTable.Relay_IdColumn.ColumnName] = relaySourceId + i;
				srcRow[_psmConfigurationDataSet.Relay_SourceTable.LoadFlowRelay_IdColumn.ColumnName] = relayLocId;
				FillRelaySrcRow(srcRow, sourceList[i]);
				dataTable.Rows.Add(srcRow); 
			}
		}

		private void FillRelaySrcRow(DataRow srcRow, Source relaySrc)
		{
			srcRow[_psmConfigurationDataSet.Relay_SourceTable.SourceNameColumn.ColumnName] = relaySrc.sourceName;
			srcRow[_psmConfigurationDataSet.Relay_SourceTable.Source_MagnitudeColumn.ColumnName] = relaySrc.Magnitude;
			srcRow[_psmConfigurationDataSet.Relay_SourceTable.Source_AngleColumn.ColumnName] = relaySrc.angle;
		}
		#endregion

		#region Update methods
		
		/// <summary>
		/// This method updates the existing configuration
		/// </summary>
		/// <param name="psmId"></param>
		/// <param name="psmDataObject"></param>
		private void UpdateConfigurationTable(int psmId, bool defaultConfig, PSMDataObject psmDataObj)
		{
			// Edits the existing tree under psmId instead of creating one. The object is also kept
			// in the field, and each child table's stored rows are paired with list items by
			// position.
			psmDataObject = psmDataObj;
			DataTable psmParametersTable = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.PSMParametersTable.TableName];
			string selString = "PSM_ID =" + Convert.ToString(psmId);
			// A PSMParameters row with this id must exist; SaveConfiguration passes only an id it
			// has just found in that table.
			DataRow[] psmParametersRows = psmParametersTable.Select(selString);
			// BeginEdit holds back constraint checks and change events until EndEdit, so the row
			// is validated once with all the new values.
			psmParametersRows[0].BeginEdit();
			FillPSMParametersRow(psmParametersRows[0], psmDataObject);
			// This path is reached only from the non-default branch of SaveConfiguration, so the
			// value written here is false.
			psmParametersRows[0][_psmConfigurationDataSet.PSMParametersTable.IsDefaultColumn.ColumnName] = defaultConfig;
			psmParametersRows[0].EndEdit();
			psmId = Convert.ToInt32(psmParametersRows[0][_psmConfigurationDataSet.PSMParametersTable.PSM_IDColumn.ColumnName]);
			UpdateSrc_ImpedanceListTable(psmId, psmDataObject.srcSeqImpedanceList);
			UpdateLineImpedanceTable(psmId, psmDataObject.primary, 0);
			UpdateLineImpedanceTable(psmId, psmDataObject.secondary, 1);
			UpdatePS_FaultTable(psmId, psmDataObject.faultPS);
			UpdateRelayLocationTable(psmId, psmDataObject.relays);
			UpdateLoadFlowTable(psmId, psmDataObject.loadFlow);
		}
		//UpdateSrc ImpedanceListTable
		private void UpdateSrc_ImpedanceListTable(int psmId, SequenceImpedenceList srcImpedanceList)
		{
			// Stored rows are paired by position with list entries, so the list needs at least as
			// many entries as there are stored rows; entries beyond that count are not added here.
			DataTable src_ImpedanceListTable = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.Src_ImpedanceListTable.TableName];
			string selString ="PSM_ID =" + psmId;
			DataRow[] src_ImpedanceListRows = src_ImpedanceListTable.Select(selString);
			for(int i=0; i<src_ImpedanceListRows.Length; i++)
			{
				src_ImpedanceListRows[i].BeginEdit();
				FillSrc_ImpedanceListTable(src_ImpedanceListRows[i], srcImpedanceList[i]);
				src_ImpedanceListRows[i].EndEdit();
			}
		}

		//UpdateLineImpedanceTable
		private void UpdateLineImpedanceTable(int psmId, LineImpedence lineImpedance, int primOrSec)
		{
			// Picks the row for one side, with 0 for primary and 1 for secondary; when no row
			// matches, that side is left untouched.
			string selString ="PSM_ID =" + Convert.ToString(psmId) +
				" and PrimaryOrSecondary =" + primOrSec;
			DataRow[] lineImpedanceRow = _psmConfigurationDataSet.LineImpedanceTable.Select(selString);
			if(lineImpedanceRow.Length>0)
			{
				// Only the side flag and coordinate type are rewritten on the line row; its
				// sequence rows are then updated through its LineImpedance_ID.
				FillLineImpedanceRow(lineImpedanceRow[0], lineImpedance, primOrSec);
				int lineImpId = Convert.ToInt32(lineImpedanceRow[0][_psmConfigurationDataSet.LineImpedanceTable.LineImpedance_IDColumn.ColumnName].ToString());
				UpdateSequenceImpedanceTable(lineImpId, lineImpedance.sequenceImpedenceList);
			}
		}

		private void UpdateSequenceImpedanceTable(int lineImpedanceId, SequenceImpedenceList sequenceImpedenceList)
		{
			string selString = "LineImpedance_ID =" + lineImpedanceId;
			DataRow[] seqImpRows = _psmConfigurationDataSet.SequenceImpedanceTable.Select(selString);
			// Each stored sequence row i takes list entry i, so the list must be at least as long
			// as the stored rows.
			for(int i=0; i<seqImpRows.Length; i++)
			{
				seqImpRows[i].BeginEdit();
				FillseqImpRow(seqImpRows[i], sequenceImpedenceList[i]);
				seqImpRows[i].EndEdit();
			}
		}
		
		//UpdatePS_FaultTable
		private void UpdatePS_FaultTable(int psmId, PSFault psFault)
		{
			// Only the first fault row of the configuration is rewritten, and only when one
			// exists.
			string selString = "PSM_ID =" + Convert.ToString(psmId);
			DataRow[] psFaultRow = _psmConfigurationDataSet.PSFaultTable.Select(selString);
			if(psFaultRow.Length>0)
			{
				psFaultRow[0].BeginEdit();
				Fillps_FaultRow(psFaultRow[0], psFault);
				psFaultRow[0].EndEdit();
			}
		}
		
		//UpdateRelayLocationTable
		private void UpdateRelayLocationTable(int psmId, Relays relays)
		{
			string selString = "PSM_ID =" + Convert.ToString(psmId);
			DataRow[] relayLocationRows = _psmConfigurationDataSet.RelayLocationTable.Select(selString);
			if(relayLocationRows.Length>0)
			{
				relayLocationRows[0].BeginEdit();
				FillrelayLocationRow(relayLocationRows[0], relays);
				// The relay location id is read from the row to find its breakers, which are
				// updated after the edit ends.
				int relayLocId = Convert.ToInt32(relayLocationRows[0][_psmConfigurationDataSet.RelayLocationTable.RelayLocation_IdColumn.ColumnName]);
				relayLocationRows[0].EndEdit();
				UpdateBreakerTable(relayLocId, relays.relayLocationList);
			}
		}

		private void UpdateBreakerTable(int relayLocId, RelayLocationList relayLocationList)
		{
			string selString = "RelayLocation_Id =" + Convert.ToString(relayLocId);
			DataRow[] breakerRows = _psmConfigurationDataSet.BreakerTable.Select(selString);
			// Breaker rows are paired with relayLocationList entries by position, and each
			// breaker's sources and symmetric components are then updated under its own
			// Breaker_ID.
			for(int i=0; i<breakerRows.Length; i++)
			{
				FillbreakerRow(breakerRows[i], relayLocationList[i]);
				int breakerId = Convert.ToInt32(breakerRows[i][_psmConfigurationDataSet.BreakerTable.Breaker_IDColumn.ColumnName]);
				UpdateSourceTable(breakerId, relayLocationList[i].sourceList);
				UpdateSymmetricComponentTable(breakerId, relayLocationList[i].symmetricComponentsList);
			}
		}

		private void UpdateSourceTable(int breakerId, SourceList sourceList)
		{
			string selString = "Breaker_ID =" + Convert.ToString(breakerId);
			DataRow[] sourceRows = _psmConfigurationDataSet.SourceTable.Select(selString);
			// Existing source rows are overwritten in order with the first list items.
			for(int i=0; i<sourceRows.Length; i++)
			{
				sourceRows[i].BeginEdit();
				FillSourceRow(sourceRows[i], sourceList[i]);
				sourceRows[i].EndEdit();
			}
			// If the list has grown, each extra item is appended as a new source row with the
			// next free id.
			for(int j=sourceRows.Length; j<sourceList.Count; j++)
			{
				// This part looks the table up by the literal name "SourceTable", not through
				// SourceTable.TableName, so the schema's table name must be exactly that.
				DataRow sourceRow = _psmConfigurationDataSet.Tables["SourceTable"].NewRow();
				// The maximum is computed again for every extra item, so it includes rows added in
				// earlier iterations. For example, a maximum of 10 and two extra items give 11 and
				// then 12.
				int sourceId = GetMaxId(_psmConfigurationDataSet.SourceTable.Source_IDColumn.ColumnName, _psmConfigurationDataSet.Tables["SourceTable"]) + 1;
				sourceRow[_psmConfigurationDataSet.SourceTable.Source_IDColumn.ColumnName] = sourceId;
				sourceRow[_psmConfigurationDataSet.SourceTable.Breaker_IDColumn.ColumnName] = breakerId;
				FillSourceRow(sourceRow, sourceList[j]);
				_psmConfigurationDataSet.Tables["SourceTable"].Rows.Add(sourceRow);
			}
		}

		private void UpdateSymmetricComponentTable(int breakerId, SourceList symmCompList)
		{
			string selString = "Breaker_ID =" + Convert.ToString(breakerId);
			DataRow[] symmCompRows = _psmConfigurationDataSet.SymmetricComponentTable.Select(selString);
			// Bounded by both counts, so only as many rows as the shorter of the list and the
			// stored rows are rewritten; none are added or removed.
			for(int i=0; i<symmCompList.Count && i<symmCompRows.Length; i++)
			{
				symmCompRows[i].BeginEdit();
				FillSymmCompRow(symmCompRows[i], symmCompList[i]);
				symmCompRows[i].EndEdit();
			}
		}

		//UpdateLoadFlowTable
		private void UpdateLoadFlowTable(int psmId, LoadFlow loadFlow)
		{
			string selString = "PSM_ID =" + Convert.ToString(psmId);
			DataRow[] loadFlowRows = _psmConfigurationDataSet.LoadFlowTable.Select(selString);
			// With no LoadFlow row nothing is updated. Otherwise its parameters, power lines and
			// relays are updated under its LoadFlow_Id.
			if(loadFlowRows.Length>0)
			{
				int loadFlowId = Convert.ToInt32(loadFlowRows[0][_psmConfigurationDataSet.LoadFlowTable.LoadFlow_IdColumn.ColumnName]);
				UpdateLoadFlowParametersTable(loadFlowId, loadFlow.loadFlowParameters);
				UpdateLoadFlowPowerTable(loadFlowId, loadFlow.loadFlowPower);
				UpdateLoadFlowRelayListTable(loadFlowId, loadFlow.loadFlowRelaysList);
			}
		}

		//UpdateLoadFlowParametersTable
		private void UpdateLoadFlowParametersTable(int loadFlowId,LoadFlowParameters loadFlowParameters)
		{
			string selString = "LoadFlow_Id =" + Convert.ToString(loadFlowId);
			DataRow[] loadFlowParameterRow = _psmConfigurationDataSet.LoadFlowParametersTable.Select(selString);
			if(loadFlowParameterRow.Length>0)
			{
				loadFlowParameterRow[0].BeginEdit();
				// Only the coordinate type and the primary/secondary value are rewritten; the
				// elements are then updated through the row's LoadFlowParameters_Id.
				loadFlowParameterRow[0][_psmConfigurationDataSet.LoadFlowParametersTable.CoordinateTypeColumn.ColumnName] = loadFlowParameters.coordinateType;
				loadFlowParameterRow[0][_psmConfigurationDataSet.LoadFlowParametersTable.PrimaryorSecondaryColumn.ColumnName] = loadFlowParameters.valuesIn;
				loadFlowParameterRow[0].EndEdit();
				int loadFlowparameterId = Convert.ToInt32(loadFlowParameterRow[0][_psmConfigurationDataSet.LoadFlowParametersTable.LoadFlowParameters_IdColumn.ColumnName]);
				UpdateLoadFlowElementsTable(loadFlowparameterId, loadFlowParameters.loadFlowElementsList);
			}
		}
		
		private void UpdateLoadFlowElementsTable(int loadFlowParameterId, LoadFlowElementsList loadFlowElementsList)
		{
			string selString = "LoadFlowParameters_Id =" + Convert.ToString(loadFlowParameterId);
			DataRow[] ldflwEleRows = _psmConfigurationDataSet.LoadFlowElementsTable.Select(selString);
			// Stored element rows are paired with list entries by position, so the list must be at
			// least as long as the stored rows.
			for(int i=0;i<ldflwEleRows.Length;i++ )
			 {
				 FillLdflwEleRow(ldflwEleRows[i], loadFlowElementsList[i]);
			 }
		}

		//UpdateLoadFlowPowerTable
		private void UpdateLoadFlowPowerTable(int loadFlowId, LoadFlowPower loadFlowPower)
		{
			string selString = "LoadFlow_Id =" + Convert.ToString(loadFlowId);
			DataRow[] ldFlowPowerRows = _psmConfigurationDataSet.LoadFlowPowerTable.Select(selString);
			
			// Power line rows are paired with loadFlowPowerLinesList entries by position in the
			// same way.
			for(int i=0; i<ldFlowPowerRows.Length; i++)
			{
				FillLdFlowPowerRows(ldFlowPowerRows[i], loadFlowPower.loadFlowPowerLinesList[i]);         
			}
		}
		
		//UpdateLoadFlowRelayListTable
		private void UpdateLoadFlowRelayListTable(int loadFlowId, LoadFlowRelaysList loadFlowRelaysList)
		{
			string selString = "LoadFlow_Id =" + Convert.ToString(loadFlowId);
			DataRow[] loadFlowRelayRows = _psmConfigurationDataSet.LoadFlowRelayListTable.Select(selString);
			// Each stored relay row takes the relay at the same position, and that relay's sources
			// are then matched under the row's LoadFlowRelay_Id.
			for(int i=0; i<loadFlowRelayRows.Length; i++)
			{
				FillLoadFlowRelayListRow(loadFlowRelayRows[i], loadFlowRelaysList[i]);
				int loadFlowRelayId = Convert.ToInt32(loadFlowRelayRows[i][_psmConfigurationDataSet.LoadFlowRelayListTable.LoadFlowRelay_IdColumn.ColumnName]);
				UpdateRelay_SourceTable(loadFlowRelayId, loadFlowRelaysList[i].sourceList);
			}
		}
		
		private void UpdateRelay_SourceTable(int loadFlowRelayId, SourceList sourceList)
		{
			string selString = "LoadFlowRelay_Id =" + Convert.ToString(loadFlowRelayId);
			DataRow[] rlay_Source = _psmConfigurationDataSet.Relay_SourceTable.Select(selString);
			DataTable relaySrcTable = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.Relay_SourceTable.TableName];
			// Walks the list instead of the rows. The first items overwrite stored rows in order,
			// and each further item gets a new row whose id is the current maximum plus one.
			// Stored rows beyond the list length are kept.
			for(int i=0; i<sourceList.Count; i++)
			{
				if(i < rlay_Source.Length)
				{
					FillRelaySrcRow(rlay_Source[i], sourceList[i]);
				}
				else
				{
					DataRow srcRow = relaySrcTable.NewRow();
					srcRow[_psmConfigurationDataSet.Relay_SourceTable.Relay_IdColumn.ColumnName] = GetMaxId(_psmConfigurationDataSet.Relay_SourceTable.Relay_IdColumn.ColumnName, relaySrcTable) + 1;
					srcRow[_psmConfigurationDataSet.Relay_SourceTable.LoadFlowRelay_IdColumn.ColumnName] = loadFlowRelayId;
					FillRelaySrcRow(srcRow, sourceList[i]);
					relaySrcTable.Rows.Add(srcRow);
				}
			}
		}

		#endregion // End of #region Update methods
		
		/// <summary>
		/// Deletes all records of the given file name
		/// </summary>
		/// <param name="fileName"></param>
		public void DeleteFile(string fileName)
		{
			// Single quotes are doubled so the name stays inside the filter's string literal; for
			// example, a'b becomes 'a''b'. A null name is treated as empty. Only the first
			// matching configuration is deleted, and nothing happens when none matches.
			string selString = "FileName ='" + (fileName ?? string.Empty).Replace("'", "''") + "'";
			DataRow[] psmParametersRows = _psmConfigurationDataSet.PSMParametersTable.Select(selString);
			if(psmParametersRows.Length>0)
				DeleteRecord(Convert.ToInt32(psmParametersRows[0][_psmConfigurationDataSet.PSMParametersTable.PSM_IDColumn.ColumnName]));
		}

		/// <summary>
		/// This method deletes given PSM_Id record from all the tables
		/// </summary>
		/// <param name="psmId"></param>
		private void DeleteRecord(int psmId)
		{
			// Select(...)[0] requires a row with this id. Delete only marks rows as deleted, and
			// Select returns current rows by default, so marked rows stop matching later filters.
			// The child tables are searched by their own id columns, so deleting the parent first
			// does not stop them being found.
			_psmConfigurationDataSet.Tables[_psmConfigurationDataSet.PSMParametersTable.TableName].
				Select(_psmConfigurationDataSet.PSMParametersTable.PSM_IDColumn.ColumnName + 
					" = " + Convert.ToString(psmId))[0].Delete();
			DeleteSrc_ImpedanceListTableRecord(psmId);
			DeletePSFaultTableRecord(psmId);
			DeleteLineImpedanceTableRecord(psmId);
			DeleteRelayLocationTableRecord(psmId);
			DeleteLoadFlowTableRecord(psmId);
		}

		//DeleteSrc_ImpedanceListTable
		private void DeleteSrc_ImpedanceListTableRecord(int psmId)
		{
			foreach(DataRow row in _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.Src_ImpedanceListTable.TableName].
				Select(_psmConfigurationDataSet.Src_ImpedanceListTable.PSM_IDColumn.ColumnName
					+ " = " + Convert.ToString(psmId)))
			{
				row.Delete();
			}
		}

		//DeleteLineImpedanceTable
		private void DeleteLineImpedanceTableRecord(int psmId)
		{
			DataRow[] lineImpedenceRows = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.LineImpedanceTable.TableName].
				Select(_psmConfigurationDataSet.LineImpedanceTable.PSM_IDColumn.ColumnName
					+ " = " +	Convert.ToString(psmId));
			for(int i=0; i<lineImpedenceRows.Length; i++)
			{
				// The child id is read before the row is deleted, because reading a deleted row's
				// current values throws DeletedRowInaccessibleException; grandchildren go before
				// their parent row.
				DeleteSequenceImpedanceTableTableRecord(Convert.ToInt32(lineImpedenceRows[i]
					[_psmConfigurationDataSet.LineImpedanceTable.LineImpedance_IDColumn.ColumnName]));
				lineImpedenceRows[i].Delete();
			}
		}

		private void DeleteSequenceImpedanceTableTableRecord(int lineImpedance_ID)
		{
			DataRow[] sequenceImpedanceRows = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.SequenceImpedanceTable.TableName]
				.Select(_psmConfigurationDataSet.SequenceImpedanceTable.LineImpedance_IDColumn.ColumnName + " = " +	
				Convert.ToString(lineImpedance_ID));
			foreach(DataRow row in sequenceImpedanceRows)
			{
				row.Delete();
			}
		}

		//DeletePSFaultTable
		private void DeletePSFaultTableRecord(int psmId)
		{
			DataRow[] psFaultRows = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.PSFaultTable.TableName].
				Select(_psmConfigurationDataSet.PSFaultTable.PSM_IDColumn.ColumnName
					+ " = " +	Convert.ToString(psmId));
			foreach(DataRow row in psFaultRows)
			{
				row.Delete();
			}
		}
		
		//DeleteRelayLocationTable
		private void DeleteRelayLocationTableRecord(int psmId)
		{
			DataRow[] relayLocationRows = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.RelayLocationTable.TableName].
				Select(_psmConfigurationDataSet.RelayLocationTable.PSM_IDColumn.ColumnName
					+ " = " +	Convert.ToString(psmId));
			for(int i=0; i<relayLocationRows.Length; i++)
			{
				// Breakers, with their sources and symmetric components, are removed before the
				// relay location row, whose id must still be readable.
				DeleteBreakerTableRecord(Convert.ToInt32(relayLocationRows[i][_psmConfigurationDataSet.RelayLocationTable.RelayLocation_IdColumn.ColumnName]));
				relayLocationRows[i].Delete();
			}
		}

		private void DeleteBreakerTableRecord(int relayLocation_ID)
		{
			DataRow[] breakerRows = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.BreakerTable.TableName]
				.Select(_psmConfigurationDataSet.BreakerTable.RelayLocation_IDColumn.ColumnName + " = " + Convert.ToString(relayLocation_ID));
			for(int i=0; i<breakerRows.Length; i++)
			{
				// Both child groups are removed by the breaker's id while the breaker row can
				// still be read.
				DeleteSourceTableRecord(Convert.ToInt32(breakerRows[i][_psmConfigurationDataSet.BreakerTable.Breaker_IDColumn.ColumnName]));
				DeleteSymmetricComponentTableRecord(Convert.ToInt32(breakerRows[i][_psmConfigurationDataSet.BreakerTable.Breaker_IDColumn.ColumnName]));
				breakerRows[i].Delete();
			}
		}

		private void DeleteSourceTableRecord(int breaker_ID)
		{
			DataRow[] sourceRows = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.SourceTable.TableName]
				.Select(_psmConfigurationDataSet.SourceTable.Breaker_IDColumn.ColumnName + " = " + Convert.ToString(breaker_ID));
			foreach(DataRow row in sourceRows)
			{
				row.Delete();
			}
		}

		private void DeleteSymmetricComponentTableRecord(int breaker_ID)
		{
			DataRow[] symmComptRows = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.SymmetricComponentTable.TableName]
				.Select(_psmConfigurationDataSet.SymmetricComponentTable.Breaker_IDColumn.ColumnName + " = " + Convert.ToString(breaker_ID));
			foreach(DataRow row in symmComptRows)
			{
				row.Delete();
			}
		}

		//DeleteLoadFlow methods
		private void DeleteLoadFlowTableRecord(int psmId)
		{
			DataRow[] loadFlowRows = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.LoadFlowTable.TableName].
				Select(_psmConfigurationDataSet.LoadFlowTable.PSM_IDColumn.ColumnName
					+ " = " +	Convert.ToString(psmId));
			for(int i=0; i<loadFlowRows.Length; i++)
			{
				// The parameters, power and relay children are removed by LoadFlow_Id before the
				// load flow row itself is marked deleted.
				DeleteLoadFlowParametersTableRecord(Convert.ToInt32(loadFlowRows[i][_psmConfigurationDataSet.LoadFlowTable.LoadFlow_IdColumn.ColumnName]));
				DeleteLoadFlowPowerTableTableRecord(Convert.ToInt32(loadFlowRows[i][_psmConfigurationDataSet.LoadFlowTable.LoadFlow_IdColumn.ColumnName]));
				DeleteLoadFlowRelayListTableRecord(Convert.ToInt32(loadFlowRows[i][_psmConfigurationDataSet.LoadFlowTable.LoadFlow_IdColumn.ColumnName]));
				loadFlowRows[i].Delete();
			}
		}

		//DeleteLoadFlowParametersTable
		private void DeleteLoadFlowParametersTableRecord(int loadFlow_Id)
		{
			DataRow[] loadFlowParameterRows = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.LoadFlowParametersTable.TableName].
				Select(_psmConfigurationDataSet.LoadFlowParametersTable.LoadFlow_IdColumn.ColumnName
					+ " = " +	Convert.ToString(loadFlow_Id));
			for(int i=0; i<loadFlowParameterRows.Length; i++)
			{
				// Elements are removed first, while the parameters row's id can still be read.
				DeleteLoadFlowElementsTableRecord(Convert.ToInt32(loadFlowParameterRows[i][_psmConfigurationDataSet.LoadFlowParametersTable.LoadFlowParameters_IdColumn.ColumnName]));
				loadFlowParameterRows[i].Delete();
			}
		}

		private void DeleteLoadFlowElementsTableRecord(int loadFlowParameters_Id)
		{
			DataRow[] loadFlowElementRows = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.LoadFlowElementsTable.TableName]
				.Select(_psmConfigurationDataSet.LoadFlowElementsTable.LoadFlowParameters_IdColumn.ColumnName + " = " 
				+ Convert.ToString(loadFlowParameters_Id));
			foreach(DataRow row in loadFlowElementRows)
			{
				row.Delete();
			}
		}

		//DeleteLoadFlowPowerTable
		private void DeleteLoadFlowPowerTableTableRecord(int loadFlow_Id)
		{
			DataRow[] loadFlowPowerRows = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.LoadFlowPowerTable.TableName].
				Select(_psmConfigurationDataSet.LoadFlowPowerTable.LoadFlow_IdColumn.ColumnName
					+ " = " +	Convert.ToString(loadFlow_Id));
			foreach(DataRow row in loadFlowPowerRows)
			{
				row.Delete();
			}
		}

		//DeleteLoadFlowRelayListTable
		private void DeleteLoadFlowRelayListTableRecord(int loadFlow_Id)
		{
			DataRow[] loadFlowRelayListRows = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.LoadFlowRelayListTable.TableName].
				Select(_psmConfigurationDataSet.LoadFlowRelayListTable.LoadFlow_IdColumn.ColumnName
					+ " = " +	Convert.ToString(loadFlow_Id));
			for(int i=0; i<loadFlowRelayListRows.Length; i++)
			{
				// Each relay's Relay_Source rows are removed before the relay row is marked
				// deleted.
				DeleteRelay_SourceTableRecord(Convert.ToInt32(loadFlowRelayListRows[i][_psmConfigurationDataSet.LoadFlowRelayListTable.LoadFlowRelay_IdColumn.ColumnName]));
				loadFlowRelayListRows[i].Delete();
			}
		}

		private void DeleteRelay_SourceTableRecord(int loadFlowRelay_Id)
		{
			DataRow[] relaySourceRows = _psmConfigurationDataSet.Tables[_psmConfigurationDataSet.Relay_SourceTable.TableName]
				.Select(_psmConfigurationDataSet.Relay_SourceTable.LoadFlowRelay_IdColumn.ColumnName + " = " 
				+ Convert.ToString(loadFlowRelay_Id));
			foreach(DataRow row in relaySourceRows)
			{
				row.Delete();
			}
		}
		#endregion

		#region "Configuration Reading Code"
		
		/// <summary>
		/// This method fills the given object with the configuration stored under the given file name
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="objPsm"></param>
		public void GetSystemConfigurationFromDataSet(string fileName, PSMDataObject objPsm)
		{
			// The name is quoted the same way as in DeleteFile. With no matching row the object is
			// left exactly as it was.
			string selString = "FileName = '" + (fileName ?? string.Empty).Replace("'", "''") + "'";
			DataRow[] psmParametersRows = _psmConfigurationDataSet.PSMParametersTable.Select(selString);
			if(psmParametersRows.Length>0)
			{
				int psmId = Convert.ToInt32(psmParametersRows[0][_psmConfigurationDataSet.PSMParametersTable.PSM_IDColumn.ColumnName]);
				// Scalar columns pass through Convert, so any stored value convertible to the
				// field's type is accepted.
				objPsm.selectedConfiguration = Convert.ToInt32(psmParametersRows[0][_psmConfigurationDataSet.PSMParametersTable.SelectedConfigColumn.ColumnName]);
				objPsm.PTNumerator = Convert.ToDouble(psmParametersRows[0][_psmConfigurationDataSet.PSMParametersTable.PTNumeratorColumn.ColumnName]);
				objPsm.PTDenominator = Convert.ToDouble(psmParametersRows[0][_psmConfigurationDataSet.PSMParametersTable.PTDenominatorColumn.ColumnName]);
				objPsm.CTNumerator = Convert.ToDouble(psmParametersRows[0][_psmConfigurationDataSet.PSMParametersTable.CTNumeratorColumn.ColumnName]);
				objPsm.CTDenominator = Convert.ToDouble(psmParametersRows[0][_psmConfigurationDataSet.PSMParametersTable.CTDenominatorColumn.ColumnName]);
				objPsm.systemVoltageRealPart = Convert.ToSingle(psmParametersRows[0][_psmConfigurationDataSet.PSMParametersTable.Sys_Voltage_RealOrMagColumn.ColumnName]);
				objPsm.systemVoltageImaginaryPart = Convert.ToSingle(psmParametersRows[0][_psmConfigurationDataSet.PSMParametersTable.Sys_Voltage_ImgOrAngColumn.ColumnName]);
				objPsm.tapPosition = Convert.ToSingle(psmParametersRows[0][_psmConfigurationDataSet.PSMParametersTable.Tap_PositionColumn.ColumnName]);
				objPsm.mutualImpedence = Convert.ToBoolean(psmParametersRows[0][_psmConfigurationDataSet.PSMParametersTable.MutualImpedanceColumn.ColumnName]);
				objPsm.includeLoadFlow = Convert.ToBoolean(psmParametersRows[0][_psmConfigurationDataSet.PSMParametersTable.IncludeLoadFlowColumn.ColumnName]);
				objPsm.systemFrequency = Convert.ToInt16(psmParametersRows[0][_psmConfigurationDataSet.PSMParametersTable.Sys_FrequencyColumn.ColumnName]);
				// This cast unboxes the stored value directly, with no conversion, so the column
				// must hold a value of the enum's underlying type.
				objPsm.srcImpCoordinate = (Coordinate)psmParametersRows[0][_psmConfigurationDataSet.PSMParametersTable.Src_Impedance_CoordinateColumn.ColumnName];
				// The children are read in the same order they are inserted, and each list is
				// cleared before it is refilled from the stored rows.
				GetSrcImpedance(psmId, objPsm.srcSeqImpedanceList);
				GetLineImpedance(psmId, objPsm.primary,0);
				GetLineImpedance(psmId, objPsm.secondary, 1);
				GetPSFault(psmId, objPsm.faultPS);
				GetRelays(psmId, objPsm.relays);
				GetLoadFlow(psmId, objPsm.loadFlow);
			}
		}

		private void GetSrcImpedance(int psmId,SequenceImpedenceList srcSeqImpedanceList)
		{
			// Clearing first means the list ends up holding exactly the stored rows for this
			// configuration.
			srcSeqImpedanceList.Clear();
			string selString = "PSM_ID =" + psmId;
			DataRow[] src_ImpedanceListRows = _psmConfigurationDataSet.Src_ImpedanceListTable.Select(selString);
			for(int i=0; i<src_ImpedanceListRows.Length; i++)
			{
				SequenceImpedence seqImp = new SequenceImpedence();
				Convert.ToInt32(src_ImpedanceListRows[i][_psmConfigurationDataSet.Src_ImpedanceListTable.Src_Impedance_IDColumn.ColumnName]);
				// The name is rebuilt from the stored 1-based position, so a stored 2 reads back
				// as "Source 2".
				seqImp.impedenceName = "Source " + Convert.ToString(src_ImpedanceListRows[i]
					[_psmConfigurationDataSet.Src_ImpedanceListTable.SrcImpedanceNameColumn.ColumnName]);
				seqImp.zeroSequence1 = Convert.ToDouble(src_ImpedanceListRows[i][_psmConfigurationDataSet.Src_ImpedanceListTable.ZeroSrcRealOrMagColumn.ColumnName]);
				seqImp.zeroSequence2 = Convert.ToDouble(src_ImpedanceListRows[i][_psmConfigurationDataSet.Src_ImpedanceListTable.ZeroSrcImgOrAngColumn.ColumnName]);
				seqImp.positiveSequence1 = Convert.ToDouble(src_ImpedanceListRows[i][_psmConfigurationDataSet.Src_ImpedanceListTable.PosSrcRealOrMagColumn.ColumnName]);
				seqImp.positiveSequence2 = Convert.ToDouble(src_ImpedanceListRows[i][_psmConfigurationDataSet.Src_ImpedanceListTable.PosSrcImgOrAngColumn.ColumnName]);
				srcSeqImpedanceList.Add(seqImp);
			}
		}
		
		private void GetLineImpedance(int psm_Id, LineImpedence lineImpedance, int primOrSec)
		{
			int lineImpId = 0;
			string selString ="PSM_ID =" + Convert.ToString(psm_Id) +
				" and PrimaryOrSecondary =" + primOrSec;
			DataRow[] lineImpedanceRow = _psmConfigurationDataSet.LineImpedanceTable.Select(selString); 
			// With no row for this side, the object's line impedance, including its sequence list,
			// is left unchanged.
			if(lineImpedanceRow.Length>0)
			{
				lineImpId = Convert.ToInt32(lineImpedanceRow[0][_psmConfigurationDataSet.LineImpedanceTable.LineImpedance_IDColumn.ColumnName]);
				GetSeqImpedance(lineImpId, lineImpedance.sequenceImpedenceList);
				// The coordinate type is unboxed directly from the row, after the sequence list
				// has been refilled.
				lineImpedance.coordinateType = (Coordinate)lineImpedanceRow[0][_psmConfigurationDataSet.LineImpedanceTable.Coordinate_TypeColumn.ColumnName];
			}
		}

		private void GetSeqImpedance(int lineImpId, SequenceImpedenceList seqImpList)
		{
			seqImpList.Clear();
			string selString ="LineImpedance_ID =" + lineImpId;
			DataRow[] sequenceImpedanceRows = _psmConfigurationDataSet.SequenceImpedanceTable.Select(selString);
			for(int i=0; i<sequenceImpedanceRows.Length; i++)
			{
				SequenceImpedence seqImp = new SequenceImpedence();
				Convert.ToInt32(sequenceImpedanceRows[i][_psmConfigurationDataSet.SequenceImpedanceTable.SequenceImpedence_IDColumn.ColumnName]);
				seqImp.impedenceName = Convert.ToString(sequenceImpedanceRows[i]
					[_psmConfigurationDataSet.SequenceImpedanceTable.SequenceImpedanceNameColumn.ColumnName]);
				seqImp.zeroSequence1 = Convert.ToDouble(sequenceImpedanceRows[i][_psmConfigurationDataSet.SequenceImpedanceTable.ZeroSeqRealOrMagColumn.ColumnName]);
				seqImp.zeroSequence2 = Convert.ToDouble(sequenceImpedanceRows[i][_psmConfigurationDataSet.SequenceImpedanceTable.ZeroSeqImgOrAngColumn.ColumnName]);
				seqImp.positiveSequence1 = Convert.ToDouble(sequenceImpedanceRows[i][_psmConfigurationDataSet.SequenceImpedanceTable.PosSeqRealOrMagColumn.ColumnName]);
				seqImp.positiveSequence2 = Convert.ToDouble(sequenceImpedanceRows[i][_psmConfigurationDataSet.SequenceImpedanceTable.PosSeqImgOrAngColumn.ColumnName]);
				seqImpList.Add(seqImp);
			}
		}
		
		private void GetPSFault(int psm_Id, PSFault psFault)
		{
			string selString ="PSM_ID =" + Convert.ToString(psm_Id);
			DataRow[] psFaultRow = _psmConfigurationDataSet.PSFaultTable.Select(selString);
			if(psFaultRow.Length>0)
			{
				Convert.ToInt32(psFaultRow[0][_psmConfigurationDataSet.PSFaultTable.PS_Fault_IDColumn.ColumnName]);
				// The enum fields are unboxed straight from the row, matching the int values
				// written by Fillps_FaultRow.
				psFault.SelectedFaultElement = (FaultElement)psFaultRow[0]
					[_psmConfigurationDataSet.PSFaultTable.Selected_Fault_ElementColumn.ColumnName];
				psFault.faultLocation = Convert.ToSingle(psFaultRow[0][_psmConfigurationDataSet.PSFaultTable.Fault_LocationColumn.ColumnName]);
				psFault.selectedFaultType = Convert.ToInt32(psFaultRow[0]
					[_psmConfigurationDataSet.PSFaultTable.Selected_Fault_TypeColumn.ColumnName]);
				psFault.faultImpOrR = Convert.ToDouble(psFaultRow[0][_psmConfigurationDataSet.PSFaultTable.faultImpOrRColumn.ColumnName]);
				psFault.faultAngOrX = Convert.ToDouble(psFaultRow[0][_psmConfigurationDataSet.PSFaultTable.faultAngOrXColumn.ColumnName]);
				psFault.gFaultImpOrR = Convert.ToDouble(psFaultRow[0][_psmConfigurationDataSet.PSFaultTable.gFaultImpOrRColumn.ColumnName]);
				psFault.gFaultAngOrX = Convert.ToDouble(psFaultRow[0][_psmConfigurationDataSet.PSFaultTable.gFaultAngOrXColumn.ColumnName]);
				psFault.coordinateType = (Coordinate)psFaultRow[0][_psmConfigurationDataSet.PSFaultTable.Coordinate_TypeColumn.ColumnName];
				psFault.valuesIn = (ValuesIn)psFaultRow[0][_psmConfigurationDataSet.PSFaultTable.ZValue_PrimaryOrSecondaryColumn.ColumnName];
				// Insert always writes "Default" here, so this normally reads back "Default".
				psFault.faultTypePicture = Convert.ToString(psFaultRow[0][_psmConfigurationDataSet.PSFaultTable.Fault_Type_PictureColumn.ColumnName]);
			}
		}
		
		private void GetRelays(int psm_Id, Relays relays)
		{
			string selString ="PSM_ID =" + Convert.ToString(psm_Id);
			DataRow[] relayLocationRows = _psmConfigurationDataSet.RelayLocationTable.Select(selString);
			// Each relay location row's breakers are loaded by GetBreaker, which clears and
			// refills the same relayLocationList on every call.
			for(int i=0; i<relayLocationRows.Length; i++)
			{
				int relayLocId = Convert.ToInt32(relayLocationRows[i][_psmConfigurationDataSet.RelayLocationTable.RelayLocation_IdColumn.ColumnName]);
				GetBreaker(relayLocId, relays.relayLocationList);
			}
			// The selected source index comes from the first relay location row, so the
			// configuration needs at least one such row when it is read.
			relays.selectedSourceNamesIndex = (int)relayLocationRows[0]
				[_psmConfigurationDataSet.RelayLocationTable.Selected_SourceNameColumn.ColumnName];
		}

		private void GetBreaker(int relayLocId, RelayLocationList relayLocList)
		{
			// Each breaker row becomes a RelayLocation, filled with its own sources and symmetric
			// components, found through its Breaker_ID.
			relayLocList.Clear();
			string selString ="RelayLocation_Id =" + Convert.ToString(relayLocId);
			DataRow[] breakerRows = _psmConfigurationDataSet.BreakerTable.Select(selString);
			
			for(int i=0; i<breakerRows.Length; i++)
			{
				RelayLocation relayLocation = new RelayLocation();
				int breakerId = Convert.ToInt32(breakerRows[i][_psmConfigurationDataSet.BreakerTable.Breaker_IDColumn.ColumnName]);
				relayLocation.relayLocationName = Convert.ToString(breakerRows[i][_psmConfigurationDataSet.BreakerTable.Breaker_NameColumn.ColumnName]);
				relayLocation.selectedPolarizingSource = Convert.ToInt32(breakerRows[i]
					[_psmConfigurationDataSet.BreakerTable.Selected_SourceColumn.ColumnName]);
				relayLocation.selectedPolarizingQuantity = Convert.ToInt32(breakerRows[i]
					[_psmConfigurationDataSet.BreakerTable.Selected_QuantityColumn.ColumnName]);
				// Both lists on the new RelayLocation are cleared and refilled from the rows
				// linked to this breaker.
				GetSourceList(breakerId, relayLocation.sourceList);
				GetSymmCompList(breakerId, relayLocation.symmetricComponentsList);
				relayLocList.Add(relayLocation);
			}
		}
		
		private void GetSourceList(int breakerId, SourceList srcList)
		{
			// The list is cleared, then rebuilt with one Source per stored row, taking magnitude
			// and angle from the RealOrMag and ImgOrAng columns.
			srcList.Clear();
			string selString ="Breaker_ID =" + Convert.ToString(breakerId);
			DataRow[] sourceRows = _psmConfigurationDataSet.SourceTable.Select(selString);
			for(int i=0; i<sourceRows.Length; i++)
			{
				Source source = new Source();
				Convert.ToInt32(sourceRows[i][_psmConfigurationDataSet.SourceTable.Source_IDColumn.ColumnName]);
				source.sourceName = Convert.ToString(sourceRows[i]
					[_psmConfigurationDataSet.SourceTable.Source_NameColumn.ColumnName]);
				source.Magnitude = Convert.ToDouble(sourceRows[i][_psmConfigurationDataSet.SourceTable.Source_RealOrMagColumn.ColumnName]);
				source.angle = Convert.ToDouble(sourceRows[i][_psmConfigurationDataSet.SourceTable.Source_ImgOrAngColumn.ColumnName]);
				srcList.Add(source);
			}
		}
		
		private void GetSymmCompList(int breakerId, SourceList symmCompList)
		{
			// Symmetric components are rebuilt the same way as sources, but from their own table.
			symmCompList.Clear();
			string selString ="Breaker_ID =" + Convert.ToString(breakerId);
			DataRow[] symmCompRows = _psmConfigurationDataSet.SymmetricComponentTable.Select(selString);
			for(int i=0; i<symmCompRows.Length; i++)
			{
				Source symmComp = new Source();
				Convert.ToInt32(symmCompRows[i][_psmConfigurationDataSet.SymmetricComponentTable.SymmetricComponent_IdColumn.ColumnName]);
				symmComp.sourceName = Convert.ToString(symmCompRows[i]
					[_psmConfigurationDataSet.SymmetricComponentTable.Source_NameColumn.ColumnName]);
				symmComp.Magnitude = Convert.ToDouble(symmCompRows[i][_psmConfigurationDataSet.SymmetricComponentTable.Source_RealOrMagColumn.ColumnName]);
				symmComp.angle = Convert.ToDouble(symmCompRows[i][_psmConfigurationDataSet.SymmetricComponentTable.Source_ImgOrAngColumn.ColumnName]);
				symmCompList.Add(symmComp);
			}
		}

		private void GetLoadFlow(int psmId, LoadFlow loadFlow)
		{
			string selString ="PSM_ID =" + Convert.ToString(psmId);
			DataRow[] loadFlowRows = _psmConfigurationDataSet.LoadFlowTable.Select(selString);
			// With no LoadFlow row, the object's load flow is left untouched.
			if(loadFlowRows.Length>0)
			{
				int loadFlwId = Convert.ToInt32(loadFlowRows[0][_psmConfigurationDataSet.LoadFlowTable.LoadFlow_IdColumn.ColumnName]);
				GetLoadFlowParameters(loadFlwId, loadFlow.loadFlowParameters);
				GetLoadFlowPower(loadFlwId, loadFlow.loadFlowPower);
				GetLoadFlowRelaysList(loadFlwId, loadFlow.loadFlowRelaysList);
			}
		}

		private void GetLoadFlowParameters(int loadFlwId, LoadFlowParameters loadFlowParameters)
		{
			string selString ="LoadFlow_Id =" + Convert.ToString(loadFlwId);
			DataRow[] loadFlowParameterRow = _psmConfigurationDataSet.LoadFlowParametersTable.Select(selString);
			// With no parameters row, the coordinate type, values setting and elements all keep
			// their previous values.
			if(loadFlowParameterRow.Length>0)
			{
				int loadParamId = Convert.ToInt32(loadFlowParameterRow[0][_psmConfigurationDataSet.LoadFlowParametersTable.LoadFlowParameters_IdColumn.ColumnName]);
				loadFlowParameters.coordinateType = (Coordinate)loadFlowParameterRow[0]
					[_psmConfigurationDataSet.LoadFlowParametersTable.CoordinateTypeColumn.ColumnName];
				loadFlowParameters.valuesIn = (ValuesIn)loadFlowParameterRow[0]
					[_psmConfigurationDataSet.LoadFlowParametersTable.PrimaryorSecondaryColumn.ColumnName];
				GetLoadFlowElements(loadParamId, loadFlowParameters.loadFlowElementsList);
			}
		}
		
		private void GetLoadFlowElements(int loadParamId, LoadFlowElementsList loadFlowElementsList)
		{
			string selString ="LoadFlowParameters_Id =" + Convert.ToString(loadParamId);
			// The element list is cleared and then refilled with one entry per stored element row.
			loadFlowElementsList.Clear();
			DataRow[] loadFlwEleRows = _psmConfigurationDataSet.LoadFlowElementsTable.Select(selString);
			for(int i=0;i<loadFlwEleRows.Length;i++)
			{
				LoadFlowElement loadFlwEle = new LoadFlowElement();
				loadFlwEle.elementName = Convert.ToString(loadFlwEleRows[i][_psmConfigurationDataSet.LoadFlowElementsTable.Source_NameColumn.ColumnName]);
				loadFlwEle.magnitude = Convert.ToDouble(loadFlwEleRows[i][_psmConfigurationDataSet.LoadFlowElementsTable.Source_AmplitudeColumn.ColumnName]);
				loadFlwEle.angle = Convert.ToDouble(loadFlwEleRows[i][_psmConfigurationDataSet.LoadFlowElementsTable.Source_AngleColumn.ColumnName]);
				loadFlowElementsList.Add(loadFlwEle);
			}
		}
		
		private void GetLoadFlowPower(int loadFlwId, LoadFlowPower loadFlowPower)
		{
			string selString ="LoadFlow_Id =" + Convert.ToString(loadFlwId);
			// The power line list is cleared and then refilled with one line per stored row,
			// including its unit strings and lead/lag value.
			loadFlowPower.loadFlowPowerLinesList.Clear();
			DataRow[] ldFlwPowerRows = _psmConfigurationDataSet.LoadFlowPowerTable.Select(selString); 
			for(int i=0; i<ldFlwPowerRows.Length; i++)
			{
				LoadFlowPowerLine ldFlwPwrLine = new LoadFlowPowerLine();
				ldFlwPwrLine.lineName = Convert.ToString(ldFlwPowerRows[i][_psmConfigurationDataSet.LoadFlowPowerTable.Line_NameColumn.ColumnName]);
				ldFlwPwrLine.realPower = Convert.ToDouble(ldFlwPowerRows[i][_psmConfigurationDataSet.LoadFlowPowerTable.RealPowerColumn.ColumnName]);
				ldFlwPwrLine.realPowerUnit = Convert.ToString(ldFlwPowerRows[i][_psmConfigurationDataSet.LoadFlowPowerTable.RealPowerUnitColumn.ColumnName]);
				ldFlwPwrLine.reactivePower = Convert.ToDouble(ldFlwPowerRows[i][_psmConfigurationDataSet.LoadFlowPowerTable.ReactivePowerColumn.ColumnName]);
				ldFlwPwrLine.reactivePowerUnit = Convert.ToString(ldFlwPowerRows[i][_psmConfigurationDataSet.LoadFlowPowerTable.ReactivePowerUnitColumn.ColumnName]);
				ldFlwPwrLine.leadOrLag = Convert.ToInt32(ldFlwPowerRows[i][_psmConfigurationDataSet.LoadFlowPowerTable.LeadOrLagColumn.ColumnName]);
				loadFlowPower.loadFlowPowerLinesList.Add(ldFlwPwrLine);
			}
		}

		private void GetLoadFlowRelaysList(int loadFlwId, LoadFlowRelaysList loadFlowRelaysList)
		{
			// The relay list is cleared; each stored relay row becomes a new LoadFlowRelay whose
			// sources come from Relay_Source.
			loadFlowRelaysList.Clear();
			string selString ="LoadFlow_Id =" + Convert.ToString(loadFlwId);
			DataRow[] loadFlwRelayRows = _psmConfigurationDataSet.LoadFlowRelayListTable.Select(selString);
			for(int i=0; i<loadFlwRelayRows.Length; i++)
			{
				LoadFlowRelay loadFlwRelay = new LoadFlowRelay();
				int loadFlowRelayId = Convert.ToInt32(loadFlwRelayRows[i][_psmConfigurationDataSet.LoadFlowRelayListTable.LoadFlowRelay_IdColumn.ColumnName]);
				loadFlwRelay.coordinateType = (Coordinate)loadFlwRelayRows[i][_psmConfigurationDataSet.LoadFlowRelayListTable.CoordinateTypeColumn.ColumnName];
				loadFlwRelay.relayName = Convert.ToString(loadFlwRelayRows[i][_psmConfigurationDataSet.LoadFlowRelayListTable.RelayNameColumn.ColumnName]);
				// The relay's sources are found through the LoadFlowRelay_Id read from its row.
				GetLoadFlowRelay(loadFlowRelayId, loadFlwRelay.sourceList);
				loadFlowRelaysList.Add(loadFlwRelay);
			}
		}
		
		private void GetLoadFlowRelay(int loadFlowRelayId, SourceList srcList)
		{
			// Clearing first means the source list holds exactly the Relay_Source rows linked to
			// this relay.
			srcList.Clear();
			string selString = "LoadFlowRelay_Id =" + Convert.ToString(loadFlowRelayId);
			DataRow[] relaySrcRows = _psmConfigurationDataSet.Relay_SourceTable.Select(selString);
			for(int i=0; i<relaySrcRows.Length; i++)
			{
				Source source = new Source();
				Convert.ToInt32(relaySrcRows[i][_psmConfigurationDataSet.Relay_SourceTable.Relay_IdColumn.ColumnName]);
				source.sourceName = Convert.ToString(relaySrcRows[i]
					[_psmConfigurationDataSet.Relay_SourceTable.SourceNameColumn.ColumnName]);
				source.Magnitude = Convert.ToDouble(relaySrcRows[i][_psmConfigurationDataSet.Relay_SourceTable.Source_MagnitudeColumn.ColumnName]);
				source.angle = Convert.ToDouble(relaySrcRows[i][_psmConfigurationDataSet.Relay_SourceTable.Source_AngleColumn.ColumnName]);
				srcList.Add(source);
			}
		}
		#endregion
	}
}
