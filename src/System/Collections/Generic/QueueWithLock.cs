/*
 * Wraps Queue<T> so that each member runs under a lock on the wrapper. Dequeue and Peek on an
 * empty queue throw just as Queue<T> does, and a Count read in a separate call may already be
 * outdated by the time the next call runs.
 */
using System.Collections.Generic;

namespace System.Collections.Generic
{
	/// <summary>
	/// 线程安全的队列
	/// </summary>
	public class QueueWithLock<T>
	{
		private Queue<T> queue;
		public QueueWithLock ()
		{
			this.queue = new Queue<T> ();
		}

		public QueueWithLock (int size)
		{
			this.queue = new Queue<T> (size);
		}

		public  int Count {
			get {
				lock (this) {
					return this.queue.Count;
				}
			}

		}

		public void Enqueue (T value)
		{
			lock (this) {
				this.queue.Enqueue (value);
			}
		}

		public T Dequeue ()
		{
			lock (this) {
				return this.queue.Dequeue ();
			}
		}

		public T Peek ()
		{
			lock (this) {
				return this.queue.Peek ();
			}
		}

		public void TrimExcess ()
		{
			lock (this) {
				this.queue.TrimExcess ();
			}
		}

		public void Clear ()
		{
			lock (this) {
				this.queue.Clear ();
			}
		}
	}
}
