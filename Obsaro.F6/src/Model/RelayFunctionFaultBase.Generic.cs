using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// RelayFunctionFaultBase class combines the behavouir of RelayFunctionBase and has a collection of faults.
	/// </summary>
	/// <typeparam name="TFault"></typeparam>
	public abstract class RelayFunctionFaultBase<TFault> : RelayFunctionBase where TFault : FaultSpecBase
	{
		/// <summary>
		/// Fault collection.
		/// </summary>
		protected FormulaOwnerCollection<TFault> m_cFaults = new FormulaOwnerCollection<TFault>();

		/// <summary>
		/// Protected Constructor for RelayFunctionFaultBase.
		/// </summary>
		protected RelayFunctionFaultBase()
		{
		}

		/// <summary>
		/// Fault Collection accessor.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		protected FormulaOwnerCollection<TFault> Faults
		{
			get { return m_cFaults; }
		}

		/// <summary>
		/// Find a fault in the collection.
		/// </summary>
		/// <param name="sLabel"></param>
		/// <returns></returns>
		public TFault FindFault( string sLabel )
		{
			// Linear scan that returns the first fault whose label matches exactly, so only the
			// first of any duplicate labels is found.
			foreach( TFault oFault in m_cFaults )
			{
				if( oFault.Label == sLabel )
				{
					// Returns null for reference fault types when no label matches, so callers
					// must check the result.
					return oFault;
				}
			}

			// Did not find.
			return default( TFault );
		}

		/// <summary>
		/// Returns the number of faults.
		/// </summary>
		public override int FaultCount
		{
			get { return m_cFaults.Count; }
		}

		/// <summary>
		/// Returns the specified fault.
		/// </summary>
		/// <param name="ixFault">The Specified fault.</param>
		/// <returns></returns>
		public override FaultSpecBase GetFault( int ixFault )
		{
			// Index must be in range; an out of range index throws from the collection rather than
			// returning null.
			return m_cFaults[ ixFault ];
		}

		/// <summary>
		/// Removes the Specified fault from the fault collection.
		/// </summary>
		/// <param name="ixFault">The Specified fault index.</param>
		public override void RemoveFaultAt( int ixFault )
		{
			m_cFaults.RemoveAt( ixFault );
		}

		/// <summary>
		/// Shallow copies all the faults of this function.
		/// </summary>
		public override void ShallowCopyFaults()
		{
			FormulaOwnerCollection<TFault> oFaults = new FormulaOwnerCollection<TFault>();

			foreach( TFault oFault in Faults )
			{
				// The fault objects themselves are shared, not cloned, so edits to a fault show in
				// both the old and the new collection.
				oFaults.Add( oFault );			
			}

			//	Replace with the new faults.
			this.m_cFaults  = oFaults;
		}

		/// <summary>
		/// Insert the Fault
		/// </summary>
		/// <param name="ixPosition">The position where it needs to be inserted in the collection.</param>
		/// <param name="oFault">The actual fault object that needs to be inserted.</param>
		/// <remarks></remarks>
		public override void InsertFault( int ixPosition, FaultSpecBase oFault )
		{
            // The cast throws if the fault is not a TFault, so only faults of this function's type
            // can be inserted.
            m_cFaults.Insert(ixPosition, (TFault)oFault);
		}

		/// <summary>
		/// Let each element of this object set their contexts to the supplied value.
		/// </summary>
		/// <param name="oContext">the Specified context.</param>
		public override void SetContext( FormulaContext oContext )
		{
			base.SetContext( oContext );
			// Runs after the base call so the faults get the same context as the function itself.
			FormulaContextSupport.SetContexts( oContext, new IFormulaOwner[] { m_cFaults } );
		}

		/// <summary>
		/// Enumerates all of the nodes of the tree.
		/// </summary>
		public override object[] Children
		{
			get
			{
				// Adds the fault collection as a single node after the base children.
				return AddChildren( base.Children, new object[] { m_cFaults } );
			}
		}
	}
}
