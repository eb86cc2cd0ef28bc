/*
 * Defines the messages raised when a recorded period breaks a driving-time or rest-time limit,
 * plus an attribute that supplies a name and a localized description. Each message class derives
 * from n_AETR_message and overrides its identity, category, message type, article references and a
 * localized Text. Text is built by AetrUtils.PrepareParams from a stored minute value. In most
 * classes Zavaznost has three levels, set by how far that value lies from a fixed limit. The
 * parameterized constructor stores the value, sets CAS_OD and CAS_DO and, in most classes, passes
 * the limit and the value to the inherited VypoctiProcenta. Some classes also override
 * PlanKorekceRizeni and PlanPozadavekPrestavky, so a caller can read how much driving to cut or
 * how much break to add; the rest use the base values.
 */
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using System;

namespace lornerex.Welmerio.AetrIII.Normy
{
 /// <summary>
 /// Attribute subclass whose two overridden properties hold no state: Description comes from the
 /// localized resource n_AETR_LNG and Name from a call on a.cz.
 /// </summary>
 public class n_AETR_nepravidelna : AetrNormaAttribute
 {

  public override string Name
  {
   get
   {
    return a.cz.늂뉴();
   }
  }

  public override string Description
  {
   get
   {
    return n_AETR_LNG.norma_nepravidelna;
   }
  }
 }

 /// <summary>
 /// Common base of every message class below; it fixes Zakon to the localized norma text, so each
 /// subclass states only its own article, paragraph and thresholds.
 /// </summary>
 public abstract class n_AETR_message : AetrMessage
 {
  public override string Zakon
  {
   get
   {
    return n_AETR_LNG.norma;
   }
  }

  public override string ZakonKod { get { return a.cz.늪늃(); } }
 }

 /// <summary>
 /// Break-rule message measured against a limit of 270 minutes (4:30), which every threshold in
 /// this class is built on.
 /// </summary>
 public class n_AETR_msg_NedodrzeniPrestavkyVRizeni : n_AETR_message
 {
  public override string ID
  {
   get
   {
    return a.cz.뉮늌();
   }
  }

  public override AetrMessageClass ErrorClass
  {
   get
   {
    return AetrMessageClass.BezpecnostniPrestavky;
   }
  }

  /// <summary>
  /// Minutes of driving in the reported stretch; the planning and severity properties compare it
  /// with 270.
  /// </summary>
  private double mMinutRizeni;


  public double MinutRizeni
  {
   get { return mMinutRizeni; }
   set { mMinutRizeni = value; }
  }

  /// <summary>
  /// Minutes of break taken within the stretch; only the exact values 0 and 15 change
  /// PlanPozadavekPrestavky.
  /// </summary>
  private double mPrestavka;

  public double Prestavka
  {
   get { return mPrestavka; }
   set { mPrestavka = value; }
  }


  /// <summary>
  /// Leaves both minute fields at 0, so PlanPozadavekPrestavky then returns 45 and Zavaznost
  /// returns Mirne until the properties are set.
  /// </summary>
  public n_AETR_msg_NedodrzeniPrestavkyVRizeni() { }

  public n_AETR_msg_NedodrzeniPrestavkyVRizeni(DateTime CAS_OD, DateTime CAS_DO, double MinutRizeni, double Prestavka)
   : this()
  {
   this.CAS_OD = CAS_OD;
   this.CAS_DO = CAS_DO;
   this.MinutRizeni = MinutRizeni;
   this.Prestavka = Prestavka;
   // Passes the limit first and the measured minutes second to the inherited VypoctiProcenta; it
   // receives the argument, the same value just stored in the property.
   VypoctiProcenta(270, MinutRizeni);
  }

  public override double PlanKorekceRizeni
  {
   get
   {
    // Only an overrun gives a correction: 300 minutes of driving yields 270 - 300 = -30, a
    // negative amount of driving to remove; at or under 270 the base value is returned.
    if (this.mMinutRizeni > 270)
    {
     return 270 - mMinutRizeni;
    }
    return base.PlanKorekceRizeni;
   }
  }

