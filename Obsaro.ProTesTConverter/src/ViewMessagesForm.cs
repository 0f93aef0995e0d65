using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Obsaro.ProTesTConverter
{
    /// <summary>
    /// Shows the converter's error file as a tree: one node per element, with its attributes and
    /// text.
    /// </summary>
    public class ViewMessagesForm : Form
    {
        private TreeView m_oTree;
        private Button m_btnClose;

        public ViewMessagesForm(string sFileName)
        {
            m_oTree = new TreeView();
            m_oTree.Dock = DockStyle.Fill;
            m_btnClose = new Button();
            m_btnClose.Text = "OK";
            m_btnClose.Dock = DockStyle.Bottom;
            m_btnClose.DialogResult = DialogResult.OK;

            Text = System.IO.Path.GetFileName(sFileName);
            Size = new Size(700, 500);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(m_oTree);
            Controls.Add(m_btnClose);
            AcceptButton = CancelButton = m_btnClose;

            XDocument oDoc = XDocument.Load(sFileName);
            m_oTree.Nodes.Add(BuildNode(oDoc.Root));
            m_oTree.ExpandAll();
        }

        private static TreeNode BuildNode(XElement oElement)
        {
            string sText = oElement.Name.LocalName;
            string sAttributes = string.Join(", ", oElement.Attributes().Where(a => !IsMultiLine(a.Value)).Select(a => a.Name.LocalName + "=" + a.Value));
            if (sAttributes.Length > 0)
                sText += " (" + sAttributes + ")";
            if (!oElement.HasElements && !string.IsNullOrWhiteSpace(oElement.Value))
                sText += ": " + oElement.Value;

            TreeNode oNode = new TreeNode(sText);
            // A value of several lines (a message with its exception's stack) gets a node of its
            // own with a node per line: a tree node draws one line only.
            foreach (XAttribute oAttribute in oElement.Attributes().Where(a => IsMultiLine(a.Value)))
                oNode.Nodes.Add(BuildLinesNode(oAttribute.Name.LocalName, oAttribute.Value));
            foreach (XElement oChild in oElement.Elements())
                oNode.Nodes.Add(BuildNode(oChild));
            return oNode;
        }

        private static bool IsMultiLine(string sValue)
        {
            return sValue.IndexOfAny(new[] { '\r', '\n' }) >= 0;
        }

        private static TreeNode BuildLinesNode(string sName, string sValue)
        {
            string[] asLines = sValue.Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
            TreeNode oNode = new TreeNode(sName + ": " + asLines[0]);
            foreach (string sLine in asLines.Skip(1))
                oNode.Nodes.Add(sLine.Trim());
            return oNode;
        }
    }
}
