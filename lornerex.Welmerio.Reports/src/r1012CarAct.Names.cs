// Hidden names r1012CarAct reads on its own class (the first commit holds none of them):
// each text returns its own name; a template or image is a hidden resource and returns null.
namespace lornerex.Welmerio.Reports
{
    public partial class r1012CarAct
    {
        public const string ADD_USR_FULL_NAME = nameof(ADD_USR_FULL_NAME);
        public static byte[] B => null;
        public const string B1 = nameof(B1);
        public const string B2 = nameof(B2);
        public const string B3 = nameof(B3);
        public const string B4 = nameof(B4);
        public const string B5 = nameof(B5);
        public const string BACK = nameof(BACK);
        public const string CJ = nameof(CJ);
        public const string DELSLINI = nameof(DELSLINI);
        public const string DSENDSLINI = nameof(DSENDSLINI);
        public const string DSSLINI = nameof(DSSLINI);
        public const string FITRT = nameof(FITRT);
        public const string FITRT_BACK = nameof(FITRT_BACK);
        public const string FITRT_FOREWARD = nameof(FITRT_FOREWARD);
        public const string FOREWARD = nameof(FOREWARD);
        public const string NAME = nameof(NAME);
        public const string PERIOD = nameof(PERIOD);
        public const string REMOVE_USR_FULL_NAME = nameof(REMOVE_USR_FULL_NAME);
        public const string SPZ = nameof(SPZ);
        public const string TYPSLINI = nameof(TYPSLINI);
        public const string USR_FULL_NAME = nameof(USR_FULL_NAME);
        public const string UTCTIME = nameof(UTCTIME);
        public const string VALUE = nameof(VALUE);
        public const string ZSTATUS = nameof(ZSTATUS);
    }
}
