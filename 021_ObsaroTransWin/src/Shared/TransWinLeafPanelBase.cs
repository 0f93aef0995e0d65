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

	}	
}
