/*
 * Holds three angle strings, from, to and delta, each empty until set; nothing links them, so
 * DeltaAngle is never derived from the other two and must be set on its own.
 */
using Obsaro.ProTesT.Common;


namespace Obsaro.ProTesT.Common
{
	/// <summary>
	/// Summary description for ArcTable.
	/// </summary>
	public class ArcTable
	{
		string _fromAngle = string.Empty;
		string _toAngle = string.Empty;
		string _deltaAngle = string.Empty;

		#region Constructors
		public ArcTable()
		{
		}

		#endregion

		#region Public Properties

		public string FromAngle
		{
			get { return _fromAngle; }
			set { _fromAngle = value; }
		}

		public string ToAngle
		{
			get { return _toAngle; }
			set { _toAngle = value; }
		}

		public string DeltaAngle
		{
			get { return _deltaAngle; }
			set { _deltaAngle = value; }
		}

		#endregion

	}
}