  public override double PlanPozadavekPrestavky
  {
   get
   {
    // Exact double comparisons: with no break the full 45 is requested, after a 15-minute part the
    // remaining 30; any other value, such as 20, falls through to the base property.
    if (mPrestavka == 0)
    {
     return 45;
    }
    if (mPrestavka == 15)
    {
     return 30;
    }
    return base.PlanPozadavekPrestavky;
   }
  }
  public override string Text
  {
   get
   {
    // MinToHHMMStr formats the driving minutes before PrepareParams inserts them into the
    // localized template.
    return AetrUtils.PrepareParams(n_AETR_LNG.n_AETR_msg_NedodrzeniPrestavkyVRizeni, AetrUtils.MinToHHMMStr(MinutRizeni));
   }
  }


  public override AetrMessageZavaznost Zavaznost
  {
   get
   {
    // The bands are half-open: 290 minutes is below 300 and gives Mirne, 330 is below 360 and
    // gives Zavazne, and 360 or more gives VelmiZavazne.
    if (MinutRizeni < 270 + 30)
    {
     return AetrMessageZavaznost.Mirne;
    }
    if (MinutRizeni < 270 + 90)
    {
     return AetrMessageZavaznost.Zavazne;
    }
    return AetrMessageZavaznost.VelmiZavazne;
   }
  }

  public override AetrMessageType Type
  {
   get
   {
    return AetrMessageType.Error;
   }
  }

  public override string Clanek
  {
   get
   {
    return a.cz.닒늙();
   }
  }

  public override string Odstavec
  {
   get
   {
    return a.cz.늍();
   }
  }
 }


 /// <summary>
 /// Same structure as the class above but built on a 180-minute limit, with an added Pismeno
 /// reference.
 /// </summary>
 public class n_AETR_msg_NedodrzeniPrestavkyVRizeniNepravidelna : n_AETR_message
 {

  public override AetrMessageClass ErrorClass
  {
   get
   {
    return AetrMessageClass.BezpecnostniPrestavky;
   }
  }

  private double mMinutRizeni;


  public double MinutRizeni
  {
   get { return mMinutRizeni; }
   set { mMinutRizeni = value; }
  }

  private double mPrestavka;

  public double Prestavka
  {
   get { return mPrestavka; }
   set { mPrestavka = value; }
  }


  public n_AETR_msg_NedodrzeniPrestavkyVRizeniNepravidelna() { }

  public n_AETR_msg_NedodrzeniPrestavkyVRizeniNepravidelna(DateTime CAS_OD, DateTime CAS_DO, double MinutRizeni, double Prestavka)
   : this()
  {
   this.CAS_OD = CAS_OD;
   this.CAS_DO = CAS_DO;
   this.MinutRizeni = MinutRizeni;
   this.Prestavka = Prestavka;
   // Uses the 180-minute limit that PlanKorekceRizeni and Zavaznost below also rely on.
   VypoctiProcenta(180, MinutRizeni);
  }

  public override double PlanKorekceRizeni
  {
   get
   {
    // For example, 200 minutes of driving yields 180 - 200 = -20; at or under 180 the base value
    // applies.
    if (this.mMinutRizeni > 180)
    {
     return 180 - mMinutRizeni;
    }
    return base.PlanKorekceRizeni;
   }
  }

  public override double PlanPozadavekPrestavky
  {
   get
   {
    if (mPrestavka == 0)
    {
     return 45;
    }
    if (mPrestavka == 15)
    {
     return 30;
    }
    return base.PlanPozadavekPrestavky;
   }
  }

  public override string Text
  {
   get
   {
    return AetrUtils.PrepareParams(n_AETR_LNG.n_AETR_msg_NedodrzeniPrestavkyVRizeniNepravidelna, AetrUtils.MinToHHMMStr(MinutRizeni));
   }
  }


  public override AetrMessageZavaznost Zavaznost
  {
   get
   {
    // 200 minutes is below 210 and gives Mirne, 240 is below 270 and gives Zavazne, and 270 or
    // more gives VelmiZavazne.
    if (MinutRizeni < 180 + 30)
    {
     return AetrMessageZavaznost.Mirne;
    }
    if (MinutRizeni < 180 + 90)
    {
     return AetrMessageZavaznost.Zavazne;
    }
    return AetrMessageZavaznost.VelmiZavazne;
   }
  }

