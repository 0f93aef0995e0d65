/*
 * Lists program files labelled with the name of the board whose ProgPN matches each file name, and
 * lets the user pick one by double-click. The picked file's full path goes into Selected and the
 * form closes. If the form is closed any other way, Selected stays null. On load, the form centers
 * itself over its parent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace Obsaro.F6.FPGAProgrammer
{
    public class FileSelectForm : Form
    {
        public string Selected;
        private Form parent;
        private IContainer components;
        private ListBox listFiles;
        /// <summary>
        /// Holds file paths in the same order as the listFiles items, so a selected index maps
        /// straight back to its path.
        /// </summary>
        private List<string> list = new List<string>();
        public FileSelectForm(Form Parent, List<string> Files, F6FPGAProgrammer.BoardProgInfo[] Boards = null)
        {
            InitializeComponent();
            listFiles.DoubleClick += listFiles_DoubleClick;
            Load += ProgForm_Load;
            if (Boards == null) Boards = F6FPGAProgrammer.BoardAddress;
            foreach (var x in Files)
            {
                // The match ignores case and the extension, so "ABC.bin" matches a ProgPN of
                // "abc".
                string name = Boards.FirstOrDefault(a => String.Compare(a.ProgPN,Path.GetFileNameWithoutExtension(x),true) == 0).Name;
                // Cuts the name at its first parenthesis, so "Main (rev B)" becomes "Main".
                if (name != null && name.Contains('(')) name = name.Substring(0, name.IndexOf('(')).Trim();
                // Files without a board name are added to neither list, which keeps the two lists
                // aligned.
                if (name != null)
                {
                    listFiles.Items.Add(x + " - " + name);
                    list.Add(x);
                }
            }
            parent = Parent;
        }
        void ProgForm_Load(object sender, EventArgs e)
        {
            // Needs a non-null Parent.
            SetDesktopLocation(parent.DesktopLocation.X + parent.DesktopBounds.Width / 2 - this.DesktopBounds.Width / 2,
                parent.DesktopLocation.Y + parent.DesktopBounds.Height / 2 - this.DesktopBounds.Height / 2);
        }
        void listFiles_DoubleClick(object sender, EventArgs e)
        {
            if (listFiles.SelectedIndex < 0) return;
            Selected = list[listFiles.SelectedIndex];
            Close();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            listFiles = new ListBox();
            this.SuspendLayout();
            listFiles.Dock = DockStyle.Fill;
            listFiles.FormattingEnabled = true;
            listFiles.Location = new Point(0, 0);
            listFiles.Name = "listFiles";
            listFiles.Size = new Size(197, 262);
            listFiles.TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(197, 262);
            this.Controls.Add(listFiles);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FileSelect";
            this.ShowInTaskbar = false;
            this.Text = "Select File";
            this.ResumeLayout(false);
        }
    }
}
