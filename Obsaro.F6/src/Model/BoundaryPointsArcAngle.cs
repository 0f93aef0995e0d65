/*
 * Holds three settable doubles, FromAngle, ToAngle and Delta, describing an arc, with no logic.
 */
namespace Obsaro.F6.Model
{
	/// <summary>
	/// BoundaryPointsArcAngle
	/// </summary>
	public class BoundaryPointsArcAngle
	{
		#region public properties
		public double FromAngle
		{
			get;
			set;
		}

		public double ToAngle
		{
			get;
			set;
		}

		public double Delta
		{
			get;
			set;
		}
		#endregion
	}
}
