/*
 * Decodes one 16-bit activity-change word into slot, crew, card and activity fields plus a time
 * anchored to a parent date, and renders the result as text. The constructor fixes ParentDate and
 * whether the record comes from a driver card. LoadFromStream must run after the constructor,
 * because it derives Cas from ParentDate. The string properties map the decoded enums to localized
 * texts, and ToString picks one of two layouts by the driver-card flag. CompareTo orders records
 * by Cas and then SubOrder; neither SubOrder nor the Order flags are set in this class.
 */
using System;
using System.IO;

namespace lornerex.Welmerio.Digitach
{
  public class ValbevoActivityChangeInfo : ValbevoRecordArrayItem, IComparable
  {
    /// <summary>
    /// Raw word as read, high byte first; the s, c, p, aa and t properties re-extract its bit
    /// fields for display.
    /// </summary>
    public ushort NativeValue = 0;
    private const ushort SlotMask = 0x8000;
    private const ushort OsadkaMask = 0x4000;
    private const ushort KartaMask = 0x2000;
    private const ushort CinnostMask = 0x1800;
    private const ushort CasMask = 0x07FF;
    /// <summary>
    /// s, c and p take the single bits 15, 14 and 13, aa the two bits 12–11 (0 to 3), and t the low
    /// 11 bits (0 to 2047); they mirror slotBit, crewBit, cardBit, activity and minutes in
    /// LoadFromStream.
    /// </summary>
    public int s
    {
      get
      {
        return (NativeValue & 0x8000) >> 15;
      }
    }
    public int c
    {
      get
      {
        return (NativeValue & 0x4000) >> 14;
      }
    }
    public int p
    {
      get
      {
        return (NativeValue & 0x2000) >> 13;
      }
    }
    public int aa
    {
      get
      {
        return (NativeValue & 0x1800) >> 11;
      }
    }
    public int t
    {
      get
      {
        return (NativeValue & 0x07FF);
      }
    }
    /// <summary>
    /// Returns the driver-card flag fixed by the constructor; ToString uses it to choose between
    /// its two layouts.
    /// </summary>
    public bool KartaRidice
    {
      get
      {
        return KartaRidici;
      }
    }
    public string SlotStr
    {
      get
      {
        switch (Slot)
        {
          case ValbevoActivityChangeInfoSlot.dtasSlotRidic:
            return dtDigitachClassesLNG.dtasSlotRidic;
          case ValbevoActivityChangeInfoSlot.dtasSlotDruhyRidic:
            return dtDigitachClassesLNG.dtasSlotDruhyRidic;
          default:
            return _.NeznamySlot;
        }
      }
    }
    public string CinnostStr
    {
      get
      {
        // When StavKarty is Neznamy (card bit set, crew bit clear), the activity bits are not
        // reported and a fixed text replaces them.
        if (StavKarty == ValbevoActivityChangeInfoStav.dtasNeznamy)
          return _.CinnostNenactena;
        switch (Cinnost)
        {
          case ValbevoActivityChangeInfoCinnost.dtacPrace:
            return dtDigitachClassesLNG.dtacPrace;
          case ValbevoActivityChangeInfoCinnost.dtacPrestavka:
            return dtDigitachClassesLNG.dtacPrestavka;
          case ValbevoActivityChangeInfoCinnost.dtacRizeni:
            return dtDigitachClassesLNG.dtacRizeni;
          case ValbevoActivityChangeInfoCinnost.dtacPohotovost:
            return dtDigitachClassesLNG.dtacPohotovost;
          default:
            return _.NeznamaCinnost;
        }
      }
    }
    public string StavKartyStr
    {
      get
      {
        switch (StavKarty)
        {
          case ValbevoActivityChangeInfoStav.dtasSamotnyRidic:
            return dtDigitachClassesLNG.dtasSamotnyRidic;
          case ValbevoActivityChangeInfoStav.dtasOsadka:
            return dtDigitachClassesLNG.dtasOsadka;
          case ValbevoActivityChangeInfoStav.dtasNeznamy:
            return dtDigitachClassesLNG.dtasNeznamy;
          case ValbevoActivityChangeInfoStav.dtasManualne:
            return dtDigitachClassesLNG.dtasManualne;
          default:
            return _.NeznamyStavKarty;
        }
      }
    }
    public string KartaVlozenaStr
    {
      get
      {
        // KartaVlozena is true when bit 13 of the word is clear.
        if (KartaVlozena)
          return dtDigitachClassesLNG.dtasKartaVlozena;
        else
          return dtDigitachClassesLNG.dtasKartaNevlozena;
      }
    }
    /// <summary>
    /// Driver-card layout: the binary word and formatted time, then slot, activity, card state and
    /// insertion text as separate segments, the padded ones filled with dots to 16 or 18
    /// characters, and finally the bit summary with SubOrder shown as o.
    /// </summary>
    private string ToRidecKartaString()
    {
      System.Text.StringBuilder result = new System.Text.StringBuilder();
      result.Append(dtDigitachUtils.dtWordToBin(NativeValue) + _.Space + Cas.ToString(_.FormaceDatumuSCasem) + _.x0D);
      result.Append(SlotStr.PadRight(16, '.'));
      result.Append(_.x0D);
      result.Append(CinnostStr);
      result.Append(_.x0D);
      result.Append(StavKartyStr.PadRight(16, '.'));
      result.Append(_.x0D);
      result.Append(KartaVlozenaStr.PadRight(18, '.'));
      result.Append(_.x0D);
      result.AppendFormat("s{0}c{1}p{2}aa{3}o:{4}", s, c, p, aa, SubOrder);
      return result.ToString();
    }
    public override string ToString()
    {
      if (KartaRidice)
        return ToRidecKartaString();
      // Non-driver-card layout: each matching test appends its text, so one activity text and one
      // slot text always appear, and Stav and StavKarty each add at most one.
      string result = dtDigitachUtils.dtWordToBin(NativeValue) + _.Space + Cas.ToString();
      if (Cinnost == ValbevoActivityChangeInfoCinnost.dtacPrestavka)
        result = result + _.Space + dtDigitachClassesLNG.dtacPrestavka + _.Space;
      if (Cinnost == ValbevoActivityChangeInfoCinnost.dtacPohotovost)
        result = result + _.Space + dtDigitachClassesLNG.dtacPohotovost + _.Space;
      if (Cinnost == ValbevoActivityChangeInfoCinnost.dtacPrace)
        result = result + _.Space + dtDigitachClassesLNG.dtacPrace + _.Space;
      if (Cinnost == ValbevoActivityChangeInfoCinnost.dtacRizeni)
        result = result + _.Space + dtDigitachClassesLNG.dtacRizeni + _.Space;
      // Any slot other than SlotRidic prints the second-driver text.
      if (Slot == ValbevoActivityChangeInfoSlot.dtasSlotRidic)
        result = result + _.Space + dtDigitachClassesLNG.dtasSlotRidic + _.x0A;
      else
        result = result + _.Space + dtDigitachClassesLNG.dtasSlotDruhyRidic + _.x0A;
      // LoadFromStream sets Stav only to SamotnyRidic or Osadka, so the Neznamy and Manualne
      // branches match only when Stav is assigned elsewhere.
      if (Stav == ValbevoActivityChangeInfoStav.dtasSamotnyRidic)
        result = result + dtDigitachClassesLNG.dtasSamotnyRidic + _.x0D;
      if (Stav == ValbevoActivityChangeInfoStav.dtasOsadka)
        result = result + dtDigitachClassesLNG.dtasOsadka + _.x0D;
      if (Stav == ValbevoActivityChangeInfoStav.dtasNeznamy)
        result = result + dtDigitachClassesLNG.dtasNeznamy + _.x0D;
      if (Stav == ValbevoActivityChangeInfoStav.dtasManualne)
        result = result + dtDigitachClassesLNG.dtasManualne + _.x0D;
      if (StavKarty == ValbevoActivityChangeInfoStav.dtasSamotnyRidic)
        result = result + dtDigitachClassesLNG.dtasSamotnyRidic + _.x09;
      if (StavKarty == ValbevoActivityChangeInfoStav.dtasOsadka)
        result = result + dtDigitachClassesLNG.dtasOsadka + _.x09;
      if (StavKarty == ValbevoActivityChangeInfoStav.dtasNeznamy)
        result = result + dtDigitachClassesLNG.dtasNeznamy + _.x09;
      if (StavKarty == ValbevoActivityChangeInfoStav.dtasManualne)
        result = result + dtDigitachClassesLNG.dtasManualne + _.x09;
      if (KartaVlozena)
        result = result + dtDigitachClassesLNG.dtasKartaVlozena + _.x0A;
      else
        result = result + dtDigitachClassesLNG.dtasKartaNevlozena + _.x0A;
      result = result + _.x0D + SubOrder.ToString() + _.x0B;
      // Only ValbevoActivityChangeInfos.Add sets these flags, so they stay false for records added any
      // other way.
      if (OrderError)
        result += _.ChronologickaChybaPozadi;
      if (OrderMidnightError)
        result += _.ChybaPritomnostiPracePoZaveru;
      return result + string.Format("s{0}c{1}p{2}aa{3}t{4}", s, c, p, aa, t);
    }
    /// <summary>
    /// Reads two bytes, high byte first, and decodes them. For example, bytes 0x4B 0x2C give
    /// NativeValue 0x4B2C, which yields slot bit 0 (driver slot), crew bit 1 (Osadka), card bit 0
    /// (inserted, so StavKarty is Osadka), activity 1 (Pohotovost) and minutes 0x32C = 812. Cas is
    /// then ParentDate plus 13:32.
    /// </summary>
    public override void LoadFromStream(Stream stream, int size = 0)
    {
      byte b1;
      dtDigitachUtils.dtReadByte(stream, out b1);
      byte b2;
      dtDigitachUtils.dtReadByte(stream, out b2);
      NativeValue = (ushort)(b1 * 256 + b2);
      bool slotBit = (b1 & 0x80) > 0;
      bool crewBit = (b1 & 0x40) > 0;
      bool cardBit = (b1 & 0x20) > 0;
      // Bits 4–3 of the high byte are bits 12–11 of the word, so activity runs from 0 to 3 and the
      // switch below covers every value.
      byte activity = (byte)((b1 & 0x18) >> 3);
      ushort minutes = (ushort)(NativeValue & 0x07FF);
      if (!slotBit)
        Slot = ValbevoActivityChangeInfoSlot.dtasSlotRidic;
      else
        Slot = ValbevoActivityChangeInfoSlot.dtasSlotDruhyRidic;
      if (!crewBit)
        Stav = ValbevoActivityChangeInfoStav.dtasSamotnyRidic;
      else
        Stav = ValbevoActivityChangeInfoStav.dtasOsadka;
      // While the card bit is clear, StavKarty copies the crew state; with the card bit set it
      // becomes Neznamy for a single driver and Manualne for a crew.
      if (!cardBit)
      {
        if (!crewBit)
          StavKarty = ValbevoActivityChangeInfoStav.dtasSamotnyRidic;
        else
          StavKarty = ValbevoActivityChangeInfoStav.dtasOsadka;
      }
      else if (!crewBit)
        StavKarty = ValbevoActivityChangeInfoStav.dtasNeznamy;
      else
        StavKarty = ValbevoActivityChangeInfoStav.dtasManualne;
      // A set card bit means no card is inserted.
      KartaVlozena = !cardBit;
      switch (activity)
      {
        case 0x00:
          Cinnost = ValbevoActivityChangeInfoCinnost.dtacPrestavka;
          break;
        case 0x01:
          Cinnost = ValbevoActivityChangeInfoCinnost.dtacPohotovost;
          break;
        case 0x02:
          Cinnost = ValbevoActivityChangeInfoCinnost.dtacPrace;
          break;
        case 0x03:
          Cinnost = ValbevoActivityChangeInfoCinnost.dtacRizeni;
          break;
      }
      // Minutes can reach 2047, so Cas may fall into the following day.
      Cas = ParentDate.AddMinutes(Convert.ToDouble(minutes));
    }
    public DateTime ParentDate = System.DateTime.MinValue;
    /// <summary>
    /// parentdate passes through bbDateTime.StartOfTheDay before it is stored, and LoadFromStream
    /// adds the decoded minutes to that value.
    /// </summary>
    public ValbevoActivityChangeInfo(DateTime parentdate, bool kartaRidice) : base()
    {
      ParentDate = bbDateTime.StartOfTheDay(parentdate);
      KartaRidici = kartaRidice;
    }

