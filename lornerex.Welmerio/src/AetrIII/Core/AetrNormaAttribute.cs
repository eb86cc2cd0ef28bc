namespace lornerex.Welmerio.AetrIII.Core
{
    /// <summary>
    /// Abstraktn objekt reprezentujc AttributNormy
    /// </summary>
    public abstract class AetrNormaAttribute
    {
        /// <summary>
        /// Jmno Normy (stejn jako u takov normy - vchz blokujc)
        /// </summary>
        public abstract string Name { get; }
        /// <summary>
        /// Popis Normy  (stejn jako u takov normy - vchz blokujc)
        /// </summary>
        public abstract string Description { get; }
    }
}
