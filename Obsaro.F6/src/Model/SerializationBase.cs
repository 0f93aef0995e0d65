using System;
using System.Collections;
using System.Reflection;
using Obsaro.Util;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Base for the XML-serialized model: cloning, walking child objects through Children, and
	/// post-load fix-up of references.
	/// </summary>
	public class SerializationBase : ICloneable
	{
		// Member Variables  /////////////////////////////////////////////////////
		private static string s_sVersion;

		public static string LibraryVersion
		{
			get
			{
				return s_sVersion;
			}
		} // End LibraryVersion Property

		/// <summary>
		/// Stores the assembly version as a string; it stays null if no version is found.
		/// </summary>
		public static void SetVersionAssembly(Assembly oAssembly)
		{
			s_sVersion = ApplicationAttributesHelper.GetVersion(oAssembly)?.ToString();
		}

		/// <summary>
		/// Check if Version is older than sTest
		/// </summary>
		/// <param name="sVersion">Version of loaded</param>
		/// <param name="sTest">Test value</param>
		/// <returns>True if version of object is older than the test</returns>
		public bool VersionOlderThan(string sVersion, string sTest)
		{
			// A null or empty loaded version is treated as not older, so objects without a version
			// never take upgrade paths.
			if (string.IsNullOrEmpty(sVersion))
			{
				return false;
			}
			else
			{
				// System.Version throws on strings that are not dotted numbers, so both arguments
				// must be well formed.
				Version oVersion1 = new System.Version(sVersion);
				Version oVersion2 = new System.Version(sTest);
				return (oVersion1.CompareTo(oVersion2) < 0);
			}
		}

		//  Properties  /////////////////////////////////////////////////////////
		public virtual object[] Children
		{
			get
			{
				return null;
			}
		}

		//  Methods  ////////////////////////////////////////////////////////////
		public virtual object Clone()
		{
			// Shallow copy: reference fields such as collections are shared with the original.
			return this.MemberwiseClone();
		}

		public Relay CloneWithSameGuids()
		{
			// Guids are kept, so the clone must not be added to the same collection as the
			// original.
			return (Relay)CloneBySerialization(false);
		}

		/// <summary>
		/// The serializer round trip gives a deep copy, but references rebuilt in
		/// PostProcessDeserialization are lost until it runs, so that call must come before the
		/// clone is used.
		/// </summary>
		protected object CloneBySerialization(bool bChangeGuids)
		{
			// Clone the object using the XmlSerializer.
			SerializationBase oClone =
				(SerializationBase)CloneHelper.CloneBySerialization(this);

			// Fix up the object so it's usable after deserialization;
			oClone.PostProcessDeserialization();

			// Make sure all guids are new (we're cloning an existing object)
			if (bChangeGuids)
				oClone.CreateNewGuids();

			return oClone;
		}

		/// <summary>
		/// Creates a new guid for us and all children 
		/// Needed when we clone an object that is going to be put into a collection
		/// </summary>
		public virtual void CreateNewGuids()
		{
			// If we're a business base, create a new guid for us
			if (this is BusinessBase)
				((BusinessBase)this).Id = Guid.NewGuid();

			// Loop through our children and let them update themselves
			object[] aChildren = this.Children;
			// Children may be null, a single object, or a collection; only SerializationBase items
			// inside are visited.
			if (aChildren != null)
			{
				foreach (object oChild in aChildren)
				{
					// Is the child a collection?
					if (oChild is IEnumerable)
					{
						// Loop through the children and update them
						foreach (object oChildOfChild in (IEnumerable)oChild)
						{
							if (oChildOfChild is SerializationBase)
								((SerializationBase)oChildOfChild).CreateNewGuids();
						}
					}
					else if (oChild is SerializationBase)
						((SerializationBase)oChild).CreateNewGuids();
				}
			}
		}

		// Let's standardize how we set guids, so this is pretty clean
		protected Guid GetID(BusinessBase o)
		{
			// A missing object serializes as Guid.Empty rather than failing.
			return (o == null ? Guid.Empty : o.Id);
		}

		// Concat existing children (may be NULL) and new ones
		protected object[] AddChildren(object[] aoOldChildren, params object[] aoNewChildren)
		{
			// The new array itself is returned when there are no old children, so callers must not
			// modify it.
			if (aoOldChildren == null)
				return aoNewChildren;

			// Example: 2 old children and 1 new one give a 3-element array with the new child
			// last.
			object[] aoResult = new object[aoOldChildren.Length + aoNewChildren.Length];
			Array.Copy(aoOldChildren, aoResult, aoOldChildren.Length);
			Array.Copy(aoNewChildren, 0, aoResult, aoOldChildren.Length, aoNewChildren.Length);
			return aoResult;
		}

		// Note: this is different from CloneBySerialization!
		// This method is (should be) called after all de/serialization,
		// cloning, etc. to finalize internal references; it's also used
		// by CloneBySerialization.
		public virtual void PostProcessDeserialization(SerializationBase oRoot,
			SerializationBase oParent)
		{
			// Each child is told that this object is its parent, and the same root is passed down
			// the whole tree.
			object[] aChildren = this.Children;
			if (aChildren != null)
			{
				foreach (object oChild in aChildren)
				{
					// Is the child a collection?
					if (oChild is IEnumerable)
					{
						// Loop through the children and update them
						foreach (object oChildOfChild in (IEnumerable)oChild)
						{
							if (oChildOfChild is SerializationBase)
								((SerializationBase)oChildOfChild).PostProcessDeserialization(oRoot, this);
						}
					}
					else if (oChild is SerializationBase)
						((SerializationBase)oChild).PostProcessDeserialization(oRoot, this);
				}
			}
		}

		// Called from the outside
		public void PostProcessDeserialization()
		{
			// The entry point treats this object as root and gives it no parent.
			PostProcessDeserialization(this, null);
		}
	} // End SerializationBase Class
} // End Obsaro.F6.Model namespace
