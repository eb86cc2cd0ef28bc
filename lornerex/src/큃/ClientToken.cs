/*
 * Validates license tokens before they are used. The new-format ParseToken requires token bytes
 * and a signature, accepts the token if any built-in public key verifies an RSA SHA-256 PKCS#1
 * signature over the raw bytes, deserializes it, and then compares its binding fields with the
 * given ClientSys. The older-format overload checks the app ID and a signature over the token's
 * JSON. It then needs either a machine block signed with that same key and tied to the token
 * signature, or a matching instance ID. Finally it copies the token into a Token_02. ReadTokenFile
 * and ReadMachineFile load data from disk, mostly answering with null or a fallback string instead
 * of throwing.
 */
using lornerex.App.Server.Licensing.API;
using lornerex.App.Server.Licensing_02.API;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;

namespace 큃
{
    /// <summary>
    /// 토큰 관리자.
    /// </summary>
    internal static class ClientToken
    {
        // 등록된 기계로 인정하는 최소 일치 수준
        private const double MinMachineLevel = 2d;

        #region internal 토큰 >> 서명 검증과 바인딩을 확인하고 의미 구조로 해석한다.
        /// <summary>토큰 데이터의 서명을 검증하고, 토큰에 박힌 바인딩을 이 클라이언트와 비교한다.</summary>
        public static Token_02 ParseToken(GetToken_02_Response a, ClientSys b)
        {
            // Both checks and the signature check run before deserialization, so unsigned bytes
            // are never parsed.
            if (a.TokenData == null || a.TokenData.Length == 0)
            {
                throw new Exception(d.dp.퀯큒());
            }

            if (a.Signature == null || a.Signature.Length == 0)
            {
                throw new Exception(d.dp.퀯쿱());
            }

            // One verifying key is enough; keys are tried in array order until one succeeds.
            if (!publicKeys.Any(key => VerifySignature(a.TokenData, a.Signature, key)))
            {
                throw new Exception(d.dp.퀯큔());
            }

            Token_02 token = JsonSerializer.Deserialize<Token_02>(a.TokenData);
            if (token == null)
            {
                throw new Exception(d.dp.퀯퀉());
            }

            // 이 클라이언트와 맞는지 — 하나라도 어긋나면 가져간 토큰으로 보고 예외를 던진다.
            Token_02_Binding bind = token.Binding ?? new Token_02_Binding();
            // Checks run in this order and the first mismatch throws, with the message built
            // around that field's label.
            CheckBinding(d.dp.퀯퀾(), bind.MachineGuid, b.GetMachine().큃());
            CheckBinding(d.dp.퀯퀬(), bind.OsMachineId, b.GetMachine().쿵());
            CheckBinding(d.dp.퀯퀚(), bind.SmbiosUuid, b.GetMachine().퀳());
            CheckBinding(d.dp.퀯쿽(), bind.UserKey, b.GetUser().GetUserKey());

            return token;
        }

