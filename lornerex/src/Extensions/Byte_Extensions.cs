namespace lornerex.Extensions
{
    public static class Byte_Extensions
    {
        /// <summary>
        /// True when the value equals one of the given values.
        /// </summary>
        public static bool In(this byte value, params int[] values)
        {
            foreach (int v in values)
                if (value == v)
                    return true;
            return false;
        }
    }
}
