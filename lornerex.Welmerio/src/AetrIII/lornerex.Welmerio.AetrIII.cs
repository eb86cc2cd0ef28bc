/*
 * Holds one driver's activity record and evaluates it against the registered norms. Loading
 * follows a fixed sequence: LoadBegin clears items and documents, and LoadItem,
 * LoadItemClearInterval and LoadDoklad fill them. LoadEnd then sorts, snapshots the unfixed items
 * into ItemsFull, records manual intervals, applies fixes, prepares the timeline, hands the
 * documents to NormyRidice and optionally builds the results. Results supply the messages, error
 * counts and a yearly error coefficient. PlanItem tries a future activity against every
 * plan-enabled norm and writes it to Items only after all of them commit, with progress reported
 * through the OnLogMessage event.
 */
namespace lornerex.Welmerio.AetrIII;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Xml.Serialization;
using Renci.SshNet;
using System.Diagnostics.CodeAnalysis;

public partial class Aetr
{
    private lornerex.Welmerio.AetrIII.Core.AetrResults results;
    private lornerex.Welmerio.AetrIII.Core.AetrFilters filters;
    public lornerex.Welmerio.AetrIII.Core.AetrNormyRidice NormyRidice = new lornerex.Welmerio.AetrIII.Core.AetrNormyRidice();
    public AetrDriverInfo Driver = new AetrDriverInfo();
    /// <summary>
    /// Copy of Items taken in LoadEnd after sorting but before manual detection, fixes and
    /// preparation, so it keeps the data as loaded.
    /// </summary>
    public lornerex.Welmerio.AetrIII.Core.AetrItems ItemsFull = new lornerex.Welmerio.AetrIII.Core.AetrItems();
    /// <summary>
    /// Working activity list that fixes and planned items change.
    /// </summary>
    public lornerex.Welmerio.AetrIII.Core.AetrItems Items = new lornerex.Welmerio.AetrIII.Core.AetrItems();
    public lornerex.Welmerio.AetrIII.Core.AetrVehicles Vozidla = new lornerex.Welmerio.AetrIII.Core.AetrVehicles();
    public lornerex.Welmerio.AetrIII.Core.AetrFixes Fix = new lornerex.Welmerio.AetrIII.Core.AetrFixes();
    private readonly lornerex.Welmerio.AetrIII.Libs.AetrIntervals dobyNezname = new lornerex.Welmerio.AetrIII.Libs.AetrIntervals();
    /// <summary>
    /// Rebuilt from manual items on each LoadEnd.
    /// </summary>
    public lornerex.Welmerio.AetrIII.Libs.AetrIntervals Manuals = new lornerex.Welmerio.AetrIII.Libs.AetrIntervals();
    private readonly lornerex.Welmerio.AetrIII.Core.AetrSmeny smeny = new lornerex.Welmerio.AetrIII.Core.AetrSmeny();
    private lornerex.Welmerio.AetrIII.Core.AetrDoklady doklady = new lornerex.Welmerio.AetrIII.Core.AetrDoklady();

    /// <summary>
    /// Registry initialization runs here so norms, messages and filters exist before any load or
    /// build.
    /// </summary>
    public Aetr()
    {
        results = new lornerex.Welmerio.AetrIII.Core.AetrResults();
        filters = new lornerex.Welmerio.AetrIII.Core.AetrFilters(this);
        AetrManager.Inicializace();
    }

    public lornerex.Welmerio.AetrIII.Core.AetrResults Results
    {
        get { return results; }
        set { results = value; }
    }

    public lornerex.Welmerio.AetrIII.Core.AetrFilters Filters
    {
        get { return filters; }
        set { filters = value; }
    }
    public lornerex.Welmerio.AetrIII.Libs.AetrIntervals DobyNezname =>
        dobyNezname;

    public lornerex.Welmerio.AetrIII.Core.AetrSmeny Smeny => smeny;

    /// <summary>
    /// Returns a new array snapshot on every read; DokladyList exposes the live list inside this
    /// assembly.
    /// </summary>
    public lornerex.Welmerio.AetrIII.Core.AetrDoklad[] Doklady
    {
        get { return doklady.ToArray(); }
    }

    internal lornerex.Welmerio.AetrIII.Core.AetrDoklady DokladyList => doklady;

    public void Build()
    {
        Results.Build(this);
    }

    /// <summary>
    /// Builds a new collection on each read, with user messages first and then each result's
    /// messages in Results order; adding to the returned collection changes neither source.
    /// </summary>
    public lornerex.Welmerio.AetrIII.Core.AetrMessages Messages
    {
        get
        {
            lornerex.Welmerio.AetrIII.Core.AetrMessages result = new lornerex.Welmerio.AetrIII.Core.AetrMessages();
            // prvky, které nejsou součástí normy
            result.AddRange(UserMessages);
            // prvky z každé normy
            foreach (lornerex.Welmerio.AetrIII.Core.AetrResult norma in Results)
            {
                result.AddRange(norma.Messages);
            }
            return result;
        }
    }
    private lornerex.Welmerio.AetrIII.Core.AetrMessages userMessages = new lornerex.Welmerio.AetrIII.Core.AetrMessages();

