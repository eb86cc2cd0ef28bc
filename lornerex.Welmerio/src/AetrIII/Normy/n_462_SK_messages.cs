/*
 * Declares the n_462SK message kinds, each a fixed case that carries no measured data and is
 * marked with Core.AetrManualMessage. An abstract base ties every kind to the n_462SK norm through
 * Zakon and ZakonKod. Each concrete class fixes Text to its matching n_462SK_LNG entry and returns
 * constant values: Zavaznost Zavazne, type UserError, and a Clanek, Odstavec and Pismeno citation.
 * All eleven kinds share the same Clanek and Odstavec strings; apart from their text, they differ
 * only in Pismeno. Because every member is constant, an instance from the parameterless
 * constructor is complete as soon as it is created.
 */
using System;

namespace lornerex.Welmerio.AetrIII.Normy
{
	/// <summary>
	/// Base for every n_462SK message, fixing which norm a message belongs to; subclasses add text,
	/// severity, type and citation.
	/// </summary>
	public abstract class n_462SK_message : Core.AetrMessage
	{
		public override string Zakon
		{
			get
			{
				// Converts the bbL norma entry to a string on each read, so Zakon shows the same
				// text as n_462SK.Description.
				return n_462SK_LNG.norma;
			}
		}

		public override string ZakonKod
		{
			get
			{
				// Same a.cz call as n_462SK.Name, which keeps each message's ZakonKod equal to the
				// norm's Name.
				return a.cz.늂늰();
			}
		}
	}

	/// <summary>
	/// Takes no constructor arguments and declares no fields, so CAS_OD, CAS_DO and DetailMessages
	/// stay as the base class sets them. This differs from the n_462 messages, which take a time
	/// span.
	/// </summary>
	[Core.AetrManualMessage]
	public class n_462SK_msg_NeinstalovanyNeaktivovanyTachograf : n_462SK_message
	{
		public n_462SK_msg_NeinstalovanyNeaktivovanyTachograf()
		{
		}

		/// <summary>
		/// Text takes no parameters, so the LNG entry is shown as converted, without going through
		/// PrepareParams.
		/// </summary>
		public override string Text => n_462SK_LNG.n_462SK_msg_NeinstalovanyNeaktivovanyTachograf;


		/// <summary>
		/// Severity is fixed at Zavazne for this and every other kind here; no input can raise or
		/// lower it.
		/// </summary>
		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.Zavazne;

		public override Core.AetrMessage.AetrMessageType Type
		{
			get
			{
				// Every kind here returns UserError, whereas the n_462 messages return Warning or
				// Error.
				return Core.AetrMessage.AetrMessageType.UserError;
			}
		}

		public override string Clanek
		{
			get
			{
				// The Clanek and Odstavec calls are identical across all eleven kinds, so only
				// Pismeno varies in the citation.
				return a.cz.닒님();
			}
		}

		public override string Odstavec
		{
			get
			{
				return a.cz.늩다();
			}
		}

		public override string Pismeno
		{
			get
			{
				// Pismeno a.cz.늌뉮() is shared by the first five kinds here, up to
				// n_462SK_msg_NeohlasenaZtrataKradez.
				return a.cz.늌뉮();
			}
		}

	}

	[Core.AetrManualMessage]
	public class n_462SK_msg_NespravneOpravenyTachograf : n_462SK_message
	{
		public n_462SK_msg_NespravneOpravenyTachograf()
		{
		}

		public override string Text => n_462SK_LNG.n_462SK_msg_NespravneOpravenyTachograf;

		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.Zavazne;

		public override Core.AetrMessage.AetrMessageType Type
		{
			get
			{
				return Core.AetrMessage.AetrMessageType.UserError;
			}
		}

		public override string Clanek
		{
			get
			{
				return a.cz.닒님();
			}
		}

		public override string Odstavec
		{
			get
			{
				return a.cz.늩다();
			}
		}

		public override string Pismeno
		{
			get
			{
				return a.cz.늌뉮();
			}
		}

	}

