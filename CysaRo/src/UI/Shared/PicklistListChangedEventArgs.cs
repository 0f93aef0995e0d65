using System;
using Obsaro.Metadata;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// What was done in a picklist list editor: the operation and the picklist it concerns.
	/// </summary>
	public class PicklistListChangedEventArgs : EventArgs
	{
		public PicklistListChangedEventArgs(EOperationType eOperation, string sSelectedCode, Picklist oSelectedPicklist)
		{
			OperationType = eOperation;
			SelectedCode = sSelectedCode;
			SelectedPicklist = oSelectedPicklist;
		}

		public EOperationType OperationType { get; private set; }

		public string SelectedCode { get; private set; }

		public Picklist SelectedPicklist { get; private set; }
	}
}
