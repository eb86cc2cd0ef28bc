using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Linq.Expressions;

namespace lornerex.Libs.Utils
{
	/// <summary>
	/// History of saved states. BackupStateIndex points one past the current state, so right after
	/// SaveState it equals Count.
	/// </summary>
	public class bbBackupObject : List<object>
	{
		private int BackupStateIndex = 0;
		private int HistoryLength;

		public bbBackupObject(int HistoryLength)
			: base()
		{
			this.HistoryLength = HistoryLength;
		}

		public bool TopState
		{
			get { return BackupStateIndex >= Count; }
		}

		public void SaveState(object state)
		{
			// Saving after an undo discards every state above the current position, so redo
			// history is lost.
			while (Count > BackupStateIndex)
			{
				this.RemoveAt(Count - 1);
			}
			this.Add(state);
			// Oldest entries are dropped from the front, so at most HistoryLength states are kept.
			while (Count > this.HistoryLength)
			{
				this.RemoveAt(0);
			}
			BackupStateIndex = Count;
		}
		public object Undo()
		{
			if (BackupStateIndex > 0)
			{
				this.BackupStateIndex--;
				return this[BackupStateIndex];
			}
			return null;
		}
		/// <summary>
		/// When at the top of the history, stores the live state first so Redo can return to it,
		/// then steps back from the current position.
		/// </summary>
		public object Undo(object laststate)
		{
			if (TopState)
			{
				this.SaveState(laststate);
				this.BackupStateIndex = Count - 1;
			}
			return Undo();
		}
		public object Redo()
		{
			if (BackupStateIndex + 1 < this.Count)
			{
				this.BackupStateIndex++;
				return this[BackupStateIndex];
			}
			return null;
		}
	}
}
