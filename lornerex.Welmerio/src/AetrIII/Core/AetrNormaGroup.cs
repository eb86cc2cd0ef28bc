/*
 * Base for groups of norms. Each subclass supplies names and ordering data, and the norm-info
 * properties resolve those names through AetrManager.NormaInfoByName on every access.
 */
using System;

namespace lornerex.Welmerio.AetrIII.Core
{
    public abstract class AetrNormaGroup : IComparable
    {
        public abstract string Name { get; }

        public abstract string Description { get; }

        public AetrNormaInfo DefaultNormaInfo
        {
            get { return AetrManager.NormaInfoByName(DefaultNormaName); }
        }

        public AetrNormaInfo EmptyNormaInfo
        {
            get { return AetrManager.NormaInfoByName(EmptyNormaName); }
        }
        
        public abstract string DefaultNormaName { get; }
        public abstract string EmptyNormaName { get; }

        /// <summary>
        /// Sorts by BuildOrder, with Description as the tie-break; obj must be an AetrNormaGroup.
        /// </summary>
        public int CompareTo(object obj)
        {
            var other = obj as AetrNormaGroup;
            if (this.BuildOrder == other.BuildOrder) return Description.CompareTo(other.Description);
            return BuildOrder.CompareTo(other.BuildOrder);
        }

        public abstract double BuildOrder { get; }

        public abstract bool UserVisible { get; }
    }
}
