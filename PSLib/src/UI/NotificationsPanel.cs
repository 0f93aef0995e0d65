using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.PSLib.ProtectionWeb.Notification;
using Obsaro.UI.OuterTabPanels;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// The ProtectionWeb notifications of the user logged in: those received and those sent, each
	/// with its sender or recipient, message, dates and status, read anew from the server on each
	/// resync.
	/// </summary>
	public class NotificationsPanel : PWebLeafPanelBase
	{
		private ListView lvReceived;
		private ListView lvSent;

		public NotificationsPanel(OuterTabPanelBase oOuterPanel)
			: base(oOuterPanel, false)
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			lvReceived = MakeList(SR.PWebNotification_From);
			lvSent = MakeList(SR.PWebNotification_To);
			GroupBox grpReceived = new GroupBox { Text = SR.PWebNotification_Inbox, Dock = DockStyle.Fill, ForeColor = Color.DarkBlue };
			grpReceived.Controls.Add(lvReceived);
			GroupBox grpSent = new GroupBox { Text = SR.PWebNotification_Sent, Dock = DockStyle.Bottom, Height = 200, ForeColor = Color.DarkBlue };
			grpSent.Controls.Add(lvSent);
			BackColor = Color.AliceBlue;
			Controls.Add(grpReceived);
			Controls.Add(grpSent);
			Name = "NotificationsPanel";
			Size = new Size(900, 600);
		}

		private static ListView MakeList(string sWhoColumn)
		{
			ListView oList = new ListView { View = View.Details, FullRowSelect = true, HideSelection = false, Dock = DockStyle.Fill };
			oList.Columns.Add(sWhoColumn, 150);
			oList.Columns.Add(SR.PWebNotification_Msg, 360);
			oList.Columns.Add(SR.PWebNotification_Date, 130);
			oList.Columns.Add(SR.PWebNotification_Due, 130);
			oList.Columns.Add(SR.PWebNotification_Status, 100);
			return oList;
		}

		protected override void BasicResyncToServer()
		{
			if (WebServicesHelper.IsConnected)
				WebServicesHelper.RefreshNotifications();
			Fill(lvReceived, WebServicesHelper.IsConnected ? WebServicesHelper.NotificationsRcvd : null, false);
			Fill(lvSent, WebServicesHelper.IsConnected ? WebServicesHelper.NotificationsSent : null, true);
		}

		private static void Fill(ListView oList, NotificationInfo[] aoNotifications, bool bSent)
		{
			oList.BeginUpdate();
			oList.Items.Clear();
			if (aoNotifications != null)
			{
				foreach (NotificationInfo oInfo in aoNotifications)
				{
					ListViewItem oItem = new ListViewItem(new string[] {
						(bSent ? oInfo.RecipientName : oInfo.SenderName) ?? string.Empty,
						oInfo.Message ?? string.Empty,
						oInfo.Sent_utc.HasValue ? oInfo.Sent_utc.Value.ToLocalTime().ToString() : string.Empty,
						oInfo.CompleteBy_utc.HasValue ? oInfo.CompleteBy_utc.Value.ToLocalTime().ToShortDateString() : string.Empty,
						oInfo.Status ?? string.Empty });
					oItem.Tag = oInfo;
					oList.Items.Add(oItem);
				}
			}
			oList.EndUpdate();
		}
	}
}
