/*
 * Provides password-based AES-256-CBC encryption with an optional HMAC-SHA256 tag, salted PBKDF2
 * password hashing, RSA PKCS#1 signing over SHA-256, self-signed certificate creation and OID
 * decoding. The low-level primitives come from bbCryptoCompat, and most operations call
 * ThrowIfBrowser first. The encrypt and decrypt pair share one byte layout (salt, IV, ciphertext,
 * then an optional tag), so both calls must agree on withHmac. The generic RSA overloads turn an
 * object into canonical JSON with sorted keys before signing or verifying. The Task-returning
 * methods do their work synchronously and return completed tasks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace lornerex.App
{
    public class bbCrypto
    {
        #region [ Static    ]

        /// <summary>
        /// The PBKDF2 iteration count is shared by encryption and password hashing. Neither the
        /// cipher format nor the stored hash records it, so changing it makes existing ciphertexts
        /// and hashes unreadable.
        /// </summary>
        protected const int DefaultIterations = 600_000;

        /// <summary>
        /// Derived key length in bytes, used both as the AES key and as the stored password hash.
        /// </summary>
        protected const int KeySize = 32; // 256 bit

        /// <summary>
        /// Salt length in bytes. The salt is stored at the front of every ciphertext and every
        /// password hash.
        /// </summary>
        protected const int SaltSize = 16;

        /// <summary>
        /// Equals the AES block size, which is the IV length CBC mode requires.
        /// </summary>
        protected const int IvSize = 16;

        /// <summary>
        /// Length of the HMAC-SHA256 output, which is the size of the trailing tag when withHmac is
        /// true.
        /// </summary>
        protected const int HmacSize = 32;

        /// <summary>
        /// Options for canonical JSON: compact output, camelCase names, and null-valued properties
        /// kept, so the signed bytes do not depend on formatting.
        /// </summary>
        private static readonly JsonSerializerOptions canonicalJsonOptions = new JsonSerializerOptions
        {
            WriteIndented = false,
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
            PropertyNameCaseInsensitive = true,
            DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.Never,
        };

        #endregion

        #region [ Members   ]

        /// <summary>
        /// False when bbCryptoCompat reports a browser runtime, where the methods that call
        /// ThrowIfBrowser would throw.
        /// </summary>
        public virtual bool           IsSupported => !bbCryptoCompat.IsBrowser();

        #endregion

        #region [ Properties ]



        #endregion

        #region [ Ctor      ]

        public bbCrypto()
        {

        }

        #endregion

        #region [ Methods   ]

        #region [Utility]

        /// <summary>
        /// Guard at the top of the platform-dependent methods. It throws
        /// PlatformNotSupportedException when bbCryptoCompat reports a browser runtime.
        /// </summary>
        protected static void ThrowIfBrowser()
        {
            if (bbCryptoCompat.IsBrowser())
                throw new PlatformNotSupportedException(d.dp.퀾퀃());
        }

        #endregion

        /// <summary>
        /// Example for 10 bytes of data with HMAC: 16 salt + 16 IV + 16 ciphertext (PKCS7 pads 10
        /// up to one block) + 32 tag gives 80 bytes, or 48 bytes without the tag. A 16-byte input
        /// grows to 32 bytes of ciphertext, because PKCS7 always adds padding. Fresh random salt
        /// and IV on each call make repeated encryptions of the same input differ.
        /// </summary>
        public virtual Task<byte[]> Aes256EncryptAsync(byte[] data, string password, bool withHmac = true)
        {
            ThrowIfBrowser();

            byte[] salt = bbCryptoCompat.GetBytes(SaltSize);
            byte[] iv = bbCryptoCompat.GetBytes(IvSize);

            // The key is stretched from the UTF-8 password with this call's salt. Decryption
            // rebuilds the key from the stored salt, which is why the salt travels inside the
            // output.
            byte[] key = bbCryptoCompat.Pbkdf2(
                Encoding.UTF8.GetBytes(password),
                salt,
                DefaultIterations,
                HashAlgorithmName.SHA256,
                KeySize);

            byte[] encrypted;

            using (var aes = Aes.Create())
            {
                aes.Key = key;
                aes.IV = iv;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;

                using var enc = aes.CreateEncryptor();
                encrypted = enc.TransformFinalBlock(data, 0, data.Length);
            }

            byte[] output;

            if (withHmac)
            {
                // The HMAC covers salt, IV and ciphertext and is keyed by a key derived from the AES key.
                byte[] hmac = ComputeHmac(salt.Concat(iv).Concat(encrypted).ToArray(), key);

                // The tag goes last, so decryption finds it at a fixed offset from the end of the
                // data.
                output = new byte[SaltSize + IvSize + encrypted.Length + HmacSize];
                Buffer.BlockCopy(salt, 0, output, 0, SaltSize);
                Buffer.BlockCopy(iv, 0, output, SaltSize, IvSize);
                Buffer.BlockCopy(encrypted, 0, output, SaltSize + IvSize, encrypted.Length);
                Buffer.BlockCopy(hmac, 0, output, SaltSize + IvSize + encrypted.Length, HmacSize);                
            }
            else
            {
                output = new byte[SaltSize + IvSize + encrypted.Length];
                Buffer.BlockCopy(salt, 0, output, 0, SaltSize);
                Buffer.BlockCopy(iv, 0, output, SaltSize, IvSize);
                Buffer.BlockCopy(encrypted, 0, output, SaltSize + IvSize, encrypted.Length);
            }

            return Task.FromResult(output);
        }

        /// <summary>
        /// Reverses Aes256EncryptAsync. It reads the salt and IV from the first 32 bytes, takes
        /// everything up to the tag as ciphertext, re-derives the key, checks the tag, then
        /// decrypts. If withHmac differs from the value used to encrypt, the boundaries are read at
        /// the wrong offsets. Example: an 80-byte input with HMAC gives cipherLength 80 - 16 - 16 -
        /// 32 = 16.
        /// </summary>
        public virtual Task<byte[]> Aes256DecryptAsync(byte[] data, string password, bool withHmac = true)
        {
            ThrowIfBrowser();

            byte[] salt = new byte[SaltSize];
            byte[] iv = new byte[IvSize];

            Buffer.BlockCopy(data, 0, salt, 0, SaltSize);
            Buffer.BlockCopy(data, SaltSize, iv, 0, IvSize);

            int cipherLength = withHmac
                ? data.Length - SaltSize - IvSize - HmacSize
                : data.Length - SaltSize - IvSize;

            byte[] cipher = new byte[cipherLength];
            Buffer.BlockCopy(data, SaltSize + IvSize, cipher, 0, cipherLength);

            byte[] key = bbCryptoCompat.Pbkdf2(
                Encoding.UTF8.GetBytes(password),
                salt,
                DefaultIterations,
                HashAlgorithmName.SHA256,
                KeySize);

            // The tag is checked before any decryption, so altered data or a wrong password fails
            // here with CryptographicException.
            if (withHmac)
            {
                byte[] storedHmac = new byte[HmacSize];
                Buffer.BlockCopy(data, SaltSize + IvSize + cipherLength, storedHmac, 0, HmacSize);

                // Recomputes the tag over exactly the bytes the encrypt side covered: salt, IV and
                // ciphertext.
                byte[] calcHmac = ComputeHmac(data.Take(SaltSize + IvSize + cipherLength).ToArray(), key);

                if (!bbCryptoCompat.FixedTimeEquals(storedHmac, calcHmac))
                    throw new CryptographicException(d.dp.퀾큗());
            }

            using var aes = Aes.Create();
            aes.Key = key;
            aes.IV = iv;
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;

            using var dec = aes.CreateDecryptor();
            // Without a tag, a wrong key usually shows up here as a CryptographicException when
            // the padding is removed.
            return Task.FromResult(dec.TransformFinalBlock(cipher, 0, cipher.Length));
        }

        /// <summary>
        /// The text is encoded as UTF-16 (Encoding.Unicode), not UTF-8, before encryption, and the
        /// result is Base64. Reverse it with Aes256DecryptStringAsync so the same encoding is
        /// applied on the way back.
        /// </summary>
        public async Task<string> Aes256EncryptStringAsync(string data, string password, bool withHmac = true)
        {
            var bytes   = Encoding.Unicode.GetBytes(data);
            var cipher  = await this.Aes256EncryptAsync(bytes, password, withHmac);
            var result  = Convert.ToBase64String(cipher);
            return result; 
        }

        /// <summary>
        /// Inverse of Aes256EncryptStringAsync: decode the Base64, decrypt, then read the plaintext
        /// as UTF-16.
        /// </summary>
        public async Task<string> Aes256DecryptStringAsync(string data, string password, bool withHmac = true)
        {
            var bytes   = Convert.FromBase64String(data);
            var cipher  = await this.Aes256DecryptAsync(bytes, password, withHmac);
            var result  = Encoding.Unicode.GetString(cipher);

            return result;
        }

        #region [ Hashing ]

        /// <summary>
        /// Hashes the raw bytes with SHA-1 and renders them through bbCryptoCompat.ToHex. Unlike
        /// the SHA-256 methods, it does not check for a browser runtime.
        /// </summary>
        public virtual string Sha1ToHex(byte[] data)
        {
            var hashBytes = bbCryptoCompat.Sha1(data);
            return bbCryptoCompat.ToHex(hashBytes);
        }

        /// <summary>
        /// Hashes the UTF-16 bytes of the text. Null or empty input returns the literal string
        /// "ERROR" instead of a Base64 hash.
        /// </summary>
        public virtual string Sha1ToBase64(string text)
        {
            if (string.IsNullOrEmpty(text))
                return "ERROR";
            
            var hashBytes = bbCryptoCompat.Sha1(System.Text.Encoding.Unicode.GetBytes(text));
            return System.Convert.ToBase64String(hashBytes);
        }

        public virtual Task<byte[]> Sha256Async(byte[] data)
        {
            ThrowIfBrowser();
            byte[] hash = bbCryptoCompat.Sha256(data);
            return Task.FromResult(hash);
        }

        /// <summary>
        /// Plain HMAC-SHA256 with the caller's key used as given, unlike the derived-key tag inside
        /// the AES format. bbCryptoCompat.HmacSha256 takes the key as its first argument.
        /// </summary>
        public virtual Task<byte[]> HmacSha256Async(byte[] data, byte[] key)
        {
            ThrowIfBrowser();
            byte[] hmac = bbCryptoCompat.HmacSha256(key, data);
            return Task.FromResult(hmac);
        }

        /// <summary>
        /// The MAC key is derived from the AES key, so the cipher key itself never keys the HMAC.
        /// </summary>
        private static byte[] ComputeHmac(byte[] data, byte[] key)
        {
            // The inner call computes HMAC-SHA256 keyed by the AES key over the ASCII bytes of
            // "HMAC". Its 32-byte result then keys the outer HMAC over the data.
            return bbCryptoCompat.HmacSha256(bbCryptoCompat.HmacSha256(key, Encoding.ASCII.GetBytes("HMAC")), data);
        }

        #endregion

        #region [ CertificateSigning ]

        /// <summary>
        /// Serializes with canonicalJsonOptions, parses the result, and rewrites it with sorted
        /// keys. The parse step is what makes the property order of the source type irrelevant.
        /// </summary>
        private static string ToCanonicalJson(object value)
        {
            using var doc = JsonDocument.Parse(JsonSerializer.Serialize(value, canonicalJsonOptions));
            return ToCanonicalJson(doc.RootElement);
        }

        /// <summary>
        /// A root that is not an object, such as an array, is returned as its raw serialized text,
        /// so key sorting happens only beneath an object root.
        /// </summary>
        static string ToCanonicalJson(JsonElement element)
        {
            if (element.ValueKind != JsonValueKind.Object)
                return element.GetRawText();

            using var ms = new MemoryStream();
            // The writer is disposed in its own block so it flushes into the stream before
            // ms.ToArray reads it.
            using (var writer = new Utf8JsonWriter(ms))
            {
                WriteCanonical(writer, element);
            }

            return Encoding.UTF8.GetString(ms.ToArray());
        }

        static void WriteCanonical(Utf8JsonWriter writer, JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    writer.WriteStartObject();
                    // Keys are sorted with the default string comparer, so {"b":1,"a":2} is
                    // written as {"a":2,"b":1}. The signer and the verifier must produce the same
                    // order.
                    foreach (var p in element.EnumerateObject().OrderBy(prop => prop.Name))
                    {
                        writer.WritePropertyName(p.Name);
                        WriteCanonical(writer, p.Value);
                    }
                    writer.WriteEndObject();
                    break;

                case JsonValueKind.Array:
                    writer.WriteStartArray();
                    foreach (var item in element.EnumerateArray())
                        WriteCanonical(writer, item);
                    writer.WriteEndArray();
                    break;

                case JsonValueKind.String:
                    writer.WriteStringValue(element.GetString());
                    break;

                case JsonValueKind.Number:
                    // Numbers are read back as decimal and rewritten. A value that decimal cannot
                    // represent makes GetDecimal throw.
                    writer.WriteNumberValue(element.GetDecimal());
                    break;

                case JsonValueKind.True:
                    writer.WriteBooleanValue(true); 
                    break;

                case JsonValueKind.False:
                    writer.WriteBooleanValue(false); 
                    break;

                case JsonValueKind.Null:
                    writer.WriteNullValue();
                    break;
            }
        }

        #endregion

        #region [ RSA Signing ]

        /// <summary>
        /// The public key is a Base64 SubjectPublicKeyInfo blob. Verification uses SHA-256 with
        /// PKCS#1 v1.5 padding, matching RsaSignAsync.
        /// </summary>
        public virtual Task<bool> RsaVerifyAsync(byte[] data, byte[] signature, string publicKeyBase64)
        {
            ThrowIfBrowser();
            using var rsa = RSA.Create();
            bbCryptoCompat.ImportSubjectPublicKeyInfo(rsa, Convert.FromBase64String(publicKeyBase64));
            var result = rsa.VerifyData(data, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            return Task.FromResult(result);
        }

        public virtual Task<byte[]> RsaSignAsync(byte[] data, string privateKeyBase64)
        {
            ThrowIfBrowser();
            using var rsa = RSA.Create();
            // The private key is a Base64 PKCS#8 blob. The RSA instance is disposed when the
            // method returns.
            bbCryptoCompat.ImportPkcs8PrivateKey(rsa, Convert.FromBase64String(privateKeyBase64));
            byte[] sig = rsa.SignData(data, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            return Task.FromResult(sig);
        }

        /// <summary>
        /// Signs the UTF-8 bytes of the canonical JSON of data. The verifier must rebuild identical
        /// bytes through RsaVerifyAsync&lt;T&gt; on an equal object.
        /// </summary>
        public virtual async Task<byte[]> RsaSignAsync<T>(T data, string privateKeyBase64)
        {
            var jdata  = ToCanonicalJson(data);
            var bdata   = Encoding.UTF8.GetBytes(jdata);
            var bresult = await this.RsaSignAsync(bdata, privateKeyBase64);

            return bresult;
        }

        /// <summary>
        /// Rebuilds the same canonical bytes as the generic signing overload and checks the
        /// signature against them.
        /// </summary>
        public virtual async Task<bool> RsaVerifyAsync<T>(T data, byte[] signature, string publicKeyBase64)
        {
            var jdata  = ToCanonicalJson(data);
            var bdata   = Encoding.UTF8.GetBytes(jdata);
            var result  = await this.RsaVerifyAsync(bdata , signature, publicKeyBase64);

            return result;
        }

        #endregion

        #region [ Certificate ]

        /// <summary>
        /// Creates a 2048-bit RSA key and a certificate marked as a certificate authority with no
        /// path length limit. The subject is a fixed prefix plus subjectName, and validity runs
        /// from one day before now to validityYears ahead.
        /// </summary>
        public virtual X509Certificate2 GenerateSelfSignedCertificate2048(string subjectName, int validityYears, string certPassword)
        {
            ThrowIfBrowser();
            using RSA rsa = RSA.Create(2048);

            var req = new CertificateRequest(d.dp.큌퀾() + subjectName, rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)
            {
                CertificateExtensions =
                {
                    new X509BasicConstraintsExtension(certificateAuthority: true, hasPathLengthConstraint: false, pathLengthConstraint: 0, critical: true),
                }
            };

            var cert            = req.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(validityYears));
            // The certificate round-trips through a password-protected PFX and is reloaded with
            // MachineKeySet, Exportable and PersistKeySet, so the returned object holds its own
            // copy of the private key.
            var exportedPfx     = cert.Export(X509ContentType.Pfx, certPassword);

            return new X509Certificate2(exportedPfx, certPassword, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
        }

        public virtual string ExportPublicCertificateToBase64(X509Certificate2 cert)
        {
            ThrowIfBrowser();
            // The Cert content type exports only the DER-encoded public certificate, without the
            // private key.
            var x509_cert = cert.Export(X509ContentType.Cert);
            var result    = Convert.ToBase64String(x509_cert);

            return result;
        }

        #endregion

        /// <summary>
        /// Decodes DER OID content bytes (without tag and length) into dotted form. Example: 2A 86
        /// 48 86 F7 0D gives 42 → 1.2, then 6*128+72 = 840, then (6*128+119)*128+13 = 113549, so
        /// "1.2.840.113549". An empty array, or a last byte that still has its high bit set, throws
        /// IndexOutOfRangeException.
        /// </summary>
        public virtual string Asn1DecodeOid(byte[] data)
        {
            List<int> values = new List<int>();

            // first byte encodes first two components
            int first                   = data[0];
            values.Add(first / 40);
            values.Add(first % 40);

            int index = 1;

            while (index < data.Length)
            {
                byte b = data[index++];

                // last byte without high bit
                if (b < 0x80)
                {
                    values.Add(b);
                    continue;
                }

                // Strips the high bit and accumulates 7 bits per byte until a byte below 0x80 ends
                // the component.
                int value = b - 0x80;

                // continuation bytes
                do
                {
                    value <<= 7;

                    b = data[index++];
                    value += (b < 0x80) ? b : (b - 0x80);

                } while (b >= 0x80);

                values.Add(value);
            }

            return string.Join(".", values);
        }



        #region Password storage
        /// <summary>
        /// The stored format is Base64 of the 16 salt bytes followed by the 32-byte PBKDF2-SHA256
        /// key. That is 48 bytes, which is 64 Base64 characters.
        /// </summary>
        public virtual string HashPassword(string password)
        {
            ThrowIfBrowser();
            
            byte[] salt = bbCryptoCompat.GetBytes(SaltSize);

            byte[] key = bbCryptoCompat.Pbkdf2(
                Encoding.UTF8.GetBytes(password),
                salt,
                DefaultIterations,
                HashAlgorithmName.SHA256,
                KeySize);

            byte[] combined = new byte[SaltSize + KeySize];

            Buffer.BlockCopy(salt, 0, combined, 0, SaltSize);
            Buffer.BlockCopy(key, 0, combined, SaltSize, KeySize);

            return Convert.ToBase64String(combined);
        }

        /// <summary>
        /// Any decoded length other than 48 bytes returns false. Input that is not valid Base64
        /// makes Convert.FromBase64String throw FormatException instead.
        /// </summary>
        public virtual bool VerifyPassword(string password, string storedHashBase64)
        {
            ThrowIfBrowser();

            byte[] combined = Convert.FromBase64String(storedHashBase64);
            if (combined.Length != SaltSize + KeySize)
                return false;

            byte[] salt = new byte[SaltSize];
            Buffer.BlockCopy(combined, 0, salt, 0, SaltSize);

            // Uses the same parameters as HashPassword; only the salt comes from storage, so the
            // constants must match those used at hashing time.
            byte[] key = bbCryptoCompat.Pbkdf2(
                Encoding.UTF8.GetBytes(password),
                salt,
                DefaultIterations,
                HashAlgorithmName.SHA256,
                KeySize);

            byte[] stored = new byte[KeySize];
            Buffer.BlockCopy(combined, SaltSize, stored, 0, KeySize);

            return bbCryptoCompat.FixedTimeEquals(key, stored);
        }
        #endregion

        #endregion

    }
}
