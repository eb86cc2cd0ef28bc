/*
 * Turns an object into a canonical JSON string and signs or verifies that string, so the signature
 * depends on the data rather than on property order or whitespace. The object is serialized with
 * camel-case names and re-parsed. It is then rewritten with properties sorted by name and no
 * indentation, and the result goes to bbCertificates as UTF-8 text. Signer and verifier must
 * serialize objects of the same shape for the canonical strings to match.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace lornerex.Core.Crypto;

public static class bbJson
{
   /// <summary>
   /// These options fix the names and layout that feed the hash, so changing them changes every
   /// signature.
   /// </summary>
   static readonly JsonSerializerOptions _ser_options = new JsonSerializerOptions
   {
      WriteIndented = false, //Пробелы будут влиять на результирующий хэш
      PropertyNamingPolicy = JsonNamingPolicy.CamelCase, //ВАЖНО для совместимости
      PropertyNameCaseInsensitive = true,
      DefaultIgnoreCondition = JsonIgnoreCondition.Never
   };
   public static string CanonizeObject(object obj)
   {
      // The serialize-then-parse round trip turns any object into a JsonElement tree that can be
      // walked and reordered.
      using var doc = JsonDocument.Parse(JsonSerializer.Serialize(obj, _ser_options));
      return Сanonize(doc.RootElement, _ser_options);
   }
   #region По человечески
   static string Сanonize(JsonElement el, JsonSerializerOptions options)
   {
      switch (el.ValueKind)
      {
         case JsonValueKind.Object:
            {
               // Сортированный JSON канонизируется без избытка пробелов и переносов
               using var stream = new MemoryStream();
               var writerOptions = new JsonWriterOptions
               {
                  Indented = false
               };
               using var writer = new Utf8JsonWriter(stream, writerOptions);
               {
                  writer.WriteStartObject();
                  // Properties are sorted with the invariant-culture comparer, so both sides must
                  // sort the same way. For example, fields written in the order b, a come out as
                  // a, b.
                  foreach (var prop in el.EnumerateObject().OrderBy(p => p.Name, StringComparer.InvariantCulture).ToList())
                  {
                     writer.WritePropertyName(prop.Name);
                     Canonize(writer, prop.Value);
                  }
                  writer.WriteEndObject();
               }
               // Disposing the writer flushes its buffered bytes into the stream. Without it
               // ToArray could return partial or empty output.
               writer.Dispose();
               return Encoding.UTF8.GetString(stream.ToArray());
            }
         case JsonValueKind.Array:
            {
               return JsonSerializer.Serialize(el, options);
            }

         default:
            // A top-level string, number or literal is returned as its raw JSON text.
            return el.GetRawText();
      }
   }
   static void Canonize(Utf8JsonWriter writer, JsonElement el)
   {
      switch (el.ValueKind)
      {
         case JsonValueKind.Object:
            {
               writer.WriteStartObject();
               foreach (var prop in el.EnumerateObject().OrderBy(p => p.Name, StringComparer.InvariantCulture).ToList())
               {
                  writer.WritePropertyName(prop.Name);
                  Canonize(writer, prop.Value);
               }
               writer.WriteEndObject();
            }
            break;
         case JsonValueKind.Array:
            {
               writer.WriteStartArray();
               foreach (var item in el.EnumerateArray())
                  Canonize(writer, item);
               writer.WriteEndArray();
               break;
            }
         case JsonValueKind.String:
            {
               writer.WriteStringValue(el.GetString());
            }
            break;
         case JsonValueKind.Number:
            {
               // Numbers are re-read as decimal and written from that value rather than copied
               // from the source text.
               writer.WriteNumberValue(el.GetDecimal());
            }
            break;
         case JsonValueKind.True:
            {
               writer.WriteBooleanValue(true);
            }
            break;
         case JsonValueKind.False:
            {
               writer.WriteBooleanValue(false);
            }
            break;
         case JsonValueKind.Null:
            {
               writer.WriteNullValue();
            }
            break;
         default:
            // Covers any remaining kind by copying the element's raw JSON text unchanged.
            writer.WriteRawValue(el.GetRawText());
            break;
      }
   }
   #endregion
   #region Подпись

   public static byte[] SignJson(object obj, X509Certificate2 cert)
   {
      if (obj == null)
         throw new ArgumentNullException(nameof(obj), "Объект не может быть null.");
      if (cert == null)
         throw new ArgumentNullException(nameof(cert), "Сертификат не может быть null.");
      if (!cert.HasPrivateKey)
         throw new InvalidOperationException("В подписываеющем сертификате отсутствует закрытый ключ.");

      // The canonical string, not the object's default serialization, is what gets signed.
      // VerifyJsonSignature rebuilds the same string.
      var canon = CanonizeObject(obj);
      return bbCertificates.Sign(cert, canon);
   }

   /// <summary>
   /// Проверяет подпись JSON-объекта, using the canonical
   /// JSON and verifies the signature in a deterministic, platform-independent way.
   /// </summary>
   public static bool VerifyJsonSignature(object obj, byte[] signature, X509Certificate2 cert)
   {
      if (obj == null)
         throw new ArgumentNullException(nameof(obj), "Объект не может быть null.");
      // An empty signature is rejected with the same exception type as a null one.
      if (signature == null || signature.Length == 0)
         throw new ArgumentNullException(nameof(signature), "Сигнатура не можеть быть пустой.");
      if (cert == null)
         throw new ArgumentNullException(nameof(cert), "Сертификат не может быть null.");
      var canon = CanonizeObject(obj);
      return bbCertificates.VerifySignature(cert, canon, signature);
   }
   /// <summary>
   /// OBSOLETE: To use SignJson and VerifyJsonSignature with certificate ctring, create certb before. 
   /// </summary>
   [Obsolete("To use SignJson and VerifyJsonSignature with certificate ctring, create certb before.", false)]
   public static bool VerifyJsonSignature(object obj, byte[] signature, string publicCertificateBase64)
   {
      // The certificate built from Base64 is disposed once the check returns.
      using var certificate = bbCertificates.CreateCertificateFromBase64(publicCertificateBase64);
      return VerifyJsonSignature(obj, signature, certificate);
   }
   #endregion
}
