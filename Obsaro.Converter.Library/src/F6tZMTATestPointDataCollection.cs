using System;
using System.Collections.Generic;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Tis class represents the collection of the F6t Z MTA Test Points.
    /// </summary>
    public class F6tZMTATestPointDataCollection
    {
        #region Properties

        /// <summary>
        /// Gets list of Z MTA test points.
        /// </summary>
        public List<F6tZMTATestPointsData> TestPoints
        {
            get
            {
                return m_cTestPoints;
            }
        }

        private List<F6tZMTATestPointsData> m_cTestPoints = new List<F6tZMTATestPointsData>();

        #endregion
    }
}
