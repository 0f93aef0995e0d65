/*
 * Gives instrument-bound channels typed access to one shared parent reference, read either as a
 * test or as test-point fault info, and derives a zero-based hardware index from the channel ID.
 */
using System;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    public abstract class InstrumentChannelBase : ChannelBase
    {
        /// <summary>
        /// ParentTest and ParentInfo both cast the same _Parent, so reading the one that does not
        /// match the stored object throws InvalidCastException.
        /// </summary>
        [XmlIgnore]
        public TestBase ParentTest
        {
            get { return (TestBase)_Parent; }
            set { _Parent = value; }
        }

        [XmlIgnore]
        public TestPointFaultInfoBase ParentInfo
        {
            get { return (TestPointFaultInfoBase)_Parent; }
            set { _Parent = value; }
        }

        public int HardwareChannelIndex
        {
            get
            {
                return AsIndex(ChannelID);
            }
        }

        /// <summary>
        /// Only trimmed IDs starting with "LN" or "LP" are parsed: the digits after the prefix are
        /// read and decremented, so " LN3 " gives 2. Any other prefix or a non-numeric tail gives
        /// -1.
        /// </summary>
        static protected int AsIndex(string sID)
        {
            int ixRet = -1;
            string sTmp = sID.Trim();
            if (sTmp.StartsWith("LN") || sTmp.StartsWith("LP"))
            {
                try
                {
                    ixRet = int.Parse(sTmp.Substring(2));
                    --ixRet;
                }
                catch { }
            }
            return ixRet;
        }
    }
}
