/*
 * Marker attribute with no members; AetrUserMessage carries it.
 */
using System;

namespace lornerex.Welmerio.AetrIII.Core
{
    public class AetrManualMessageAttribute : Attribute
    {
    }
}