    public lornerex.Welmerio.AetrIII.Core.AetrMessages UserMessages
    {
        get { return userMessages; }
        set { userMessages = value; }
    }

    /// <summary>
    /// Whole days between the first and last item time, rounded with Math.Round's default to-even
    /// rule, so 10.5 days gives 10 and 11.5 gives 12; fewer than two items gives 0.
    /// </summary>
    public Int32 DaysTested
    {
        get
        {
            if ((Items != null) && (Items.Count > 1))
            { return (Int32)Math.Round((Items.CAS_DO - Items.CAS_OD).TotalDays); }
            else
            { return 0; }
        }
    }

    #region "životnost"
    /// <summary>
    /// Static and shared by all instances, defaulting to the time the type initializes;
    /// AetrManager's name lookups ignore norm versions dated after it.
    /// </summary>
    private static DateTime aetrVersion = DateTime.Now;
    public static DateTime AetrVersion { get => aetrVersion; set => aetrVersion = value; }

    #endregion

    public static App.bbVersionText ver001 = new App.bbVersionText(a.cz.늎늍(), a.cz.늏뉥());
    public static App.bbVersionText ver002 = new App.bbVersionText(a.cz.늎뉮(), a.cz.늏뉳());
    public static App.bbVersionText ver003 = new App.bbVersionText(a.cz.늎뉮(), a.cz.늏늯());
    public static App.bbVersionText ver004 = new App.bbVersionText(a.cz.늏늁(), a.cz.늏뉧());

    /// <summary>
    /// Counts only Error-type messages of the given severity from the results; UserMessages are not
    /// included.
    /// </summary>
    public int ErrorCount(lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost zavaznost)
    {
        int count = 0;
        foreach (lornerex.Welmerio.AetrIII.Core.AetrResult norma in Results)
        {
            foreach (lornerex.Welmerio.AetrIII.Core.AetrMessage message in norma.Messages)
            {
                if ((message.Type == lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType.Error)
                    && (message.Zavaznost == zavaznost))
                {
                    count++;
                }
            }
        }
        return count;
    }

    public int ErrorCount()
    {
        int count = 0;
        foreach (lornerex.Welmerio.AetrIII.Core.AetrResult norma in Results)
        {
            foreach (lornerex.Welmerio.AetrIII.Core.AetrMessage message in norma.Messages)
            {
                if (message.Type == lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageType.Error)
                {
                    count++;
                }
            }
        }
        return count;
    }

    /// <summary>
    /// Weighted error points per tested day, scaled to a year, with very serious errors at 10,
    /// serious at 5 and mild at 1; for 2, 1 and 3 such errors over 73 days the points are 28 and
    /// the result is 28 / 73 × 365 = 140, and with no tested days it is 0.
    /// </summary>
    public double ErrorKoef
    {
        get
        {
            int vysoka = ErrorCount(lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne);
            int stredni = ErrorCount(lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost.Zavazne);
            int nizka = ErrorCount(lornerex.Welmerio.AetrIII.Core.AetrMessage.AetrMessageZavaznost.Mirne);
            double body = vysoka * 10 + stredni * 5 + nizka;
            double dny = DaysTested;
            if (dny > 0) { return ((body / dny) * 365); }
            return 0;
        }
    }
    #region načtení dat

    /// <summary>
    /// Starts a load; only Items and the documents are cleared here.
    /// </summary>
    public void LoadBegin()
    {
        Items.Clear();
        doklady.Clear();
    }

    public void LoadItemClearInterval(DateTime CAS_OD, DateTime CAS_DO)
    {
        Items.RemoveInterval(CAS_OD, CAS_DO);
    }

    /// <summary>
    /// The arguments go to Items.Add in a different order, with a final false.
    /// </summary>
    public void LoadItem(string typ, DateTime cas, DateTime orderTime, bool osadka, bool manual, bool unk, double km)
    {
        Items.Add(cas, orderTime, typ, osadka, manual, unk, km, false);
    }

    public void LoadDoklad(DateTime CAS_OD, DateTime CAS_DO, lornerex.Welmerio.AetrIII.Core.AetrDoklad.AetrDokladType type, string infoType, string TEXT)
    {
        lornerex.Welmerio.AetrIII.Core.AetrDoklad d = new lornerex.Welmerio.AetrIII.Core.AetrDoklad(CAS_OD, CAS_DO, type, infoType, TEXT);
        doklady.Add(d);
    }

