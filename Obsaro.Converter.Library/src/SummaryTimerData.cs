using System;
using System.Data;
using System.Xml;

using Obsaro.Util;

namespace Obsaro.Converter.Library
{
	/// <summary>
	/// Represents a Timer.
	/// </summary>
	public class SummaryTimerData: TimerDataBase
	{
		#region Private Fields
		/// <summary>
		/// Int32.MinValue marks a timer whose row was null.
		/// </summary>
		private int _testResultId=Int32.MinValue;
		#endregion

		#region constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="row">Data row.</param>
		public SummaryTimerData(DataRow row)
		{
			this.LoadFromDataRow(row);
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Gets/Sets the Timer Id.
		/// </summary>
		public int TimerId
		{
			get
			{
				return _testResultId;
			}
			set
			{
				_testResultId = value;
			}
		}
		#endregion
		#region overridden methods
		/// <summary>
		/// Overridden - Loads the object from a datarow.
		/// </summary>
		/// <param name="row">Data row.</param>
		protected override  void LoadFromDataRow(DataRow row)
		{
			if (row !=null)
			{
				this.Idx = 0;
				// The first column becomes TimerId; the base loader continues from Idx 0.
				this._testResultId = this.ReadRowInt(row, this.Idx);
				base.LoadFromDataRow (row);
			}
		}
		/// <summary>
		/// Loads the object from the Xml Element.
		/// </summary>
		/// <param name="oNode">Xml Element.</param>
		protected override void LoadFromXml(XmlElement oNode)
		{
			// The "testResultId" attribute fills TimerId. No constructor takes XML, so this runs
			// only when called through the base.
			this._testResultId = this.ReadXmlInt(oNode,"testResultId");
			base.LoadFromXml (oNode);
		}
		
		#endregion
	}
}
