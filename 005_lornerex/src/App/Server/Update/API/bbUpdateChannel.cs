
namespace lornerex.App.Server.Update.API { 
    /// <summary>
    /// Tester is 0 here while TESTER is 3 in bbAppUpdaterMode, so convert by name, not number.
    /// </summary>
    public enum bbUpdateChannel
    {
        Tester,
        Insider,
        User
    }
}
