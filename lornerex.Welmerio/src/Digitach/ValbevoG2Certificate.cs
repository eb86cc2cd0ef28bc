/*
 * Holds a second-generation certificate as raw bytes and, on demand, walks its tag and length
 * layout to extract the authority reference, holder authorisation, curve OID, public point, holder
 * reference, validity dates and signature. LoadFromStream or LoadFromBytes only copy the bytes.
 * Parse runs once and records where the signed body starts and how long it is, so
 * SignedCertificateData can return exactly that slice. VerifyData parses first, then builds an
 * ECDSA public key from the curve OID and point, picks a hash from the OID, and throws if the
 * given signature does not match. The other classes bind this item type and a few others to
 * record-type codes for ValbevoRecordArray.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace lornerex.Welmerio.Digitach
{
    public class ValbevoCertificate_G2 : ValbevoRecordArrayItem
    {
        /// <summary>
        /// Raw certificate bytes filled by LoadFromStream. Parse reads only from this array, so it
        /// must be set before Parse or VerifyData is called.
        /// </summary>
        public byte[] CertificateData;
        /// <summary>
        /// Set only at the very end of a successful Parse. If a parse throws, this stays false and
        /// the next call starts again from the first byte.
        /// </summary>
        public bool Parsed;
        /// <summary>
        /// Offset just past the outer certificate tag and its length, which is where the body tag
        /// 0x7F4E begins.
        /// </summary>
        public int SignedDataStart;
        public int SignedDataLength;
        public ValbevoCAReference CAR = new ValbevoCAReference();
        public ValbevoCertificateHolderAuthorisation CHA = new ValbevoCertificateHolderAuthorisation();
        public byte[] PK = new byte[0];
        /// <summary>
        /// DP receives the encoded curve OID read after tag 0x06, and PP receives the public point
        /// read after tag 0x86. VerifyData builds its key from these two.
        /// </summary>
        public byte[] DP = new byte[0];
        public byte[] PP = new byte[0];
        public byte CPI;
        public ValbevoCAReference CHR = new ValbevoCAReference();
        public ValbevoTimeReal CEfD = new ValbevoTimeReal();
        public ValbevoTimeReal CExD = new ValbevoTimeReal();
        public byte[] S = new byte[0];

        /// <summary>
        /// Reads one byte and throws unless it equals the expected tag. Two-byte tags go to the
        /// ushort overload below, which reads a word through dtReadWord.
        /// </summary>
        private void Must(Stream stream, byte value)
        {
            byte pomByte = 0;
            dtDigitachUtils.dtReadByte(stream, out pomByte);
            if (pomByte != value)
            {
                throw new Exception("Hodnota v bajte redizytal2=" + value.ToString("X2") + " z C existuje " + pomByte.ToString("X2"));
            }
        }

        private void Must(Stream stream, ushort value)
        {
            ushort pomByte = 0;
            dtDigitachUtils.dtReadWord(stream, out pomByte);
            if (pomByte != value)
            {
                throw new Exception("Hodnota v bajte redizytal2=" + value.ToString("X4") + " z C existuje " + pomByte.ToString("X4"));
            }
        }

        /// <summary>
        /// Decodes a length field. A first byte below 0x81 is the length itself. 0x81 means the
        /// next byte holds the length, and 0x82 means the next word holds it. Any larger prefix
        /// throws. For example, 0x81 0xC8 gives 200.
        /// </summary>
        private int LoadMember(Stream stream)
        {
            byte data = 0;
            dtDigitachUtils.dtReadByte(stream, out data);
            if (data < 0x81)
            {
                return data;
            }
            if (data == 0x81)
            {
                dtDigitachUtils.dtReadByte(stream, out data);
                return data;
            }
            if (data == 0x82)
            {
                ushort data2;
                dtDigitachUtils.dtReadWord(stream, out data2);
                return data2;
            }
            throw new Exception("Neocekava sa 4 bytova velkost");
        }

        /// <summary>
        /// Copies length bytes starting at pos. If pos plus length runs past the end of data, the
        /// indexer throws.
        /// </summary>
        public byte[] Subdata(byte[] data, int pos, int length)
        {
            byte[] result = new byte[length];
            for (int i = 0; i < length; i++)
            {
                result[i] = data[i + pos];
            }
            return result;
        }

        /// <summary>
        /// Meaningful only after Parse. Before that, start and length are both 0, so the result is
        /// an empty array.
        /// </summary>
        public byte[] SignedCertificateData()
        {
            return Subdata(CertificateData, SignedDataStart, SignedDataLength);
        }

        public void Parse()
        {
            // Returns early once parsed, so repeated VerifyData calls do not re-read the bytes.
            if (Parsed)
            {
                return;
            }
            using (MemoryStream ms = new MemoryStream(CertificateData))
            {
                int pomLength = 0;
                Must(ms, 0x7F21); //CERTIFICATE (Certificate body + signature)
                // Lengths of constructed elements are read only to move past them and are then
                // discarded. The parser relies on the fixed order of child tags, not on these
                // lengths.
                pomLength = LoadMember(ms);
                SignedDataStart = (int)ms.Position;
                Must(ms, 0x7F4E); //EQUIPMENT_BODY (Certificate profile identifier + CertificateContent)
                pomLength = LoadMember(ms);
                Must(ms, 0x5F29); //PROFILE_IDENTIFIER
                pomLength = LoadMember(ms);
                dtDigitachUtils.dtReadByte(ms, out CPI);
                Must(ms, (byte)0x42); //CERTIFICATE_CONTENT
                pomLength = LoadMember(ms);
                // CAR, CHA and CHR read their own fields from the stream. The length read just
                // before each of them is not passed on.
                CAR.LoadFromStream(ms);
                Must(ms, 0x5F4C); //CERTIFIED_HOLDER_AUTHORISATION (Holder authorization template + Certified extensions)
                pomLength = LoadMember(ms);
                CHA.LoadFromStream(ms);
                Must(ms, 0x7F49); //PUBLIC_KEY
                pomLength = LoadMember(ms);
                Must(ms, (byte)0x06); //PUBLIC_KEY_OID
                pomLength = LoadMember(ms);
                // The OID and public point are the only fields whose byte count comes from the
                // preceding length.
                dtDigitachUtils.dtReadBytes(ms, out DP, pomLength);
                Must(ms, (byte)0x86); //PUBLIC_POINT
                pomLength = LoadMember(ms);
                dtDigitachUtils.dtReadBytes(ms, out PP, pomLength);
                Must(ms, 0x5F20); //CERTIFICATE_HOLDER_REFERENCE
                pomLength = LoadMember(ms);
                CHR.LoadFromStream(ms);
                Must(ms, 0x5F25); //CERTIFICATE_EFFECTIVE_DATE
                pomLength = LoadMember(ms);
                CEfD.LoadFromStream(ms, 4);
                Must(ms, 0x5F24); //CERTIFICATE_EXPIRATION_DATE
                pomLength = LoadMember(ms);
                CExD.LoadFromStream(ms, 4);
                // The signed region ends after the expiration date, just before the signature tag.
                // It therefore spans from the body tag through the expiration date.
                SignedDataLength = (int)ms.Position - SignedDataStart;
                Must(ms, 0x5F37); //SIGNATURE
                pomLength = LoadMember(ms);
                dtDigitachUtils.dtReadBytes(ms, out S, pomLength);
                Parsed = true;
            }
        }

        /// <summary>
        /// Checks signature over data using this certificate's public key. It returns normally on a
        /// match and throws on an unsupported curve or a mismatch. The stored S is not used here.
        /// </summary>
        public void VerifyData(byte[] data, byte[] signature)
        {
            Parse();
            // DecodeOid turns the DP bytes into a dotted string, and CreateFromOid resolves the
            // named curve from it.
            Oid oid = new Oid(lornerex.Core.Crypto.bbASN1.DecodeOid(DP));
            ECCurve curve = ECCurve.CreateFromOid(oid);
            ECParameters parameters = new ECParameters()
            { 
                Curve = curve 
            };
            // Treats PP as a format byte followed by X and Y of equal length. For a 65-byte point,
            // (65-1)/2 gives 32, so X is bytes 1 to 32 and Y is bytes 33 to 64.
            int pomPreklad = (PP.Length - 1) / 2;
            parameters.Q.X = Subdata(PP, 1, pomPreklad);
            parameters.Q.Y = Subdata(PP, 1 + pomPreklad, pomPreklad);
            HashAlgorithmName? hashAlgoritmNnme = null;
            // The hash is chosen by curve OID. Any OID not in this list leaves the name null, and
            // the method throws before a key is created.
            if (oid.Value == "0.4.0.127.0.7.1.2.2") hashAlgoritmNnme = HashAlgorithmName.SHA256;
            if (oid.Value == "1.3.36.3.3.2.8.1.1.7") hashAlgoritmNnme = HashAlgorithmName.SHA256;
            if (oid.Value == "1.3.36.3.3.2.8.1.1.13") hashAlgoritmNnme = HashAlgorithmName.SHA512;
            if (oid.Value == "1.0.133.3.6.1.0.2") hashAlgoritmNnme = HashAlgorithmName.SHA256;
            if (oid.Value == "1.0.133.3.6.1.0.7") hashAlgoritmNnme = HashAlgorithmName.SHA384;
            if (oid.Value == "1.0.133.3.6.1.0.13") hashAlgoritmNnme = HashAlgorithmName.SHA512;
            if (hashAlgoritmNnme == null)
            {
                throw new Exception("Nepodporovany OID " + oid.Value + " : " + oid.FriendlyName);
            }
            using (ECDsa key = ECDsa.Create(parameters))
            {
                // ECDsa.VerifyData hashes data with the chosen algorithm and expects the signature
                // as r and s concatenated at fixed width. A false result becomes an exception, so
                // callers treat returning normally as success.
                if (!key.VerifyData(data, signature, hashAlgoritmNnme.Value))
                {
                    throw new Exception("Podpis sa nezhoduje");
                }
            }
        }

        /// <summary>
        /// Uses the whole array length as the size, so the array must hold exactly one certificate.
        /// </summary>
        public void LoadFromBytes(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream(data))
            {
                LoadFromStream(ms, data.Length);
            }
        }

        /// <summary>
        /// Only copies size bytes. Parsing waits until Parse or VerifyData is called.
        /// </summary>
        public override void LoadFromStream(System.IO.Stream stream, int size)
        {
            dtDigitachUtils.dtReadBytes(stream, out CertificateData, size);
        }
    }

    /// <summary>
    /// Has no members of its own. It differs from the base only as the item type of the
    /// member-state certificate array below.
    /// </summary>
    public class ValbevoMemberStateCertificate_G2 : ValbevoCertificate_G2
    {
    }

    /// <summary>
    /// Accepts only blocks whose type byte is MemberStateCertificate. Each record is stored as an
    /// unparsed certificate.
    /// </summary>
    public class ValbevoMemberStateCertificateRecordArray : ValbevoRecordArray<ValbevoMemberStateCertificate_G2>
    {
        public override ValbevoRecordType GetRecordType()
        {
            return ValbevoRecordType.MemberStateCertificate;
        }
    }

    public class ValbevoVuCertificate_G2 : ValbevoCertificate_G2
    {
    }

    public class ValbevoVuCertificateRecordArray : ValbevoRecordArray<ValbevoVuCertificate_G2>
    {
        public override ValbevoRecordType GetRecordType()
        {
            return ValbevoRecordType.VuCertificate;
        }
    }

    public class ValbevoVehicleidentificationNumberArray : ValbevoRecordArray<ValbevoVehicleIdentificationNumber>
    {
        public override ValbevoRecordType GetRecordType()
        {
            return ValbevoRecordType.VehicleIdentificationNumber;
        }
    }

    /// <summary>
    /// Keeps size bytes of signature data as read, without parsing them.
    /// </summary>
    public class ValbevoSignature_G2 : ValbevoRecordArrayItem
    {
        public byte[] SignatureData;

        public override void LoadFromStream(System.IO.Stream stream, int size)
        {
            dtDigitachUtils.dtReadBytes(stream, out SignatureData, size);
        }
    }
}
