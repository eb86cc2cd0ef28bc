// Hidden names r351CarPlace reads on its own class (the first commit holds none of them):
// each text returns its own name; a template or image is a hidden resource and returns null.
namespace lornerex.Welmerio.Reports
{
    public partial class r351CarPlace
    {
        internal static class LNG
        {
            public const string BLANK = nameof(BLANK);
            public const string BLANK_I = nameof(BLANK_I);
            public const string CHECKED = nameof(CHECKED);
            public const string DATETIME = nameof(DATETIME);
            public const string DRIVER = nameof(DRIVER);
            public const string ENDL = nameof(ENDL);
            public const string EVENT = nameof(EVENT);
            public const string FORM = nameof(FORM);
            public const string HEAD = nameof(HEAD);
            public const string INTER = nameof(INTER);
            public const string INTER_I = nameof(INTER_I);
            public const string LOGO = nameof(LOGO);
            public const string ODO = nameof(ODO);
            public const string PART = nameof(PART);
            public const string REGION = nameof(REGION);
            public const string REPDESCRIPTION = nameof(REPDESCRIPTION);
            public const string REPID = nameof(REPID);
            public const string STATE = nameof(STATE);
            public const string TIME = nameof(TIME);
            public const string TYPE = nameof(TYPE);
            public const string USER = nameof(USER);
            public const string UTC = nameof(UTC);
            public const string VALUE = nameof(VALUE);
        }
    }
}
