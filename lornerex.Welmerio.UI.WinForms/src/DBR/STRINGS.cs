namespace lornerex.Welmerio.UI.WinForms.DBR;

/// <summary>
/// Text holder of DlgVehicleSetup (hidden strings): each member returns its own name.
/// </summary>
internal static class STRINGS
{
    internal static string STR_ALLOW_WITHOUT_CARD => nameof(STR_ALLOW_WITHOUT_CARD);
    internal static string STR_CATEGORY_BB_WELMERIO_PORTABLE => nameof(STR_CATEGORY_BB_WELMERIO_PORTABLE);
    internal static string STR_DISALLOW_WITHOUT_CARD => nameof(STR_DISALLOW_WITHOUT_CARD);
    internal static string STR_ERROR => nameof(STR_ERROR);
    internal static string STR_INFO => nameof(STR_INFO);
    internal static string STR_REQUEST_SENT_TO_VEHICLE => nameof(STR_REQUEST_SENT_TO_VEHICLE);
    internal static string STR_SWITCH_TO_T0 => nameof(STR_SWITCH_TO_T0);
    internal static string STR_SWITCH_TO_T1 => nameof(STR_SWITCH_TO_T1);
    internal static string STR_VEHICLE_PROPERTIES => nameof(STR_VEHICLE_PROPERTIES);

    internal enum NAME
    {
        DlgVehicleSetup,
        btnDrivercardIgnore,
        btnOk,
        btnSendRequest,
        btnSwitchProtocol,
        capProtocol,
        capRequest,
        chkCardSlot1,
        chkCardSlot2,
        chkDetailedSpeed,
        chkEventsAndFaults,
        chkTechnicalData,
        numDays,
        pnlButtons,
        pnlMain,
        pnlProtocol,
        pnlRequest,
    }

    internal static string NameOf(NAME name) => name.ToString();
}

/// <summary>
/// Font names of DlgVehicleSetup (hidden strings): each member returns its own name.
/// </summary>
internal static class FONTS
{
    internal static string STR_FONT_ARIAL => nameof(STR_FONT_ARIAL);
}
