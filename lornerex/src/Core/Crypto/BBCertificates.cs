/*
 * Creates self-signed RSA certificates and signs and verifies data with them, always using SHA-256
 * with PKCS#1 v1.5 padding. A signature from Sign therefore verifies only under those same
 * settings. Public certificates travel as Base64 of their DER form. String inputs are encoded as
 * UTF-8 first, so signer and verifier must use identical text.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace lornerex.Core.Crypto;

public static class bbCertificates
{
   public static X509Certificate2 GenerateSelfSignedCertificate2048(string subjectName, int validityYears, string certPassword)
   {
      // The key lives only for this method. The private key reaches the caller through the PFX
      // export below.
      using var rsa = RSA.Create(2048);

      var request = new CertificateRequest(
          "CN=" + subjectName,
          rsa,
          HashAlgorithmName.SHA256,
          RSASignaturePadding.Pkcs1);

      // Marks the certificate as a CA with no path-length limit, and makes the extension critical.
      request.CertificateExtensions.Add(
          new X509BasicConstraintsExtension(true, false, 0, true));

      // Starting validity one day in the past lets the certificate be accepted at once by hosts
      // whose clocks lag.
      var cert = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(validityYears)).Export(X509ContentType.Pfx, certPassword);
      // Re-importing the password-protected PFX gives a certificate carrying an exportable private
      // key stored in the machine key set and persisted, independent of the disposed rsa object.
      return new X509Certificate2(cert, certPassword, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
   }



   /// <summary>
   /// Извлекает открытый сертификат из сертификата с закрытым ключом
   /// </summary>
   public static string ExportPublicCertificateToBase64(X509Certificate2 cert)
   {
      // Exporting as Cert keeps only the public part, so no private key leaves through this
      // string.
      return Convert.ToBase64String(cert.Export(X509ContentType.Cert));
   }
   /// <summary>
   /// Создаёт сертификат из строки Base64
   /// </summary>
   public static X509Certificate2 CreateCertificateFromBase64(string publicCertificateBase64)
   {
      byte[] bytes = Convert.FromBase64String(publicCertificateBase64);
      return new X509Certificate2(bytes);
   }

   /// <summary>
   /// Проверяет по сертификату то, что кем-то было подписано приватным ключом
   /// </summary>
   public static bool VerifySignature(X509Certificate2 cert, byte[] data, byte[] signature)
   {
      // Verification needs only the public key, so a certificate rebuilt from Base64 is enough.
      using var rsa = cert.GetRSAPublicKey();
      return rsa.VerifyData(
          data,
          signature,
          HashAlgorithmName.SHA256,
          RSASignaturePadding.Pkcs1);
   }
   public static bool VerifySignature(X509Certificate2 cert, string str, byte[] signature)
   {
      byte[] data = Encoding.UTF8.GetBytes(str);
      return VerifySignature(cert, data, signature);
   }
   public static bool VerifySignature(string publicCertificateBase64, byte[] data, byte[] signature)
   {
      using var cert = CreateCertificateFromBase64(publicCertificateBase64);
      return VerifySignature(cert, data, signature);
   }
   public static bool VerifySignature(string publicCertificateBase64, string str, byte[] signature)
   {
      byte[] data = Encoding.UTF8.GetBytes(str);
      using var cert = CreateCertificateFromBase64(publicCertificateBase64);
      return VerifySignature(cert, data, signature);
   }
   /// <summary>
   /// Подписывает данные, используя приватный ключ сертификата.
   /// </summary>
   public static byte[] Sign(X509Certificate2 cert, byte[] data)
   {
      using var rsa = cert.GetRSAPrivateKey();
      // A certificate loaded without its private key gives null here, which is reported as an
      // InvalidOperationException.
      if (rsa == null)
         throw new InvalidOperationException("Certificate does not contain a private key.");

      return rsa.SignData(
          data,
          HashAlgorithmName.SHA256,
          RSASignaturePadding.Pkcs1);
   }
   public static byte[] Sign(X509Certificate2 cert, string str)
   {
      var data = Encoding.UTF8.GetBytes(str);
      using var rsa = cert.GetRSAPrivateKey();
      if (rsa == null)
         throw new InvalidOperationException("Certificate does not contain a private key.");

      return rsa.SignData(
         data,
         HashAlgorithmName.SHA256,
         RSASignaturePadding.Pkcs1);
   }
}