    private readonly bool KartaRidici = false;

    /// <summary>
    /// Tie-breaker in CompareTo when two records share Cas; nothing in this class assigns it.
    /// </summary>
    public long SubOrder = 0;
    /// <summary>
    /// OrderMidnightError is only ever set together with OrderError; both are printed only in the
    /// non-driver-card layout.
    /// </summary>
    public bool OrderError = false;
    public bool OrderMidnightError = false;

    public ValbevoActivityChangeInfoSlot Slot = ValbevoActivityChangeInfoSlot.dtasSlotRidic;
    public ValbevoActivityChangeInfoStav Stav = ValbevoActivityChangeInfoStav.dtasSamotnyRidic;
    public ValbevoActivityChangeInfoStav StavKarty = ValbevoActivityChangeInfoStav.dtasSamotnyRidic;
    public bool KartaVlozena = false;
    public ValbevoActivityChangeInfoCinnost Cinnost = ValbevoActivityChangeInfoCinnost.dtacPrestavka;
    public DateTime Cas = new DateTime();

    public string CinnostrKOD
    {
      get
      {
        // Pohotovost, Prace and Rizeni give _.Jednicka, _.Dvojka and _.Trojka; Prestavka and any
        // other value give _.Nula.
        if (Cinnost == ValbevoActivityChangeInfoCinnost.dtacPohotovost)
          return _.Jednicka;
        if (Cinnost == ValbevoActivityChangeInfoCinnost.dtacPrace)
          return _.Dvojka;
        if (Cinnost == ValbevoActivityChangeInfoCinnost.dtacRizeni)
          return _.Trojka;
        else
          return _.Nula;
      }
    }

