using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Obsaro.F6.Model;

namespace Obsaro.F6.IO
{
	/// <summary>
	/// Root of the package catalog document: one relay descriptor plus the test plan descriptors,
	/// indexed by inner path.
	/// </summary>
	[XmlRoot( "RelayFileCatalog-v4" )]
	public class RelayFileCatalog :
    SerializationBase
	{
		#region Properties that model the RelayFileCatalog document.

		private int m_iVersion = 7;

		/// <summary>
		/// Not all Fundamental versions will be able to handle newer formats,
		/// and not all old version will be able to open new version files. The
		/// version number is useful to provide feedback about this condition.
		/// </summary>
		[XmlAttribute( "version" )]
		public int XML_Version
		{
			// Always writes 7. The value read from the file is kept separately in Version, so
			// older files can be recognised after load.
			get { return 7; }

			// Converting a RelayCatalog (from the Browser or Comparer) does not 
			// call OnWhatever() validation so we relax the guard
			set
			{
				m_iVersion = value;
			}
		}

		[XmlIgnore]
		public int Version
		{
			get { return m_iVersion; }
		}

		private string m_sGeneratedBy = "0.0.0.0";

		[XmlAttribute( "generated-by-build" )]
		public string XML_GeneratedBy
		{
			// Writes the running library version. The value read from the file is kept in
			// GeneratedBy.
			get { return LibraryVersion; }

			// Converting a RelayCatalog (from the Browser or Comparer) does not 
			// call OnWhatever() validation so we relax the guard
			set
			{
				m_sGeneratedBy = value;
			}
		}

		[XmlIgnore]
		public string GeneratedBy
		{
			get { return m_sGeneratedBy; }
		}

    [XmlIgnore]
		public string PackagePath { get; set; }

    [XmlIgnore]
    public string Location { get { return m_oRelayDescriptor.Location; } }

    private RelayDescriptor m_oRelayDescriptor;

    [XmlElement( "relay-descriptor" )]
    public RelayDescriptor RelayDescriptor
    {
      get { return m_oRelayDescriptor; }
      set { m_oRelayDescriptor = value; }
    }

		/// <summary>
		/// Kept in step with m_cLookup. Add and remove plans only through InsertDescriptor and
		/// RemoveDescriptor, or lookups go stale.
		/// </summary>
		private readonly List<TestPlanDescriptor> m_cPlanDescriptors = new List<TestPlanDescriptor>();

    [XmlArray( "test-plan-descriptors" )]
    [XmlArrayItem( "test-plan-descriptor" )]
    public List<TestPlanDescriptor> PlanDescriptors
    {
      get { return m_cPlanDescriptors; }
    }

    #endregion Properties that model the RelayFileCatalog document.

    #region Whole-catalog validation stuff

    [XmlIgnore]
    public bool IsImportedFromOlderVersion { get; set;  }

    /// <summary>
    /// Creates a new descriptor that will read/write the RelayCatalog. The
    /// initial value is not valid.
    /// </summary>
    /// <param name="sPath">the full path to be used by the descriptor.</param>
    public static RelayDescriptor MakeInvalidRelayDescriptor( string sPath )
    {
      // Links both directions, so FullPath and the other catalog-backed members work on the
      // invalid descriptor.
      RelayFileCatalog oRelayCatalog = new RelayFileCatalog() { PackagePath = sPath };
      RelayDescriptor oRelayDescriptor = new RelayDescriptor( false ){ Catalog = oRelayCatalog };
      oRelayCatalog.RelayDescriptor = oRelayDescriptor;
      return oRelayDescriptor;
    }

    #endregion Whole-catalog validation stuff

    #region Plan catalog maintenance manipulations
    private readonly Dictionary<string, TestPlanDescriptor> m_cLookup = new Dictionary<string, TestPlanDescriptor>();

    /// <summary>
    /// Get the descriptor for the plan document at the given inner package path.
    /// </summary>
    /// <param name="sInnerPath">the place in the package.</param>
    /// <returns>the matching descriptor, or null if there is none.</returns>
    public TestPlanDescriptor GetDescriptor( string sInnerPath )
    {
      if ( m_cLookup.ContainsKey( sInnerPath ) )
        return m_cLookup[sInnerPath];
      else
        return null;
    }

    /// <summary>
    /// Add a new descriptor to the catalog.
    /// </summary>
    /// <param name="ixDescriptor">index to insert, or -1 for the end of the list.</param>
    /// <param name="oDescriptor">the descriptor to insert.</param>
    public void InsertDescriptor( int ixDescriptor, TestPlanDescriptor oDescriptor )
    {
      oDescriptor.Catalog = this;
      // Duplicate inner paths throw here, before the list is touched, so the list and lookup stay
      // consistent.
      m_cLookup.Add( oDescriptor.InnerPath, oDescriptor );
      if ( ixDescriptor < 0 )
        ixDescriptor = m_cPlanDescriptors.Count;
      m_cPlanDescriptors.Insert( ixDescriptor, oDescriptor );
    }

    /// <summary>
    /// Remove the descriptor for the given inner path.
    /// </summary>
    /// <param name="sInnerPath">the inner path of the descriptor to remove.</param>
    public void RemoveDescriptor( string sInnerPath )
    {
      // An unknown path throws KeyNotFoundException.
      m_cPlanDescriptors.Remove( m_cLookup[sInnerPath] );
      m_cLookup.Remove( sInnerPath );
    }

    /// <summary>
    /// Create a suitable unused unique path in the package.
    /// </summary>
    /// <param name="iNextUnused">in/out next unused, use it and update it.</param>
    /// <returns>an inner path not yet used in this catalog.</returns>
    public string UnusedInnerPath( ref int iNextUnused )
    {
      string sPath;
      do
      {
        // Pre-increments, so a counter of 0 yields "plan_1". Taken names are skipped, and the
        // counter is left at the number used.
        sPath = string.Format( "plan_{0}", ++iNextUnused );
      } while ( m_cLookup.ContainsKey( sPath ) );
      return sPath;
    }

    #endregion Plan catalog maintenance manipulations

    /// <summary>
    /// Collect a list of all operator names found in all the
    /// descriptors in this catalog.
    /// </summary>
    /// <returns>a possibly empty list.</returns>
    public List<string> GetOperatorList()
    {
      List<string> acList = new List<string>();
      foreach ( TestPlanDescriptor oPlan in PlanDescriptors )
        oPlan.CollectOperators( acList );
      // Duplicates are kept; whether operators repeat depends on CollectOperators.
      acList.Sort();
      return acList;
    }


    #region SerializationBase Members

    public override void PostProcessDeserialization( SerializationBase oRoot, SerializationBase oParent )
    {
      base.PostProcessDeserialization( oRoot, oParent );
      // XmlSerializer does not set back-references or the lookup, so both are rebuilt here.
      // Duplicate inner paths in a file throw, and a missing relay-descriptor element fails at
      // this line.
      m_oRelayDescriptor.Catalog = this;
      foreach ( TestPlanDescriptor oPlan in m_cPlanDescriptors )
      {
        oPlan.Catalog = this;
        m_cLookup.Add( oPlan.InnerPath, oPlan );
      }
    }

    public bool MissingDescriptorInfo
    {
      get { return RelayDescriptor.MissingDescriptorInfo; }
    }

    /// <summary>
    /// Determines whether the relay descriptor or any plan descriptor in this catalog
    /// is missing descriptor information and so needs to be repaired.
    /// </summary>
    public bool NeedsHealing
    {
      get
      {
        if ( MissingDescriptorInfo ) return true;
        foreach ( TestPlanDescriptor oPlan in PlanDescriptors )
          if ( oPlan.MissingDescriptorInfo ) return true;
        return false; // assume that empty lists are safe to deal with, not that an empty list isn't broken or unthinkable
      }
    }
  
    #endregion
  }
}
