// Stand-in for Syncfusion.Windows.Forms.Grid (Essential Grid): the cached result of a formula cell, kept in the
// cell's style: the formula and the text it computed.
using System;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridFormulaTag : ICloneable
	{
		public string Formula { get; set; }
		public string Text { get; set; }

		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
