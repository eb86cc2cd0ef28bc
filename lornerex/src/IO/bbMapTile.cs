using System.Drawing;
using System.Net.Http;

namespace lornerex.IO
{
    /// <summary>
    /// Web-mercator ("slippy map") tile arithmetic and the tile address. The tile server is a
    /// setting: TileUriTemplate with {z}, {x} and {y}, by default a server on this machine.
    /// </summary>
    public static class bbMapTileServer
    {
        public static string TileUriTemplate { get; set; } = "http://127.0.0.1:8080/tiles/{z}/{x}/{y}.png";

        public static string GetUri(int tileX, int tileY, int zoom)
        {
            return TileUriTemplate.Replace("{z}", zoom.ToString()).Replace("{x}", tileX.ToString()).Replace("{y}", tileY.ToString());
        }

        /// <summary>
        /// Tile coordinates (fractional) of a longitude/latitude at a zoom level.
        /// </summary>
        public static PointF WorldToTilePos(double lon, double lat, int zoom)
        {
            double n = 1 << zoom;
            double x = (lon + 180.0) / 360.0 * n;
            double latRad = lat * System.Math.PI / 180.0;
            double y = (1.0 - System.Math.Log(System.Math.Tan(latRad) + 1.0 / System.Math.Cos(latRad)) / System.Math.PI) / 2.0 * n;
            return new PointF((float)x, (float)y);
        }

        /// <summary>
        /// Longitude (X) and latitude (Y) of a tile position at a zoom level.
        /// </summary>
        public static PointF TileToWorldPos(double tileX, double tileY, int zoom)
        {
            double n = 1 << zoom;
            double lon = tileX / n * 360.0 - 180.0;
            double latRad = System.Math.Atan(System.Math.Sinh(System.Math.PI * (1 - 2 * tileY / n)));
            return new PointF((float)lon, (float)(latRad * 180.0 / System.Math.PI));
        }
    }

    /// <summary>
    /// One map tile image, loaded in the background from its URI; OnLoaded is called when the
    /// load ends (State loaded or error).
    /// </summary>
    public class bbMapTile
    {
        private static readonly HttpClient http = new HttpClient { Timeout = System.TimeSpan.FromSeconds(20) };

        public string URI { get; private set; }
        public bbMapTileState State { get; private set; }
        public Image Image { get; private set; }
        public System.Action OnLoaded { get; set; }

        public static T GetTileAsync<T>(string uri) where T : bbMapTile
        {
            T tile = System.Activator.CreateInstance<T>();
            tile.URI = uri;
            tile.Load();
            return tile;
        }

        private async void Load()
        {
            State = bbMapTileState.loading;
            try
            {
                byte[] data = await http.GetByteArrayAsync(URI).ConfigureAwait(false);
                using (var ms = new System.IO.MemoryStream(data))
                    Image = new Bitmap(ms);
                State = bbMapTileState.loaded;
            }
            catch
            {
                State = bbMapTileState.error;
            }
            OnLoaded?.Invoke();
        }
    }

    /// <summary>
    /// A tile placed on the screen: its top-left screen position and the tile.
    /// </summary>
    public class bbMapTileInfo<T> where T : bbMapTile
    {
        public int X { get; }
        public int Y { get; }
        public T Tile { get; }

        public bbMapTileInfo(int x, int y, T tile)
        {
            X = x;
            Y = y;
            Tile = tile;
        }
    }
}
