/*
 * Declares the callback signature for passing progress information to a listener.
 */
#region References

#endregion

namespace Obsaro.F2K.Driver.Model
	{
	internal delegate void ReportProgress(ProgressInformation info);
	}
