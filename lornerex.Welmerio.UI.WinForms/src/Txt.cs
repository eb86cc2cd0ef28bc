namespace lornerex.Welmerio.UI.WinForms;

/// <summary>
/// Texty a formáty UI controlů (konstanty, aby šly použít i v atributech Category/Description).
/// </summary>
public static class Txt
{
    public static class Base
    {
        public const string Empty = "";
        public const string Edit = "Edit";
        public const string Action = "Action";
    }

    public static class UiControlCombo
    {
        public const string SelectButtonText = "...";
        public const string SelectChoiceToolTip = "Select";
        public const string SelectedTextDesc = "Text of the selected item";
        public const string OnSelectedIndexChangeDesc = "Raised when the selected item changes";
    }

    public static class UiControlDate
    {
        public const string SelectDateAndTime = "...";
        public const string DateTimeUIFormat = "dd.MM.yyyy";
        public const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
        public const string ValueDesc = "Date and time value";
        public const string IsUtcLocalizeDesc = "Value is UTC and is shown in local time";
        public const string DisplayDateTimeDesc = "Show the time as well as the date";
        public const string ReadOnlyDesc = "Read only";
        public const string OnChangeDesc = "Raised when the value changes";
    }

    public static class UiControlFolder
    {
        public const string SelectFolderButtonText = "...";
        public const string SelectFolderButtonToolTip = "Select folder";
        public const string FolderBrowserDialogDescription = "Select folder";
        public const string FolderBrowserDialogDescriptionDesc = "Description shown in the folder dialog";
        public const string ValueDesc = "Folder path";
        public const string ReadOnlyDesc = "Read only";
        public const string OnChangeDesc = "Raised when the value changes";
    }

    public static class UiControlInt
    {
        public const string NumberFormatInteger = "F0";
        public const string NumberFormatIntegerWithGroupSep = "N0";
        public const string NumberFormatDecimalPrefix = "F";
        public const string NumberFormatDecimalWithGroupSepPrefix = "N";
        public const string DecimalSeparatorComma = ",";
        public const string DecimalSeparatorDot = ".";
        public const string WhiteSpace = " ";
        public const string ValueDesc = "Numeric value";
        public const string NumberTypeDesc = "Integer or decimal number";
        public const string DecimalPlacesDesc = "Number of decimal places";
        public const string MinValueDesc = "Minimum value";
        public const string MaxValueDesc = "Maximum value";
        public const string ShowGroupSeparatorDesc = "Show the thousands separator";
        public const string TextAlignDesc = "Text alignment";
        public const string ReadOnlyDesc = "Read only";
        public const string OnChangeDesc = "Raised when the value changes";
    }
}
