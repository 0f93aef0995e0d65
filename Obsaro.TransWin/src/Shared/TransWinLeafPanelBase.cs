using System.Windows.Forms;

using Obsaro.F6.UI;

using Obsaro.Plotting.UI;
using Obsaro.TransWin.Recording;
using Obsaro.F6.Model;

namespace Obsaro.TransWin.Shared
{
	public class TransWinLeafPanelBase : F6LeafPanelBase
	{
        /// <summary>
        /// Cast of the shared dispatcher; it throws if the panel was given a dispatcher of any
        /// other type.
        /// </summary>
        protected TransWinDispatcherBase TWDispatcher
        {
            get { return (TransWinDispatcherBase) Dispatcher; }
        }
                
        protected TwTimerBase m_oCurrentTimer;

        /// <summary>
        /// The actions the states grids' buttons and menus give their listener.
        /// </summary>
        protected const string Action_AddState = "AddState";
        protected const string Action_ExtendState = "ExtendState";
        protected const string Action_RemoveState = "RemoveState";
        protected const string Action_SelectTrigger = "SelectTrigger";
        protected const string Action_SelectNextState = "SelectNextState";
        protected const string Action_NavigateWiredInputs = "NavigateWiredInputs";

        /// <summary>
        /// The output-ID drop-downs of the wired outputs grids show the 16 logic points (LP1-LP16) at
        /// once.
        /// </summary>
        protected void ChannelIDComboBox_ShowingDropDown(object oSender, Syncfusion.Windows.Forms.Grid.GridCurrentCellShowingDropDownEventArgs e)
        {
            Syncfusion.Windows.Forms.Grid.GridComboBoxCellRenderer oCR = ((Syncfusion.Windows.Forms.Grid.GridControlBase)oSender).CurrentCell.Renderer as Syncfusion.Windows.Forms.Grid.GridComboBoxCellRenderer;
            if (oCR != null)
                ((Syncfusion.Windows.Forms.Grid.GridComboBoxListBoxPart)oCR.ListBoxPart).DropDownRows = 16;
        }

	}	
}
