// Holder of the texts that frmFastIIDestinace hides: each member returns only its own name (nothing is decoded).
namespace lornerex.Welmerio.WELMERIO.FastII
{
    /// <summary>
    /// The members take no arguments and keep no state, so repeated calls give equal strings that
    /// callers can compare with ordinary string equality. Because nameof is resolved when the code
    /// is compiled, renaming a member also changes the text it returns, and any caller that matches
    /// on that text, such as a control name, will see the new value.
    /// </summary>
    internal static class StringTable
    {
        /// <summary>
        /// For example, DestinaceTypeName() yields "DestinaceTypeName", and the same holds for each
        /// member below except EmptyValue.
        /// </summary>
        internal static string DestinaceTypeName() => nameof(DestinaceTypeName);
        internal static string EditCollapsePanelName() => nameof(EditCollapsePanelName);
        internal static string EditComboName() => nameof(EditComboName);
        internal static string EditGroup1Caption() => nameof(EditGroup1Caption);
        internal static string EditGroup1Name() => nameof(EditGroup1Name);
        internal static string EditGroup2Caption() => nameof(EditGroup2Caption);
        internal static string EditGroup2Name() => nameof(EditGroup2Name);
        internal static string EditHeaderImageKey() => nameof(EditHeaderImageKey);
        internal static string EditHeaderText() => nameof(EditHeaderText);
        internal static string EditHeaderValidationImageKey() => nameof(EditHeaderValidationImageKey);
        internal static string EditNum1Name() => nameof(EditNum1Name);
        internal static string EditNum2Name() => nameof(EditNum2Name);
        internal static string EditPanelName() => nameof(EditPanelName);
        internal static string EditReferenceName() => nameof(EditReferenceName);
        internal static string EditText1Name() => nameof(EditText1Name);
        internal static string EditText2Name() => nameof(EditText2Name);
        internal static string EditText3Name() => nameof(EditText3Name);
        internal static string EditText4Name() => nameof(EditText4Name);
        internal static string EditText5Name() => nameof(EditText5Name);
        /// <summary>
        /// EmptyValue is the one member that returns a fixed literal instead of its own name, so
        /// its result has length zero while every other member returns a non-empty name.
        /// </summary>
        internal static string EmptyValue() => "";
        internal static string FilterName() => nameof(FilterName);
        internal static string FontName() => nameof(FontName);
        internal static string FormName() => nameof(FormName);
        internal static string FormText() => nameof(FormText);
        internal static string GridName() => nameof(GridName);
        internal static string HeaderName() => nameof(HeaderName);
        internal static string IconKey() => nameof(IconKey);
        internal static string PanelName() => nameof(PanelName);
        internal static string PreviewCollapsePanelName() => nameof(PreviewCollapsePanelName);
        internal static string PreviewHeaderImageKey() => nameof(PreviewHeaderImageKey);
        internal static string PreviewHeaderText() => nameof(PreviewHeaderText);
        internal static string PreviewHeaderValidationImageKey() => nameof(PreviewHeaderValidationImageKey);
        internal static string PreviewPanelName() => nameof(PreviewPanelName);
        internal static string PreviewText1Name() => nameof(PreviewText1Name);
        internal static string PreviewText2Name() => nameof(PreviewText2Name);
        internal static string PreviewText3Name() => nameof(PreviewText3Name);
        /// <summary>
        /// PropertyName1 to PropertyName10 are declared in text order, which is why 10 sits between
        /// 1 and 2. Declaration order has no effect on results: PropertyName10() yields
        /// "PropertyName10".
        /// </summary>
        internal static string PropertyName1() => nameof(PropertyName1);
        internal static string PropertyName10() => nameof(PropertyName10);
        internal static string PropertyName2() => nameof(PropertyName2);
        internal static string PropertyName3() => nameof(PropertyName3);
        internal static string PropertyName4() => nameof(PropertyName4);
        internal static string PropertyName5() => nameof(PropertyName5);
        internal static string PropertyName6() => nameof(PropertyName6);
        internal static string PropertyName7() => nameof(PropertyName7);
        internal static string PropertyName8() => nameof(PropertyName8);
        internal static string PropertyName9() => nameof(PropertyName9);
        internal static string RefCaptionPropertyName() => nameof(RefCaptionPropertyName);
        internal static string ToolsName() => nameof(ToolsName);
        internal static string TreeName() => nameof(TreeName);
    }
}