  public override AetrMessageType Type
  {
   get
   {
    return AetrMessageType.Error;
   }
  }

  public override string Clanek
  {
   get
   {
    return a.cz.닒닁();
   }
  }

  public override string Odstavec
  {
   get
   {
    return a.cz.닒늓();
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

 /// <summary>
 /// Daily driving message built on a 600-minute (10-hour) limit.
 /// </summary>
 public class n_AETR_msg_DobaRizeniDelsiJak10Hodin : n_AETR_message
 {
  public override string ID
  {
   get
   {
    return a.cz.뉮늜();
   }
  }

  public override AetrMessageClass ErrorClass
  {
   get
   {
    return AetrMessageClass.DobaRizeniDenni;
   }
  }

  private double mMinutRizeni;

  public double MinutRizeni
  {
   get { return mMinutRizeni; }
   set { mMinutRizeni = value; }
  }

  public n_AETR_msg_DobaRizeniDelsiJak10Hodin() { }

  public n_AETR_msg_DobaRizeniDelsiJak10Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutRizeni)
   : this()
  {
   this.CAS_OD = CAS_OD;
   this.CAS_DO = CAS_DO;
   this.MinutRizeni = MinutRizeni;
   VypoctiProcenta(600, MinutRizeni);
  }

  public override double PlanKorekceRizeni
  {
   get
   {
    // There is no guard here, unlike the break messages: 650 minutes gives -50, and a value under
    // 600 gives a positive result.
    return 600 - mMinutRizeni;
   }
  }

  public override string Text
  {
   get
   {
    return AetrUtils.PrepareParams(n_AETR_LNG.n_AETR_msg_DobaRizeniDelsiJak10Hodin, AetrUtils.MinToHHMMStr(MinutRizeni));
   }
  }


  public override AetrMessageZavaznost Zavaznost
  {
   get
   {
    // 630 minutes gives Mirne, 700 is below 720 and gives Zavazne, and 720 or more gives
    // VelmiZavazne.
    if (MinutRizeni < 600 + 60)
    {
     return AetrMessageZavaznost.Mirne;
    }
    if (MinutRizeni < 600 + 120)
    {
     return AetrMessageZavaznost.Zavazne;
    }
    return AetrMessageZavaznost.VelmiZavazne;
   }
  }

  public override AetrMessageType Type
  {
   get
   {
    return AetrMessageType.Error;
   }
  }

  public override string Clanek
  {
   get
   {
    return a.cz.닒늓();
   }
  }

  public override string Odstavec
  {
   get
   {
    return a.cz.늩다();
   }
  }
 }

 /// <summary>
 /// Counterpart of the 600-minute message with a 540-minute limit and Type Warning; ErrorClass and
 /// the planning properties keep their base values.
 /// </summary>
 public class n_AETR_msg_DobaRizeniProdlouzenaNad9Hodin : n_AETR_message
 {
  public override string ID
  {
   get
   {
    return a.cz.뉮늟();
   }
  }

  private double mMinutRizeni;

  public double MinutRizeni
  {
   get { return mMinutRizeni; }
   set { mMinutRizeni = value; }
  }

  public n_AETR_msg_DobaRizeniProdlouzenaNad9Hodin() { }

  public n_AETR_msg_DobaRizeniProdlouzenaNad9Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutRizeni)
   : this()
  {
   this.CAS_OD = CAS_OD;
   this.CAS_DO = CAS_DO;
   this.MinutRizeni = MinutRizeni;
   VypoctiProcenta(540, MinutRizeni);
  }

  public override string Text
  {
   get
   {
    return AetrUtils.PrepareParams(n_AETR_LNG.n_AETR_msg_DobaRizeniProdlouzenaNad9Hodin, AetrUtils.MinToHHMMStr(MinutRizeni));
   }
  }


  public override AetrMessageZavaznost Zavaznost
  {
   get
   {
    // 580 minutes gives Mirne, 620 gives Zavazne, and 660 or more gives VelmiZavazne.
    if (MinutRizeni < 540 + 60)
    {
     return AetrMessageZavaznost.Mirne;
    }
    if (MinutRizeni < 540 + 120)
    {
     return AetrMessageZavaznost.Zavazne;
    }
    return AetrMessageZavaznost.VelmiZavazne;
   }
  }

  public override AetrMessageType Type
  {
   get
   {
    return AetrMessageType.Warning;
   }
  }

  public override string Clanek
  {
   get
   {
    return a.cz.닒늓();
   }
  }

  public override string Odstavec
  {
   get
   {
    return a.cz.늩다();
   }
  }
 }

