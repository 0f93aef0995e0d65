/*
 * Holds a zone name string, ZoenName, and an IncludeZone flag, with no logic of its own.
 */
namespace Obsaro.F6.Model
{
	/// <summary>
	/// IncludeZoneToAddBoundaryPoints
	/// </summary>
	public class IncludeZoneToAddBoundaryPoints
	{
		#region public properties
		public string ZoenName
		{
			get;
			set;
		}

		public bool IncludeZone
		{
			get;
			set;
		}
		#endregion
	}
}
