/*
 * Shows a list of SingleTableReportData rows in a grid that fills the whole window. The
 * constructor builds the controls first and then keeps the list. The grid is bound to that list
 * only when the form's Load event fires, so the rows shown are whatever the list holds at that
 * moment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.Reporting.Services.Data;

namespace Obsaro.Reporting.Services.Controls
{
    /// <summary>
    /// A simple table/grid to show the underlying data in a raw format
    /// </summary>
    public class ViewReportDataForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dataGridView1;
        private List<SingleTableReportData> _SingleTableReportData;

        internal ViewReportDataForm(List<SingleTableReportData> reportData)
        {
            InitializeComponent();

            _SingleTableReportData = reportData;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(711, 438);
            this.dataGridView1.TabIndex = 0;
            // 
            // ViewReportDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(711, 438);
            this.Controls.Add(this.dataGridView1);
            this.Name = "ViewReportDataForm";
            this.Text = "View Raw Data";
            this.Load += new System.EventHandler(this.ViewReportDataForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        private void ViewReportDataForm_Load(object sender, EventArgs e)
        {
            // Binding to a List gives one column per public property of SingleTableReportData. The
            // grid does not refresh when items are later added to or removed from the list.
            dataGridView1.DataSource = _SingleTableReportData;
        }
    }
}
