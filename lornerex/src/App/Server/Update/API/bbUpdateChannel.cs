
namespace lornerex.App.Server.Update.API { 
    /// <summary>
    /// Tester is 0 here while TESTER is 3 in bbAppUpdaterMode, so convert by name, not number.
    /// The converter writes the channel as its member name, rather than a number.
    /// </summary>
    [System.Text.Json.Serialization.JsonConverter(typeof(System.Text.Json.Serialization.JsonStringEnumConverter))]
    public enum bbUpdateChannel
    {
        Tester,
        Insider,
        User
    }
}
