using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Obsaro.Licensing
{
	/// <summary>
	/// Summary description for BackgroundDialog.
	/// </summary>
	public class BackgroundDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		protected System.Windows.Forms.Label			lblContentText;
		private System.ComponentModel.BackgroundWorker           m_oBackgroundWorkerThread   = new System.ComponentModel.BackgroundWorker();
        private object	m_result;
		private object m_args;

		public BackgroundWorker BackgroundWorkerThread
		{
			get { return this.m_oBackgroundWorkerThread; }
		}

		public object Result
		{
			get { return this.m_result; }
		}


		public BackgroundDialog() : this(null)
		{
		}

		public BackgroundDialog(object args)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			InitializeLiterals();

			this.m_args = args;

            this.BackgroundWorkerThread.WorkerReportsProgress       = true;
            this.BackgroundWorkerThread.WorkerSupportsCancellation  = true;
            this.BackgroundWorkerThread.DoWork                      += new DoWorkEventHandler(backgroundWorker_DoWork);
            this.BackgroundWorkerThread.ProgressChanged             += new ProgressChangedEventHandler(backgroundWorker_ProgressChanged);
            this.BackgroundWorkerThread.RunWorkerCompleted          += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
                    
		}

		protected virtual void InitializeLiterals()
		{
			lblContentText.Text				= String.Empty;
		}
		
		public void InitializeLiterals(string content)
		{
			this.lblContentText.Text		= content;
		}
				/// <summary>
		/// 
		/// The <c>BackgroundDialog</c> class supplements the runtime's
		/// <see cref="System.Windows.Forms.Form.ShowDialog()"/> of the same signature by specifying
		/// the case where <c>DialogResult.None</c> is returned by <see cref="BackgroundDialog.DialogResult"/>.
		/// </summary>
        public new DialogResult ShowDialog(IWin32Window oParentWnd)
		{
			this.FormBorderStyle	= FormBorderStyle.Fixed3D;
			this.TopMost			= true;
			this.StartPosition		= FormStartPosition.CenterScreen;
			this.DialogResult		= DialogResult.None;

			this.BackgroundWorkerThread.RunWorkerAsync(m_args);

			this.Hide();
			Pause();		// Allow main thread to take control of processing

			#region Exit or continue to main form based upon result of background load of data

			if (this.DialogResult == DialogResult.None)
				return base.ShowDialog(oParentWnd);
			else
				return this.DialogResult;

			#endregion
		}

		/// <summary>
		/// Pause and allow thread to continue
		/// </summary>
		private void Pause()
		{
			int i = 10;
			while(i-- > 0)
			{
				System.Threading.Thread.Sleep(100);		// Pause and give background worker some time
				
				if (this.DialogResult != DialogResult.None)
					i = 0;
			}
		}

		/// <summary>
		/// Abstract (aka virtual for C#) methods for background thread to handle
		// Required implementation of three background thread handlers
		/// </summary>
        protected virtual void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
		}

        protected virtual void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
		}

        protected virtual void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			this.Hide();
			m_result = e.Result;
		}
		

		#region Constructors, Destructors 
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
			if (components != null) 
			{
				components.Dispose();
			}
			}
			base.Dispose( disposing );
		}
		#endregion


		#region	Window/Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblContentText				= new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblContentText
			// 
			this.lblContentText.Font		= new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblContentText.ForeColor	= System.Drawing.Color.Navy;
			this.lblContentText.Location	= new System.Drawing.Point(22, 31);
			this.lblContentText.Name		= "lblContentText";
			this.lblContentText.Size		= new System.Drawing.Size(413, 41);
			this.lblContentText.TabIndex	= 0;
			this.lblContentText.Text		= "label1";
			this.lblContentText.TextAlign	= System.Drawing.ContentAlignment.MiddleCenter;
			this.lblContentText.UseWaitCursor = true;
			// 
			// BackgroundDialog
			// 
			this.AutoScaleDimensions		= new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode				= System.Windows.Forms.AutoScaleMode.None;
			this.BackColor					= System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
			this.ClientSize					= new System.Drawing.Size(457, 103);
			this.ControlBox					= false;
			this.Controls.Add(this.lblContentText);
			this.FormBorderStyle			= System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox				= false;
			this.MinimizeBox				= false;
			this.Name						= "BackgroundDialog";
			this.ShowIcon					= false;
			this.ShowInTaskbar				= false;
			this.StartPosition				= System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text						= " ";
			this.TopMost					= true;
			this.UseWaitCursor				= true;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
