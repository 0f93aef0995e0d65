/*
 * Stores test-point results as one plain list plus lists grouped by ETimePlot. The grouped lists
 * sit in a DictionarySerializer so they can be written to XML. SetIVFTestPointResult creates a
 * group the first time a plot is used and appends to it. GetFIVFTestPointResults returns a group's
 * stored list, or null when nothing has been added for that plot.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Obsaro.F6.Util;
using Obsaro.Util;

namespace Obsaro.F6.Model
{

    public class F6tTestPointResultCollection
    {
        [XmlElement("test-point-result")] 
        public List<TestPointResult> TestPointResults { get; } = new List<TestPointResult>();

        protected DictionarySerializer<ETimePlot, IVFTestPointResultsCollection> m_cIVFTestPointResults = new DictionarySerializer<ETimePlot, IVFTestPointResultsCollection>();
        [XmlElement("ivf-test-point-result-collections")]
        public DictionarySerializer<ETimePlot, IVFTestPointResultsCollection> XML_IVFTestPointResults
        {
            // Both accessors go through the DictionarySerializer's GetDictionary and SetDictionary
            // calls rather than exposing the field directly.
            get => m_cIVFTestPointResults.GetDictionary();
            set => m_cIVFTestPointResults = value.SetDictionary();
        }

        public void SetIVFTestPointResult(ETimePlot eTimePlot, TestPointResult oResult)
        {
            if (!m_cIVFTestPointResults.Dictionary.ContainsKey(eTimePlot))
            {
                m_cIVFTestPointResults.Dictionary[eTimePlot] = new IVFTestPointResultsCollection();
            }

            // Results are appended without any duplicate check, so adding the same result twice
            // stores it twice.
            m_cIVFTestPointResults.Dictionary[eTimePlot].TestPointResults.Add(oResult);
        }

        public List<TestPointResult> GetFIVFTestPointResults(ETimePlot eTimePlot)
        {
            if (m_cIVFTestPointResults.Dictionary.ContainsKey(eTimePlot))
            {
                // Returns the stored list itself, so changes made by the caller change the
                // collection's contents.
                return m_cIVFTestPointResults.Dictionary[eTimePlot].TestPointResults;
            }

            return null;
        }
    }

    public class IVFTestPointResultsCollection
    {
        [XmlElement("test-point-result")] 
        public List<TestPointResult> TestPointResults { get; } = new List<TestPointResult>();
    }
}