 /// <summary>
 /// Daily rest message: here the measured value is rest taken, so a shortfall below 540 minutes is
 /// what counts.
 /// </summary>
 public class n_AETR_msg_DobaOdpocinkuPod9Hodin : n_AETR_message
 {
  public override string ID
  {
   get
   {
    return a.cz.뉮뉽();
   }
  }

  public override AetrMessageClass ErrorClass
  {
   get
   {
    return AetrMessageClass.DobaOdpocinkuDenni;
   }
  }

  private double mMinutOdpocinku;

  public double MinutOdpocinku
  {
   get { return mMinutOdpocinku; }
   set { mMinutOdpocinku = value; }
  }

  public n_AETR_msg_DobaOdpocinkuPod9Hodin() { }

  public n_AETR_msg_DobaOdpocinkuPod9Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutOdpocinku)
   : this()
  {
   this.CAS_OD = CAS_OD;
   this.CAS_DO = CAS_DO;
   this.MinutOdpocinku = MinutOdpocinku;
   VypoctiProcenta(540, MinutOdpocinku);
  }

  public override string Text
  {
   get
   {
    return AetrUtils.PrepareParams(n_AETR_LNG.n_AETR_msg_DobaDobaOdpocinkuMene9Hodin, AetrUtils.MinToHHMMStr(MinutOdpocinku));
   }
  }

  /// <summary>
  /// Requests the full 540 minutes regardless of how much rest was already taken.
  /// </summary>
  public override double PlanPozadavekPrestavky
  {
   get
   {
    return 540;
   }
  }


  public override AetrMessageZavaznost Zavaznost
  {
   get
   {
    // Severity rises as rest falls, and the tests are strict: 500 is above 480 and gives Mirne,
    // 450 is above 420 and gives Zavazne, and exactly 420 or less gives VelmiZavazne.
    if (MinutOdpocinku > 540 - 60)
    {
     return AetrMessageZavaznost.Mirne;
    }
    if (MinutOdpocinku > 540 - 120)
    {
     return AetrMessageZavaznost.Zavazne;
    }
    return AetrMessageZavaznost.VelmiZavazne;
   }
  }

  public override AetrMessageType Type
  {
   get
   {
    return AetrMessageType.Error;
   }
  }

  public override string Clanek
  {
   get
   {
    return a.cz.닒닁();
   }
  }

  public override string Odstavec
  {
   get
   {
    return a.cz.늩늞();
   }
  }
 }


 /// <summary>
 /// Warning-type rest message built on a 660-minute limit; ErrorClass and the planning properties
 /// keep their base values.
 /// </summary>
 public class n_AETR_msg_DobaOdpocinkuPod11Hodin : n_AETR_message
 {
  public override string ID
  {
   get
   {
    return a.cz.뉮뉺();
   }
  }

  private double mMinutOdpocinku;

  public double MinutOdpocinku
  {
   get { return mMinutOdpocinku; }
   set { mMinutOdpocinku = value; }
  }

  public n_AETR_msg_DobaOdpocinkuPod11Hodin() { }

  public n_AETR_msg_DobaOdpocinkuPod11Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutOdpocinku)
   : this()
  {
   this.CAS_OD = CAS_OD;
   this.CAS_DO = CAS_DO;
   this.MinutOdpocinku = MinutOdpocinku;
   VypoctiProcenta(660, MinutOdpocinku);
  }

  public override string Text
  {
   get
   {
    return AetrUtils.PrepareParams(n_AETR_LNG.n_AETR_msg_DobaOdpocinkuPod11Hodin, AetrUtils.MinToHHMMStr(MinutOdpocinku));
   }
  }


