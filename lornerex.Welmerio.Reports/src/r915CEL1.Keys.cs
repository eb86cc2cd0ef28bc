/*
 * Two nested static classes, Keys and blocks, give r915CEL1 its names as compile-time string
 * constants, each built with nameof so that its value is exactly the identifier's own spelling.
 */
namespace lornerex.Welmerio.Reports
{
	// The other half of r915CEL1: the item, property and block names it reads (hidden: own names).
	public partial class r915CEL1
	{
		/// <summary>
		/// Every value comes from nameof, so renaming a constant here also changes the string it
		/// holds. Anything that stores or expects the old spelling, such as an item or property
		/// name kept outside this code, would then no longer match.
		/// </summary>
		internal static class Keys
		{
			/// <summary>
			/// The constants are in ordinal alphabetical order, with uppercase before lowercase,
			/// which is why ActPreview comes before ActiveNorm; the order has no effect on any
			/// value.
			/// </summary>
			public const string ActPreview = nameof(ActPreview);
			public const string ActiveNorm = nameof(ActiveNorm);
			public const string Car1 = nameof(Car1);
			public const string Car2 = nameof(Car2);
			public const string Car3 = nameof(Car3);
			public const string Car4 = nameof(Car4);
			public const string Car5 = nameof(Car5);
			public const string Car6 = nameof(Car6);
			public const string CarText1 = nameof(CarText1);
			public const string CarText2 = nameof(CarText2);
			public const string CarText3 = nameof(CarText3);
			/// <summary>
			/// The numbered checks run from Check01 to Check42 with a two-digit, zero-padded
			/// suffix, so Check01 holds "Check01". A key built as "Check" plus the number 1 would
			/// give "Check1" and would not equal it.
			/// </summary>
			public const string Check01 = nameof(Check01);
			public const string Check02 = nameof(Check02);
			public const string Check03 = nameof(Check03);
			public const string Check04 = nameof(Check04);
			public const string Check05 = nameof(Check05);
			public const string Check06 = nameof(Check06);
			public const string Check07 = nameof(Check07);
			public const string Check08 = nameof(Check08);
			public const string Check09 = nameof(Check09);
			public const string Check10 = nameof(Check10);
			public const string Check11 = nameof(Check11);
			public const string Check12 = nameof(Check12);
			public const string Check13 = nameof(Check13);
			public const string Check14 = nameof(Check14);
			public const string Check15 = nameof(Check15);
			public const string Check16 = nameof(Check16);
			public const string Check17 = nameof(Check17);
			public const string Check18 = nameof(Check18);
			public const string Check19 = nameof(Check19);
			public const string Check20 = nameof(Check20);
			public const string Check21 = nameof(Check21);
			public const string Check22 = nameof(Check22);
			public const string Check23 = nameof(Check23);
			public const string Check24 = nameof(Check24);
			public const string Check25 = nameof(Check25);
			public const string Check26 = nameof(Check26);
			public const string Check27 = nameof(Check27);
			public const string Check28 = nameof(Check28);
			public const string Check29 = nameof(Check29);
			public const string Check30 = nameof(Check30);
			public const string Check31 = nameof(Check31);
			public const string Check32 = nameof(Check32);
			public const string Check33 = nameof(Check33);
			public const string Check34 = nameof(Check34);
			public const string Check35 = nameof(Check35);
			public const string Check36 = nameof(Check36);
			public const string Check37 = nameof(Check37);
			public const string Check38 = nameof(Check38);
			public const string Check39 = nameof(Check39);
			public const string Check40 = nameof(Check40);
			public const string Check41 = nameof(Check41);
			public const string Check42 = nameof(Check42);
			/// <summary>
			/// Checked is a separate key and not part of the numbered Check series, although it
			/// sorts directly after Check42.
			/// </summary>
			public const string Checked = nameof(Checked);
			public const string CoUsers = nameof(CoUsers);
			public const string CoUsersClear = nameof(CoUsersClear);
			public const string CoUsersText = nameof(CoUsersText);
			public const string Data1 = nameof(Data1);
			public const string Data2 = nameof(Data2);
			public const string Data3 = nameof(Data3);
			public const string Data4 = nameof(Data4);
			public const string Date = nameof(Date);
			public const string DateClear = nameof(DateClear);
			public const string Driver1 = nameof(Driver1);
			public const string Driver2 = nameof(Driver2);
			public const string Driver3 = nameof(Driver3);
			public const string Driver4 = nameof(Driver4);
			public const string Driving = nameof(Driving);
			public const string ErrSeparator = nameof(ErrSeparator);
			public const string Errors = nameof(Errors);
			public const string ErrorsAdd = nameof(ErrorsAdd);
			public const string EventCar = nameof(EventCar);
			public const string EventData = nameof(EventData);
			public const string EventDriver = nameof(EventDriver);
			public const string EventKontrola = nameof(EventKontrola);
			public const string EventPlace = nameof(EventPlace);
			public const string EventTrailer = nameof(EventTrailer);
			public const string Help1 = nameof(Help1);
			public const string Help2 = nameof(Help2);
			public const string Help3 = nameof(Help3);
			public const string HelpLock = nameof(HelpLock);
			public const string HelpText1 = nameof(HelpText1);
			public const string HelpText2 = nameof(HelpText2);
			public const string HelpText3 = nameof(HelpText3);
			public const string InitText3 = nameof(InitText3);
			public const string InitText4 = nameof(InitText4);
			public const string KontText = nameof(KontText);
			public const string KontText2 = nameof(KontText2);
			public const string Kontrola = nameof(Kontrola);
			public const string Mark = nameof(Mark);
			public const string NewLine = nameof(NewLine);
			public const string NoMark = nameof(NoMark);
			public const string NormErr1 = nameof(NormErr1);
			public const string NormErr2 = nameof(NormErr2);
			public const string NormErr3 = nameof(NormErr3);
			public const string NormErr4 = nameof(NormErr4);
			public const string NormErr5 = nameof(NormErr5);
			public const string Norms = nameof(Norms);
			public const string Note = nameof(Note);
			public const string Numeric = nameof(Numeric);
			public const string Option1 = nameof(Option1);
			public const string Option2 = nameof(Option2);
			public const string Ownership = nameof(Ownership);
			public const string Place = nameof(Place);
			public const string Remark = nameof(Remark);
			public const string ReportId = nameof(ReportId);
			public const string Scope = nameof(Scope);
			/// <summary>
			/// Trailer has no number and is a separate key from the numbered Trailer1 to Trailer6,
			/// just as Transport is.
			/// </summary>
			public const string Trailer = nameof(Trailer);
			public const string Trailer1 = nameof(Trailer1);
			public const string Trailer2 = nameof(Trailer2);
			public const string Trailer3 = nameof(Trailer3);
			public const string Trailer4 = nameof(Trailer4);
			public const string Trailer5 = nameof(Trailer5);
			public const string Trailer6 = nameof(Trailer6);
			public const string Transport = nameof(Transport);
			public const string UserName = nameof(UserName);
			public const string UserNote = nameof(UserNote);
			public const string UserNoteDelete = nameof(UserNoteDelete);
			public const string UserNoteEdit = nameof(UserNoteEdit);
			public const string VehicleDate = nameof(VehicleDate);
			public const string VehicleDateClear = nameof(VehicleDateClear);
		}

		/// <summary>
		/// Block names are kept apart from the item and property keys in Keys. The two constants
		/// here follow the same nameof rule, so their values are "Basic" and "BR".
		/// </summary>
		internal static class blocks
		{
			public const string Basic = nameof(Basic);
			public const string BR = nameof(BR);
		}
	}
}