	[Core.AetrManualMessage]
	public class n_462SK_msg_PouzitiPoskozenychZaznamovychListu : n_462SK_message
	{
		public n_462SK_msg_PouzitiPoskozenychZaznamovychListu()
		{
		}

		public override string Text => n_462SK_LNG.n_462SK_msg_PouzitiPoskozenychZaznamovychListu;

		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.Zavazne;

		public override Core.AetrMessage.AetrMessageType Type
		{
			get
			{
				return Core.AetrMessage.AetrMessageType.UserError;
			}
		}

		public override string Clanek
		{
			get
			{
				return a.cz.닒님();
			}
		}

		public override string Odstavec
		{
			get
			{
				return a.cz.늩다();
			}
		}

		public override string Pismeno
		{
			get
			{
				return a.cz.늌뉮();
			}
		}

	}

	/// <summary>
	/// Apart from Text, this kind is identical to the four before it, down to the Pismeno.
	/// </summary>
	[Core.AetrManualMessage]
	public class n_462SK_msg_PatnactDniBezKarty : n_462SK_message
	{
		public n_462SK_msg_PatnactDniBezKarty()
		{
		}

		public override string Text => n_462SK_LNG.n_462SK_msg_PatnactDniBezKarty;

		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.Zavazne;

		public override Core.AetrMessage.AetrMessageType Type
		{
			get
			{
				return Core.AetrMessage.AetrMessageType.UserError;
			}
		}

		public override string Clanek
		{
			get
			{
				return a.cz.닒님();
			}
		}

		public override string Odstavec
		{
			get
			{
				return a.cz.늩다();
			}
		}

		public override string Pismeno
		{
			get
			{
				return a.cz.늌뉮();
			}
		}

	}

	[Core.AetrManualMessage]
	public class n_462SK_msg_NeohlasenaZtrataKradez : n_462SK_message
	{
		public n_462SK_msg_NeohlasenaZtrataKradez()
		{
		}

		public override string Text => n_462SK_LNG.n_462SK_msg_NeohlasenaZtrataKradez;

		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.Zavazne;

		public override Core.AetrMessage.AetrMessageType Type
		{
			get
			{
				return Core.AetrMessage.AetrMessageType.UserError;
			}
		}

		public override string Clanek
		{
			get
			{
				return a.cz.닒님();
			}
		}

		public override string Odstavec
		{
			get
			{
				return a.cz.늩다();
			}
		}

		public override string Pismeno
		{
			get
			{
				return a.cz.늌뉮();
			}
		}

	}

	[Core.AetrManualMessage]
	public class n_462SK_msg_PouzitiZnecistenePoskozeneKarty : n_462SK_message
	{
		public n_462SK_msg_PouzitiZnecistenePoskozeneKarty()
		{
		}

		public override string Text => n_462SK_LNG.n_462SK_msg_PouzitiZnecistenePoskozeneKarty;


		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.Zavazne;

		public override Core.AetrMessage.AetrMessageType Type
		{
			get
			{
				return Core.AetrMessage.AetrMessageType.UserError;
			}
		}

		public override string Clanek
		{
			get
			{
				return a.cz.닒님();
			}
		}

		public override string Odstavec
		{
			get
			{
				return a.cz.늩다();
			}
		}

		public override string Pismeno
		{
			get
			{
				// a.cz.늑() is the Pismeno of this kind and of n_462SK_msg_NeopravnenePouzitiKarty.
				return a.cz.늑();
			}
		}

	}

	[Core.AetrManualMessage]
	public class n_462SK_msg_NeopravnenePouzitiKarty : n_462SK_message
	{
		public n_462SK_msg_NeopravnenePouzitiKarty()
		{
		}

		public override string Text => n_462SK_LNG.n_462SK_msg_NeopravnenePouzitiKarty;

		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.Zavazne;

		public override Core.AetrMessage.AetrMessageType Type
		{
			get
			{
				return Core.AetrMessage.AetrMessageType.UserError;
			}
		}

		public override string Clanek
		{
			get
			{
				return a.cz.닒님();
			}
		}

		public override string Odstavec
		{
			get
			{
				return a.cz.늩다();
			}
		}

