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

		public Thread WorkerThread { get { return m_workerThread; } }
		public virtual void Cancel() { m_cancelled = true; }
		public abstract void PerformWork();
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
