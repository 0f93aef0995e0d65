/*
 * Holds an ordered list of logic output states addressed by index. New entries start as Open, and
 * the indexed accessors throw when the index is outside the list.
 */
using System.Collections.Generic;
using Obsaro.F6.LocalizedStrings;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	public class OutputInfo
	{
		public void AddOutputState()
		{
			Outputs.Add(ELogicOut.Open);
		}

		public ELogicOut GetOutputState(int ixState)
		{
			return Outputs[ixState];
		}

		public void SetOutputState(int ixState, ELogicOut eOutput)
		{
			Outputs[ixState] = eOutput;
		}

		[XmlArray("outputs")]
		[XmlArrayItem("output")]
		public List<ELogicOut> Outputs { get; } = new List<ELogicOut>();
	}
}
