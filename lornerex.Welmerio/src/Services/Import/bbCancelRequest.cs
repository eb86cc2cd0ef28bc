/*
 * Holds a cancellation flag that one thread can set with Cancel and another can poll or clear with
 * Reset. Every read and write of the flag goes through the same lock.
 */
using System;

namespace lornerex.Welmerio.Services.Import
{
	public class bbCancelRequest
	{
		private readonly object LockObj = new object();
		private bool _isCanceled;

		public bool IsCanceled
		{
			get
			{
				lock (LockObj)
				{
					return _isCanceled;
				}
			}
			set
			{
				lock (LockObj)
				{
					_isCanceled = value;
				}
			}
		}

		public void Cancel()
		{
			lock (LockObj)
			{
				_isCanceled = true;
			}
		}

		public void Reset()
		{
			lock (LockObj)
			{
				_isCanceled = false;
			}
		}

		/// <summary>
		/// Throws an exception if cancellation was requested.
		/// </summary>
		public void ThrowIfCancellationRequested()
		{
			// Reads through the locked property, so a Cancel made on another thread is seen here.
			if (IsCanceled)
			{
				throw new OperationCanceledException(a.cz.닌느());
			}
		}
	}
}
