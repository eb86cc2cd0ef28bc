/*
 * Accumulates validation errors: OK starts true and turns false on the first AddError or on
 * merging a failed result, whose messages are appended. Reset restores the passing state with no
 * messages.
 */
using System;
using System.Collections.Generic;

namespace lornerex.App.Datamodel
{
	public class bbDMValidationResult
	{
		bool ok = true;
		List<String> messages = new List<string>();

		public bool OK => ok;
		public List<String> Messages => messages;

		public void Reset()
		{
			ok = true;
			messages.Clear();
		}

		public void AddError(String message)
		{
			ok = false;
			messages.Add(message);
		}

		public void Add(bbDMValidationResult other)
		{
			if (!other.ok)
			{
				ok = false;
				messages.AddRange(other.messages);
			}
		}
	}
}
