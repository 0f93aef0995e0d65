/*
 * Builds and holds the inputs for a power-system study in one of five line layouts, numbered 0 to
 * 4, and loads and saves named configurations through a PSMConfiguration store kept in an XML
 * file. GetInstance keeps one static PSMDataObject and builds a new one when none exists or the
 * requested layout differs. The private constructor reads the XML file and then fills built-in
 * defaults, calling one list builder per section with the layout number. GetInstance then lays the
 * stored default for that layout over those defaults if one exists. The other classes are
 * serializable data holders: typed ArrayList wrappers whose indexers cast back to the element
 * type, and records for impedances, fault settings, relay locations and load-flow inputs. Save and
 * Delete change the store by name and then write it back to the XML file.
 */
using System;
using System.Collections;
using System.Data;

namespace Obsaro.Data.PowerSystemModelData
{
	#region Class ComboBoxItem

	/// <summary>
	/// Pairs a FaultElement value with the text shown for it; FaultElementList holds these, and
	/// PSFault reads ItemId from them to set its initial selection.
	/// </summary>
	[Serializable]
	public class ComboBoxItem
	{
		private string _itemName;
		private FaultElement _itemId;

		/// <summary>
		/// The parameterless form starts at FaultOnLineAB with an empty name; the other form takes
		/// both values as given.
		/// </summary>
		public ComboBoxItem()
		{
			_itemId		= FaultElement.FaultOnLineAB; 
			_itemName	= "";
		}

		public ComboBoxItem( FaultElement faultElement, string itemName )
		{
			_itemId 	= faultElement;
			_itemName 	= itemName;
		}

		public FaultElement ItemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}

