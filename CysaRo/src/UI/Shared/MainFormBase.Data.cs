using System.Windows.Forms;
using System.Collections.Generic;
using Syncfusion.Windows.Forms.Tools;
using Point=System.Drawing.Point;

namespace Obsaro.UI.Shared
{
	public partial class MainFormBase : Form
	{
		#region Instance Variables
		/// <summary>
		/// Null until the first ShowProgressPanel or SetProgressButton; several members use it
		/// without checking.
		/// </summary>
		protected TestProgressForm m_oProgressPanel;
		protected TabControlAdv m_oOuterTabControl;
		private TabPageAdv tabPageAdv1;
		private TabPageAdv tabPageAdv2;
		private System.ComponentModel.IContainer components;
		// Docking in Form Designer didn't show with TopMost ProgressPanel 
		protected BorderLayout borderLayout1;

		// For a variety of reasons it's sometimes nice to have automatically created outer tab
		// panels not be supplied with hint panels.
		private bool m_bDisableNewHintPanels;


		/// <summary>
		/// Stack of outer-tab snapshots, one per SaveTabEnabledStates call; null until the first
		/// save.
		/// </summary>
		private Stack<List<OuterTabEnabledInfo>> m_cSavedTabEnableInfo;
		protected System.Windows.Forms.Panel m_oStatusPanel;

		protected DispatcherBase m_oDispatcher;

		private static log4net.ILog s_oGeneralLogger = log4net.LogManager.GetLogger("GENERAL");

		/// <summary>
		/// One saved outer tab: InnerEnabled stays null when its inner tabs were not saved.
		/// </summary>
		private class OuterTabEnabledInfo
		{
			internal bool OuterEnabled;
			internal bool[] InnerEnabled;
		}


		#endregion // Instance Variables
	}
}
