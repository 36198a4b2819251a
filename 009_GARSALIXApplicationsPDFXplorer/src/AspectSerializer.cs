using System.Collections.Generic;
using System.Threading;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// The list worker of ElementListControl: one background thread that takes the queued jobs
	/// (TreeNodeList) in order. Before a job it asks, through urlLength on the job's own
	/// synchronization context, whether a panel still wants it (the handler sets IncreaseXmlFile);
	/// a wanted job is posted back through urlCollection. LoadOutline stops the thread and sets the
	/// given event. Written from ElementListControl.
	/// </summary>
	internal class AspectSerializer
	{
		private readonly Queue<TreeNodeList> keywordsID = new Queue<TreeNodeList>();
		private ManualResetEventSlim windowAvailable;

		internal event SendOrPostCallback urlCollection;
		internal event SendOrPostCallback urlLength;

		internal AspectSerializer()
		{
			Thread worker = new Thread(Run);
			worker.IsBackground = true;
			worker.Start();
		}

		/// <summary>Queues a job.</summary>
		internal void DeployEditor(TreeNodeList job)
		{
			lock (keywordsID)
			{
				keywordsID.Enqueue(job);
				Monitor.Pulse(keywordsID);
			}
		}

		/// <summary>Stops the worker after the running job; stopped is set when it has ended.</summary>
		internal void LoadOutline(ManualResetEventSlim stopped)
		{
			lock (keywordsID)
			{
				windowAvailable = stopped;
				Monitor.Pulse(keywordsID);
			}
		}

		private void Run()
		{
			while (true)
			{
				TreeNodeList job;
				lock (keywordsID)
				{
					while (keywordsID.Count == 0 && windowAvailable == null)
					{
						Monitor.Wait(keywordsID);
					}
					if (windowAvailable != null)
					{
						windowAvailable.Set();
						return;
					}
					job = keywordsID.Dequeue();
				}
				SynchronizationContext context = job.BuildFile ?? new SynchronizationContext();
				SendOrPostCallback ask = urlLength;
				if (ask != null)
				{
					context.Send(ask, job);
				}
				SendOrPostCallback done = urlCollection;
				if (job.IncreaseXmlFile && done != null)
				{
					context.Post(done, job);
				}
			}
		}
	}
}
