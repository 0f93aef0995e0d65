using System.ComponentModel;

namespace Obsaro.F6.Services
{
	/// <summary>
	/// Background worker whose subclasses override Work, ShowProgress and WorkCompleted instead of
	/// hooking the events. Work runs on the worker thread; ShowProgress and WorkCompleted run on the
	/// thread that started it.
	/// </summary>
	public abstract class Worker : BackgroundWorker
	{
		protected Worker()
		{
			WorkerReportsProgress = true;
			WorkerSupportsCancellation = true;
		}

		/// <summary> Does the work on the background thread. </summary>
		protected abstract void Work();

		/// <summary> Shows a progress report on the starting thread. </summary>
		protected virtual void ShowProgress(ProgressChangedEventArgs e)
		{
		}

		/// <summary> Called on the starting thread once Work has returned. </summary>
		protected virtual void WorkCompleted()
		{
		}

		/// <summary> Asks the work to stop; Work sees CancellationPending. </summary>
		public virtual void Cancel()
		{
			CancelAsync();
		}

		/// <summary> Posts a progress report carrying oUserState. </summary>
		public void ReportProgress(object oUserState)
		{
			base.ReportProgress(0, oUserState);
		}

		protected override void OnDoWork(DoWorkEventArgs e)
		{
			base.OnDoWork(e);
			Work();
			e.Cancel = CancellationPending;
		}

		protected override void OnProgressChanged(ProgressChangedEventArgs e)
		{
			base.OnProgressChanged(e);
			ShowProgress(e);
		}

		protected override void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
		{
			base.OnRunWorkerCompleted(e);
			WorkCompleted();
		}
	}
}
