// Hidden images the work-time reports read: null.
internal static partial class self
{
    internal static partial class ICO2
    {
        public static System.Drawing.Image rECES => null;
    }
}

namespace lornerex.Welmerio.Reports
{
    // r931's hidden texts.
    internal static partial class bbfill
    {
        public static string ErrorPrcode() => nameof(ErrorPrcode);
        public static string NormNotSet() => nameof(NormNotSet);
    }
}

namespace lornerex.Welmerio.Reports
{
    // Hidden texts r091 and r932 read from ReportHelper, and r091's hidden flag (default).
    internal partial class ReportHelper
    {
        public static string CreatedBy() => nameof(CreatedBy);
        public static string NoData() => nameof(NoData);
        public static string NoShiftNormText() => nameof(NoShiftNormText);
        public static string SummaryText() => nameof(SummaryText);
        public static bool ReadFlag() => default;
    }
}

namespace 춧
{
    // r156's hidden text.
    internal static partial class 췾
    {
        public static string 춌() => nameof(춌);
    }
}

namespace lornerex.Welmerio.Reports
{
    // r403's hidden text.
    internal static partial class ReportCalc
    {
        public static string GetDeviceName() => nameof(GetDeviceName);
    }
}

namespace lornerex.Welmerio.Data
{
    // Work-group names r026 reads (hidden texts).
    internal static partial class bbGroupsMultiLang
    {
        public const string WORK_GROUP_EXP_DR = nameof(WORK_GROUP_EXP_DR);
        public const string WORK_GROUP_IO_DR = nameof(WORK_GROUP_IO_DR);
        public const string WORK_GROUP_STAT_DR = nameof(WORK_GROUP_STAT_DR);
        public const string WORK_GROUP_TACHO = nameof(WORK_GROUP_TACHO);
    }
}

namespace lornerex.Welmerio.AetrIII.Filters
{
    // The name of the filter r044 asks the driver's Aetr for (hidden text).
    internal static partial class f_PD_CZ
    {
        public const string FLT_NAME = nameof(FLT_NAME);
    }
}

namespace a
{
    // r156's hidden texts.
    internal static partial class bm
    {
        public static string 췂췢() => nameof(췂췢);
        public static string 췂췶() => nameof(췂췶);
        public static string 췂췸() => nameof(췂췸);
    }
}

namespace lornerex.Welmerio.Reports
{
    // r021's work-group names (hidden texts) and its hidden icon and logo (null).
    internal static partial class TGConstantRep
    {
        internal static partial class Bussiness
        {
            internal static partial class TGConst
            {
                public const string GroupManager = nameof(GroupManager);
                public const string GroupGarant = nameof(GroupGarant);
            }
        }
    }

    internal static partial class Resources
    {
        public static System.Drawing.Image Knihy => null;
        public static System.Drawing.Image ReportLogo => null;
    }
}

namespace lornerex.Welmerio.Templates
{
    // r021's hidden template (null).
    internal static partial class panwel
    {
        public static byte[] small => null;
    }
}

namespace lornerex.Welmerio.Reports
{
    // r022's hidden item/block/group names (as DbParams) and its hidden template (null).
    internal class blo014
    {
        public string BLODOC => nameof(BLODOC);
        public string BLOFIX => nameof(BLOFIX);
        public string BLOFOOT => nameof(BLOFOOT);
        public string BLOKEY => nameof(BLOKEY);
        public string BLOPRC => nameof(BLOPRC);
        public string BLORID => nameof(BLORID);
        public string BLOTMZ => nameof(BLOTMZ);
        public string BLOVFX => nameof(BLOVFX);
        public string BLOZMD => nameof(BLOZMD);
        public string BLO_TZ => nameof(BLO_TZ);
    }

    internal class STR_GENERIC
    {
        public string INICIALY => nameof(INICIALY);
        public string RZRID => nameof(RZRID);
    }

    internal class GenericGroupID
    {
        public string REPIO1 => nameof(REPIO1);
        public string REPIO2 => nameof(REPIO2);
    }

    internal class GenericItemID
    {
        public string RZRIDITVOIDTABLE => nameof(RZRIDITVOIDTABLE);
    }

    internal class GenericFilenameID
    {
        public string rzrid022 => nameof(rzrid022);
    }

    internal class GenericResourceID
    {
        public byte[] RZRID02_01 => null;
    }
}
