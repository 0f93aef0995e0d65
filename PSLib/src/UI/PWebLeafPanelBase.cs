/*
 * Gives leaf panels a base for working with the protection web service. It builds Connect and
 * Disconnect hint buttons plus any extra ones, shows connection status on the hint labels of
 * registered outer panels, and resyncs the panel with the server on first activation and after
 * logins, refreshes, button clicks and disconnects. Static state is shared by every instance: the
 * registered outer panels, a lazily created timer, the last-seen connection flag and the
 * ServerDisconnected event. UpdateConnectionStatusCues is the hub: it repaints the cues, starts or
 * stops the timer and raises ServerDisconnected when a connection drops, which each panel set up
 * through Init answers with ResyncToServer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Obsaro.PSLib.IO;
using Obsaro.UI.Shared;
using Obsaro.UI.OuterTabPanels;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.Util;
// the hint panel's label (010's HintPanel.HintLabel)
using HintLabel = System.Windows.Forms.Label;

namespace Obsaro.PSLib.UI
{
    public class PWebLeafPanelBase : PSLeafPanelBase
    {
        public enum EHint
        {
            Connect, Disconnect, WorkOrders, UploadWizardTemplate, DownloadWizardTemplate, OpenWizardTemplate
        }
        /// <summary>
        /// Cleared after the first OnActivated, so the server resync there happens once per
        /// instance.
        /// </summary>
        private bool m_bIsFirstActivation = true;
        /// <summary>
        /// Outer panels whose hint labels show connection status, shared by all instances;
        /// HookPWebStatusCues adds each panel once and nothing here removes it.
        /// </summary>
        private static List<OuterTabPanelBase> s_cOuterPanels = new List<OuterTabPanelBase>();
        private OuterTabPanelBase m_oOuterPanel = null;
        private static Timer s_oCheckConnectionTimer = null;
        /// <summary>
        /// Connection state seen by the previous UpdateConnectionStatusCues call, compared with the
        /// current state to detect a drop.
        /// </summary>
        private static bool s_bWasConnectedAtLastTick = false;

        /// <summary>
        /// Becomes true once a connection is seen and is never reset here; while offline it chooses
        /// the "was connected" text over "not connected".
        /// </summary>
        public static bool WasConnected { get; set; }

        protected static ProtectionWebServicesHelper WebServicesHelper
        {
            get { return ProtectionWebServicesHelper.SingletonInstance; }
        }

        /// <summary>
        /// Raised by UpdateConnectionStatusCues only on a change from connected to not connected;
        /// instances subscribe in Init.
        /// </summary>
        internal static event EventHandler ServerDisconnected;

        /// <summary>
        /// The first access creates the timer with a 30000 ms (30 s) interval and wires timer_Tick
        /// once; it does not start it, since UpdateConnectionStatusCues starts it while connected
        /// and stops it otherwise.
        /// </summary>
        protected static Timer CheckConnectionTimer
        {
            get
            {
                if (s_oCheckConnectionTimer == null)
                {
                    s_oCheckConnectionTimer = new Timer();
                    s_oCheckConnectionTimer.Interval = 30000;
                    s_oCheckConnectionTimer.Tick += new EventHandler(timer_Tick);
                }
                return s_oCheckConnectionTimer;
            }
        }

        /// <summary>
        /// Unsubscribes every handler from the static event; until then the event keeps each
        /// subscribed panel reachable.
        /// </summary>
        public static void RemoveStaticListeners()
        {
            if(ServerDisconnected != null)
            {
                foreach (Delegate oItem in ServerDisconnected.GetInvocationList())
                {
                    ServerDisconnected -= (EventHandler)oItem;
                }
            }
        }

        /// <summary>
        /// Does not call Init, so no hint buttons are built, m_oOuterPanel stays null and no
        /// ServerDisconnected subscription is made.
        /// </summary>
        public PWebLeafPanelBase()
            : base()
        {
        }

        public PWebLeafPanelBase(OuterTabPanelBase oOuterPanel)
            : this(oOuterPanel, false)
        {
        }

        /// <summary>
        /// When requested, adds a single Work Orders button after Connect and Disconnect.
        /// </summary>
        public PWebLeafPanelBase(OuterTabPanelBase oOuterPanel, bool bIncludeWorkOrderButton)
        {
            if (bIncludeWorkOrderButton)
            {
                Tuple<PWebLeafPanelBase.EHint, string> oWorkOrder = new Tuple<PWebLeafPanelBase.EHint, string>(PWebLeafPanelBase.EHint.WorkOrders, SR.ProtectionWeb_HintBtnWorkOrders);
                Init(oOuterPanel, new List<Tuple<EHint, string>> { oWorkOrder });
            }
            else
            {
                Init(oOuterPanel, null);
            }
        }

        public PWebLeafPanelBase(OuterTabPanelBase oOuterPanel, List<Tuple<PWebLeafPanelBase.EHint, string>> bAddHintButtons)
        {
            Init(oOuterPanel, bAddHintButtons);
        }

        /// <summary>
        /// The outer panel is stored before BuildUI and the cue hook run; each call adds one more
        /// ServerDisconnected subscription.
        /// </summary>
        protected void Init(OuterTabPanelBase oOuterPanel, List<Tuple<PWebLeafPanelBase.EHint, string>> bAddHintButtons)
        {
            m_oOuterPanel = oOuterPanel;
            BuildUI(bAddHintButtons);
            if (AddConnectCueToParent)
            {
                HookPWebStatusCues(oOuterPanel);
            }

            // Reading the property creates and wires the shared timer if it does not exist yet.
            Timer oTimer = CheckConnectionTimer;

            PWebLeafPanelBase.ServerDisconnected += new EventHandler(PWebServer_Disconnected);
        }

        /// <summary>
        /// Subclasses return false to keep their outer panel out of the status-cue list.
        /// </summary>
        protected virtual bool AddConnectCueToParent
        {
            get { return true; }
        }

        /// <summary>
        /// Logs in again if connected but the session has expired, then shows a wait cursor on the
        /// top-level control while BasicResyncToServer runs, and restores the previous cursor
        /// afterwards. The cue update here can raise ServerDisconnected, whose handler calls
        /// ResyncToServer again.
        /// </summary>
        protected void ResyncToServer()
        {
            if (PWebLeafPanelBase.WebServicesHelper.IsConnected && !PWebLeafPanelBase.WebServicesHelper.IsSessionAlive)
            {
                PWebLeafPanelBase.WebServicesHelper.Login();
            }

            Cursor oCell = TopLevelControl != null ? TopLevelControl.Cursor : Cursors.Default;
            if (TopLevelControl != null)
            {
                TopLevelControl.Cursor = Cursors.WaitCursor;
            }

            BasicResyncToServer();

            UpdateConnectionStatusCues();

            if (TopLevelControl != null)
            {
                TopLevelControl.Cursor = oCell;
            }
        }

        /// <summary>
        /// Hook for subclasses to reload server data; the default does nothing.
        /// </summary>
        protected virtual void BasicResyncToServer() { }

        protected void RebuildPWebTree(DbTreeControl oTree)
        {
            // The cursor is set back to Default afterwards, not to whatever it was before.
            this.Dispatcher.MainForm.Cursor = Cursors.WaitCursor;

            Refresh();
            oTree.Rebuild();

            this.Dispatcher.MainForm.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Refreshes this panel before the outer tab control, and resyncs with the server only on
        /// the first activation.
        /// </summary>
        public override void OnActivated()
        {
            Refresh();

            //Do a RefreshTabControl() after the panel refreshes
            m_oOuterPanel.RefreshTabControl();

            base.OnActivated();
            if (m_bIsFirstActivation)
            {
                ResyncToServer();
                m_bIsFirstActivation = false;
            }
        }

        public override void OnDeactivated()
        {
            base.OnDeactivated();
            HideDbIcon();
        }

        protected void lnkRefresh_Click(object sender, EventArgs e)
        {
            // Logs in only if the session is gone; a successful Login already resyncs, so the
            // resync below then runs a second time.
            if (!PWebLeafPanelBase.WebServicesHelper.IsSessionAlive)
            {
                if (!Login())
                {
                    //We couldn't login so there is no need to ResyncToServer
                    return;
                }
            }
            ResyncToServer();
        }

        /// <summary>
        /// Runs on each timer tick while the timer is started, and repaints the cues only once the
        /// session is no longer alive; that repaint is how a dropped connection is noticed and
        /// ServerDisconnected raised.
        /// </summary>
        private static void timer_Tick(object sender, EventArgs e)
        {
            if(!PWebLeafPanelBase.WebServicesHelper.IsSessionAlive)
            {
                UpdateConnectionStatusCues();
            }
        }

        protected virtual void PWebServer_Disconnected(object sender, EventArgs e)
        {
            ResyncToServer();
        }

        /// <summary>
        /// Each button's Tag holds the EHint that BuildUI gave it. Connect while already connected
        /// first disconnects and resyncs, then logs in. Each handled case ends in ResyncToServer,
        /// while the wizard-template values reach default and return without one.
        /// </summary>
        protected virtual void HintBtn_Clicked(object oSender, EventArgs e)
        {
            switch ((EHint)((Control)oSender).Tag)
            {
                case EHint.Connect:
                    if (PWebLeafPanelBase.WebServicesHelper.IsConnected)
                    {
                        PWebLeafPanelBase.WebServicesHelper.Disconnect();
                        ResyncToServer();
                    }
                    PWebLeafPanelBase.WebServicesHelper.Login();
                    break;
                case EHint.Disconnect:
                    PWebLeafPanelBase.WebServicesHelper.Disconnect();
                    break;
                case EHint.WorkOrders:
                    HandleWorkOrderBtnClick();
                    break;
                default:
                    return;
            }

            ResyncToServer();
        }

        protected virtual void HandleWorkOrderBtnClick()
        {
        }

        /// <summary>
        /// Left empty, so model changes trigger nothing in this class.
        /// </summary>
        protected override void ResyncToModel()
        {
        }

        /// <summary>
        /// Returns the web service login result; ResyncToServer runs only on success.
        /// </summary>
        protected bool Login()
        {
            bool bResult = PWebLeafPanelBase.WebServicesHelper.Login();
            if(bResult)
            {
                ResyncToServer();
            }

            return bResult;
        }

        /// <summary>
        /// An ImageIndex of -1 shows no image on the hint label.
        /// </summary>
        protected void HideDbIcon()
        {
            this.m_oOuterPanel.HintPanel.HintLabel.ImageIndex = -1;
        }

        /// <summary>
        /// Null panels and panels already registered are ignored, so the label setup runs once per
        /// outer panel.
        /// </summary>
        public static void HookPWebStatusCues(OuterTabPanelBase oOuterPanel)
        {
            if (oOuterPanel != null)
            {
                if (!s_cOuterPanels.Contains(oOuterPanel))
                {
                    oOuterPanel.HintPanel.HintLabel.ImageList = GeneralImagesHelper.WebServiceConnectedList;
                    oOuterPanel.HintPanel.HintLabel.ImageIndex = -1;
                    oOuterPanel.HintPanel.HintLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    oOuterPanel.HintPanel.HintLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    s_cOuterPanels.Add(oOuterPanel);
                }
            }
        }

        /// <summary>
        /// Example: the previous call saw a connection and this one does not, so bJustDisconnected
        /// is true. Each visible registered panel gets image 1 and the "was connected" text, the
        /// timer stops, and ServerDisconnected fires with a null sender and null args. Hidden
        /// panels keep their old cues.
        /// </summary>
        public static void UpdateConnectionStatusCues()
        {
            bool bConnected = PWebLeafPanelBase.WebServicesHelper.IsConnected;

            bool bJustDisconnected = s_bWasConnectedAtLastTick && !bConnected;

            s_bWasConnectedAtLastTick = bConnected;

            if (bConnected)
            {
                PWebLeafPanelBase.WasConnected = true;
            }

            foreach (OuterTabPanelBase oPanel in s_cOuterPanels)
            {
                if (oPanel.Visible)
                {
                    HintLabel oLabel = oPanel.HintPanel.HintLabel;
                    oLabel.ImageIndex = bConnected ? 0 : 1;
                    oLabel.Text = bConnected ? SR.ProtectionWeb_ConnectedAs(PWebLeafPanelBase.WebServicesHelper.ConnectedUserName) : (PWebLeafPanelBase.WasConnected ? SR.ProtectionWeb_WasConnected : SR.ProtectionWeb_NotConnected);
                    // The second hint control of each visible panel is enabled only while
                    // connected.
                    if (oPanel.HintControls != null && oPanel.HintControls.Length > 1)
                    {
                        oPanel.HintControls[1].Enabled = bConnected;
                    }
                }
            }

            // The timer runs only while connected; the next connected call restarts a stopped
            // timer.
            if (!bConnected)
            {
                PWebLeafPanelBase.CheckConnectionTimer.Stop();
            }
            else if (!PWebLeafPanelBase.CheckConnectionTimer.Enabled)
            {
                PWebLeafPanelBase.CheckConnectionTimer.Start();
            }


            if (bJustDisconnected && PWebLeafPanelBase.ServerDisconnected != null)
            {
                PWebLeafPanelBase.ServerDisconnected(null, null);
            }
        }

        /// <summary>
        /// Connect and Disconnect always take positions 0 and 1, followed by any extra buttons in
        /// list order. Disconnect is the only button not autofitted.
        /// </summary>
        private void BuildUI(List<Tuple<PWebLeafPanelBase.EHint, string>> addHintButtons)
        {
            EventHandler oButtonClickHandler = new EventHandler(HintBtn_Clicked);
            HintPanelButton oConnectButton = new HintPanelButton(SR.HintBtn_ConnectProtectionWeb, oButtonClickHandler, EHint.Connect);
            HintPanelButton oDisconnectButton = new HintPanelButton(SR.HintBtn_DisconnectProtectionWeb, oButtonClickHandler, EHint.Disconnect);
            oConnectButton.AutofitToText();

            if (addHintButtons != null && addHintButtons.Count > 0)
            {
                List<HintPanelButton> cButtons = new List<HintPanelButton> { oConnectButton, oDisconnectButton };

                foreach (Tuple<PWebLeafPanelBase.EHint, string> oHint in addHintButtons)
                {
                    HintPanelButton oAdditionalButton = new HintPanelButton(oHint.Item2, oButtonClickHandler, oHint.Item1, false);
                    oAdditionalButton.AutofitToText();
                    cButtons.Add(oAdditionalButton);
                }

                this.HintControls = cButtons.ToArray();
            }
            else
            {
                this.HintControls = new Control[] { oConnectButton, oDisconnectButton };
            }
        }

        /// <summary>
        /// Only the first control whose Tag equals the given value changes; every hint control's
        /// Tag must be an EHint, or the cast throws.
        /// </summary>
        protected void EnableHintControl(EHint tag, bool bEnable)
        {
            foreach (Control oControl in this.HintControls)
            {
                if ((EHint)oControl.Tag == tag)
                {
                    oControl.Enabled = bEnable;
                    break;
                }
            }
        }
    }
}
