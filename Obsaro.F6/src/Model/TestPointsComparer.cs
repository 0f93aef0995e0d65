using System.Collections.Generic;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Compares test points using the current value of their shoot point, to
    /// perform the sort required by the F6 Bin Search algorithm.
    /// </summary>
    public class TestPointsComparer : IComparer<int>
    {
        /// <param name="cPoints">The test points collection (ATCShoot is mandatory for each).</param>
        public TestPointsComparer( FormulaOwnerCollection<TestPoint> cPoints )
        { m_cPoints = cPoints; }

        /// <summary>
        /// All operations with FormulaOwner values throughout this method ensures any required
        /// re-evaluation of parent objects is performed as a side effect.
        /// </summary>
        public int Compare( int ix1, int ix2 ) //careful here: IComparer<int>
        {
            // The arguments are positions in the collection, not values; positions are ordered by
            // their points' current values.
            TestPoint oPt1 = m_cPoints[ ix1 ];
            TestPoint oPt2 = m_cPoints[ ix2 ];

            if ( oPt1 != null && oPt2 != null )
            {
                return oPt1.Value.CurrentValue.CompareTo( oPt2.Value.CurrentValue );
            }

            // A null point sorts before any non-null point; two null points compare equal.
            if ( oPt1 == null && oPt2 == null )
                return 0;
            return oPt1 == null ? -1 : 1;
        }

        FormulaOwnerCollection<TestPoint> m_cPoints;
    }
}
