/*
 * Untyped list base for model collections, with a protected AddRange that appends another
 * collection's items in enumeration order.
 */
using System;
using System.Collections;

namespace Obsaro.F6.Model
{
	public class BusinessCollectionBase : CollectionBase
	{
		// Apparently this is needed for XML Serialization/Deserialization
		protected void AddRange(CollectionBase items)
		{
			// Null input throws before anything is added; an empty collection adds nothing.
			if (items == null)
			{
				throw new ArgumentNullException("items");
			}

			foreach (object value in items)
			{
				List.Add(value);
			}
		}
	}
}
