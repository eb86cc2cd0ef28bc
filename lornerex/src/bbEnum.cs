/*
 * Parses text into enum type T, case-sensitively, throwing on unknown names.
 */
using System;

namespace lornerex
{
    public class bbEnum
    {
        public static T Parse<T>(string value)
        {
            return (T)Enum.Parse(typeof(T), value);
        }
    }
}