    public string SlotKOD
    {
      get
      {
        // Only SlotRidic gives _._J; every other slot gives _._N.
        if (Slot == ValbevoActivityChangeInfoSlot.dtasSlotRidic)
          return _._J;
        else
          return _._N;
      }
    }
    public bool Manualne
    {
      get
      {
        // Stays false after LoadFromStream, which puts the manual state into StavKarty instead;
        // ManualneKarta tests that.
        return Stav == ValbevoActivityChangeInfoStav.dtasManualne;
      }
    }
    public bool ManualneKarta
    {
      get
      {
        return StavKarty == ValbevoActivityChangeInfoStav.dtasManualne;
      }
    }
    public bool Osadka
    {
      get
      {
        return Stav == ValbevoActivityChangeInfoStav.dtasOsadka;
      }
    }
    public bool OsadkaKarta
    {
      get
      {
        return StavKarty == ValbevoActivityChangeInfoStav.dtasOsadka;
      }
    }
    public bool NeznamyKarta
    {
      get
      {
        return StavKarty == ValbevoActivityChangeInfoStav.dtasNeznamy;
      }
    }
    /// <summary>
    /// Sorts by Cas, then by SubOrder. obj must be a ValbevoActivityChangeInfo: anything else, or null,
    /// turns the cast into null and the access throws.
    /// </summary>
    public int CompareTo(object obj)
    {
      int result = Cas.CompareTo((obj as ValbevoActivityChangeInfo).Cas);
      if (result != 0)
        return result;
      return SubOrder.CompareTo((obj as ValbevoActivityChangeInfo).SubOrder);
    }
  }
}
