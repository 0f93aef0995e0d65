using System;
using System.Collections.Generic;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Tis class represents the collection of the F6t Z Char Test Points.
    /// </summary>
    public class F6tZCharTestPointDataCollection
    {
        #region Properties

        /// <summary>
        /// Gets list of Z char test points.
        /// </summary>
        public List<F6tZCharTestPointsData> TestPoints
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
        private List<F6tZCharTestPointsData> m_cTestPoints = new List<F6tZCharTestPointsData>();

        #endregion
    }
}
