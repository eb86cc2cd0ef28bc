using System.Security.Cryptography;
using System.Text;
using lornerex.App;
using Xunit;

namespace WELMERIO.Tests.lornerexTests
{
    public class bbCryptoTests
    {
        // Find 3: the HMAC also covers the IV, so a message with a changed IV byte no longer
        // verifies (before, it decrypted with its first block altered).
        [Fact]
        public void Aes256Decrypt_RejectsAChangedIV()
        {
            var crypto = new bbCrypto();
            byte[] data = crypto.Aes256EncryptAsync(Encoding.UTF8.GetBytes("0123456789"), "heslo").GetAwaiter().GetResult();
            Assert.Equal("0123456789", Encoding.UTF8.GetString(crypto.Aes256DecryptAsync(data, "heslo").GetAwaiter().GetResult()));

            data[16] ^= 1; // first IV byte
            Assert.Throws<CryptographicException>(() => crypto.Aes256DecryptAsync(data, "heslo").GetAwaiter().GetResult());
        }
    }
}