        /// <summary>
        /// Bad Base64, an unreadable key or a failed verification all give false, so the caller
        /// simply tries the next key.
        /// </summary>
        private static bool VerifySignature(byte[] data, byte[] signature, string publicKeyBase64)
        {
            try
            {
                using var rsa = RSA.Create();
                lornerex.App.bbCryptoCompat.ImportSubjectPublicKeyInfo(rsa, Convert.FromBase64String(publicKeyBase64));

                return rsa.VerifyData(data, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            }
            catch
            {
                return false;
            }
        }

        // 토큰에 박힌 바인딩과 실제 클라이언트가 다르면 가져간 토큰으로 보고 예외를 던진다.
        private static void CheckBinding(string a, string b, string c)
        {
            // Example: bound "abc" against actual "abd" throws; an empty or null bound value
            // passes whatever the actual value is; a non-empty bound value against a null actual
            // value throws.
            if (!string.IsNullOrEmpty(b) && b != c)
            {
                throw new Exception(d.dp.퀯퀟() + a + d.dp.퀪퀯());
            }
        }
        #endregion
        #region internal 이전 형식 토큰 >> 서명 검증과 사용성을 확인하고 새 형식으로 옮긴다.
        /// <summary>이전 형식의 토큰을 검증하고 새 형식의 토큰으로 옮긴다.</summary>
        public static Token_02 ParseToken(GetToken_Response a, string appId, string K)
        {
            var token = a.Token ?? throw new Exception(d.dp.퀯퀔());

            if (a.Signature == null || a.Signature.Length == 0)
            {
                throw new Exception(d.dp.퀯퀿());
            }

            // An ordinal, case-sensitive comparison; any difference throws, and the message
            // includes the token's AppID.
            if (token.AppID != appId)
            {
                throw new Exception(d.dp.퀯큟() + token.AppID + d.dp.퀯큉());
            }

            // Keeps the key that verified the token, so the machine block below must be signed
            // with that same key.
            string pubKey = publicKeys.FirstOrDefault(key => VerifyJsonSignature(token, a.Signature, key)) ?? throw new Exception(d.dp.퀯퀼());

            if (a.Machine != null)
            {
                if (a.MachineSignature == null || a.MachineSignature.Length == 0)
                {
                    throw new Exception(d.dp.퀯퀤());
                }
                // The machine block must carry the token signature byte-for-byte, which ties it to
                // this token; a null TokenSignature compares as empty and fails.
                if (!a.Signature.AsSpan().SequenceEqual(a.Machine.TokenSignature))
                {
                    throw new Exception(d.dp.퀯퀲());
                }

                if (!VerifyJsonSignature<Token_Machine>(a.Machine, a.MachineSignature, pubKey))
                {
                    throw new Exception(d.dp.퀯퀷());
                }

                // 이 기계가 등록된 기계와 얼마나 일치하는지 확인한다.
                var mp = 큓.큃(a.Machine.OsMachineId, a.Machine.MachineName, a.Machine.MACAddress, d.dp.퀣());
                double cg = new 큓().큃(mp, false);
                if (cg < MinMachineLevel)
                {
                    throw new Exception($"{d.dp.퀯퀽()}{cg.ToString(d.dp.퀯퀎())}{d.dp.퀯퀆()}");
                }
            }
            else if (string.IsNullOrEmpty(K) || token.InstanceID != K)
            {
                throw new Exception(d.dp.퀯퀂() + token.InstanceID + d.dp.퀯큉());
            }

            // The result carries no Binding, so these fields are not used for this token.
            return new Token_02
            {
                Format = 1,
                Kind = d.dp.퀯큞(),
                Shared = false,
                AppID = token.AppID,
                LicenseNumber = token.LicenseNumber,
                LicenseParams = token.LicenseParams,
                LicenseVersion = token.LicenseVersion,
                UtcCredit = token.UtcCredit,
                UtcExpiry = token.UtcExpiry,
                UtcLicenseCredit = token.UtcLicenseCredit,
                MaxMachines = token.MaxMachines,
                MaxTokens = token.MaxTokens,
                TokenMinutes = token.TokenMinutes
            };
        }

        // 객체의 JSON 에 대한 서명을 검증한다.
        private static bool VerifyJsonSignature<T>(T toke, byte[] signature, string publicKeyBase64)
        {
            try
            {
                // Waits synchronously for the async check; any exception it raises counts as an
                // invalid signature.
                return lornerex.App.bbApp.Crypto.RsaVerifyAsync<T>(toke, signature, publicKeyBase64).GetAwaiter().GetResult();
            }
            catch
            {
                return false;
            }
        }
        #endregion


        #region internal 토큰 파일
        /// <summary>토큰 파일을 읽어 의미 구조로 해석한다.</summary>
        public static GetToken_Response ReadTokenFile(string path, string startId)
        {
            // Outside any try: a missing or unreadable file throws to the caller, while an empty
            // or whitespace-only file gives null.
            string gj = File.ReadAllText(path);
            if (string.IsNullOrWhiteSpace(gj)) { return null; }

            // 1) 키로 변환한 내용을 먼저 시도한다.
            try
            {
                // The transform keyed by startId is tried first; if it or the deserialization
                // throws, the raw text is parsed as plain JSON. A transform that succeeds but
                // deserializes to null returns null without trying the raw text.
                string ke = 퀬.퀦(gj, startId);
                return JsonSerializer.Deserialize<GetToken_Response>(ke);
            }
            catch { }

            // 2) 그대로 JSON 인 경우
            try
            {
                return JsonSerializer.Deserialize<GetToken_Response>(gj);
            }
            catch
            {
                return null;
            }
        }
        #endregion




        #region internal 기계 파일
        /// <summary>폴더의 기계 파일을 읽어 이 기계가 등록된 기계인지 확인하고, 맞으면 파일의 값을 붙여 돌려준다.(아니면 "")</summary>
        public static string ReadMachineFile(string path)
        {
            // Every failure, including a wrong key or bad JSON, ends in the catch and returns the
            // fallback.
            try
            {
                string filePath = Path.Combine(path, d.dp.퀯쿳());
                if (!File.Exists(filePath))
                    return d.dp.퀣();

                // Trailing separators are trimmed first, so "C:\data\lic\" and "C:\data\lic" both
                // use "lic" as the key for reading the file.
                string str1 = Path.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));


                Dictionary<string, JsonElement> obj = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(퀬.퀦(File.ReadAllText(filePath), str1));


                JsonElement element;
                // A non-string value here makes GetString throw, which the catch turns into the
                // fallback.
                if (obj == null || !obj.TryGetValue(d.dp.퀯퀞(), out element) || string.IsNullOrEmpty(element.GetString()))
                {
                    return d.dp.퀣();
                }

                // Unlike the old-format ParseToken, the third argument here is the fallback and
                // not a MAC address.
                큓 machine = 큓.큃(GetString(d.dp.퀯퀬(), ref obj), GetString(d.dp.퀯퀶(), ref obj), d.dp.퀣(), GetString(d.dp.퀯큄(), ref obj));
                JsonElement element1;
                if (obj.TryGetValue(d.dp.퀯쿺(), out element1) && element1.ValueKind == JsonValueKind.Array)
                {
                    // Entries that are null or equal to the fallback are dropped; a non-string
                    // entry throws and leads to the fallback.
                    machine.큃((from x in element1.EnumerateArray()
                                select x.GetString() ?? d.dp.퀣() into x
                                where x != d.dp.퀣()
                                select x).ToList());
                }

                if (!machine.큃(new 큓()))
                {
                    return d.dp.퀣();
                }

                // The entry's value is returned behind a prefix from d.dp.
                return d.dp.퀯퀈() + element.GetString();
            }
            catch
            {
                return d.dp.퀣();
            }
        }

        /// <summary>
        /// Both ParseToken overloads try these keys in order.
        /// </summary>
        private static readonly string[] publicKeys = new string[] { d.dp.퀯퀀() };

        /// <summary>
        /// Returns the fallback for a missing key or for any non-string value, such as a number,
        /// instead of throwing.
        /// </summary>
        private static string GetString(string a, ref Dictionary<string, JsonElement> b)
        {
            JsonElement element;
            if (!b.TryGetValue(a, out element) || element.ValueKind != JsonValueKind.String)
            {
                return d.dp.퀣();
            }
            return element.GetString() ?? d.dp.퀣();
        }
        #endregion
    }
}
