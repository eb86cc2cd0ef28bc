namespace lornerex.Welmerio.AetrIII.Core
{
    // Article texts of the emergency exceptions named by the 561 messages (not in the first commit):
    // each returns only its own name.
    public abstract partial class AetrMessage
    {
        // How the reports write a message's times.
        public const string DATE_FORMAT = "dd.MM.yyyy";
        public const string TIME_FORMAT = "HH:mm";
        public const string DATE_TIME_FORMAT = DATE_FORMAT + " " + TIME_FORMAT;
        public static string n_561_NOUZOVA => nameof(n_561_NOUZOVA);
        public static string n_561_NOUZOVA_O1 => nameof(n_561_NOUZOVA_O1);
        public static string n_561_NOUZOVA_O2 => nameof(n_561_NOUZOVA_O2);
        public static string n_561_NOUZOVA_O2_A => nameof(n_561_NOUZOVA_O2_A);
        public static string n_561_NOUZOVA_O3 => nameof(n_561_NOUZOVA_O3);
        public static string n_561_NOUZOVA_O13 => nameof(n_561_NOUZOVA_O13);
        public static string n_561_NOUZOVA_O17 => nameof(n_561_NOUZOVA_O17);
    }

    public partial class AetrItems
    {
        public new IEnumerator<AetrItem> GetEnumerator()
        {
            foreach (var item in (List<Libs.AetrTimeLineItem>)this)
                yield return item as AetrItem;
        }
    }

    public partial class AetrNormyRidice
    {
        /// <summary>True when the norm is in force for some part of CAS_OD..CAS_DO in any group.</summary>
        public bool Prekryv(DateTime CAS_OD, DateTime CAS_DO, string NormaName)
        {
            foreach (AetrNormySkupina group in Groups)
                if (group.NormyMerged.AktivniNorma(NormaName, CAS_OD, CAS_DO) > 0)
                    return true;
            return false;
        }
    }
}

namespace lornerex.Welmerio.AetrIII
{
    // The document list under the names the norms use for it.
    public partial class Aetr
    {
        public Core.AetrDoklady Dokumenty => doklady;
        public Core.AetrDoklady KonecUvnitr => doklady;
        public Core.AetrDoklady Nepritomnosti() => doklady;
        public Core.AetrDoklady 늍() => doklady;
    }
}
