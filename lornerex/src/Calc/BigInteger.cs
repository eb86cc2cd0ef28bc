namespace lornerex.Calc
{
    /// <summary>
    /// Unsigned big integer built from big-endian bytes, as the tachograph certificate and
    /// signature checks use it (RSA: modPow, then the big-endian bytes of the result).
    /// </summary>
    public class BigInteger
    {
        private readonly System.Numerics.BigInteger value;

        private BigInteger(System.Numerics.BigInteger value)
        {
            this.value = value;
        }

        /// <summary>
        /// The bytes are read as an unsigned big-endian number.
        /// </summary>
        public BigInteger(byte[] bigEndianBytes)
        {
            byte[] le = new byte[bigEndianBytes.Length + 1];
            for (int i = 0; i < bigEndianBytes.Length; i++)
                le[i] = bigEndianBytes[bigEndianBytes.Length - 1 - i];
            value = new System.Numerics.BigInteger(le);
        }

        public BigInteger modPow(BigInteger exponent, BigInteger modulus)
        {
            return new BigInteger(System.Numerics.BigInteger.ModPow(value, exponent.value, modulus.value));
        }

        /// <summary>
        /// Big-endian bytes without leading zero bytes (zero gives one zero byte).
        /// </summary>
        public byte[] getBytes()
        {
            byte[] le = value.ToByteArray();
            int len = le.Length;
            while (len > 1 && le[len - 1] == 0)
                len--;
            byte[] be = new byte[len];
            for (int i = 0; i < len; i++)
                be[i] = le[len - 1 - i];
            return be;
        }

        public override string ToString() => value.ToString();
    }
}