		public override string Pismeno
		{
			get
			{
				return a.cz.늑();
			}
		}

	}

	[Core.AetrManualMessage]
	public class n_462SK_msg_NepredlozenaKartaRidiceDigi : n_462SK_message
	{
		public n_462SK_msg_NepredlozenaKartaRidiceDigi()
		{
		}

		public override string Text => n_462SK_LNG.n_462SK_msg_NepredlozenaKartaRidiceDigi;

		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.Zavazne;

		public override Core.AetrMessage.AetrMessageType Type
		{
			get
			{
				return Core.AetrMessage.AetrMessageType.UserError;
			}
		}

		public override string Clanek
		{
			get
			{
				return a.cz.닒님();
			}
		}

		public override string Odstavec
		{
			get
			{
				return a.cz.늩다();
			}
		}

		public override string Pismeno
		{
			get
			{
				// a.cz.늞() is shared with n_462SK_msg_NepredlozilPotrebnaPotvrzeni.
				return a.cz.늞();
			}
		}
	}

	[Core.AetrManualMessage]
	public class n_462SK_msg_NepredlozilPotrebnaPotvrzeni : n_462SK_message
	{
		public n_462SK_msg_NepredlozilPotrebnaPotvrzeni()
		{
		}

		public override string Text => n_462SK_LNG.n_462SK_msg_NepredlozilPotrebnaPotvrzeni;

		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.Zavazne;

		public override Core.AetrMessage.AetrMessageType Type
		{
			get
			{
				return Core.AetrMessage.AetrMessageType.UserError;
			}
		}

		public override string Clanek
		{
			get
			{
				return a.cz.닒님();
			}
		}

		public override string Odstavec
		{
			get
			{
				return a.cz.늩다();
			}
		}

		public override string Pismeno
		{
			get
			{
				return a.cz.늞();
			}
		}
	}

	/// <summary>
	/// Its Text comes from n_462SK_LNG.n_462SK_msg_ChybiPrestavkaVPraci and carries no shift
	/// length, unlike the n_462 break messages, which grade by minutes.
	/// </summary>
	[Core.AetrManualMessage]
	public class n_462SK_msg_ChybiPrestavkaVPraci : n_462SK_message
	{
		public n_462SK_msg_ChybiPrestavkaVPraci()
		{
		}

		public override string Text => n_462SK_LNG.n_462SK_msg_ChybiPrestavkaVPraci;

		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.Zavazne;

		public override Core.AetrMessage.AetrMessageType Type
		{
			get
			{
				return Core.AetrMessage.AetrMessageType.UserError;
			}
		}

		public override string Clanek
		{
			get
			{
				return a.cz.닒님();
			}
		}

		public override string Odstavec
		{
			get
			{
				return a.cz.늩다();
			}
		}

		public override string Pismeno
		{
			get
			{
				// This kind alone uses a.cz.늬() as its Pismeno.
				return a.cz.늬();
			}
		}

	}


	[Core.AetrManualMessage]
	public class n_462SK_msg_ZniceniNeboZatajeniUlozeniNeboZaznamuUdaju : n_462SK_message
	{
		public n_462SK_msg_ZniceniNeboZatajeniUlozeniNeboZaznamuUdaju()
		{
		}

		public override string Text => n_462SK_LNG.n_462SK_msg_ZniceniNeboZatajeniUlozeniNeboZaznamuUdaju;

		public override Core.AetrMessage.AetrMessageZavaznost Zavaznost => Core.AetrMessage.AetrMessageZavaznost.Zavazne;

		public override Core.AetrMessage.AetrMessageType Type
		{
			get
			{
				return Core.AetrMessage.AetrMessageType.UserError;
			}
		}

		public override string Clanek
		{
			get
			{
				return a.cz.닒님();
			}
		}

		public override string Odstavec
		{
			get
			{
				return a.cz.늩다();
			}
		}

		public override string Pismeno
		{
			get
			{
				// The only kind here whose Pismeno comes from a.cz.닒닃().
				return a.cz.닒닃();
			}
		}
	}
}
