/*
 * Abstract base whose subclasses supply a read-only comment text.
 */
using System;

namespace lornerex.Welmerio.AetrIII.Core
{
    public abstract class AetrMessageComment
    {
        public abstract String Text { get; }
    }
}
