namespace lornerex.Welmerio.AetrIII
{
    /// <summary>Settings of the evaluation's forms.</summary>
    public class AetrSettings
    {
        public static AetrSettings Instance { get; } = new AetrSettings();

        public AetrFormNormyRidicuSettings FormNormyRidicu { get; } = new AetrFormNormyRidicuSettings();
    }

    public class AetrFormNormyRidicuSettings
    {
        /// <summary>
        /// The data-source code a driver's norm row of the main group is edited under: the first
        /// code the SKUPINA combo offers.
        /// </summary>
        public string GroupMainDefaultName { get; set; } = language.cz._m();
    }

    /// <summary>Codes of the messages the system itself writes (hidden: each is its own name).</summary>
    public static class AetrSystemMessagesTools
    {
        /// <summary>The user's own note, the one message whose text the user edits.</summary>
        public static string LF => nameof(LF);
    }
}