  public override AetrMessageZavaznost Zavaznost
  {
   get
   {
    // The middle band spans 90 minutes here rather than 60: 620 gives Mirne, 540 is above 510 and
    // gives Zavazne, and 510 or less gives VelmiZavazne.
    if (MinutOdpocinku > 660 - 60)
    {
     return AetrMessageZavaznost.Mirne;
    }
    if (MinutOdpocinku > 660 - 150)
    {
     return AetrMessageZavaznost.Zavazne;
    }
    return AetrMessageZavaznost.VelmiZavazne;
   }
  }

  public override AetrMessageType Type
  {
   get
   {
    return AetrMessageType.Warning;
   }
  }

  public override string Clanek
  {
   get
   {
    return a.cz.닒닁();
   }
  }

  public override string Odstavec
  {
   get
   {
    return a.cz.늩늞();
   }
  }
 }

 /// <summary>
 /// Uses the same 540-minute thresholds as the daily rest error above, with its own template and
 /// paragraph reference.
 /// </summary>
 public class n_AETR_msg_DobaOdpocinku30Pod9Hodin : n_AETR_message
 {
  public override string ID
  {
   get
   {
    return a.cz.뉮닝();
   }
  }

  public override AetrMessageClass ErrorClass
  {
   get
   {
    return AetrMessageClass.DobaOdpocinkuDenni;
   }
  }

  private double mMinutOdpocinku;

  public double MinutOdpocinku
  {
   get { return mMinutOdpocinku; }
   set { mMinutOdpocinku = value; }
  }

  public n_AETR_msg_DobaOdpocinku30Pod9Hodin() { }

  public n_AETR_msg_DobaOdpocinku30Pod9Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutOdpocinku)
   : this()
  {
   this.CAS_OD = CAS_OD;
   this.CAS_DO = CAS_DO;
   this.MinutOdpocinku = MinutOdpocinku;
   VypoctiProcenta(540, MinutOdpocinku);
  }

  public override string Text
  {
   get
   {
    return AetrUtils.PrepareParams(n_AETR_LNG.n_AETR_msg_DobaOdpocinku30Pod9Hodin, AetrUtils.MinToHHMMStr(MinutOdpocinku));
   }
  }


  public override AetrMessageZavaznost Zavaznost
  {
   get
   {
    // For example, 500 gives Mirne, 430 gives Zavazne, and 420 or less gives VelmiZavazne.
    if (MinutOdpocinku > 540 - 60)
    {
     return AetrMessageZavaznost.Mirne;
    }
    if (MinutOdpocinku > 540 - 120)
    {
     return AetrMessageZavaznost.Zavazne;
    }
    return AetrMessageZavaznost.VelmiZavazne;
   }
  }

  public override AetrMessageType Type
  {
   get
   {
    return AetrMessageType.Error;
   }
  }

  public override string Clanek
  {
   get
   {
    return a.cz.닒닁();
   }
  }

  public override string Odstavec
  {
   get
   {
    return a.cz.늩닄();
   }
  }
 }


 /// <summary>
 /// Message with category None and no measured field of its own; its severity comes from the
 /// inherited MinuteLength, and it attaches a CommentMsg as Poznamka.
 /// </summary>
 public class n_AETR_msg_PorusenaOsadkaRizenim : n_AETR_message
 {
  public override string ID
  {
   get
   {
    return a.cz.뉮늚();
   }
  }

  public override AetrMessageClass ErrorClass
  {
   get
   {
    return AetrMessageClass.None;
   }
  }

  public n_AETR_msg_PorusenaOsadkaRizenim()
  {
   // Each instance gets its own CommentMsg, so Poznamka is set even on an instance built without
   // times.
   Poznamka = new CommentMsg();
  }

  public n_AETR_msg_PorusenaOsadkaRizenim(DateTime CAS_OD, DateTime CAS_DO)
   : this()
  {
   this.CAS_OD = CAS_OD;
   this.CAS_DO = CAS_DO;
   Poznamka = new CommentMsg();
  }

  public override string Text
  {
   get
   {
    return AetrUtils.PrepareParams(n_AETR_LNG.n_AETR_msg_PorusenaOsadkaRizenim);
   }
  }

  public override AetrMessageZavaznost Zavaznost
  {
   get
   {
    // Checked from the top down with strict tests: 90 minutes gives VelmiZavazne, 45 gives
    // Zavazne, and exactly 30 gives Mirne.
    if (MinuteLength > 60)
    {
     return AetrMessageZavaznost.VelmiZavazne;
    }
    if (MinuteLength > 30)
    {
     return AetrMessageZavaznost.Zavazne;
    }
    return AetrMessageZavaznost.Mirne;
   }
  }

  public override AetrMessageType Type
  {
   get
   {
    return AetrMessageType.Error;
   }
  }

  public override string Clanek
  {
   get
   {
    return a.cz.늩다();
   }
  }

  public override string Odstavec
  {
   get
   {
    return a.cz.늍();
   }
  }

  public override string Pismeno
  {
   get
   {
    return a.cz.늚닞();
   }
  }

  /// <summary>
  /// Comment whose Text is fixed to the localized n_AETR_cmt_RozhodnutiKontrolora; it holds no
  /// state.
  /// </summary>
  public class CommentMsg : AetrMessageComment
  {
   public override string Text
   {
    get
    {
     return n_AETR_LNG.n_AETR_cmt_RozhodnutiKontrolora;
    }
   }
  }
 }

 /// <summary>
 /// Message for the interval between two TOD periods, stored in minutes in MinutMeziTOD.
 /// </summary>
 public class n_AETR_msg_PrekrocenaDobaMeziTOD : n_AETR_message
 {
  public override string ID
  {
   get
   {
    return a.cz.뉮닊();
   }
  }

  public override AetrMessageClass ErrorClass
  {
   get
   {
    return AetrMessageClass.DobaOdpocinkuTydenni;
   }
  }

  private double mMinutMeziTOD;

  public double MinutMeziTOD
  {
   get { return mMinutMeziTOD; }
   set { mMinutMeziTOD = value; }
  }

  public n_AETR_msg_PrekrocenaDobaMeziTOD() { }

  public n_AETR_msg_PrekrocenaDobaMeziTOD(DateTime CAS_OD, DateTime CAS_DO, double minutMeziTOD)
   : this()
  {
   this.CAS_OD = CAS_OD;
   this.CAS_DO = CAS_DO;
   this.mMinutMeziTOD = minutMeziTOD;
  }

  public override double PlanPozadavekPrestavky
  {
   get
   {
    // Requests 24 * 60 = 1440 minutes.
    return 24 * 60;
   }
  }

  public override string Text
  {
   get
   {
    // Formats with MinToStr, unlike the MinToHHMMStr used by the other messages in this file.
    return AetrUtils.PrepareParams(n_AETR_LNG.n_AETR_msg_PrekrocenaDobaMeziTOD, AetrUtils.MinToStr(MinutMeziTOD));
   }
  }


  public override AetrMessageZavaznost Zavaznost
  {
   get
   {
    // 7 days is 10080 minutes and 8 days is 11520: 10000 gives Mirne, 11000 gives Zavazne, and
    // 11520 or more gives VelmiZavazne.
    if (MinutMeziTOD < 60 * 24 * 7)
    {
     return AetrMessageZavaznost.Mirne;
    }
    if (MinutMeziTOD < 60 * 24 * 8)
    {
     return AetrMessageZavaznost.Zavazne;
    }
    return AetrMessageZavaznost.VelmiZavazne;
   }
  }

  public override AetrMessageType Type
  {
   get
   {
    return AetrMessageType.Error;
   }
  }

  public override string Clanek
  {
   get
   {
    return a.cz.닒닁();
   }
  }

  public override string Odstavec
  {
   get
   {
    return a.cz.닒늓();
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
 /// Counterpart of the class above with wider day-based thresholds and a different Pismeno.
 /// </summary>
 public class n_AETR_msg_PrekrocenaDobaMeziTODnepravidelna : n_AETR_message
 {
  public override string ID
  {
   get
   {
    return a.cz.뉮닋();
   }
  }

  public override AetrMessageClass ErrorClass
  {
   get
   {
    return AetrMessageClass.DobaOdpocinkuTydenni;
   }
  }

  private double mMinutMeziTOD;

  public double MinutMeziTOD
  {
   get { return mMinutMeziTOD; }
   set { mMinutMeziTOD = value; }
  }

  public n_AETR_msg_PrekrocenaDobaMeziTODnepravidelna() { }

  public n_AETR_msg_PrekrocenaDobaMeziTODnepravidelna(DateTime CAS_OD, DateTime CAS_DO, double minutMeziTOD)
   : this()
  {
   this.CAS_OD = CAS_OD;
   this.CAS_DO = CAS_DO;
   mMinutMeziTOD = minutMeziTOD;
  }

  public override string Text
  {
   get
   {
    return AetrUtils.PrepareParams(n_AETR_LNG.n_AETR_msg_PrekrocenaDobaMeziTODnepravidelna, AetrUtils.MinToStr(MinutMeziTOD));
   }
  }


  public override AetrMessageZavaznost Zavaznost
  {
   get
   {
    // 13 days is 18720 minutes and 14 days is 20160: 19000 gives Zavazne, and 20160 or more gives
    // VelmiZavazne.
    if (MinutMeziTOD < 60 * 24 * 13)
    {
     return AetrMessageZavaznost.Mirne;
    }
    if (MinutMeziTOD < 60 * 24 * 14)
    {
     return AetrMessageZavaznost.Zavazne;
    }
    return AetrMessageZavaznost.VelmiZavazne;
   }
  }

  public override AetrMessageType Type
  {
   get
   {
    return AetrMessageType.Error;
   }
  }

  public override string Clanek
  {
   get
   {
    return a.cz.닒닁();
   }
  }

  public override string Odstavec
  {
   get
   {
    return a.cz.닒늓();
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

 /// <summary>
 /// Message comparing two TOD periods; it keeps both objects for Details and their lengths for Text
 /// and Zavaznost.
 /// </summary>
 public class n_AETR_msg_DvaZkraceneTOD : n_AETR_message
 {
  public override string ID
  {
   get
   {
    return a.cz.뉮늹();
   }
  }

  public override AetrMessageClass ErrorClass
  {
   get
   {
    return AetrMessageClass.DobaOdpocinkuTydenni;
   }
  }

  private double mTod1Minutes;

  public double Tod1Minutes
  {
   get { return mTod1Minutes; }
   set { mTod1Minutes = value; }
  }

  private double mTod2Minutes;

  public double Tod2Minutes
  {
   get { return mTod2Minutes; }
   set { mTod2Minutes = value; }
  }

  /// <summary>
  /// These references are used only by Details; the minute fields above hold the lengths used
  /// elsewhere.
  /// </summary>
  private AetrTOD mTOD1;

  public AetrTOD TOD1
  {
   get { return mTOD1; }
   set { mTOD1 = value; }
  }

  private AetrTOD mTOD2;

  public AetrTOD TOD2
  {
   get { return mTOD2; }
   set { mTOD2 = value; }
  }


  public n_AETR_msg_DvaZkraceneTOD() { }

  public n_AETR_msg_DvaZkraceneTOD(DateTime CAS_OD, DateTime CAS_DO, AetrTOD TOD1, AetrTOD TOD2)
   : this()
  {
   this.CAS_OD = CAS_OD;
   this.CAS_DO = CAS_DO;
   this.TOD1 = TOD1;
   this.TOD2 = TOD2;
   // Dereferences both arguments, so null for either throws NullReferenceException; the lengths
   // are copied as doubles and do not track later changes to the TOD objects.
   Tod1Minutes = TOD1.MinuteLength;
   Tod2Minutes = TOD2.MinuteLength;
  }

  public override double PlanPozadavekPrestavky
  {
   get
   {
    // Requests 45 * 60 = 2700.
    return 45 * 60;
   }
  }

  public override string Text
  {
   get
   {
    return AetrUtils.PrepareParams(n_AETR_LNG.n_AETR_msg_DvaZkraceneTOD, AetrUtils.MinToHHMMStr(Tod1Minutes), AetrUtils.MinToHHMMStr(Tod2Minutes));
   }
  }

  public override string Details
  {
   get
   {
    // The parameterless constructor leaves both references null, so this guard falls back to
    // base.Details in that case.
    if (TOD1!=null && TOD2!=null)
    {
     // Appends both TOD descriptions to this message's ToString, joined by strings taken from
     // a.cz.
     return ToString() + a.cz.늰늯() + TOD1.ToString() + a.cz.닒늝() + TOD2.ToString() + a.cz.닌늯();
    }
    return base.Details;
   }
  }

  public override AetrMessageZavaznost Zavaznost
  {
   get
   {
    // Despite its name, min ends as the longer of the two rests: with 2400 and 1800 minutes it is
    // 2400, which is at least 2160 (36 * 60) but below 2520 (42 * 60), so the result is Zavazne.
    double min = Tod1Minutes;
    if (mTod2Minutes > min) { min = mTod2Minutes; }
    if (min >= 42 * 60)
    {
     return AetrMessageZavaznost.Mirne;
    }
    if (min >= 36 * 60)
    {
     return AetrMessageZavaznost.Zavazne;
    }
    return AetrMessageZavaznost.VelmiZavazne;
   }
  }

  public override AetrMessageType Type
  {
   get
   {
    return AetrMessageType.Error;
   }
  }

  public override string Clanek
  {
   get
   {
    return a.cz.닒닁();
   }
  }

  public override string Odstavec
  {
   get
   {
    return a.cz.닒늓();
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
 /// Weekly driving message built on 56 * 60 = 3360 minutes.
 /// </summary>
 public class n_AETR_msg_DobaRizeniVTydnuViceNez56Hodin : n_AETR_message
 {
  public override string ID
  {
   get
   {
    return a.cz.뉮늴();
   }
  }

  public override AetrMessageClass ErrorClass
  {
   get
   {
    return AetrMessageClass.DobaRizeniTydenni;
   }
  }

  private double mRizeni;

  public double Rizeni
  {
   get { return mRizeni; }
   set { mRizeni = value; }
  }

  public override double PlanKorekceRizeni
  {
   get
   {
    // No guard here: 3500 minutes gives 3360 - 3500 = -140.
    return 56 * 60 - mRizeni;
   }
  }

  public override DateTime PlanPozadavekKoncePrestavky
  {
   get
   {
    // The planned end of the required break is taken as the end of the reported period.
    return CAS_DO;
   }
  }

  public n_AETR_msg_DobaRizeniVTydnuViceNez56Hodin() { }

  public n_AETR_msg_DobaRizeniVTydnuViceNez56Hodin(DateTime CAS_OD, DateTime CAS_DO, double rizeni)
   : this()
  {
   this.CAS_OD = CAS_OD;
   this.CAS_DO = CAS_DO;
   this.Rizeni = rizeni;
   VypoctiProcenta(56 * 60, rizeni);
  }

  public override string Text
  {
   get
   {
    return AetrUtils.PrepareParams(n_AETR_LNG.n_AETR_msg_DobaRizeniVTydnuViceNez56Hodin, AetrUtils.MinToHHMMStr(Rizeni));
   }
  }

  public override AetrMessageZavaznost Zavaznost
  {
   get
   {
    // The limits are 3600 and 4200 minutes: 3500 gives Mirne, 3900 gives Zavazne, and 4200 or more
    // gives VelmiZavazne.
    if (mRizeni < 56 * 60 + 60 * 4)
    {
     return AetrMessageZavaznost.Mirne;
    }
    if (mRizeni < 56 * 60 + 60 * 14)
    {
     return AetrMessageZavaznost.Zavazne;
    }
    return AetrMessageZavaznost.VelmiZavazne;
   }
  }

  public override AetrMessageType Type
  {
   get
   {
    return AetrMessageType.Error;
   }
  }

  public override string Clanek
  {
   get
   {
    return a.cz.닒늓();
   }
  }

  public override string Odstavec
  {
   get
   {
    return a.cz.늩늞();
   }
  }
 }
}
