namespace lornerex.Welmerio.AetrIII.Libs
{
    public static class AetrData
    {
        /// <summary>The type of a planned driver's activity: driving, the code the evaluation takes for driving.</summary>
        public static string AetrRidicTyp => Core.AetrItem.JIZ;
    }
}
