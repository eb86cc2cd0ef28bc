/*
 * Shared JSON options for web traffic, using camelCase property names when writing and
 * case-insensitive name matching when reading.
 */
using System.Text.Json;

namespace lornerex.App.Web
{
    public static class bbHttpSettings
    {
        #region [ Static  ]

        public static readonly JsonSerializerOptions JsonWeb = new()
        {
            PropertyNameCaseInsensitive = true,
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        };

        #endregion
    }
}
