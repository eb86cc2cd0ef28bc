/*
 * A message for VU download warnings, stamping both its times with the current UTC time.
 */
using System;
using lornerex.Classes;

namespace lornerex.Welmerio.Digitach {
	public class ValbevoDDP_Message : bbMessage {
		public ValbevoDDP_Message(enType type, string text) : base(type, DateTime.UtcNow, DateTime.UtcNow, text) { }
	}
}
