/*
 * Base for channels: holds a channel ID and a user label, both serialized as XML attributes, joins
 * them for display, and run-length encodes digital (boolean) sample arrays. Runs alternate and
 * always start with false, so the first count is zero when the data starts true. Decoding the
 * encoder's output rebuilds the original array, and an empty array encodes to an empty run list.
 * For example, [true, true, false] encodes to [0, 2, 1].
 */
using System.Collections;
using System.Drawing;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	public class ChannelBase : ColorizableBusinessBase
	{
		// Member Variables  /////////////////////////////////////////////////////
		protected string m_sLabel = string.Empty;
		protected string m_sChannelID = string.Empty;
		protected static Color[] s_aPHASE_COLOR =
			{Color.Red, Color.Yellow, Color.Blue, Color.Black};

		//  Properties  /////////////////////////////////////////////////////////
		[XmlAttribute("user-label")]
		public string Label
		{
			get
			{
				return m_sLabel;
			}
			set
			{
				m_sLabel = value;
			}
		}

		[XmlAttribute("channel-id")]
		public virtual string ChannelID
		{
			get
			{
				return m_sChannelID;
			}
			set
			{
				m_sChannelID = value;
			}
		}

		public string IDPlusLabel
		{
			get
			{
				string sIDLabel = ChannelID;
				// A label equal to the ID is left out so the ID isn't shown twice; ID "IA" with
				// label "Phase A" gives "IA (Phase A)".
				if (!string.IsNullOrEmpty(m_sLabel) && m_sLabel != ChannelID)
					sIDLabel += " (" + m_sLabel + ")";
				return sIDLabel;
			}
		}

		//  Methods  ////////////////////////////////////////////////////////////        
		#region Digital RLE methods

		protected int[] DigitalRunLengthEncode(bool[] abData)
		{
			if (abData == null)
				return null;

			ArrayList cRunLengths = new ArrayList();
			bool bLastValue = false;
			int icCurrentRun = 0;
			foreach (bool bData in abData)
			{
				// A value change closes the current run. The first true closes an empty false run,
				// which is what records the leading zero.
				if (bData != bLastValue)
				{
					cRunLengths.Add(icCurrentRun);
					icCurrentRun = 1;
					bLastValue = bData;
				}
				else
					icCurrentRun++;
			}

			// Add last run if necessary
			if (icCurrentRun != 0)
				cRunLengths.Add(icCurrentRun);

			return (int[])cRunLengths.ToArray(typeof(int));
		}

		protected bool[] DigitalRunLengthDecode(int[] aiData)
		{
			if (aiData == null)
				return null;

			// How many values in all?
			int icValues = 0;
			foreach (int iRun in aiData)
				icValues += iRun;

			// The output length is the sum of all run counts.
			bool[] abData = new bool[icValues];
			bool bCurrentValue = false;
			int ixData = 0;
			foreach (int iRun in aiData)
			{
				for (int ix = 0; ix < iRun; ix++)
					abData[ixData++] = bCurrentValue;

				// The value flips after every run, including zero-length ones, matching the
				// encoder's alternation from false.
				bCurrentValue = !bCurrentValue;
			}
			return abData;
		}

		#endregion
	} // End ChannelBase Class
} // End Obsaro.F6.Model namespace