		public string ItemName
		{
			get { return _itemName; }
			set { _itemName = value; }
		}
	}

	#endregion Class ComboBoxItem

	
	#region Class PSMDataObject
	/// <summary>
	/// Holds every input for one study; selectedConfiguration names the layout the lists below were
	/// built for, and each list builder takes that layout number.
	/// </summary>
	[Serializable]
	public class PSMDataObject
	{
		
		/// <summary>
		/// The leading backslash is there because callers pass the folder without a trailing
		/// separator.
		/// </summary>
		private readonly string xmlFileName = @"\PSMDB.xml";
		private PSMConfiguration psmDataSet;
		/// <summary>
		/// Read by position, so the builders depend on this order: indexes 0 to 5 are buses, 6 to
		/// 10 lines and 11 to 13 reverse breakers, e.g. index 7 is "Line CD".
		/// </summary>
		private string[] faultElements 	= new string[]{ "Bus A", "Bus B", "Bus C", "Bus D", "Bus T", "Bus E", "Line AB", "Line CD", "Line CT", "Line TD", "Line ET", "Reverse Breaker C", "Reverse Breaker D", "Reverse Breaker E" };
		/// <summary>
		/// Copied into the FaultTypeList given to PSFault, where selectedFaultType is an index into
		/// it, so 0 selects "Ph-G".
		/// </summary>
		private string[] faultTypes 	= new string[]{ "Ph-G", "Ph-Ph", "Ph-Ph-G", "3-Ph" };

		// Fields of PSMObjectClass...

		public int 						selectedConfiguration;		// Index of configurationList
		public ArrayList 				systemConfigList;
		/// <summary>
		/// The constructor sets all four to 1.0, so each numerator over its denominator gives 1
		/// until a stored configuration replaces them.
		/// </summary>
		public double 					PTNumerator, PTDenominator, CTNumerator, CTDenominator;
		/// <summary>
		/// The constructor sets this to 1 and the imaginary part to 0, which gives 1 + j0.
		/// </summary>
		public float 					systemVoltageRealPart;
		public float 					systemVoltageImaginaryPart;
		public float 					tapPosition;				// Source Tap Position
		public bool 					mutualImpedence;
		public bool 					includeLoadFlow;
		public short 					systemFrequency;				// in Hz

		/// <summary>
		/// The constructor sets Polar for the source impedances, matching the Polar it passes for
		/// both line impedance sections.
		/// </summary>
		public Coordinate				srcImpCoordinate;
		public SequenceImpedenceList	srcSeqImpedanceList;
	
		/// <summary>
		/// primary and secondary come from two separate GetSequenceImpedanceList calls, so each
		/// owns its own SequenceImpedence objects and editing one leaves the other unchanged.
		/// </summary>
		public LineImpedence 			primary;
		public LineImpedence 			secondary;
		public PSFault					faultPS; 
		public Relays 					relays;
		public LoadFlow 				loadFlow;

		#region Constructor

		/// <summary>
		/// Private so that instances come only from GetInstance. The constructor reads the store
		/// first and then builds the scalar and list defaults for systemConfiguration. Stored
		/// values are not applied here: GetInstance does that only after assigning the new object
		/// to the static field.
		/// </summary>
		private PSMDataObject( int systemConfiguration, string xmlFileFolder ) 
		{
			psmDataSet = new PSMConfiguration();
			// The path is the folder string with xmlFileName appended, e.g. a folder "Data" gives
			// "Data\PSMDB.xml".
			psmDataSet.SetDataSetFromXmlFile( xmlFileFolder + xmlFileName );

			// The list builders below take the layout as an argument and do not read this field,
			// but Open reads it later when it rebuilds the fault list.
			selectedConfiguration	= systemConfiguration;

			PTNumerator 			= 1.0;
			PTDenominator 			= 1.0;
			CTNumerator 			= 1.0;
			CTDenominator 			= 1.0;

			systemVoltageRealPart 	= 1f ;
			systemVoltageImaginaryPart = 0f;

			tapPosition				= 50f;

			includeLoadFlow			= true;
			systemFrequency			= 60 ;

			// Layouts 0 and 1 get two source entries, layouts 2 and 3 get three, and layout 4 or
			// any other value gets an empty list.
			srcSeqImpedanceList		= GetSrcSeqImpedanceList( systemConfiguration );
			srcImpCoordinate		= Coordinate.Polar;

			// A new list filled from faultTypes, so edits to the fault types in faultPS do not
			// change the faultTypes array.
			FaultTypeList listTypes	= new FaultTypeList();
			listTypes.AddRange( faultTypes );

			mutualImpedence 		= true;
			primary					= new LineImpedence( Coordinate.Polar, GetSequenceImpedanceList( systemConfiguration ) );
	
			secondary				= new LineImpedence( Coordinate.Polar, GetSequenceImpedanceList( systemConfiguration ) );

			// The fault element list must hold at least 5 entries for layouts 2 and 3, and at
			// least 3 for layouts 0 and 1, because PSFault indexes into it.
			faultPS					= new PSFault( systemConfiguration, GetFaultElementsList( systemConfiguration ),
													30, listTypes, 0 );

			// Source-name index 0 selects "VA,VB,VC,IA,IB,IC" from the list that Relays builds.
			relays					= new Relays( GetRelayLocationList( systemConfiguration ), 0 );

			// The load-flow section combines three lists built separately for the same layout, and
			// starts in polar form with values in Secondary.
			loadFlow				= new LoadFlow( new LoadFlowParameters( Coordinate.Polar, ValuesIn.Secondary,
													GetLoadFlowElementsList( systemConfiguration ) ),
													new LoadFlowPower( GetLoadFlowPowerLinesList( systemConfiguration ) ),
													GetLoadFlowRelaysList( systemConfiguration ) );
		}

		/// <summary>
		/// Shared cache read by GetInstance and GetDefaultName; it is public, so any caller can
		/// replace or clear it directly.
		/// </summary>
		public static PSMDataObject psmDataObject;

		/// <summary>
		/// Returns the cached instance when one exists and already uses sysConfiguration. In that
		/// case xmlFileFolder is not read, so the instance stays bound to the store it was first
		/// loaded from.
		/// </summary>
		public static PSMDataObject GetInstance( int sysConfiguration, string xmlFileFolder )
		{
			// A new object is built when the requested layout differs from the cached one, so
			// switching layouts discards any unsaved edits held in the previous instance.
			if ( ( psmDataObject == null ) || ( psmDataObject.selectedConfiguration != sysConfiguration ) )
			{
				psmDataObject = new PSMDataObject( sysConfiguration, xmlFileFolder );

				// The stored default is loaded after construction and overwrites the built-in
				// defaults. GetDefaultName reads the static field, so it must already point at the
				// new instance.
				psmDataObject.GetRecordsFromFile();
			}

			return psmDataObject;
		}
		#endregion Constructor


		#region Private Methods
		/// <summary>
		/// Looks up the stored default for the current layout and loads it through Open if it is
		/// found. The bool tells whether anything was loaded, but GetInstance does not read it.
		/// </summary>
		private bool GetRecordsFromFile()
		{
			// true asks for the default entries only, per the rule noted in GetRecords.
			ArrayList existingConfigList	= GetRecords( true );

			string defaultConfigName		= GetDefaultName();
				
			// An empty store, or a store with no default entry for this layout, leaves the
			// built-in defaults in place and returns false.
			if( existingConfigList.Count == 0 )
				return false;
			else
			{
				// Example: in layout 1 the name is "DefaultParallelLine", and Open runs only if
				// that exact string is in the list.
				if( IsExists( existingConfigList, defaultConfigName ) ) 
				{
					Open( defaultConfigName );
					return true;
				}
				else
					return false;
			}
		}

		
		/// <summary>
		/// Maps the layout number to the fixed name its default configuration is stored under, e.g.
		/// 2 gives "DefaultSingleLineWithTap".
		/// </summary>
		private string GetDefaultName()
		{
			string defaultConfigName = "";
				
			// This reads the static instance rather than this object, so it only works once
			// GetInstance has assigned psmDataObject. A layout outside 0 to 4 yields an empty
			// name.
			switch( psmDataObject.selectedConfiguration )
			{
				case 0 :	
					defaultConfigName = "DefaultSingleLine";
					break;
					
				case 1 :
					defaultConfigName = "DefaultParallelLine";
					break;
					
				case 2 :
					defaultConfigName = "DefaultSingleLineWithTap";
					break;
					
				case 3 :
					defaultConfigName = "DefaultParallelLineWithTap";
					break;
					
				case 4 :
					defaultConfigName = "DefaultRadialLine";
					break;
			}
				
			return defaultConfigName;
		}


		/// <summary>
		/// A linear search using string.Equals, which is exact and case-sensitive, so
		/// "defaultsingleline" does not match "DefaultSingleLine". Each entry is cast to string, so
		/// a non-string entry throws InvalidCastException, and a null entry simply does not match.
		/// </summary>
		private bool IsExists( ArrayList configList, string configName )
		{
			for( int i = 0; i < configList.Count; i++ )
			{
				if( configName.Equals( (string)configList[i] ) ) 
					return true;
			}
			
			return false;
		}
		#endregion


		#region PSMDataObject Private Methods
		
		// Collections to be filled...
		private FaultElementList getFaultElementsList()
		{
			// Adds the six bus names at faultElements indexes 0 to 5, in the same order for each
			// of layouts 0 to 4, and any other layout returns the list empty. Unlike
			// GetFaultElementsList, the entries here are plain strings and not ComboBoxItem
			// objects.
			FaultElementList faultElementSourceList		= new FaultElementList();

			switch( selectedConfiguration )
			{ 
				case 0 : 
					faultElementSourceList.Add( faultElements[0] );
					faultElementSourceList.Add( faultElements[1] );
					faultElementSourceList.Add( faultElements[2] );
					faultElementSourceList.Add( faultElements[3] );
					faultElementSourceList.Add( faultElements[4] );
					faultElementSourceList.Add( faultElements[5] );
					break;

				case 1 :
					faultElementSourceList.Add( faultElements[0] );
					faultElementSourceList.Add( faultElements[1] );
					faultElementSourceList.Add( faultElements[2] );
					faultElementSourceList.Add( faultElements[3] );
					faultElementSourceList.Add( faultElements[4] );
					faultElementSourceList.Add( faultElements[5] );
					break;

				case 2 :
					faultElementSourceList.Add( faultElements[0] );
					faultElementSourceList.Add( faultElements[1] );
					faultElementSourceList.Add( faultElements[2] );
					faultElementSourceList.Add( faultElements[3] );
					faultElementSourceList.Add( faultElements[4] );
					faultElementSourceList.Add( faultElements[5] );
					break;

				case 3 :
					faultElementSourceList.Add( faultElements[0] );
					faultElementSourceList.Add( faultElements[1] );
					faultElementSourceList.Add( faultElements[2] );
					faultElementSourceList.Add( faultElements[3] );
					faultElementSourceList.Add( faultElements[4] );
					faultElementSourceList.Add( faultElements[5] );
					break;

				case 4 :
					faultElementSourceList.Add( faultElements[0] );
					faultElementSourceList.Add( faultElements[1] );
					faultElementSourceList.Add( faultElements[2] );
					faultElementSourceList.Add( faultElements[3] );
					faultElementSourceList.Add( faultElements[4] );
					faultElementSourceList.Add( faultElements[5] );
					break;
			}
			
			return faultElementSourceList;
		}



		/// <summary>
		/// The parameter hides the field of the same name, so only the argument is read. New
		/// SequenceImpedence objects are created on every call, and callers rely on that to keep
		/// primary and secondary apart.
		/// </summary>
		private SequenceImpedenceList GetSequenceImpedanceList( int selectedConfiguration )
		{
			SequenceImpedenceList sequenceImpedanceList	= new SequenceImpedenceList();

			// Each entry takes a name and four values in the order of the SequenceImpedence
			// constructor; lines AB, CD and ET all use 1.9, 90, 6.56, 90.
			SequenceImpedence line1SequenceImpedence	= new SequenceImpedence( "AB", 1.9, 90, 6.56, 90 );
			SequenceImpedence line2SequenceImpedence 	= new SequenceImpedence( "CD", 1.9, 90, 6.56, 90 );

			// NaN marks the positive-sequence terms as unused. Only a zero-sequence value is given
			// for the parallel pair.
			SequenceImpedence parallelLineSequenceImpedence = new SequenceImpedence( "AB||CD", System.Double.NaN, 
																						System.Double.NaN, 1, 90 );
			
			SequenceImpedence line3SequenceImpedence 	= new SequenceImpedence( "ET", 1.9, 90, 6.56, 90 );


			// Result by layout: 0 gives CD; 1 gives AB, CD, AB||CD; 2 gives CD, ET; 3 gives AB,
			// CD, AB||CD, ET; 4 and any other value give an empty list.
			switch( selectedConfiguration )
			{ 
				case 0 : 
					// Single Line Configuration
					sequenceImpedanceList.Add( line2SequenceImpedence );
					break;

				case 1 :
					// Parallel Line Configuration
					sequenceImpedanceList.Add( line1SequenceImpedence );
					sequenceImpedanceList.Add( line2SequenceImpedence );
					sequenceImpedanceList.Add( parallelLineSequenceImpedence );
					break;

				case 2 :
					// Single Line with Tap Configuration
					sequenceImpedanceList.Add( line2SequenceImpedence );
					sequenceImpedanceList.Add( line3SequenceImpedence );
					break;

				case 3 :
					// Parallel Line with Tap Configuration
					sequenceImpedanceList.Add( line1SequenceImpedence );
					sequenceImpedanceList.Add( line2SequenceImpedence );
					sequenceImpedanceList.Add( parallelLineSequenceImpedence );
					sequenceImpedanceList.Add( line3SequenceImpedence );
					break;

				case 4 :
					// Radial Line Configuration
					break;
			}

			return sequenceImpedanceList;	
		}


		/// <summary>
		/// New entries are created on every call. Sources 2 and 3 hold the same values, 3.6, 90,
		/// 2.12, 90, and source 1 holds 0.74, 90, 0.53, 90.
		/// </summary>
		private SequenceImpedenceList GetSrcSeqImpedanceList( int selectedConfiguration )
		{
			SequenceImpedence srcSeqImpedance1	= new SequenceImpedence( "1", 0.74, 90, 0.53, 90 );
			SequenceImpedence srcSeqImpedance2 	= new SequenceImpedence( "2", 3.6, 90, 2.12, 90 );
			SequenceImpedence srcSeqImpedance3 	= new SequenceImpedence( "3", 3.6, 90, 2.12, 90 );

			SequenceImpedenceList sequenceImpedanceList	= new SequenceImpedenceList();

			switch( selectedConfiguration )
			{ 
				case 0 : 
				case 1 :
					sequenceImpedanceList.Add( srcSeqImpedance1 );
					sequenceImpedanceList.Add( srcSeqImpedance2 );
					break;

				case 2 :
				case 3 :
					sequenceImpedanceList.Add( srcSeqImpedance1 );
					sequenceImpedanceList.Add( srcSeqImpedance2 );
					sequenceImpedanceList.Add( srcSeqImpedance3 );
					break;

				case 4 :
					break;
			}

			return sequenceImpedanceList;	
		}


		/// <summary>
		/// Builds ComboBoxItem entries that pair a FaultElement with its display name from
		/// faultElements. Open also calls this to restore the list after loading. Layout 4 and any
		/// unlisted value return only buses C and D.
		/// </summary>
		private FaultElementList GetFaultElementsList( int selectedConfiguration )
		{
			FaultElementList faultElementSourceList		= new FaultElementList();
			// Buses C and D are always at positions 0 and 1, and each layout inserts its other
			// entries from index 2 on in display order.
			faultElementSourceList.Add( new ComboBoxItem( FaultElement.FaultAtBusC, faultElements[2] ) );
			faultElementSourceList.Add( new ComboBoxItem( FaultElement.FaultAtBusD, faultElements[3] ) );

			switch( selectedConfiguration )
			{ 
				case 0 : 
					faultElementSourceList.Insert( 2, 
													new ComboBoxItem(	FaultElement.FaultOnLineCD,
																		faultElements[7] ) );
					break;
					// Fault Elements List contains items-FaultAtBusC, FaultAtBusD, FaultOnLineCD

				case 1 :
					faultElementSourceList.Insert( 2,
													new ComboBoxItem(	FaultElement.FaultOnLineAB,
																		faultElements[6] ) );
							
					faultElementSourceList.Insert( 3,
													new ComboBoxItem(	FaultElement.FaultOnLineCD,
																		faultElements[7] ) );
					break;
					// Fault Elements List contains items-FaultAtBusC, FaultAtBusD, FaultOnLineAB, FaultOnLineCD

				case 2 :
					// Each insert index equals the current count, so these calls work as appends
					// in order. ArrayList.Insert throws ArgumentOutOfRangeException for an index
					// above the count, so reordering these calls needs the indexes recomputed.
					faultElementSourceList.Insert( 2,
													new ComboBoxItem(	FaultElement.FaultAtBusT,
																		faultElements[4] ) );

					faultElementSourceList.Insert( 3,
													new ComboBoxItem(	FaultElement.FaultAtBusE,
																		faultElements[5] ) );

					faultElementSourceList.Insert( 4,
													new ComboBoxItem(	FaultElement.FaultOnLineCT,
																		faultElements[8] ) );

					faultElementSourceList.Insert( 5,
													new ComboBoxItem(	FaultElement.FaultOnLineTD,
																		faultElements[9] ) );
								
					faultElementSourceList.Insert( 6, 
													new ComboBoxItem(	FaultElement.FaultOnLineET,
																		faultElements[10] ) );
					break;
					// Fault Elements List contains items-FaultAtBusC, FaultAtBusD, FaultAtBusT, FaultAtBusE,
					//	FaultOnLineCT, FaultOnLineTD, FaultOnLineET					

				case 3 :
					// Same append pattern as layout 2, with line AB placed at index 4 so that
					// PSFault selects it as the first line.
					faultElementSourceList.Insert( 2,
													new ComboBoxItem(	FaultElement.FaultAtBusT,
																		faultElements[4] ) );

					faultElementSourceList.Insert( 3,
													new ComboBoxItem(	FaultElement.FaultAtBusE,
																		faultElements[5] ) );

					faultElementSourceList.Insert( 4,
													new ComboBoxItem(	FaultElement.FaultOnLineAB,
																		faultElements[6] ) );

					faultElementSourceList.Insert( 5,
													new ComboBoxItem(	FaultElement.FaultOnLineCT,
																		faultElements[8] ) );
								
					faultElementSourceList.Insert( 6,
													new ComboBoxItem(	FaultElement.FaultOnLineTD,
																		faultElements[9] ) );
								
					faultElementSourceList.Insert( 7,
													new ComboBoxItem(	FaultElement.FaultOnLineET,
																		faultElements[10] ) );
					break;
					// Fault Elements List contains items-FaultAtBusC, FaultAtBusD, FaultAtBusT, FaultAtBusE,
					//	FaultOnLineAB, FaultOnLineCT, FaultOnLineTD, FaultOnLineET

				case 4 :
					// Radial Line Configuration
					break;
			}
			
			return faultElementSourceList;
		}


		/// <summary>
		/// Builds relay locations named by bus letter. Layouts 0 and 4 and any unlisted value keep
		/// only C and D, and layouts 1 to 3 add A and B in front and E at the end as their cases
		/// show.
		/// </summary>
		private RelayLocationList GetRelayLocationList( int selectedConfiguration )
		{
			RelayLocationList relayLocationList			= new RelayLocationList();

			// These two lists only fill the RelayLocation constructor arguments; the loop at the
			// end replaces them in every location.
			SourceList sourceList 				= new SourceList( (int)SourceListType.A );
			SourceList symmetricComponentList	= new SourceList( (int)SourceListType.Symmetric );
			
			// Each location is given its own two SourceList instances once the list is built.
			relayLocationList.Add( 	new RelayLocation( "C", sourceList, symmetricComponentList ) );
			relayLocationList.Add( 	new RelayLocation( "D", sourceList, symmetricComponentList ) );

			switch( selectedConfiguration )
			{ 
				case 1 :
					// A and B are placed before C and D so relays stay in A, B, C, D order.
					relayLocationList.InsertAt( 0, 
													new RelayLocation( "A", 
																		sourceList, 
																		symmetricComponentList ) );
					
					relayLocationList.InsertAt( 1, 
													new RelayLocation( "B",
																		sourceList, 
																		symmetricComponentList ) );
					// Relay Location List contains items-A, B, C, D

					break;

				case 2 :
					relayLocationList.Add( 	new RelayLocation( "E",
																sourceList, 
																symmetricComponentList ) );
					// Relay Location List contains items-C, D, E

					break;

				case 3 :
					relayLocationList.InsertAt( 0,
													new RelayLocation( "A",
																		sourceList, 
																		symmetricComponentList ) );
					
					relayLocationList.InsertAt( 1,
													new RelayLocation( "B", 
																		sourceList, 
																		symmetricComponentList ) );
					
					relayLocationList.Add( 	new RelayLocation( "E",
																sourceList, 
																symmetricComponentList ) );
					// Relay Location List contains items-A, B, C, D, E

					break;
		
				case 0 :
					// Single Line Configuration

					break;

				case 4 :
					// Radial Line Configuration

					break;
			}

			// Without this loop every location would share the two lists created above, so
			// changing a source value at C would also change it at D.
			for( int i = 0; i < relayLocationList.Count; i++ )
			{
				relayLocationList[i].sourceList					= new SourceList( (int)SourceListType.A );
				relayLocationList[i].symmetricComponentsList	= new SourceList( (int)SourceListType.Symmetric );
			}

			return relayLocationList;
		}


		/// <summary>
		/// The two numbers of each element go to LoadFlowElement's magnitude and angle. The S
		/// entries start at 66.4 with angles 5, 3 and 0, and the bus and line entries start at
		/// zero.
		/// </summary>
		private LoadFlowElementsList GetLoadFlowElementsList( int selectedConfiguration )
		{
			LoadFlowElementsList loadflowElementList	= new LoadFlowElementsList();

			// The base list is S1, S2, C, D, CD. In layout 2, inserting at 2, 5 and 7 gives S1,
			// S2, S3, C, D, E, CD, ET, and each index counts earlier insertions.
			loadflowElementList.Add( new LoadFlowElement( "S1", 66.4, 5 ) );
			loadflowElementList.Add( new LoadFlowElement( "S2", 66.4, 3 ) );
			loadflowElementList.Add( new LoadFlowElement( "C", 0, 0 ) );
			loadflowElementList.Add( new LoadFlowElement( "D", 0, 0 ) );
			loadflowElementList.Add( new LoadFlowElement( "CD", 0, 0 ) );

			switch( selectedConfiguration )
			{ 
				// Trace for layout 1: A at index 2 gives S1, S2, A, C, D, CD, and then B at index
				// 3 gives S1, S2, A, B, C, D, CD.
				case 1 :
					loadflowElementList.InsertAt( 2, new LoadFlowElement( "A", 0, 0 ) );
					loadflowElementList.InsertAt( 3, new LoadFlowElement( "B", 0, 0 ) );
					break;

				case 2 :
					loadflowElementList.InsertAt( 2, new LoadFlowElement( "S3", 66.4, 0 ) );
					loadflowElementList.InsertAt( 5, new LoadFlowElement( "E", 0, 0 ) );
					loadflowElementList.InsertAt( 7, new LoadFlowElement( "ET", 0, 0 ) );

					break;

				case 3 :
					// This gives S1, S2, S3, A, B, C, D, E, AB, CD, then ET is appended at the
					// end.
					loadflowElementList.InsertAt( 2, new LoadFlowElement( "S3", 66.4, 0 ) );
					loadflowElementList.InsertAt( 3, new LoadFlowElement( "A", 0, 0 ) );
					loadflowElementList.InsertAt( 4, new LoadFlowElement( "B", 0, 0 ) );
					loadflowElementList.InsertAt( 7, new LoadFlowElement( "E", 0, 0 ) );
					loadflowElementList.InsertAt( 8, new LoadFlowElement( "AB", 0, 0 ) );
					loadflowElementList.Add( new LoadFlowElement( "ET", 0, 0 ) );

					break;

				case 0 :
					// Single Line Configuration

					break;

				case 4 :
					// Radial Line Configuration

					break;
			}

			return loadflowElementList;
		}


		/// <summary>
		/// One entry per line of the layout, each starting at 0 MW and 0 MVAR with leadOrLag 0;
		/// layout 4 and any unlisted value give an empty list.
		/// </summary>
		private LoadFlowPowerLinesList GetLoadFlowPowerLinesList( int selectedConfiguration )
		{
			LoadFlowPowerLinesList loadflowPowerLineList	= new LoadFlowPowerLinesList();

			switch( selectedConfiguration )
			{ 
				case 0 :
					// Single Line Configuration
					loadflowPowerLineList.Add( new LoadFlowPowerLine( "CD", 0, "MW", 0, "MVAR", 0 ) );
						
					break;

				case 1 :
					loadflowPowerLineList.Add( new LoadFlowPowerLine( "AB", 0, "MW", 0, "MVAR", 0 ) );
					loadflowPowerLineList.Add( new LoadFlowPowerLine( "CD", 0, "MW", 0, "MVAR", 0 ) );
						
					break;

				case 2 :
					loadflowPowerLineList.Add( new LoadFlowPowerLine( "CD", 0, "MW", 0, "MVAR", 0 ) );
					loadflowPowerLineList.Add( new LoadFlowPowerLine( "ET", 0, "MW", 0, "MVAR", 0 ) );
			
					break;

				case 3 :
					loadflowPowerLineList.Add( new LoadFlowPowerLine( "AB", 0, "MW", 0, "MVAR", 0 ) );
					loadflowPowerLineList.Add( new LoadFlowPowerLine( "CD", 0, "MW", 0, "MVAR", 0 ) );
					loadflowPowerLineList.Add( new LoadFlowPowerLine( "ET", 0, "MW", 0, "MVAR", 0 ) );
						
					break;

				case 4 :
					// Radial Line Configuration

					break;
			}

			return loadflowPowerLineList;
		}


		/// <summary>
		/// For layouts 0 to 3 the relay letters match those in GetRelayLocationList, and each
		/// LoadFlowRelay builds its own six-entry phase source list. Layout 4 and any unlisted
		/// value give no relays.
		/// </summary>
		private LoadFlowRelaysList GetLoadFlowRelaysList( int selectedConfiguration )
		{
			LoadFlowRelaysList loadflowRelaysList			= new LoadFlowRelaysList();

			switch( selectedConfiguration )
			{ 
				case 0 :
					// Single Line Configuration
					loadflowRelaysList.Add( new LoadFlowRelay( "C" ) );
					loadflowRelaysList.Add( new LoadFlowRelay( "D" ) );

					break;

				case 1 :
					loadflowRelaysList.Add( new LoadFlowRelay( "A" ) );
					loadflowRelaysList.Add( new LoadFlowRelay( "B" ) );
						
					loadflowRelaysList.Add( new LoadFlowRelay( "C" ) );
					loadflowRelaysList.Add( new LoadFlowRelay( "D" ) );

					break;

				case 2 :
					loadflowRelaysList.Add( new LoadFlowRelay( "C" ) );
					loadflowRelaysList.Add( new LoadFlowRelay( "D" ) );
					loadflowRelaysList.Add( new LoadFlowRelay( "E" ) );
						
					break;

				case 3 :
					loadflowRelaysList.Add( new LoadFlowRelay( "A" ) );
					loadflowRelaysList.Add( new LoadFlowRelay( "B" ) );
						
					loadflowRelaysList.Add( new LoadFlowRelay( "C" ) );
					loadflowRelaysList.Add( new LoadFlowRelay( "D" ) );

					loadflowRelaysList.Add( new LoadFlowRelay( "E" ) );

					break;

				case 4 :
					// Radial Line Configuration

					break;
			}

			return loadflowRelaysList;
		}
	

		/// <summary>
		/// Passes straight to the store; IsExists casts each entry of the returned list to string.
		/// </summary>
		public ArrayList GetRecords( bool getDefault )
		{
			// isDefault = false will provide list for all the configuration whereas
			// isDefault = true will provide list of the default configurations paths
			
			return psmDataSet.GetConfigurationList( getDefault );
		}
		
#endregion


#region PSMObject Functions
		/// <summary>
		/// Stores this object's current field values under configName and then writes the store to
		/// the XML file. The file path is built from this call's folder, not from the one given to
		/// GetInstance.
		/// </summary>
		public void Save( string configName, bool isDefault, string xmlFileFolder )
		{
			// Saves the Configuration in the DataSet..
			psmDataSet.SaveConfiguration( configName, isDefault, this );

			// Associate the DataSet changes with the XML file for that particular values of the dataset and
			// write that much operation in the xml file..
			psmDataSet.WriteToXmlFile( xmlFileFolder + xmlFileName );
		}

		
		// To be used when Configuration is to be deleted from the DataSet and hence from the XML file
		public void Delete( string configName, string xmlFileFolder )
		{
			// Deletes the record from the DataSet of the selected Configuration..
			psmDataSet.DeleteFile( configName );

			// Associate the DataSet changes with the XML file for that particular values of the dataset and
			// write that much operation in the xml file..
			psmDataSet.WriteToXmlFile( xmlFileFolder + xmlFileName );
		}

		/// <summary>
		/// configName goes to the store unchanged; GetRecordsFromFile calls this with the layout's
		/// default name only after checking that the name exists.
		/// </summary>
		public void Open( string configName )
		{
			// Loading from the store replaces the fields, so the fault element list is rebuilt
			// from code afterwards to match the current layout.
			psmDataSet.GetSystemConfigurationFromDataSet( configName, this );
			
			// Only faultElementList is replaced here; the other faultPS fields keep whatever
			// values they held after the load step.
			faultPS.faultElementList	= GetFaultElementsList( selectedConfiguration );
		}

		private bool UpdateRecordToDataSet()
		{
			return true;
		}
		
		private bool InsertRecordToDataSet()
		{
			return true;
		}

		private bool DeleteRecordFromDataSet()
		{
			return true;
		}

		public void Calculate()
		{
			switch( this.selectedConfiguration )
			{ 
				case 0 :
					// Single Line Configuration
					break;

				case 1 :
					// Parallel Line Configuration
					break;

				case 2 :
					// Single Line with Tap Configuration
					break;

				case 3 :
					// Parallel Line with Tap Configuration
					break;

				case 4 :
					// Radial Line Configuration
					break;
			}
		}
		#endregion PSMObject Functions

	}
	#endregion Class PSMDataObject
	


	#region Class LineImpedence
	/// <summary>
	/// Pairs a coordinate form with a list of sequence impedances; the parameterless form starts
	/// Cartesian and empty, while PSMDataObject builds both of its instances as Polar.
	/// </summary>
	[Serializable]
	public class LineImpedence
	{
		public Coordinate coordinateType;
		public SequenceImpedenceList sequenceImpedenceList;

		public LineImpedence()
		{
			coordinateType			= Coordinate.Cartesian;
			sequenceImpedenceList 	= new SequenceImpedenceList();
		}

		/// <summary>
		/// Stores the list reference as given, so this object and the caller share the same list
		/// and entries.
		/// </summary>
		public LineImpedence( Coordinate coordinateType, 
					SequenceImpedenceList sequenceImpedenceList )
		{
			this.coordinateType			= coordinateType;
			this.sequenceImpedenceList 	= sequenceImpedenceList;
		}
	}
	#endregion Class LineImpedence
	


	#region Class SequenceImpedenceList
	/// <summary>
	/// Typed view over ArrayList. The added Add and InsertAt accept only SequenceImpedence, but the
	/// inherited object overloads can still be called, and the indexer's cast throws
	/// InvalidCastException if another type was stored.
	/// </summary>
	[Serializable]
	public class SequenceImpedenceList : ArrayList
	{
		public SequenceImpedenceList(): base()
		{}
		
		public void Add(SequenceImpedence sequenceImpedence)
		{
			base.Add(sequenceImpedence);
		}
		
		public void InsertAt(int index, SequenceImpedence sequenceImpedence)
		{
			base.Insert(index, sequenceImpedence);
		}
		
		/// <summary>
		/// Only forwards to ArrayList, which throws ArgumentOutOfRangeException for an index
		/// outside the list.
		/// </summary>
		public override void RemoveAt(int index)
		{
			base.RemoveAt(index);
		}

		public SequenceImpedence this[int i]
		{
			get { return (SequenceImpedence)base[i]; }
			set { base[i] = value; }
		}
	}
	#endregion Class SequenceImpedenceList
	

	#region Class SequenceImpedence
	/// <summary>
	/// A name with four sequence values; PSMDataObject puts NaN in the first two for the parallel
	/// pair.
	/// </summary>
	[Serializable]
	public class SequenceImpedence
	{
		public string 	impedenceName;
		public double 	positiveSequence1;
		public double 	positiveSequence2;
		public double 	zeroSequence1;
		public double 	zeroSequence2;

		/// <summary>
		/// The defaults, 10 and 50 under the name "Line AB", apply only to this parameterless form.
		/// </summary>
		public SequenceImpedence()
		{
			impedenceName 		= "Line AB";
			positiveSequence1 	= 10;
			positiveSequence2 	= 50;
			zeroSequence1 		= 10;
			zeroSequence2 		= 50;
		}

		public SequenceImpedence( string impedenceName, double positiveSequence1,
									double positiveSequence2, double zeroSequence1,
									double zeroSequence2 )
		{
			this.impedenceName 		= impedenceName;
			this.positiveSequence1 	= positiveSequence1;
			this.positiveSequence2 	= positiveSequence2;
			this.zeroSequence1 		= zeroSequence1;
			this.zeroSequence2 		= zeroSequence2;
		}
	}
	#endregion Class SequenceImpedence
	


	#region Class PSFault
	/// <summary>
	/// Fault settings: the selected element, the location, the selected type index into
	/// faultTypeList, and four impedance values with their coordinate form.
	/// </summary>
	[Serializable]
	public class PSFault
	{
		public FaultElement			SelectedFaultElement;
		public FaultElementList     faultElementList;
		public float				faultLocation;

		public int					selectedFaultType;
		public FaultTypeList		faultTypeList;
		
		/// <summary>
		/// Both constructors set these four to 0.005, 0, 0.01 and 0, with coordinateType Polar and
		/// valuesIn Secondary.
		/// </summary>
		public double				faultImpOrR;
		public double				faultAngOrX;
		public double				gFaultImpOrR;
		public double 				gFaultAngOrX;
		public Coordinate			coordinateType;
		public ValuesIn				valuesIn;
		/// <summary>
		/// Neither constructor sets faultTypePicture, so it starts null.
		/// </summary>
		public string				faultTypePicture;

		//Constructor methods
		public PSFault()
		{
			// The default selection is FaultOnLineCD with empty element and type lists, so
			// selectedFaultType 0 points at no entry until types are added.
			SelectedFaultElement		=	FaultElement.FaultOnLineCD;
			faultElementList			=	new FaultElementList();
			faultLocation				=	30;
			selectedFaultType			=	0;
			faultTypeList				=	new FaultTypeList();
			faultImpOrR					=	0.005;
			faultAngOrX					=	0;
			gFaultImpOrR				=	0.01;
			gFaultAngOrX				=	0;
			coordinateType				=	Coordinate.Polar;
			valuesIn					=	ValuesIn.Secondary;
		}

		/// <summary>
		/// The selection is read from the given list by position, so the list must be built for the
		/// same systemConfiguration. In layout 4 the list has only two entries and the switch does
		/// not read it.
		/// </summary>
		public PSFault( int systemConfiguration, FaultElementList faultElementList, float FaultLocation,
							FaultTypeList faultTypeList, int selectedFaultType )
		{
			switch( systemConfiguration )
			{ 
				case 0 :
				case 1 :
					// Index 2 is the first line entry: CD in layout 0 and AB in layout 1.
					SelectedFaultElement = faultElementList[ 2 ].ItemId;
					break;

				case 2 :
				case 3 :
					// Index 4 is the first line entry in both tap layouts: line CT in layout 2 and
					// line AB in layout 3. Layout 4 leaves the enum at its default value.
					SelectedFaultElement = faultElementList[ 4 ].ItemId;
					break;
			}

			this.faultElementList		=	faultElementList;			
			faultLocation				=	FaultLocation;
			this.faultTypeList			=	faultTypeList;
			this.selectedFaultType		=	selectedFaultType;
			faultImpOrR					=	0.005;
			faultAngOrX					=	0;
			gFaultImpOrR				=	0.01;
			gFaultAngOrX				=	0;
			coordinateType				=	Coordinate.Polar;
			valuesIn					=	ValuesIn.Secondary;
		}
	}
	#endregion Class PSFault
	

	#region Class FaultElementList
	/// <summary>
	/// Typed view over ArrayList for ComboBoxItem entries. It defines no InsertAt, so
	/// GetFaultElementsList uses the inherited Insert, and the indexer's cast throws
	/// InvalidCastException for any entry of another type.
	/// </summary>
	[Serializable]
	public class FaultElementList : ArrayList
	{
		public FaultElementList(): base()
		{}
		
		public void Add( ComboBoxItem faultElement )
		{
			base.Add( faultElement );
		}
		
		public ComboBoxItem this[int i]
		{
			get { return (ComboBoxItem)base[i]; }
			set { base[i] = value; }
		}
	}
	#endregion Class FaultElementList
	

	#region Class FaultTypeList
	/// <summary>
	/// Holds fault type names as strings; PSMDataObject fills it with Ph-G, Ph-Ph, Ph-Ph-G and 3-Ph
	/// in that order.
	/// </summary>
	[Serializable]
	public class FaultTypeList : ArrayList
	{
		public FaultTypeList(): base()
		{}
		
		public void Add( string faultType )
		{
			base.Add( faultType );
		}
		
		public void InsertAt( int index, string faultType )
		{
			base.Insert( index, faultType );
		}
		
		public override void RemoveAt( int index)
		{
			base.RemoveAt( index );
		}

		public string this[int i]
		{
			get { return (string)base[i]; }
			set { base[i] = value; }
		}
	}
	#endregion Class FaultTypeList
	

	#region Class Relays
	/// <summary>
	/// Relay section: the relay locations plus the option lists that their index fields select
	/// from.
	/// </summary>
	[Serializable]
	public class Relays
	{
		/// <summary>
		/// selectedSourceNamesIndex picks from these three entries through sourceNamesList, so its
		/// valid values are 0 to 2.
		/// </summary>
		private string[] sourceNames =  new string[] { "VA,VB,VC,IA,IB,IC", 
														"VA,VB,VC,I1,I2,I3", "V1,V2,V3,I1,I2,I3" };

		public RelayLocationList	relayLocationList;
		
		public int selectedSourceNamesIndex;
		public ArrayList sourceNamesList;

		public ArrayList polarizingSourceList;
		public ArrayList polarizingQuantityList;

		//Constructor methods
		public Relays()
		{
			// The parameterless form leaves both polarizing lists empty, so a RelayLocation index
			// of 0 refers to no entry until the lists are filled.
			relayLocationList				=	new RelayLocationList();	
			selectedSourceNamesIndex		=	0;
			polarizingSourceList			=	new ArrayList();
			polarizingQuantityList			=	new ArrayList();
		}

		public Relays( RelayLocationList relayLocationList, int selectedSourceNameIndex )
		{
			// sourceNamesList is set only in this constructor. The parameterless form leaves it
			// null.
			this.sourceNamesList			=	new ArrayList( sourceNames );
			this.selectedSourceNamesIndex	=	selectedSourceNameIndex;

			polarizingSourceList			= new ArrayList();

			// The empty entry at index 0 pairs with the default selection of 0 in RelayLocation,
			// which means no polarizing source.
			polarizingSourceList.Add( "" );
			polarizingSourceList.Add( "VN" );
			polarizingSourceList.Add( "IN" );

			polarizingQuantityList			= new ArrayList();

			// Built with the same three slots as polarizingSourceList, with the empty entry at
			// index 0 for a selection of 0.
			polarizingQuantityList.Add( "" );
			polarizingQuantityList.Add( "VA+VB+BC" );
			polarizingQuantityList.Add( "IA+IB+IC" );

			this.relayLocationList			= relayLocationList;
		}
	}
	#endregion Class Relays
	

	#region Class LoadFlow
	/// <summary>
	/// Groups the three load-flow inputs; the parameterized form stores the given objects without
	/// copying them.
	/// </summary>
	[Serializable]
	public class LoadFlow
	{
		public LoadFlowParameters	loadFlowParameters;
		public LoadFlowPower		loadFlowPower;
		public LoadFlowRelaysList	loadFlowRelaysList;

		//Constructor methods
		public LoadFlow()
		{
			loadFlowParameters 		= new LoadFlowParameters();
			loadFlowPower			= new LoadFlowPower();
			loadFlowRelaysList		= new LoadFlowRelaysList();
		}

		public LoadFlow(	LoadFlowParameters laodFlowParameters, LoadFlowPower loadFlowPower,
							LoadFlowRelaysList loadFlowRelaysList )
		{
			this.loadFlowParameters		= laodFlowParameters;
			this.loadFlowPower			= loadFlowPower;
			this.loadFlowRelaysList		= loadFlowRelaysList;
		}
	}
	#endregion Class LoadFlow
	


	#region Class LoadFlowParameters
	/// <summary>
	/// The parameterless form leaves valuesIn at the enum's default value, while PSMDataObject
	/// passes Secondary.
	/// </summary>
	[Serializable]
	public class LoadFlowParameters
	{
		public Coordinate				coordinateType;
		public ValuesIn					valuesIn;
		public LoadFlowElementsList	loadFlowElementsList;

		public LoadFlowParameters()
		{
			coordinateType			= Coordinate.Polar;
			loadFlowElementsList	= new LoadFlowElementsList();
		}

		public LoadFlowParameters(	Coordinate			coordinateType, 
									ValuesIn			valuesIn,
									LoadFlowElementsList	loadFlowElementsList )
		{
			this.coordinateType				= coordinateType;
			this.valuesIn					= valuesIn;
			this.loadFlowElementsList		= loadFlowElementsList;
		}
	}
	#endregion Class LoadFlowParameters
	


	#region Class LoadFlowElementsList
	/// <summary>
	/// Typed view over ArrayList for LoadFlowElement entries; the indexer's cast throws
	/// InvalidCastException for any other type.
	/// </summary>
	[Serializable]
	public class LoadFlowElementsList : ArrayList
	{
		public LoadFlowElementsList(): base()
		{}
		
		public void Add(LoadFlowElement loadFlowElement)
		{
			base.Add(loadFlowElement);
		}
		
		public void InsertAt(int index, LoadFlowElement loadFlowElement)
		{
			base.Insert(index, loadFlowElement);
		}
		
		public override void RemoveAt(int index)
		{
			base.RemoveAt(index);
		}

		public LoadFlowElement this[int i]
		{
			get { return (LoadFlowElement)base[i]; }
			set { base[i] = value; }
		}
	}
	#endregion Class LoadFlowElementsList
	

	#region Class LoadFlowElement
	/// <summary>
	/// A named value with magnitude and angle; PSMDataObject passes 66.4 for the source entries and
	/// zero for the bus and line entries.
	/// </summary>
	[Serializable]
	public class LoadFlowElement
	{
		public string 	elementName;
		public double 	magnitude;
		public double 	angle;

		public LoadFlowElement()
		{
			elementName		= "Voltage at S1";
			magnitude		= 0;
			angle			= 0;
		}

		public LoadFlowElement(		string 	elementName,
									double 	magnitude,
									double 	angle )
		{
			this.elementName	= elementName;
			this.magnitude		= magnitude;
			this.angle			= angle;
		}
	}
	#endregion Class LoadFlowElement
	

	#region Class LoadFlowPower
	/// <summary>
	/// Wraps the per-line power list so that LoadFlow holds it as one section.
	/// </summary>
	[Serializable]
	public class LoadFlowPower
	{
		public LoadFlowPowerLinesList loadFlowPowerLinesList;

		public LoadFlowPower()
		{
			loadFlowPowerLinesList	= new LoadFlowPowerLinesList();
		}

		public LoadFlowPower( LoadFlowPowerLinesList loadFlowPowerLinesList )
		{
			this.loadFlowPowerLinesList	= loadFlowPowerLinesList;
		}
	}
	#endregion Class LoadFlowPower
	


	#region Class LoadFlowPowerLinesList
	/// <summary>
	/// Typed view over ArrayList for LoadFlowPowerLine entries, with the same casting indexer as
	/// the other list wrappers.
	/// </summary>
	[Serializable]
	public class LoadFlowPowerLinesList : ArrayList
	{
		public LoadFlowPowerLinesList(): base()
		{}
		
		public void Add(LoadFlowPowerLine loadFlowPowerLine)
		{
			base.Add(loadFlowPowerLine);
		}
		
		public void InsertAt(int index, LoadFlowPowerLine loadFlowPowerLine)
		{
			base.Insert(index, loadFlowPowerLine);
		}
		
		public override void RemoveAt(int index)
		{
			base.RemoveAt(index);
		}

		public LoadFlowPowerLine this[int i]
		{
			get { return (LoadFlowPowerLine)base[i]; }
			set { base[i] = value; }
		}
	}
	#endregion Class LoadFlowPowerLinesList
	

	#region Class LoadFlowPowerLine
	/// <summary>
	/// One line's real and reactive power, each with its own unit string; leadOrLag is a plain int
	/// that both constructors set, to 0 by default.
	/// </summary>
	[Serializable]
	public class LoadFlowPowerLine
	{
		public string 	lineName;
		public double 	realPower;
		public string 	realPowerUnit;
		public double 	reactivePower;
		public string 	reactivePowerUnit;
		public int		leadOrLag;

		/// <summary>
		/// The parameterless form starts "Line CD" at 50 MW and 50 MVAR, while PSMDataObject starts
		/// every line at zero.
		/// </summary>
		public LoadFlowPowerLine()
		{
			lineName			= "Line CD";
			realPower			= 50;
			realPowerUnit		= "MW";
			reactivePower		= 50;
			reactivePowerUnit	= "MVAR";
			leadOrLag			= 0;
		}

		public LoadFlowPowerLine(	string 	lineName,
									double 	realPower,
									string 	realPowerUnit,
									double 	reactivePower,
									string 	reactivePowerUnit,
									int		leadOrLag)
		{
			this.lineName			= lineName;
			this.realPower			= realPower;
			this.realPowerUnit		= realPowerUnit;
			this.reactivePower		= reactivePower;
			this.reactivePowerUnit	= reactivePowerUnit;
			this.leadOrLag			= leadOrLag;
		}
	}
	#endregion Class LoadFlowPowerLine
	

	#region Class LoadFlowRelaysList
	/// <summary>
	/// Typed view over ArrayList for LoadFlowRelay entries, with the same casting indexer as the
	/// other list wrappers.
	/// </summary>
	[Serializable]
	public class LoadFlowRelaysList : ArrayList
	{
		public LoadFlowRelaysList(): base()
		{}
		
		public void Add(LoadFlowRelay loadFlowRelay)
		{
			base.Add(loadFlowRelay);
		}
		
		public void InsertAt(int index, LoadFlowRelay loadFlowRelay)
		{
			base.Insert(index, loadFlowRelay);
		}
		
		public override void RemoveAt(int index)
		{
			base.RemoveAt(index);
		}

		public LoadFlowRelay this[int i]
		{
			get { return (LoadFlowRelay)base[i]; }
			set { base[i] = value; }
		}
	}
	#endregion Class LoadFlowRelaysList
	

	#region Class LoadFlowRelay
	/// <summary>
	/// A load-flow relay's name, its coordinate form, and its phase source values.
	/// </summary>
	[Serializable]
	public class LoadFlowRelay
	{
		public string			relayName;
		public Coordinate		coordinateType;
		public SourceList		sourceList;

		/// <summary>
		/// The parameterless form gives an empty name and an empty source list, while the named
		/// form builds six entries.
		/// </summary>
		public LoadFlowRelay()
		{
			relayName			= "";
			coordinateType		= Coordinate.Polar;
			sourceList			= new SourceList();
		}

		public LoadFlowRelay( string relayName )
		{
			this.relayName		= relayName;	
			coordinateType		= Coordinate.Polar;
			// Each load-flow relay gets its own list of six phase sources.
			sourceList			= new SourceList( (int)SourceListType.A );
		}
	}
	#endregion Class LoadFlowRelay
	

	#region Class RelayLocationList
	/// <summary>
	/// Typed view over ArrayList for RelayLocation entries; GetRelayLocationList uses its InsertAt
	/// to put A and B first.
	/// </summary>
	[Serializable]
	public class RelayLocationList : ArrayList
	{
		public RelayLocationList(): base()
		{}
		
		public void Add(RelayLocation relayLocation)
		{
			base.Add(relayLocation);
		}
		
		public void InsertAt(int index, RelayLocation relayLocation)
		{
			base.Insert(index, relayLocation);
		}
		
		public override void RemoveAt(int index)
		{
			base.RemoveAt(index);
		}

		public RelayLocation this[int i]
		{
			get { return (RelayLocation)base[i]; }
			set { base[i] = value; }
		}
	}
	#endregion Class RelayLocationList
	

	#region Class RelayLocation
	/// <summary>
	/// One relay location: its name, its indexes into Relays.polarizingSourceList and
	/// polarizingQuantityList, and its phase and symmetric component source values.
	/// </summary>
	[Serializable]
	public class RelayLocation
	{
		public string					relayLocationName;
		public int						selectedPolarizingSource;
		public int						selectedPolarizingQuantity;
		public Coordinate				coordinateType;
		public SourceList				sourceList;
		public SourceList				symmetricComponentsList;

		public RelayLocation()
		{
			relayLocationName			= "A";	
			selectedPolarizingQuantity	= 0;
			selectedPolarizingSource	= 0;
			coordinateType				= Coordinate.Cartesian;
			sourceList					= new SourceList();
			symmetricComponentsList		= new SourceList();
		}

		/// <summary>
		/// Stores both lists by reference, so locations built from the same two lists share them
		/// until GetRelayLocationList replaces them.
		/// </summary>
		public RelayLocation( string relayLocation, SourceList sourceList, SourceList symmetricComponentList )
		{
			this.relayLocationName		= relayLocation;	
			selectedPolarizingQuantity	= 0;
			selectedPolarizingSource	= 0;
			coordinateType				= Coordinate.Cartesian;
			this.sourceList				= sourceList;
			symmetricComponentsList		= symmetricComponentList;
		}
	}
	#endregion Class RelayLocation
	

	#region Class SourceList
	/// <summary>
	/// Ordered Source entries; the int constructor fills one of two six-entry sets chosen by the
	/// SourceListType value.
	/// </summary>
	[Serializable]
	public class SourceList : ArrayList
	{
		public SourceList(): base()
		{}

		public SourceList( int sourceListType )
		{
			// A type value matching neither case leaves the list empty.
			switch( sourceListType )
			{
				// Each relay location built with this type gets six phase quantities, voltages
				// first and then currents, all starting at zero magnitude and angle.
				case ( int )SourceListType.A :
					this.Add( new Source( "VA", 0, 0 ) );
					this.Add( new Source( "VB", 0, 0 ) );
					this.Add( new Source( "VC", 0, 0 ) );

					this.Add( new Source( "IA", 0, 0 ) );
					this.Add( new Source( "IB", 0, 0 ) );
					this.Add( new Source( "IC", 0, 0 ) );
					break;

				// The symmetric set runs V0, V1, V2 and then I0, I1, I2, also starting at zero.
				case ( int )SourceListType.Symmetric :
					this.Add( new Source( "V0", 0, 0 ) );
					this.Add( new Source( "V1", 0, 0 ) );
					this.Add( new Source( "V2", 0, 0 ) );

					this.Add( new Source( "I0", 0, 0 ) );
					this.Add( new Source( "I1", 0, 0 ) );
					this.Add( new Source( "I2", 0, 0 ) );
					break;
			}
		}
		
		public void Add( Source source )
		{
			base.Add( source );
		}
		
		public void InsertAt(	int index, Source source )
		{
			base.Insert( index, source );
		}
		
		public override void RemoveAt( int index )
		{
			base.RemoveAt( index );
		}

		/// <summary>
		/// The cast throws InvalidCastException if a non-Source entry was added through the
		/// inherited object overload.
		/// </summary>
		public Source this[int i]
		{
			get { return (Source)base[i]; }
			set { base[i] = value; }
		}
	}
	#endregion Class SourceList
}