    /// <summary>
    /// Each manual item becomes an interval from its Time to its TimeEnd, taken before fixes and
    /// Prepare change the list.
    /// </summary>
    private void LoadManuals()
    {
        // projdu veškeré pracovní aktivity a ty co jsou manuální zaznamenám
        // do manuálních intervalů
        Manuals.Clear();
        foreach (lornerex.Welmerio.AetrIII.Core.AetrItem item in Items)
        {
            if (item.Manual)
            {
                Manuals.AddInterval(new AetrIII.Libs.AetrInterval(item.Time, item.TimeEnd));
            }
        }
    }
    /// <summary>
    /// For each fix, finds the items from the last one before fix.CAS to the last one before
    /// fix.CAS_DO_DB and widens the fix span to cover them; for a fix from 10:00 to 12:00 where
    /// those items run 9:30–10:15 and 11:45–12:30, the span becomes 9:30 to 12:30.
    /// </summary>
    private void ApplyFixes()
    {
        // projdu záznamy o opravách
        foreach (lornerex.Welmerio.AetrIII.Core.AetrFix fix in Fix)
        {
            // zjistím poslední aktivitu před opravou
            lornerex.Welmerio.AetrIII.Core.AetrItem prev = Items.PrevItem(fix.CAS, true);
            // zjistím poslední aktivitu před datem do kterého platí
            lornerex.Welmerio.AetrIII.Core.AetrItem prevDB = Items.PrevItem(fix.CAS_DO_DB, true);
            // A negative i1 is reset so the scan starts at the first item.
            int i1 = Items.IndexOf(prev);
            int i2 = Items.IndexOf(prevDB);
            // pojistka když i1 vrací -1 (stane se když nemám aktivity ve výkazu pro určitý čas)
            if (i1 < 0) { i1 = 0; }
            // With no item before the end date, the fix gets a one-hour span at its own time and
            // keeps its own type as the previous type.
            if (i2 < 0)
            {
                // nemám žádné aktivity ve výkazu
                //  - opravu i bez aktivit napočítám jako aktivitu v délce 1 hod i kdybych nenašel žádný item 
                fix.CAS_OD = fix.CAS;
                fix.CAS_DO = fix.CAS.AddHours(1);
                fix.TYP_PRED = fix.TYP;
            }
            else
            {
                // najdu všechny aktivity v tomto rozmezí, najedu rozsah CAS-CAS_DO
                fix.CAS_OD = fix.CAS;
                fix.CAS_DO = fix.CAS_DO_DB;
                // Every item in the range takes the fix's type unless fix.TYP, lowercased, equals
                // the value a.cz.닌늾() returns; the same test on OSADKA decides whether the crew
                // flag is touched.
                for (int i = i1; i <= i2; i++)
                {
                    lornerex.Welmerio.AetrIII.Core.AetrItem item = Items[i];
                    // rozsah opravy rozšířím podle aktivit
                    if (fix.CAS_OD > item.Time) { fix.CAS_OD = item.Time; }
                    if (fix.CAS_DO < item.TimeEnd) { fix.CAS_DO = item.TimeEnd; }
                    if (fix.TYP.ToLower() != a.cz.닌늾()) { item.Typ = fix.TYP; }
                    if (fix.OSADKA.ToLower() != a.cz.닌늾())
                    {
                        // Osadka becomes true only when the uppercased field equals the second
                        // a.cz value, and false otherwise.
                        item.Osadka = (fix.OSADKA.ToUpper() == a.cz.닌늽());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Order matters here: sorting comes before the ItemsFull copy so the copy is sorted, manual
    /// intervals are taken before fixes rewrite items, and Prepare runs after the fixes so the
    /// prepared timeline reflects them.
    /// </summary>
    public void LoadEnd(bool build)
    {
        // ukončím načítání dat

        // seřadím je podle času a typu užití
        Items.CheckOrder();

        // clone nezměněných položek
        ItemsFull = Items.Clone();

        // zjistím manuální aktivity
        // + zjistím konflikty s opravami
        LoadManuals();
        ApplyFixes();

        // připravím časové osy a vymažu aktivity ztracené
        Items.Prepare(true);

        // Receives the documents as an array snapshot.
        NormyRidice.LoadEnd(Doklady);

        Smeny.Sort();

        // spočítám jednotlivé normy
        if (build) { Build(); }
    }

    public delegate void AetrOnLogMessage(string text, int procent);
    public event AetrOnLogMessage OnLogMessage;
    /// <summary>
    /// Does nothing when no handler is attached.
    /// </summary>
    public void Log(string text, int procent)
    {
        if (OnLogMessage != null) { OnLogMessage(text, procent); }
    }

    /// <summary>
    /// Percent is position / (max - min) × 100, clamped to 0–100, so position must already be
    /// measured from min; 6 of 24 hours reports 25, and a zero range with zero position gives NaN
    /// and reports 100.
    /// </summary>
    public void Log(string text, double min, double max, double position)
    {
        double i;
        try
        {
            i = position / (max - min) * 100;
            if (double.IsNaN(i)) { i = 100; }
            if (i < 0) { i = 0; }
            if (i > 100) { i = 100; }
        }
        catch
        {
            i = 100;
        }
        Log(text, (int)i);
    }

    /// <summary>
    /// Converts to hours since min and calls the double overload with a minimum of 0, which is why
    /// that overload does not subtract min.
    /// </summary>
    public void Log(string text, DateTime min, DateTime max, DateTime position)
    {
        try
        {
            TimeSpan p = position - min;
            TimeSpan r = max - min;
            Log(text, 0, r.TotalHours, p.TotalHours);
        }
        catch
        {
            Log(text, 100);
        }
    }
    #endregion

    #region plánování

    /// <summary>
    /// Appends a planned activity lasting minutelength minutes, and a planTime before the end of
    /// the recorded items throws. Planning exactly at the end retypes the last item and adds only a
    /// closing item; otherwise a start item and a closing item are added, so 45 minutes at 14:30
    /// adds items at 14:30 and 15:15.
    /// </summary>
    protected void PlanWriteItem(DateTime planTime, string TYP, double minutelength, bool osadka)
    {
        // Index two before the end, clamped to at least 0, passed to Prepare.
        int posledniProvedena = Items.Count - 2;
        if (posledniProvedena < 0) { posledniProvedena = 0; }

        // plánovat lze jen od konce provedených činností
        if (Items.CAS_DO > planTime)
        {
            throw new Exception(a.cz.늏뉲());
        }

        // pokud je nový požadavek napsán na konec provedených činností, jednoduše pouze nastavím poslední aktivitu
        if (Items.CAS_DO == planTime)
        {
            // plánovаná aktivita na konec stávajících záznamů
            Items.LastItem.Typ = TYP;
            Items.LastItem.Osadka = osadka;
            // do budoucna i nový požadavek, musím ukončit i tu minulou
            Items.Add(new AetrIII.Core.AetrItem(Items) { Typ = a.cz.닌닇(), Time = planTime.AddMinutes(minutelength), Osadka = false });
        }
        else
        {
            // vložím položku na začátek planovaného požadavku
            Items.Add(new AetrIII.Core.AetrItem(Items) { Typ = TYP, Time = planTime, Osadka = osadka });
            Items.Add(new AetrIII.Core.AetrItem(Items) { Typ = a.cz.닌닇(), Time = planTime.AddMinutes(minutelength), Osadka = false });
        }
        Items.Prepare(true, false, true, posledniProvedena);
    }

    /// <summary>
    /// Works in two phases: every plan-enabled norm first evaluates the item provisionally, then
    /// all of them commit, and only then is the item written to Items. Any exception in any of
    /// these steps rolls back every plan-enabled norm and its plan messages, then rethrows.
    /// </summary>
    public void PlanItem(DateTime planTime, string TYP, double delka, bool osadka)
    {
        try
        {
            // čistím planTime
            planTime = lornerex.Welmerio.AetrIII.Libs.AetrUtils.StartOfTheMinute(planTime);

            // provedu plánování.
            // hodnoty jsou v přislušné normě uloženy jako přechodné
            foreach (lornerex.Welmerio.AetrIII.Core.AetrResult r in Results)
            {
                if (r.Norma.PlanEnable)
                {
                    r.Norma.PlanItem(this, r, planTime, TYP, delka, osadka);
                }
            }
            foreach (lornerex.Welmerio.AetrIII.Core.AetrResult r in Results)
            {
                // normy potvrdí provedené změny
                if (r.Norma.PlanEnable)
                {
                    r.Norma.CommitItem(this, r);
                    r.Messages.CommitPlanMessages();
                }
            }
            // Pokud všechny normy v pořádku, teprve tady, jako poslední zapíšu do výkazu
            PlanWriteItem(planTime, TYP, delka, osadka);
        }
        catch
        {
            foreach (lornerex.Welmerio.AetrIII.Core.AetrResult r in Results)
            {
                if (r.Norma.PlanEnable)
                {
                    r.Norma.RollbackItem(this, r);
                    r.Messages.RollbackPlanMessages();
                }
            }
            throw;
        }
    }

    /// <summary>
    /// Latest end time among the recorded items and each result's own items.
    /// </summary>
    public DateTime PlanLastPau()
    {
        // projdu všechny normy, najdu poslední možný čas plánování
        DateTime result = Items.CAS_DO;
        foreach (lornerex.Welmerio.AetrIII.Core.AetrResult norma in Results)
        {
            if (norma.Items.CAS_DO > result) { result = norma.Items.CAS_DO; }
        }
        return result;
    }
    #endregion
}
