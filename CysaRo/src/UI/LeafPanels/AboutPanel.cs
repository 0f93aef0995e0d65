using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CysaRo.LocalizedStrings;
using Obsaro.Util;

namespace Obsaro.UI.LeafPanels
{
	/// <summary>
	/// The About tab: the product, its version and build, its edition and copyright, and the
	/// versions of the assemblies it loaded.
	/// </summary>
	public class AboutPanel : LeafPanelBase
	{
		private Label m_oProductLabel;
		private Label m_oVersionLabel;
		private Label m_oInfoLabel;
		private ListView m_oAssemblies;

		public AboutPanel()
		{
			BackColor = Color.White;
			m_oProductLabel = new Label();
			m_oProductLabel.Font = new Font("Tahoma", 16f, FontStyle.Bold);
			m_oProductLabel.Bounds = new Rectangle(20, 20, 600, 32);
			m_oVersionLabel = new Label();
			m_oVersionLabel.Font = new Font("Tahoma", 10f);
			m_oVersionLabel.Bounds = new Rectangle(20, 58, 600, 22);
			m_oInfoLabel = new Label();
			m_oInfoLabel.Font = new Font("Tahoma", 9f);
			m_oInfoLabel.Bounds = new Rectangle(20, 84, 600, 60);
			m_oAssemblies = new ListView();
			m_oAssemblies.View = View.Details;
			m_oAssemblies.FullRowSelect = true;
			m_oAssemblies.Columns.Add(SR.BrowserColumn_File, 300);
			m_oAssemblies.Columns.Add(SR.LblVersion(string.Empty).Trim(), 160);
			m_oAssemblies.Bounds = new Rectangle(20, 150, 500, 220);
			m_oAssemblies.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom;
			Controls.AddRange(new Control[] { m_oProductLabel, m_oVersionLabel, m_oInfoLabel, m_oAssemblies });
		}

		protected override void ResyncToModel()
		{
			Assembly oEntry = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
			Version oVersion = oEntry.GetName().Version;
			m_oProductLabel.Text = Application.ProductName;
			m_oVersionLabel.Text = SR.About_Version(oVersion.ToString(3), ApplicationAttributesHelper.EditionLongText ?? string.Empty)
				+ "   " + SR.About_Build(oVersion.Revision.ToString());
			AssemblyCopyrightAttribute oCopyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(oEntry, typeof(AssemblyCopyrightAttribute));
			m_oInfoLabel.Text = (oCopyright != null ? oCopyright.Copyright : string.Empty)
				+ Environment.NewLine + (ApplicationAttributesHelper.ExpirationText ?? string.Empty);
			m_oAssemblies.BeginUpdate();
			m_oAssemblies.Items.Clear();
			foreach(Assembly oAssembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				if(oAssembly.GlobalAssemblyCache || oAssembly.IsDynamic)
					continue;
				AssemblyName oName = oAssembly.GetName();
				m_oAssemblies.Items.Add(new ListViewItem(new string[] { oName.Name, oName.Version.ToString() }));
			}
			m_oAssemblies.EndUpdate();
		}
	}
}
