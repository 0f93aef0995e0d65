using System;
using CysaRo;
using Obsaro.Plotting.Presenter;

namespace Obsaro.Plotting.Model {
	/// <summary>
	/// Enum that identifies how to handle the content of Y0 data.
	/// </summary>
	public enum Y0EmptyFlag {
		/// <summary>
		/// Show must stay first: as value zero it is what default and uninitialized fields give, so
		/// reordering changes the default.
		/// </summary>
		Show,		// Show Y0 with the point markers (no lines), it's empty though. This is the default.
		Empty,		// Show Y0 with place-holder markers (no lines), no points to mark, might only show Y0 in Legend.
		Null		// Don't even show Y0 in Legend, no points to mark
	} // Y0EmptyFlag

}
