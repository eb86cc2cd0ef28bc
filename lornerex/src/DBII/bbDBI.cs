// Hidden-string holder: only the members the code calls, each returning its own name.
namespace lornerex.DBII
{
    public static class bbDBI
    {
        /// <summary>
        /// Each property returns its own identifier as text, so messages are built by plain
        /// concatenation, e.g. _ExceptionTable + tableName +
        /// _ExceptionHasNoField_BBDBFieldExportMarkAttribute.
        /// </summary>
        public static class Text
        {
            /// <summary>
            /// bbDBSTable.ToString puts Fields, References and ReferencedBy after the matching
            /// counts.
            /// </summary>
            public static string Fields => nameof(Fields);
            /// <summary>
            /// bbDBSFieldReference.ToString starts its text with this value and also compares
            /// ReferencedTableAlias against it.
            /// </summary>
            public static string ForeignKey => nameof(ForeignKey);
            public static string PropertyInfo => nameof(PropertyInfo);
            public static string ReferencedBy => nameof(ReferencedBy);
            public static string References => nameof(References);
            public static string Table => nameof(Table);
            /// <summary>
            /// Thrown by bbDBSTableExportImportOrder.Sort when tables remain unsorted after all
            /// passes.
            /// </summary>
            public static string _ExceptionCannotResolvePrimaryAndForeignKeyDependencies => nameof(_ExceptionCannotResolvePrimaryAndForeignKeyDependencies);
            public static string _ExceptionDatChangePropertyMustBeDateTime => nameof(_ExceptionDatChangePropertyMustBeDateTime);
            public static string _ExceptionHasNoField_BBDBFieldExportMarkAttribute => nameof(_ExceptionHasNoField_BBDBFieldExportMarkAttribute);
            public static string _ExceptionPleaseCheck => nameof(_ExceptionPleaseCheck);
            public static string _ExceptionPropertyHasMoreThanOneDatChangeField => nameof(_ExceptionPropertyHasMoreThanOneDatChangeField);
            public static string _ExceptionPropertyHasMoreThanOnePrimaryKeyField => nameof(_ExceptionPropertyHasMoreThanOnePrimaryKeyField);
            public static string _ExceptionPropertyHasMoreThanOnePropertyWithAttribute_BBDBFieldExportMark => nameof(_ExceptionPropertyHasMoreThanOnePropertyWithAttribute_BBDBFieldExportMark);
            public static string _ExceptionTable => nameof(_ExceptionTable);
            public static string _ExceptionTableHasNoField => nameof(_ExceptionTableHasNoField);
            /// <summary>
            /// FieldPrimaryKeyNotNull appends the table name directly after this text, with no
            /// separator.
            /// </summary>
            public static string _ExceptionTableHasNoPrimaryKeyField => nameof(_ExceptionTableHasNoPrimaryKeyField);
        }
    }
}
