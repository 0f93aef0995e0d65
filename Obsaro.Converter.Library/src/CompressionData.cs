using System;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// From ETAP Converter
    /// </summary>
    public class CompressionData
    {
        private Int32 _sampleNumber = -1;
        private Int32 _valueAtSampleNum = -1;
        /// <summary>
        /// Stores Sample Number and _ValueAtSampleNum
        /// #1  2
        /// #65 2
        /// #129 8
        /// #194 8 ...
        /// API used by ETAP
        /// </summary>
        public CompressionData() { }

        /// <summary>
        /// Accessor Function
        /// </summary>
        public Int32 SampleNumber
        {
            get { return _sampleNumber; }
            set { _sampleNumber = value; }
        }
        /// <summary>
        /// Accessor Function
        /// </summary>
        public Int32 ValueAtSampleNum
        {
            get { return _valueAtSampleNum; }
            set { _valueAtSampleNum = value; }
        }
    }
}
