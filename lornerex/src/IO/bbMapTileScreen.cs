/*
 * Keeps a map view (centre latitude and longitude, zoom, screen size and tile size) and works out
 * which web-mercator tiles cover the screen and where each tile's top-left corner falls in screen
 * pixels. Navigate sets the view and builds the new tile list through CreateTile, which reuses
 * tiles from the previous list by URI and starts background loads for the rest, then raises
 * OnChanged. PixelToWorld and WorldToPixel both convert through one global pixel space (tile
 * position times tile size) that puts the view centre at the screen centre. Move shifts the centre
 * through PixelToWorld. All view values stay zero until the first Navigate.
 */
using System.Drawing;

namespace lornerex.IO
{
    public class bbMapTileScreen<T> where T : bbMapTile
    {
        /// <summary>
        /// Guards OnChanged and the two event flags, because tile loads finish on other threads and
        /// call OnMapTileChanged from there.
        /// </summary>
        private object m_TileSyncObject = new object();
        private int m_TileSize = 256;
        private double m_Latitude;
        private double m_Longitude;
        private int m_ScreenWidth;
        private int m_ScreenHeight;
        private int m_Zoom;
        private bbMapTileInfo<T>[] m_Tiles = new bbMapTileInfo<T>[0];

        #region Public Properties
        public int TileSize
        {
            get { return m_TileSize; }
        }

        public double Latitude
        {
            get { return m_Latitude; }
        }
        public double Longitude
        {
            get { return m_Longitude; }
        }

        public int ScreenWidth
        {
            get { return m_ScreenWidth; }
        }
        public int ScreenHeight
        {
            get { return m_ScreenHeight; }
        }
        public int ScreenCenterX
        {
            get { return m_ScreenWidth / 2; }
        }
        public int ScreenCenterY
        {
            get { return m_ScreenHeight / 2; }
        }
        public int Zoom
        {
            get { return m_Zoom; }
        }

        public bbMapTileInfo<T>[] Tiles
        {
            get { return m_Tiles; }
        }
        #endregion

        /// <summary>
        /// Returns null for tiles outside 0 to 2^zoom - 1 on either axis, with no horizontal wrap;
        /// at zoom 1, for example, only indices 0 and 1 exist. A tile is reused when its URI
        /// matches one in the current m_Tiles, so it is not fetched again.
        /// </summary>
        private bbMapTileInfo<T> CreateTile(int tileX, int tileY, int screenX, int screenY)
        {
            string uri = bbMapTileServer.GetUri(tileX, tileY, m_Zoom);
            int tileCount = 1 << m_Zoom;

            if (tileX < 0 || tileY < 0 || tileX >= tileCount || tileY >= tileCount)
                return null;

            foreach (var tile in m_Tiles)
            {
                if (tile.Tile.URI == uri)
                {
                    return new bbMapTileInfo<T>(screenX, screenY, tile.Tile);
                }
            }

            T mapTile = bbMapTile.GetTileAsync<T>(uri);
            return new bbMapTileInfo<T>(screenX, screenY, mapTile);
        }

        /// <summary>
        /// 화면을 기준으로 뚫어봅니다.
        /// </summary>
        /// <param name="x">화면 X</param>
        /// <param name="y">화면 Y</param>
        public PointF PixelToWorld(int x, int y)
        {
            PointF posTile = bbMapTileServer.WorldToTilePos(m_Longitude, m_Latitude, m_Zoom);
            double tx = posTile.X * m_TileSize;
            double ty = posTile.Y * m_TileSize;

            // The halving is integer division done before the conversion to double, so a width of
            // 801 gives 400. On an 800x600 screen, x = 500 gives dcx = 100, which means 100 global
            // pixels east of the centre.
            double dcx = x - m_ScreenWidth / 2;
            double dcy = y - m_ScreenHeight / 2;

            double tdx = tx + dcx;
            double tdy = ty + dcy;

            return bbMapTileServer.TileToWorldPos(tdx / m_TileSize, tdy / m_TileSize, m_Zoom);
        }
        /// <summary>
        /// 세계(lat,lon)을 기준으로 뚫어봅니다.
        /// </summary>
        public PointF WorldToPixel(double lon, double lat)
        {
            // Worked example: zoom 0, tile size 256, centre (0, 0), screen 800x600. The point lon
            // 90, lat 0 is at tile x 0.75, which is 192 px against the centre's 128, so it lands
            // at 192 - 128 + 400 = 464; y stays at 300.
            PointF posTile = bbMapTileServer.WorldToTilePos(m_Longitude, m_Latitude, m_Zoom);
            double tx = posTile.X * m_TileSize;
            double ty = posTile.Y * m_TileSize;

            PointF posXY = bbMapTileServer.WorldToTilePos(lon, lat, m_Zoom);
            double tdx = posXY.X * m_TileSize;
            double tdy = posXY.Y * m_TileSize;

            double dcx = m_ScreenWidth / 2;
            double dcy = m_ScreenHeight / 2;

            double cdx = tdx - tx + dcx;
            double cdy = tdy - ty + dcy;

            return new PointF((float)cdx, (float)cdy);
        }

