using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WinForms.Controls
{
	/// <summary>
	/// Runs the form's work on a background thread and shows its progress: the percentage on a
	/// bar and the last message beside it.
	/// </summary>
	public partial class ProgressWorker : UserControl
	{
		#region Delegates and events
		public event DoWorkEventHandler DoWork;
		public event ProgressChangedEventHandler ProgressChanged;
		public event RunWorkerCompletedEventHandler RunCompleted;
		#endregion

		#region Constructors
		public ProgressWorker()
		{
			InitializeComponent();
		}
		#endregion

		#region Methods
		public bool IsBusy
		{
			get { return backgroundWorker.IsBusy; }
		}

		public void RunAsync()
		{
			backgroundWorker.RunWorkerAsync();
		}

		public void CancelAsync()
		{
			backgroundWorker.CancelAsync();
		}

		/// <summary>
		/// May be called from the worker thread or from the UI thread. An empty message leaves the
		/// last text standing.
		/// </summary>
		public void ReportProgress(int percent, string message)
		{
			if (InvokeRequired) { BeginInvoke(new Action(() => ShowProgress(percent, message))); }
			else                { ShowProgress(percent, message); }
		}

		/// <summary>
		/// Puts the bar back to 0 for the next run.
		/// </summary>
		public void Reset()
		{
			progressBar.Value = 0;
		}

		void ShowProgress(int percent, string message)
		{
			progressBar.Value = percent;
			if (!string.IsNullOrEmpty(message)) { messageLabel.Text = message; }
			if (ProgressChanged != null) { ProgressChanged(this, new ProgressChangedEventArgs(percent, message)); }
		}

		void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			if (DoWork != null) { DoWork(this, e); }
		}

		void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (RunCompleted != null) { RunCompleted(this, e); }
		}
		#endregion
	}
}
