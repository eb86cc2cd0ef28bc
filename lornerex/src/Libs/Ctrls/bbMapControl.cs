using System.Drawing;
using System.Windows.Forms;
using lornerex.IO;

namespace lornerex.Libs.Ctrls
{
    using Graphics = System.Drawing.Graphics;

    /// <summary>
    /// Map view: the tiles of bbMapTileScreen around a centre, then whatever the PaintToGraphics
    /// handlers draw over them (WorldToPixels gives their screen position).
    /// </summary>
    public class bbMapControl : Control
    {
        public delegate void OnPaintToGraphics(Graphics g);
        public event OnPaintToGraphics PaintToGraphics;

        private readonly bbMapTileScreen<bbMapTile> screen = new bbMapTileScreen<bbMapTile>();
        private double lat = 50.0;
        private double lon = 15.0;
        private int zoom = 12;

        /// <summary>
        /// Set when the view changed (navigation or a tile loaded) since it was last cleared.
        /// </summary>
        public bool IsMapChanged { get; set; }

        public bbMapControl()
        {
            DoubleBuffered = true;
            screen.OnChanged = () => { IsMapChanged = true; if (IsHandleCreated) BeginInvoke((MethodInvoker)Invalidate); };
        }

        public void Navigate(double lat, double lon, bool refreshTiles)
        {
            this.lat = lat;
            this.lon = lon;
            screen.Navigate(lat, lon, zoom, System.Math.Max(1, Width), System.Math.Max(1, Height), refreshTiles);
            IsMapChanged = true;
            Invalidate();
        }

        public PointF WorldToPixels(double lon, double lat)
        {
            return screen.WorldToPixel(lon, lat);
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            Navigate(lat, lon, false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var t in screen.Tiles)
            {
                if (t.Tile.Image != null)
                    e.Graphics.DrawImage(t.Tile.Image, t.X, t.Y, screen.TileSize, screen.TileSize);
            }
            PaintToGraphics?.Invoke(e.Graphics);
        }
    }
}