        /// <summary>
        /// The handler is invoked inside the lock in OnMapTileChanged. It can therefore run on a
        /// thread-pool thread when a tile load completes, because bbMapTile.Load awaits with
        /// ConfigureAwait(false).
        /// </summary>
        public System.Action OnChanged
        {
            get
            {
                lock (m_TileSyncObject)
                    return m_OnChanged;
            }
            set
            {
                lock (m_TileSyncObject)
                    m_OnChanged = value;
            }
        }
        private System.Action m_OnChanged;

        protected bool EventsDisabled
        {
            get
            {
                lock (m_TileSyncObject)
                    return m_bEventsDisabled;
            }
            // When events are re-enabled and a change is pending, the event is raised at once.
            // This happens inside the same lock, which Monitor allows to be re-entered.
            set
            {
                lock (m_TileSyncObject)
                {
                    m_bEventsDisabled = value;

                    if (m_bEventsDisabled == false && m_bNeedEvent)
                    {
                        OnMapTileChanged();
                    }
                }
            }
        }
        private bool m_bEventsDisabled;
        private bool m_bNeedEvent;

        /// <summary>
        /// While events are disabled, any number of calls fold into one pending flag. That flag
        /// produces a single OnChanged when the events are enabled again.
        /// </summary>
        private void OnMapTileChanged()
        {
            lock (m_TileSyncObject)
            {
                if (this.EventsDisabled)
                {
                    m_bNeedEvent = true;
                    return;
                }

                m_bNeedEvent = false;

                if (OnChanged != null)
                    OnChanged.Invoke();
            }
        }

        public void Navigate(double lat, double lon, int zoom, int screenWidth, int screenHeight, bool refreshTiles = false, int tileSize = 256)
        {
            // Zoom is clamped to the range 0 to 18 before anything uses it.
            if (zoom < 0)
                zoom = 0;
            if (zoom > 18)
                zoom = 18;

            m_Latitude = lat;
            m_Longitude = lon;
            m_Zoom = zoom;
            m_ScreenWidth = screenWidth;
            m_ScreenHeight = screenHeight;
            m_TileSize = tileSize;
            double width = screenWidth / 2.0;
            double height = screenHeight / 2.0;
            // These are half the screen measured in tiles. On a 512x512 screen with 256-pixel
            // tiles each is 1.0, so the loops cover centre minus 1 to centre plus 1.
            double tileWidth = width / tileSize;
            double tileHeight = height / tileSize;

            PointF posCenter = bbMapTileServer.WorldToTilePos(lon, lat, zoom);
            PointF pointTopLeft = new PointF((float)(posCenter.X - tileWidth), (float)(posCenter.Y - tileHeight));
            PointF pointBottomRight = new PointF((float)(posCenter.X + tileWidth), (float)(posCenter.Y + tileHeight));

            double cenX = (double)posCenter.X * tileSize;
            double cenY = (double)posCenter.Y * tileSize;

            // Detaching the old tiles stops loads that finish after the switch from raising
            // OnChanged for a view that has gone. Reused tiles get the handler back further down.
            foreach (bbMapTileInfo<T> tileInfo in m_Tiles)
            {
                tileInfo.Tile.OnLoaded = null;
            }

            // Emptying the list leaves CreateTile nothing to reuse, so every tile is fetched
            // again.
            if (refreshTiles)
                m_Tiles = new bbMapTileInfo<T>[0];

            var tiles = new System.Collections.Generic.List<bbMapTileInfo<T>>();

            // The int cast truncates toward zero, so -0.5 becomes 0 and -1.2 becomes -1, which
            // CreateTile then rejects.
            for (int tileX = (int)pointTopLeft.X; tileX <= (int)pointBottomRight.X; tileX++)
            {
                for (int tileY = (int)pointTopLeft.Y; tileY <= (int)pointBottomRight.Y; tileY++)
                {
                    // Example: zoom 1, tile size 256, a 512x512 screen centred on lon 0, lat 0.
                    // The centre is tile (1, 1), so cenX = 256, and tile 0 lands at 0 - 256 + 256
                    // = 0.
                    int tileScreenX = (int)(tileX * tileSize - cenX + width);
                    int tileScreenY = (int)(tileY * tileSize - cenY + height);

                    var tile = CreateTile(tileX, tileY, tileScreenX, tileScreenY);
                    if (tile != null)
                        tiles.Add(tile);
                }
            }

            m_Tiles = tiles.ToArray();

            // Order matters here. The request is recorded as pending, the handlers are attached,
            // and then re-enabling raises exactly one OnChanged after all of them are in place.
            // Loads that end in between fold into that one event.
            this.EventsDisabled = true;

            this.OnMapTileChanged();

            foreach (bbMapTileInfo<T> tileInfo in m_Tiles)
            {
                tileInfo.Tile.OnLoaded = OnMapTileChanged;
            }

            this.EventsDisabled = false;
        }

        public void Move(int addX, int addY)
        {
            // A shift of addX = 256 moves the centre one tile width east at any zoom. PointF.Y
            // holds the latitude, so it is passed first to Navigate.
            PointF posCenter = this.PixelToWorld(this.m_ScreenWidth / 2 + addX, this.m_ScreenHeight / 2 + addY);

            this.Navigate(posCenter.Y, posCenter.X, this.m_Zoom, this.m_ScreenWidth, this.m_ScreenHeight, false, this.m_TileSize);
        }
    }
}
