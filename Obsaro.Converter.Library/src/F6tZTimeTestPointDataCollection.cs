using System;
using System.Collections.Generic;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Tis class represents the collection of the F6t Z Time Test Points.
    /// </summary>
    public class F6tZTimeTestPointDataCollection
    {
        #region Properties

        /// <summary>
        /// Gets list of Z time test points.
        /// </summary>
        public List<F6tZTimeTestPointsData> TestPoints
        {
            // The same list instance is returned on every call, so callers add points to it
            // directly.
            get
            {
                return m_cTestPoints;
            }
        }

        /// <summary>
        /// The list is created when the collection is constructed and starts empty, never null.
        /// </summary>
        private List<F6tZTimeTestPointsData> m_cTestPoints = new List<F6tZTimeTestPointsData>();

        #endregion
    }
}
