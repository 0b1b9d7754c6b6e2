// Stand-in for the Android main looper as the Forms platform layer uses it: one UI thread's queue of work,
// which is also that thread's SynchronizationContext, so awaits begun on the UI thread come back to it.
// Whoever runs it (the Android host) calls RunOne on its UI thread; Post may be called from any thread.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Xamarin.Forms.Platform.Android
{
	public sealed class HeadlessLooper : SynchronizationContext
	{
		readonly Queue<Action> queue = new Queue<Action>();
		int operations;

		// The thread that last ran the looper: the UI thread.
		public Thread Thread { get; private set; }

		public bool IsMainThread => Thread == Thread.CurrentThread;

		public int Pending
		{
			get { lock (queue) return queue.Count; }
		}

		// The async void methods begun on the UI thread that have not yet ended (e.g. a page's load awaiting the backend).
		public int Operations => Volatile.Read(ref operations);

		public override void OperationStarted() => Interlocked.Increment(ref operations);

		public override void OperationCompleted()
		{
			Interlocked.Decrement(ref operations);
			Post(() => { });
		}

		public void Post(Action action)
		{
			lock (queue)
			{
				queue.Enqueue(action);
				Monitor.PulseAll(queue);
			}
		}

		public override void Post(SendOrPostCallback d, object state) => Post(() => d(state));

		public override void Send(SendOrPostCallback d, object state)
		{
			if (IsMainThread)
			{
				d(state);
				return;
			}
			using (var done = new ManualResetEventSlim())
			{
				Post(() => { try { d(state); } finally { done.Set(); } });
				done.Wait();
			}
		}

		public override SynchronizationContext CreateCopy() => this;

		// Runs one queued action on the calling thread, which becomes the UI thread; waits up to `wait` for one.
		public bool RunOne(TimeSpan wait)
		{
			Thread = Thread.CurrentThread;
			SetSynchronizationContext(this);
			Action action;
			lock (queue)
			{
				if (queue.Count == 0)
					Monitor.Wait(queue, wait);
				if (queue.Count == 0)
					return false;
				action = queue.Dequeue();
			}
			action();
			return true;
		}
	}
}
