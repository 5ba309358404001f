// Replacement for the worker thread helper of the T&M framework's internal utilities (not
// available here): runs PerformWork on a thread of its own.
using System;
using System.Threading;

namespace Agilent.TMFramework.InternalUtils
{
	public abstract class ThreadWorker
	{
		protected bool m_cancelled;
		private Thread m_workerThread;
		private Exception m_error;

		/// <summary>
		/// The thread running PerformWork; null before Start and once the work has ended.
		/// Read and cleared under lock(this), the lock Cancel overrides take to abort it.
		/// </summary>
		public Thread WorkerThread { get { return m_workerThread; } }
		public virtual void Cancel() { m_cancelled = true; }
		public abstract void PerformWork();

		/// <summary>
		/// Raised on the worker thread once PerformWork has returned, thrown or been aborted.
		/// </summary>
		public event EventHandler WorkCompleted;

		/// <summary>
		/// What PerformWork threw (a ThreadAbortException when it was aborted); null when it returned.
		/// </summary>
		public Exception Error { get { return m_error; } }

		/// <summary>
		/// Starts PerformWork on a background thread and returns at once.
		/// </summary>
		public void Start()
		{
			lock(this)
			{
				if (m_workerThread != null)
					throw new InvalidOperationException("The worker is already running");
				m_error = null;
				m_workerThread = new Thread(new ThreadStart(Run));
				m_workerThread.IsBackground = true;
				m_workerThread.Name = GetType().Name;
				m_workerThread.Start();
			}
		}

		private void Run()
		{
			try
			{
				try
				{
					PerformWork();
				}
				finally
				{
					// After this no Cancel can abort the thread, so the notice below always runs.
					lock(this)
					{
						m_workerThread = null;
					}
				}
			}
			catch (ThreadAbortException ex)
			{
				m_error = ex;
				Thread.ResetAbort();
			}
			catch (Exception ex)
			{
				m_error = ex;
			}
			EventHandler completed = WorkCompleted;
			if (completed != null)
				completed(this, EventArgs.Empty);
		}
	}

	public class ProgressUpdateEventArgs : EventArgs
	{
		public ProgressUpdateEventArgs(string message, int percentComplete) { m_message = message; m_percentComplete = percentComplete; }
		private string m_message;
		private int m_percentComplete;
		public string Message { get { return m_message; } }
		public int PercentComplete { get { return m_percentComplete; } }
	}
}
