/*
 * Keeps one exchange-rate row per currency pair. The row is keyed by a code that joins the two
 * currency names in a fixed order, so both directions of a pair share one row. SET_KURZ and
 * GET_KURZ convert between the caller's direction and the stored direction by inverting the rate.
 * AllreadyExists matches rows on that code.
 */
using lornerex.DBII;
using lornerex.Libs.DataModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace lornerex.Welmerio.Objects;

[bbDBTable("KURZY")]
public class bbKURZY : bbTABLE_BASE, IbbDBIIImportable
{
    public object AllreadyExists(bbDBCommander cmd)
    {
        bbDBSelectParams sp = new bbDBSelectParams(false);
        sp.Condition.AndEqualsRef(bbKURZY_COL.KOD_PREVODU, KOD_PREVODU);
        return cmd.SelectFirst<bbKURZY>(sp);
    }

    long id_kurzy = 0;
    [bbDBFieldIdentity]
    public long ID_KURZY
    {
        get { return id_kurzy; }
        set { id_kurzy = value; }
    }

    string kod_prevodu = string.Empty;
    [bbDBFieldValue(20, bbDBStringType.STRING_ASCII, true)]
    [bbDMCaption("Kód převodu")]
    [bbDMMeasureValue("CZK-USD")]
    [bbDMValueSizeAttibute(20)]
    [bbDMEnableNull(false)]
    [Category("Main")]
    public string KOD_PREVODU
    {
        get { return kod_prevodu; }
        set { kod_prevodu = value; }
    }

    double kurz = 1;
    [bbDBFieldValue(true)]
    [bbDMCaption("Kurz")]
    [bbDMMeasureValue("1234,50")]
    [bbDMEnableNull(false)]
    [Category("Main")]
    public double KURZ
    {
        get { return kurz; }
        set { kurz = value; }
    }

    /// <summary>
    /// For "CZK" and "USD" in either order the key is "USD-CZK": the name that does not sort first
    /// comes first. The order comes from the culture-sensitive CompareTo.
    /// </summary>
    public static string GEN_KOD(string mena1, string mena2)
    {
        if (REVERSE(mena1, mena2))
        {
            return mena1 + "-" + mena2;
        }
        else
        {
            return mena2 + "-" + mena1;
        }
    }

    /// <summary>
    /// True when mena1 does not sort before mena2, which includes equal names; mena1 must not be
    /// null.
    /// </summary>
    public static bool REVERSE(string mena1, string mena2)
    {
        if (mena1.CompareTo(mena2) < 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    public static bbKURZY LoadByKod(bbDBCommander cmd, string kod_prevodu)
    {
        bbDBSelectParams sp = new bbDBSelectParams(false, true);
        sp.Condition.AndEquals(bbKURZY_COL.KOD_PREVODU, kod_prevodu);
        return cmd.SelectFirst<bbKURZY>(sp);
    }

    //prevod mena1 -> mena2
    public static void SET_KURZ(bbDBCommander cmd, string mena1, string mena2, double kurz)
    {
        // The stored KURZ always converts from the currency that sorts first to the other, so a
        // reversed call is inverted before saving: SET_KURZ(cmd, "USD", "CZK", 25) stores 0.04
        // under "USD-CZK". In the reversed case a rate of 0 or less is stored as 1; otherwise the
        // rate is stored as given.
        string kod = GEN_KOD(mena1, mena2);
        if (REVERSE(mena1, mena2))
        {
            if (kurz > 0)
            {
                kurz = 1.0 / kurz;
            }
            else
            {
                kurz = 1;
            }
        }

        bbKURZY kurzy = LoadByKod(cmd, kod);
        if (kurzy != null)
        {
            kurzy.KURZ = kurz;
            cmd.Update(kurzy);
        }
        else
        {
            kurzy = new bbKURZY();
            kurzy.KOD_PREVODU = kod;
            kurzy.KURZ = kurz;
            cmd.Insert(kurzy);
        }
    }

    //prevod mena1 -> mena2
    public static double GET_KURZ(bbDBCommander cmd, string mena1, string mena2)
    {
        // A missing row gives 1. Continuing the example, CZK to USD returns 0.04 and USD to CZK
        // returns 1/0.04 = 25; a stored 0 read in reverse also gives 1.
        string kod = GEN_KOD(mena1, mena2);
        bbKURZY kurzy = LoadByKod(cmd, kod);
        if (kurzy == null)
        {
            return 1;
        }

        //pokud existuje
        if (!REVERSE(mena1, mena2))
        {
            return kurzy.KURZ;
        }
        else//zpetny prevod
        {
            if (kurzy.KURZ == 0)
            {
                return 1;
            }

            return 1.0 / kurzy.KURZ;
        }
    }
}
