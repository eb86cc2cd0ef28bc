// Hidden-string holder: only the members the code calls, each returning its own name.
namespace lornerex.App
{
    /// <summary>
    /// Each member is a static property whose getter runs on every read. The nameof members yield
    /// text fixed when the code is compiled, so two reads of one member always compare equal.
    /// </summary>
    public static class bbStrings
    {
        public static string Combo_null_value => nameof(Combo_null_value);
        public static string Data_resource => nameof(Data_resource);
        public static string GetValue_has_no_address => nameof(GetValue_has_no_address);
        public static string GetValue_has_no_object => nameof(GetValue_has_no_object);
        public static string GetValue_is_not_connected_with => nameof(GetValue_is_not_connected_with);
        public static string Resource_not_found_for_pattern => nameof(Resource_not_found_for_pattern);
        public static string SetValue_has_no_address => nameof(SetValue_has_no_address);
        public static string SetValue_has_no_object => nameof(SetValue_has_no_object);
        public static string SetValue_is_not_connected_with => nameof(SetValue_is_not_connected_with);
        public static string bbDMConnection => nameof(bbDMConnection);
        public static string bbDMConnection_empty_address => nameof(bbDMConnection_empty_address);
        /// <summary>
        /// bdDMConnection_member returns its name exactly as spelled, starting with bd, which is a
        /// different string from bbDMConnection above.
        /// </summary>
        public static string bdDMConnection_member => nameof(bdDMConnection_member);
        /// <summary>
        /// empty is the one member here that returns a zero-length string instead of its own name.
        /// </summary>
        public static string empty => "";
        public static string path_is_not_valid => nameof(path_is_not_valid);
        public static string was_not_found => nameof(was_not_found);
    }
}
