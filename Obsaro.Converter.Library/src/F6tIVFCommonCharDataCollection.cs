/*
 * Holds a list of IVF characteristic test points. The list is created with the object and exposed
 * through a getter only, so callers add and remove points on that same list.
 */
using System;
using System.Xml.XPath;
using System.Collections.Generic;
using Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
    public class F6tIVFCommonCharDataCollection
    {
        #region Public Constructors

        public F6tIVFCommonCharDataCollection() { }

        #endregion Public Constructors

        #region Public Properties

        List<F6tIVFCommonCharData> m_cTestPoints = new List<F6tIVFCommonCharData>();
        public List<F6tIVFCommonCharData> TestPoints { get { return m_cTestPoints; } }

        #endregion Public Properties
    }
}
