// Hidden-string holder: only the members the code calls, each returning its own name.
namespace lornerex
{
    /// <summary>
    /// Static methods that compute their text on every call from nameof, so each result is the
    /// method's own identifier spelled exactly, such as Abort returning "Abort". The strings are
    /// compile-time constants, so calls are cheap and return the same interned instance. Renaming a
    /// method here changes the text at every call site, so any stored or compared results would no
    /// longer match.
    /// </summary>
    public static class bbLoc
    {
        public static string Abort() => nameof(Abort);
        public static string Column_Not_Found() => nameof(Column_Not_Found);
        public static string Continue() => nameof(Continue);
        public static string Current_Table() => nameof(Current_Table);
        public static string DOT() => nameof(DOT);
        /// <summary>
        /// Long names are returned whole, prefix and underscore included, so this gives
        /// "DatabaseTemplateSnapshotFile_DatabaseStructure".
        /// </summary>
        public static string DatabaseTemplateSnapshotFile_DatabaseStructure() => nameof(DatabaseTemplateSnapshotFile_DatabaseStructure);
        public static string DatabaseTemplateSnapshotFile_ExportFormatVersion() => nameof(DatabaseTemplateSnapshotFile_ExportFormatVersion);
        public static string Dropping() => nameof(Dropping);
        public static string Dropping_Keys() => nameof(Dropping_Keys);
        public static string EMail_Address_Is_Wrong() => nameof(EMail_Address_Is_Wrong);
        public static string EMail_Addresses_Are_Different() => nameof(EMail_Addresses_Are_Different);
        public static string EOF() => nameof(EOF);
        /// <summary>
        /// Empty is the only member here that does not return its own name.
        /// </summary>
        public static string Empty() => "";
        public static string Erasing() => nameof(Erasing);
        public static string Error_Occured() => nameof(Error_Occured);
        public static string Exporting() => nameof(Exporting);
        public static string FName_Is_Empty() => nameof(FName_Is_Empty);
        public static string Importing() => nameof(Importing);
        public static string Importing_Database() => nameof(Importing_Database);
        public static string Importing_Database_Version() => nameof(Importing_Database_Version);
        public static string Importing_Format_Version() => nameof(Importing_Format_Version);
        public static string In_Table() => nameof(In_Table);
        public static string Of() => nameof(Of);
        /// <summary>
        /// The _2 suffix is part of the returned name, so this member and the next yield distinct
        /// strings even though their names differ only by that suffix.
        /// </summary>
        public static string PText_Length_Is_Less_Than_Allowed() => nameof(PText_Length_Is_Less_Than_Allowed);
        public static string PText_Length_Is_Less_Than_Allowed_2() => nameof(PText_Length_Is_Less_Than_Allowed_2);
        public static string PText_Length_Is_More_Than_Allowed() => nameof(PText_Length_Is_More_Than_Allowed);
        /// <summary>
        /// Returns "P_is_P" with its underscores and mixed case intact. The text is not formatted
        /// or split.
        /// </summary>
        public static string P_is_P() => nameof(P_is_P);
        public static string Password_Length_Is_Less_Than_Allowed() => nameof(Password_Length_Is_Less_Than_Allowed);
        public static string Password_Length_Is_Less_Than_Allowed_2() => nameof(Password_Length_Is_Less_Than_Allowed_2);
        public static string Password_Length_Is_More_Than_Allowed() => nameof(Password_Length_Is_More_Than_Allowed);
        public static string Preparing_Templates() => nameof(Preparing_Templates);
        public static string Recursive_Link_Detected() => nameof(Recursive_Link_Detected);
        public static string Refreshing_Counters() => nameof(Refreshing_Counters);
        public static string Row() => nameof(Row);
        public static string Source_String_Is_Empty() => nameof(Source_String_Is_Empty);
        public static string Source_String_Is_Null() => nameof(Source_String_Is_Null);
        public static string Table_Not_Found() => nameof(Table_Not_Found);
        public static string Target_Table_Is_Not_Empty() => nameof(Target_Table_Is_Not_Empty);
        public static string Updating() => nameof(Updating);
        /// <summary>
        /// The bbDBAdministration_ and bbDB_ prefixes are part of the identifiers, so these members
        /// return the full prefixed names. For example, bbDB_TableName gives "bbDB_TableName".
        /// </summary>
        public static string bbDBAdministration_Checking_DB_Version() => nameof(bbDBAdministration_Checking_DB_Version);
        public static string bbDBAdministration_Database_Integrity_Check_Failed() => nameof(bbDBAdministration_Database_Integrity_Check_Failed);
        public static string bbDBAdministration_Delete_By_References() => nameof(bbDBAdministration_Delete_By_References);
        public static string bbDBAdministration_Delete_By_References_Comparing() => nameof(bbDBAdministration_Delete_By_References_Comparing);
        public static string bbDBAdministration_ImportToEmptyDatabase() => nameof(bbDBAdministration_ImportToEmptyDatabase);
        public static string bbDB_DatabaseID() => nameof(bbDB_DatabaseID);
        public static string bbDB_DatabaseVersion() => nameof(bbDB_DatabaseVersion);
        public static string bbDB_TableFieldName() => nameof(bbDB_TableFieldName);
        public static string bbDB_TableName() => nameof(bbDB_TableName);
    }
}
