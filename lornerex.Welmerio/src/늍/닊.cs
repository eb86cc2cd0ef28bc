/*
 * Keeps a small borderless, non-activating topmost window near the bottom-right corner of the
 * foreground window of the current process, and hides it whenever another process owns the
 * foreground. A 150 ms timer runs Track, which picks a target window, computes a spot from an
 * anchor plus the user's drag offset clamped to the target and the screen working area, and then
 * shows, hides or moves the window. Collapsed and expanded bitmaps with matching window regions
 * are prebuilt; hovering swaps to the expanded one, starts a short bounce, and after a long hover
 * hides the launcher for five seconds. Dragging changes a saved offset, and a click toggles an
 * AsistentOkno popup placed above the icon. 늰 must run after construction to create the handle,
 * images and timers, and 닌 tears them down.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using lornerex.Welmerio.Forms;
using System.Text;
using System.Windows.Forms;

namespace 늍
{
    // <summary>대상 창 우하단에 붙어 호버 시 이름을 펼치는 로봇 아이콘 플로팅 런처입니다.</summary>
    internal class 닊 : Form
    {
        // <summary>플로팅 런처를 Tool과 noActivate 확장 창으로 처리하기 위한 Win32 상수입니다.</summary>
        private const int WsExToolWindow = 128;
        private const int WsExNoActivate = 0x08000000;
        /// <summary>
        /// The Win32 WS_EX_TOPMOST bit, ORed with the tool-window and no-activate bits in
        /// CreateParams so the launcher is created above non-topmost windows.
        /// </summary>
        private const int WsExTopmost = 8;
        /// <summary>
        /// The DWM attribute index for extended frame bounds, which GetVisibleBounds uses to get
        /// the visible frame rather than the larger rectangle that includes invisible resize
        /// borders.
        /// </summary>
        private const int DwmwaExtendedFrameBounds = 9;
        /// <summary>
        /// How long, in milliseconds, the cursor may rest over the expanded launcher before
        /// OnHoverTimerTick hides it.
        /// </summary>
        private const int HoverTimeoutInterval = 1500;
        /// <summary>
        /// How long Track keeps the launcher hidden after a hover timeout, by setting hiddenUntil
        /// this far ahead.
        /// </summary>
        private const int HiddenAfterHoverMilliseconds = 5000;
        /// <summary>
        /// Flatten blends semi-transparent pixels toward this color, and the window has no alpha,
        /// so it must match what the window shows behind anti-aliased edges.
        /// </summary>
        private static readonly Color LauncherBackColor = Color.White;
        private AsistentOkno popup;
        private System.Windows.Forms.Timer trackTimer = new();
        private System.Windows.Forms.Timer bounceTimer = new();
        private System.Windows.Forms.Timer hoverTimer = new();
        /// <summary>
        /// DateTime.MinValue means no hover suppression is active. Track compares DateTime.Now with
        /// it on every tick.
        /// </summary>
        private DateTime hiddenUntil = DateTime.MinValue;
        /// <summary>
        /// The requested state. shownExpanded holds the state whose size and region are actually
        /// applied, and UpdatePlacement uses a mismatch between the two to know it must swap the
        /// region.
        /// </summary>
        private bool expanded;
        /// <summary>
        /// Vertical pixel shift from Bounce, zero or negative (upward), added to the Y coordinate
        /// in UpdatePlacement.
        /// </summary>
        private int bounceOffset;
        /// <summary>
        /// Set by a left-button press and cleared on release. A press turns into a drag only after
        /// the cursor passes the movement threshold in OnMouseMove.
        /// </summary>
        private bool pressed;
        private bool dragging;
        private Point dragStartCursor;
        /// <summary>
        /// userOffset as it was when the press began. Drag deltas are added to this, not to the
        /// current offset, so errors do not build up across mouse moves.
        /// </summary>
        private Point dragStartOffset;
        /// <summary>
        /// Value of bbAsistent.zmenaPoradit that the current bitmaps were built for.
        /// </summary>
        private int imageVersion;
        private Bitmap collapsedImage;
        private Bitmap expandedImage;
        private Region collapsedRegion;
        private Region expandedRegion;
        private bool shownExpanded;
        /// <summary>
        /// Compared with the owner process of the foreground window, so the launcher shows only
        /// while one of this process's windows is in front.
        /// </summary>
        private readonly uint processId = (uint)Process.GetCurrentProcess().Id;
        /// <summary>
        /// Logical-to-physical factor from DeviceDpi / 96, set in 늰. For example, 144 DPI gives 1.5
        /// and scales every size drawn or checked here.
        /// </summary>
        private float dpiScale = 1f;
        /// <summary>
        /// The last foreground window that passed IsTrackableWindow. It is kept while the launcher
        /// or popup itself is in front, and it can go stale, so Track checks it again on each tick.
        /// </summary>
        private IntPtr targetWindow = IntPtr.Zero;
        /// <summary>
        /// Drag displacement from the anchor computed by GetAnchor. It is persisted by SaveOffset
        /// and restored by LoadOffset.
        /// </summary>
        private Point userOffset = Point.Empty;
        /// <summary>
        /// Screen top-left of the collapsed icon. The expanded bitmap extends leftward from this,
        /// so the robot itself stays put.
        /// </summary>
        private Point iconLocation = Point.Empty;
        private Rectangle targetBounds = Rectangle.Empty;
        private DateTime bounceStart = DateTime.MinValue;
        /// <summary>
        /// Last title passed to the popup. Starts as a.cz.늍() and is updated whenever Track pushes
        /// a changed title or TogglePopup opens the popup.
        /// </summary>
        private string lastTitle = a.cz.늍();

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint ownerProcessId);

        [DllImport("user32.dll")]
        private static extern bool IsWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, out NativeRect rect);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int InternalGetWindowText(IntPtr hWnd, StringBuilder text, int maxCount);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetClassName(IntPtr hWnd, StringBuilder className, int maxCount);

        [DllImport("dwmapi.dll")]
        private static extern int DwmGetWindowAttribute(IntPtr hWnd, int attribute, out NativeRect value, int size);

        /// <summary>
        /// Converts physical screen coordinates from DWM into the logical coordinates this process
        /// uses, based on the monitor of the given window.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool PhysicalToLogicalPointForPerMonitorDPI(IntPtr hWnd, ref LogicalPoint point);

        // <summary>런처 Form 기본 스타일과 로봇 아이콘 배경색을 초기화합니다.</summary>
        public 닊()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = bbAsistent.textTitulek;
            Cursor = Cursors.Hand;
            BackColor = LauncherBackColor;
            DoubleBuffered = true;
            // Loaded in the constructor so the saved offset is already in place before the first
            // Track tick positions the icon.
            LoadOffset();
        }

        // <summary>런처를 표시할 때 대상 창의 활성 상태를 바꾸지 않습니다.</summary>
        protected override bool ShowWithoutActivation { get { return true; } }

        // <summary>Tool 창과 noActivate 스타일을 켜서 목적지 창 앞에만 런처를 배치합니다.</summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams b = base.CreateParams;
                // Adds the three extended styles to whatever the base Form requested, rather than
                // replacing them.
                b.ExStyle |= WsExToolWindow | WsExNoActivate | WsExTopmost;
                return b;
            }
        }

        // <summary>런처 핸들, 이미지 생성, 추적 타이머를 초기화합니다.</summary>
        public void 늰()
        {
            // Creates the native window without showing it, so Handle is valid for the foreground
            // comparisons in Track and Show later only has to make it visible.
            CreateHandle();
            dpiScale = DeviceDpi / 96f;
            // The version is recorded here, and Track rebuilds the images whenever bbAsistent.zmenaPoradit
            // no longer matches it.
            imageVersion = bbAsistent.zmenaPoradit;
            // Must run before the track timer starts, because Track and ClampToTarget read
            // collapsedImage.Size.
            BuildImages();
            trackTimer.Interval = 150;
            trackTimer.Tick += OnTrackTimerTick;
            trackTimer.Start();
            // Only configured here. OnMouseEnter starts it, and Bounce stops it after 450 ms.
            bounceTimer.Interval = 15;
            bounceTimer.Tick += OnBounceTimerTick;
            // Only configured here. OnMouseEnter starts it, and leaving, pressing or hiding stops
            // it.
            hoverTimer.Interval = HoverTimeoutInterval;
            hoverTimer.Tick += OnHoverTimerTick;
        }

        // <summary>타이머를 멈추고 팝업 창과 런처를 닫습니다.</summary>
        public void 닌()
        {
            // Timers are stopped before the popup and form close, so no later tick calls Track or
            // Bounce against a closing window.
            trackTimer.Stop();
            bounceTimer.Stop();
            hoverTimer.Stop();
            if (popup != null)
            {
                // The popup is closed and the reference dropped, so TogglePopup would have to
                // create a new one.
                popup.CloseForGood();
                popup = null;
            }
            Close();
        }

        // <summary>전경 창을 확인해 같은 프로세스의 대상 창에 런처를 붙이거나 숨깁니다.</summary>
        private void Track()
        {
            // Any exception ends only this tick. The next tick, 150 ms later, starts over from the
            // foreground window.
            try
            {
                if (imageVersion != bbAsistent.zmenaPoradit)
                {
                    imageVersion = bbAsistent.zmenaPoradit;
                    BuildImages();
                    // A hidden launcher is not moved here. It gets placed when Track next shows
                    // it.
                    if (Visible)
                    {
                        UpdatePlacement();
                    }
                }

                IntPtr foreground = GetForegroundWindow();
                // A zero handle, for example while focus is changing, counts as another process,
                // so the launcher hides.
                bool ownProcess = foreground != IntPtr.Zero && GetWindowProcessId(foreground) == processId;
                // The popup stays topmost only while this process is in front, so it does not sit
                // over other applications.
                if (popup != null
                    && popup.Visible
                    && popup.TopMost != ownProcess)
                {
                    popup.TopMost = ownProcess;
                }

                if (!ownProcess)
                {
                    HideLauncher();
                    return;
                }

                // The launcher or popup in front must not become the target; otherwise clicking
                // the icon would make it track itself.
                bool isOwnWindow = foreground == Handle
                    || (popup != null
                        && popup.IsHandleCreated
                        && foreground == popup.Handle);
                if (!isOwnWindow
                    && IsTrackableWindow(foreground))
                {
                    targetWindow = foreground;
                }

                // The target may come from an earlier tick, so it is checked again here. It is
                // dropped from view if it was destroyed, hidden or minimized.
                if (targetWindow == IntPtr.Zero
                    || !IsWindow(targetWindow)
                    || !IsWindowVisible(targetWindow)
                    || IsIconic(targetWindow))
                {
                    HideLauncher();
                    return;
                }

                targetBounds = GetVisibleBounds(targetWindow);
                Point location;
                // Titles go to the popup only after it reports IsStarted, and only when they
                // differ from lastTitle.
                if (popup != null
                    && popup.IsStarted)
                {
                    string title = GetTargetTitle();
                    if (title != lastTitle)
                    {
                        lastTitle = title;
                        popup.PushRoute(title);
                    }
                }

                // Always computed with the collapsed size, because iconLocation refers to the
                // collapsed icon whatever the current state.
                location = ClampToTarget(
                    GetAnchor(targetBounds, collapsedImage.Size),
                    userOffset,
                    collapsedImage.Size);
                // Another window of this process that is not the target, such as a small dialog
                // that failed IsTrackableWindow, is in front. The launcher hides only if that
                // window covers the icon.
                if (!isOwnWindow
                    && foreground != targetWindow)
                {
                    Rectangle foregroundBounds = GetVisibleBounds(foreground);
                    if (foregroundBounds.IntersectsWith(new Rectangle(location, collapsedImage.Size)))
                    {
                        // iconLocation is still updated while hidden, so the next Show places the
                        // window at the current spot.
                        iconLocation = location;
                        HideLauncher();
                        return;
                    }
                }

                if (DateTime.Now < hiddenUntil)
                {
                    iconLocation = location;
                    HideLauncher();
                    return;
                }

                // On first show the bounds are set before Show, so the window never appears at an
                // old position.
                if (!Visible)
                {
                    iconLocation = location;
                    UpdatePlacement();
                    Show();
                }
                else if (location != iconLocation)
                {
                    iconLocation = location;
                    UpdatePlacement();
                }
            }
            catch (Exception)
            {
            }
        }

        // <summary>대상 창이나 외부 도구 숨김 조건을 만나면 런처를 숨깁니다.</summary>
        private void HideLauncher()
        {
            // Always stops the hover countdown, even when already hidden, so a pending tick cannot
            // set hiddenUntil later.
            hoverTimer.Stop();
            if (Visible)
            {
                // The next show starts collapsed. shownExpanded keeps its old value, so
                // UpdatePlacement sees the mismatch and reapplies the collapsed region.
                expanded = false;
                Hide();
            }
        }

        // <summary>런처를 붙일 만큼 크고 보이는 창인지 판단합니다.</summary>
        private bool IsTrackableWindow(IntPtr window)
        {
            if (!IsWindowVisible(window)
                || IsIconic(window))
            {
                return false;
            }

            // Windows accepted by bbAsistent.IsAllowed skip the class and size checks.
            if (bbAsistent.IsAllowed(window))
            {
                return true;
            }

            // The class name is read into a 64-character buffer, so longer names arrive truncated
            // before the comparison.
            StringBuilder className = new(64);
            GetClassName(window, className, className.Capacity);
            // Windows whose class name equals a.cz.닝늼() are never targets.
            if (className.ToString() == a.cz.닝늼())
            {
                return false;
            }

            Rectangle bounds = GetVisibleBounds(window);
            // Minimum size of 560 × 400 logical pixels, scaled by DPI. At 1.5 the window must be
            // at least 840 × 600.
            return bounds.Width >= 560f * dpiScale
                && bounds.Height >= 400f * dpiScale;
        }

        // <summary>창 handle을 소유한 프로세스 ID를 읽습니다.</summary>
        private uint GetWindowProcessId(IntPtr window)
        {
            GetWindowThreadProcessId(window, out uint ownerProcessId);
            return ownerProcessId;
        }

        // <summary>Windows 10/11에서는 보이는 창 테두리 경계를 우선 사용합니다.</summary>
        private static Rectangle GetVisibleBounds(IntPtr window)
        {
            NativeRect rect;
            // DwmGetWindowAttribute returns 0 (S_OK) on success. Any other result skips to the
            // GetWindowRect path.
            if (DwmGetWindowAttribute(
                    window,
                    DwmwaExtendedFrameBounds,
                    out rect,
                    Marshal.SizeOf(typeof(NativeRect))) == 0)
            {
                try
                {
                    // DWM reports physical pixels, so both corners are converted to logical
                    // coordinates to match the Form and Screen values used elsewhere.
                    LogicalPoint topLeft = new LogicalPoint(rect.Left, rect.Top);
                    LogicalPoint bottomRight = new LogicalPoint(rect.Right, rect.Bottom);
                    if (PhysicalToLogicalPointForPerMonitorDPI(window, ref topLeft)
                        && PhysicalToLogicalPointForPerMonitorDPI(window, ref bottomRight))
                    {
                        // Only when both conversions succeed. If either fails, control falls
                        // through to GetWindowRect.
                        return Rectangle.FromLTRB(
                            topLeft.X,
                            topLeft.Y,
                            bottomRight.X,
                            bottomRight.Y);
                    }
                }
                catch
                {
                    // 구형 Windows에서는 일반 창 경계로 대체합니다.
                }
            }

            // GetWindowRect overwrites rect completely, so this result never mixes DWM and
            // window-rect values.
            GetWindowRect(window, out rect);
            return Rectangle.FromLTRB(
                rect.Left,
                rect.Top,
                rect.Right,
                rect.Bottom);
        }

        // <summary>대상 창 경계 밖으로 돌출되는 로봇 아이콘 여백을 계산합니다.</summary>
        private int GetOverhang(Size size)
        {
            // The share of the icon allowed to stick out past the target's edges, 35% of its
            // width. For a 74-pixel icon, (int)(74 × 0.35) = 25.
            return (int)(size.Width * 0.35f);
        }

        // <summary>대상 창의 우하단에서 필요한 돌출 여백을 제외하고 아이콘 위치를 계산합니다.</summary>
        private Point GetAnchor(
            Rectangle bounds,
            Size size)
        {
            // With bounds Right 1000 and Bottom 700, a 74 × 74 icon and an overhang of 25, the
            // result is (951, 651). The icon spans 951–1025 and 651–725, 25 pixels past each edge.
            int overhang = GetOverhang(size);
            return new Point(
                bounds.Right + overhang - size.Width,
                bounds.Bottom + overhang - size.Height);
        }

        // <summary>사용자 드래그 오프셋을 더하고 대상 창의 여백 안쪽으로 제한합니다.</summary>
        private Point ClampToTarget(
            Point anchor,
            Point offset,
            Size size)
        {
            int overhang = GetOverhang(size);
            // The allowed area is the target enlarged by the overhang on every side, then cut to
            // the working area of the target's screen, so the icon never covers the taskbar.
            Rectangle area = Rectangle.Inflate(
                targetBounds,
                overhang,
                overhang);
            area.Intersect(Screen.FromRectangle(targetBounds).WorkingArea);
            // The Max is applied last, so if the area is narrower than the icon, x sticks to
            // area.Left. Example: anchor 951 plus offset 100 is 1051; area.Right 1025 minus 74
            // caps it at 951.
            int x = Math.Max(
                area.Left,
                Math.Min(anchor.X + offset.X,
                    area.Right - size.Width));
            int y = Math.Max(
                area.Top,
                Math.Min(anchor.Y + offset.Y,
                    area.Bottom - size.Height));
            return new Point(x, y);
        }

        // <summary>튀어오름 여백까지 포함해 현재 확장 상태의 아이콘 창을 경계에 붙입니다.</summary>
        private void UpdatePlacement()
        {
            Bitmap image = expanded
                ? expandedImage
                : collapsedImage;
            // The expanded bitmap is wider, so its left edge moves left by the width difference
            // and the robot stays right-aligned. With widths of 74 and 188, X shifts by −114.
            // bounceOffset is added to Y.
            Point location = new Point(
                iconLocation.X + collapsedImage.Width - image.Width,
                iconLocation.Y + bounceOffset);
            // The region changes only when the state changes. The Form receives a clone, so the
            // cached region stays available for the next swap.
            if (shownExpanded != expanded)
            {
                shownExpanded = expanded;
                SetBounds(
                    location.X,
                    location.Y,
                    image.Width,
                    image.Height);
                Region = (expanded
                    ? expandedRegion
                    : collapsedRegion).Clone();
                Invalidate();
                return;
            }

            // Skips SetBounds when nothing moved, so the 150 ms tracking ticks cause no redundant
            // native moves.
            if (Location != location
                || Size != image.Size)
            {
                SetBounds(
                    location.X,
                    location.Y,
                    image.Width,
                    image.Height);
            }
        }

        // <summary>배경을 칠하지 않습니다.</summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        // <summary>현재 확장 상태에 맞는 로봇 이미지를 그립니다.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Reads shownExpanded, not expanded, so the painted bitmap always matches the size and
            // region already applied.
            Bitmap image = shownExpanded
                ? expandedImage
                : collapsedImage;
            // Paint can arrive before 늰 has built the bitmaps.
            if (image != null)
            {
                e.Graphics.DrawImageUnscaled(image, 0, 0);
            }
        }

        // <summary>접힌 상태와 이름이 펼쳐진 상태의 로봇 비트맵 쌍을 만듭니다.</summary>
        private void BuildImages()
        {
            // Old bitmaps and regions are released before being replaced, since this runs again
            // each time zmenaPoradit changes.
            collapsedImage?.Dispose();
            expandedImage?.Dispose();
            collapsedRegion?.Dispose();
            expandedRegion?.Dispose();

            // The collapsed bitmap has no name pill, so only the expanded pass supplies the name
            // bounds used below.
            Bitmap collapsed = Flatten(
                DrawRobot(false, out Rectangle collapsedNameBounds),
                out collapsedRegion);
            collapsedImage = collapsed;
            Bitmap expandedBitmap = Flatten(
                DrawRobot(true, out Rectangle nameBounds),
                out expandedRegion);
            expandedImage = expandedBitmap;

            // The name is drawn after Flatten, onto opaque pixels with an explicit white back
            // color. The region therefore follows the pill shape underneath, not the glyphs.
            using (Font font = CreateNameFont())
            using (Graphics graphics = Graphics.FromImage(expandedImage))
            {
                TextRenderer.DrawText(
                    graphics,
                    bbAsistent.textPoradit,
                    font,
                    nameBounds,
                    Color.FromArgb(40, 40, 40),
                    Color.White,
                    TextFormatFlags.HorizontalCenter
                        | TextFormatFlags.VerticalCenter
                        | TextFormatFlags.SingleLine
                        | TextFormatFlags.NoPadding);
            }

            // Clears the applied region and makes shownExpanded differ from expanded, which forces
            // the next UpdatePlacement into the branch that applies bounds and a clone of the new
            // region.
            Region = null;
            shownExpanded = !expanded;
        }

        // <summary>이미지를 배경색에 합성해 불투명하게 만들고 불투명 픽셀로 창 경계 영역을 만듭니다.</summary>
        private static Bitmap Flatten(Bitmap source, out Region region)
        {
            int width = source.Width;
            int height = source.Height;
            // A 32-bit RGB format with no alpha channel. Transparency is expressed only through
            // the window region built alongside.
            Bitmap result = new(
                width,
                height,
                PixelFormat.Format32bppRgb);
            // Starts empty, and each horizontal run of opaque pixels is added to it.
            region = new Region(Rectangle.Empty);
            // Locked as ARGB, so each int reads as 0xAARRGGBB whatever format the source is stored
            // in.
            BitmapData sourceData = source.LockBits(
                new Rectangle(0, 0, width, height),
                ImageLockMode.ReadOnly,
                PixelFormat.Format32bppArgb);
            BitmapData resultData = result.LockBits(
                new Rectangle(0, 0, width, height),
                ImageLockMode.WriteOnly,
                PixelFormat.Format32bppRgb);

            try
            {
                // Row buffers are reused for every row to avoid one allocation per line.
                int[] sourceRow = new int[width];
                int[] resultRow = new int[width];
                for (int y = 0; y < height; y++)
                {
                    // Rows are addressed by Stride, not width × 4, because locked rows may be
                    // padded.
                    Marshal.Copy(
                        sourceData.Scan0 + y * sourceData.Stride,
                        sourceRow,
                        0,
                        width);
                    // −1 means no opaque run is open.
                    int runStart = -1;
                    // The loop runs one step past the last pixel. That extra step counts as
                    // transparent, so a run reaching the right edge still gets closed and added.
                    for (
                        int x = 0;
                        x <= width;
                        x++)
                    {
                        bool opaque = false;
                        if (x < width)
                        {
                            int pixel = sourceRow[x];
                            int alpha = (pixel >> 24) & 0xFF;
                            // Pixels of at least half alpha count as part of the window shape.
                            // Fainter anti-aliased edge pixels are clipped away.
                            opaque = alpha >= 128;
                            // Blends each channel over the background color. For example, red 0 at
                            // alpha 128 over white gives (0 × 128 + 255 × 127) / 255 = 127.
                            int red = (((pixel >> 16) & 0xFF) * alpha
                                + LauncherBackColor.R * (255 - alpha)) / 255;
                            int green = (((pixel >> 8) & 0xFF) * alpha
                                + LauncherBackColor.G * (255 - alpha)) / 255;
                            int blue = ((pixel & 0xFF) * alpha
                                + LauncherBackColor.B * (255 - alpha)) / 255;
                            // Alpha is forced to 255, so the output is fully opaque.
                            resultRow[x] = unchecked((int)0xFF000000)
                                | (red << 16)
                                | (green << 8)
                                | blue;
                        }

                        if (opaque && runStart < 0)
                        {
                            runStart = x;
                        }
                        else if (!opaque && runStart >= 0)
                        {
                            // Each run becomes a rectangle one pixel tall. For example, opaque
                            // pixels 10–19 are closed at x = 20 as (10, y, 10, 1).
                            region.Union(new Rectangle(
                                runStart,
                                y,
                                x - runStart,
                                1));
                            runStart = -1;
                        }
                    }

                    Marshal.Copy(
                        resultRow,
                        0,
                        resultData.Scan0 + y * resultData.Stride,
                        width);
                }
            }
            finally
            {
                // The source bitmap is unlocked and disposed here, so callers hand over ownership
                // and must not use it after the call.
                source.UnlockBits(sourceData);
                result.UnlockBits(resultData);
                source.Dispose();
            }

            return result;
        }

        // <summary>로봇 이름 표시에 사용하는 폰트를 만듭니다.</summary>
        private Font CreateNameFont()
        {
            // Size is in pixels scaled by DPI, for example 19.5 px at 1.5. Callers own the
            // returned font and dispose it.
            return new Font(
                a.cz.닝늅(),
                13f * dpiScale,
                FontStyle.Bold,
                GraphicsUnit.Pixel);
        }

        // <summary>확장 여부에 맞는 로봇 비트맵과 이름 표시 영역을 만듭니다.</summary>
        private Bitmap DrawRobot(
            bool withName,
            out Rectangle nameBounds)
        {
            // At a scale of 1.0: diameter 70, margin 2, icon square 74. Every later size derives
            // from these.
            int diameter = (int)(70f * dpiScale);
            int margin = (int)(2f * dpiScale);
            int iconSize = diameter + margin * 2;
            nameBounds = Rectangle.Empty;
            Font font = CreateNameFont();
            // The text is measured even for the collapsed pass, where the result is not used
            // because pillWidth becomes 0.
            Size textSize = TextRenderer.MeasureText(
                bbAsistent.textPoradit,
                font);
            // Text width plus 28 logical pixels of padding. With a text width of 80 at scale 1.0:
            // pill 108 + gap 6 + icon 74 = bitmap width 188.
            int pillWidth = withName
                ? textSize.Width + (int)(28f * dpiScale)
                : 0;
            int gap = withName
                ? (int)(6f * dpiScale)
                : 0;
            Bitmap bitmap = new(
                pillWidth + gap + iconSize,
                iconSize,
                PixelFormat.Format32bppArgb);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // Cleared to transparent so that Flatten finds alpha 0 everywhere outside the
                // drawn shapes and leaves those pixels out of the region.
                graphics.Clear(Color.Transparent);

                if (withName)
                {
                    // The pill is vertically centered in the icon square. With a height of 34 and
                    // an icon square of 74, its top is at 20.
                    int pillHeight = (int)(34f * dpiScale);
                    Rectangle pill = new(
                        margin / 2,
                        (iconSize - pillHeight) / 2,
                        pillWidth,
                        pillHeight);
                    using (GraphicsPath pillPath = CreateRoundedPath(
                        pill,
                        pillHeight / 2))
                    using (Brush pillBrush = new SolidBrush(Color.White))
                    using (Pen pillPen = new Pen(
                        Color.FromArgb(107, 162, 31),
                        1.5f * dpiScale))
                    {
                        graphics.FillPath(pillBrush, pillPath);
                        graphics.DrawPath(pillPen, pillPath);
                    }

                    // The name area is the pill inset by 6 horizontally and 4 vertically (logical
                    // pixels). BuildImages draws the name text into it.
                    nameBounds = Rectangle.Inflate(
                        pill,
                        -(int)(6f * dpiScale),
                        -(int)(4f * dpiScale));
                }

                int iconLeft = pillWidth + gap + margin;
                // If bbAsistent.Obrazek supplies an image, it is drawn in the icon square;
                // otherwise a vector badge is drawn.
                Image icon = bbAsistent.Obrazek();
                if (icon != null)
                {
                    int available = iconSize - margin * 2;
                    // Scales to fit while keeping aspect ratio. A 128 × 96 image into 70 gives
                    // min(0.547, 0.729) = 0.547, so 70 × 52.
                    float ratio = Math.Min(
                        available / (float)icon.Width,
                        available / (float)icon.Height);
                    int iconWidth = (int)(icon.Width * ratio);
                    int iconHeight = (int)(icon.Height * ratio);
                    // Centered in the icon square, then raised 2 logical pixels.
                    Rectangle iconBounds = new(
                        pillWidth + gap + (iconSize - iconWidth) / 2,
                        (iconSize - iconHeight) / 2
                            - (int)(2f * dpiScale),
                        iconWidth,
                        iconHeight);
                    graphics.InterpolationMode =
                        InterpolationMode.HighQualityBicubic;
                    graphics.PixelOffsetMode =
                        PixelOffsetMode.HighQuality;
                    graphics.DrawImage(icon, iconBounds);
                }
                else
                {
                    // The top is margin minus the same amount, so the circle starts at row 0. This
                    // leaves room below for the shadow offset by 4, which ends at the bottom of
                    // the square.
                    Rectangle circle = new(
                        iconLeft,
                        margin - (int)(2f * dpiScale),
                        diameter,
                        diameter);
                    using (Brush shadowBrush = new SolidBrush(
                        Color.FromArgb(55, 0, 0, 0)))
                    {
                        graphics.FillEllipse(
                            shadowBrush,
                            new Rectangle(
                                circle.X + (int)(1f * dpiScale),
                                circle.Y + (int)(4f * dpiScale),
                                diameter,
                                diameter));
                    }

                    // At a 90° angle the gradient runs top to bottom, light green to dark green.
                    using (LinearGradientBrush circleBrush = new(
                        circle,
                        Color.FromArgb(150, 200, 60),
                        Color.FromArgb(78, 138, 30),
                        90f))
                    {
                        graphics.FillEllipse(
                            circleBrush,
                            circle);
                    }

                    using (Pen circlePen = new(
                        Color.White,
                        2.5f * dpiScale))
                    {
                        graphics.DrawEllipse(circlePen, circle);
                    }

                    // The speech bubble is 52% of the diameter wide and 38% tall, placed 27% down
                    // and centered horizontally.
                    float bubbleWidth = diameter * .52f;
                    float bubbleHeight = diameter * .38f;
                    RectangleF bubble = new(
                        circle.X + (diameter - bubbleWidth) / 2f,
                        circle.Y + diameter * .27f,
                        bubbleWidth,
                        bubbleHeight);
                    using (GraphicsPath bubblePath = CreateRoundedPath(
                        Rectangle.Round(bubble),
                        (int)(bubbleHeight / 2.2f)))
                    {
                        // The tail triangle is added to the same path as the rounded bubble, so
                        // one FillPath paints both in white.
                        bubblePath.AddPolygon(new[]
                        {
                            new PointF(
                                bubble.Left + bubbleWidth * .22f,
                                bubble.Bottom - 1f),
                            new PointF(
                                bubble.Left + bubbleWidth * .1f,
                                bubble.Bottom + bubbleHeight * .38f),
                            new PointF(
                                bubble.Left + bubbleWidth * .46f,
                                bubble.Bottom - 1f)
                        });
                        using (Brush bubbleBrush = new SolidBrush(Color.White))
                        {
                            graphics.FillPath(bubbleBrush, bubblePath);
                        }
                    }

                    // Three dots, each 7.5% of the diameter, with centers 2.1 dot widths apart
                    // around the bubble center. With a diameter of 70 the dots are 5.25 wide and
                    // about 11 apart.
                    float dotSize = diameter * .075f;
                    using (Brush dotBrush = new SolidBrush(
                        Color.FromArgb(90, 150, 35)))
                    {
                        for (int dot = -1; dot <= 1; dot++)
                        {
                            graphics.FillEllipse(
                                dotBrush,
                                bubble.Left
                                    + bubbleWidth / 2f
                                    + dot * dotSize * 2.1f
                                    - dotSize / 2f,
                                bubble.Top
                                    + bubbleHeight / 2f
                                    - dotSize / 2f,
                                dotSize,
                                dotSize);
                        }
                    }
                }
            }

            font.Dispose();
            return bitmap;
        }

        // <summary>알약 형태의 창 경계에 사용하는 둥근 모서리 경로를 만듭니다.</summary>
        private static GraphicsPath CreateRoundedPath(
            Rectangle bounds,
            int radius)
        {
            // The corner arc is twice the radius, limited by the shorter side and never below 1.
            // For a 34-tall pill with radius 17, arcSize is 34, so the ends become full
            // semicircles.
            int arcSize = Math.Max(
                1,
                Math.Min(
                    radius * 2,
                    Math.Min(
                        bounds.Width,
                        bounds.Height)));
            GraphicsPath path = new();
            // Four quarter arcs go clockwise from the top-left. GraphicsPath joins consecutive
            // arcs with straight lines, and CloseFigure adds the final left edge.
            path.AddArc(
                bounds.Left,
                bounds.Top,
                arcSize,
                arcSize,
                180f,
                90f);
            path.AddArc(
                bounds.Right - arcSize,
                bounds.Top,
                arcSize,
                arcSize,
                270f,
                90f);
            path.AddArc(
                bounds.Right - arcSize,
                bounds.Bottom - arcSize,
                arcSize,
                arcSize,
                0f,
                90f);
            path.AddArc(
                bounds.Left,
                bounds.Bottom - arcSize,
                arcSize,
                arcSize,
                90f,
                90f);
            path.CloseFigure();
            return path;
        }

        // <summary>마우스가 들어오면 로봇 확장과 튀어오름 애니메이션을 시작합니다.</summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Re-entering while already expanded does not restart the bounce or the hover
            // countdown.
            if (!expanded)
            {
                expanded = true;
                bounceStart = DateTime.Now;
                bounceTimer.Start();
                // Stop before Start restarts the 1.5 s countdown from zero.
                hoverTimer.Stop();
                hoverTimer.Start();
                UpdatePlacement();
            }
        }

        // <summary>마우스가 벗어나면 드래그 중이 아닐 때 로봇 확장을 접습니다.</summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hoverTimer.Stop();
            // While dragging, the cursor can leave the small window between moves, so the launcher
            // stays expanded until release.
            if (expanded
                && !dragging)
            {
                expanded = false;
                UpdatePlacement();
            }
        }

        // <summary>시간이 지날수록 줄어드는 튀어오름을 적용합니다.</summary>
        private void Bounce()
        {
            double elapsed = (DateTime.Now - bounceStart)
                .TotalMilliseconds;
            // The bounce lasts 450 ms.
            double progress = elapsed / 450.0;
            if (progress >= 1.0)
            {
                bounceTimer.Stop();
                bounceOffset = 0;
            }
            else
            {
                // |sin(2πp)| gives two humps, and their height shrinks linearly to zero. At p =
                // 0.25 and scale 1: 1 × 6 × 0.75 = 4.5, which Math.Round turns into 4, so the
                // offset is −4 (upward).
                bounceOffset = -(int)Math.Round(
                    Math.Abs(Math.Sin(progress * Math.PI * 2))
                        * 6
                        * dpiScale
                        * (1 - progress));
            }

            // Also runs on the final tick, so the window settles back to offset 0.
            UpdatePlacement();
        }

        // <summary>로봇 아이콘을 눌러 드래그나 클릭을 시작합니다.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // A press cancels the hover countdown, so the launcher is not hidden in the middle of
            // a click or drag.
            hoverTimer.Stop();
            if (e.Button == MouseButtons.Left)
            {
                pressed = true;
                dragging = false;
                // Screen coordinates are used because the window itself moves during a drag, which
                // would shift client coordinates.
                dragStartCursor = Cursor.Position;
                dragStartOffset = userOffset;
            }
        }

        // <summary>사용자가 드래그할 때 오프셋을 갱신하고 대상 창 안쪽으로 제한합니다.</summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!pressed)
            {
                return;
            }

            Point cursor = Cursor.Position;
            int deltaX = cursor.X - dragStartCursor.X;
            int deltaY = cursor.Y - dragStartCursor.Y;
            // The drag starts once the Manhattan distance exceeds 5 logical pixels. For example, 3
            // right and 3 down gives 6, which starts the drag at scale 1.
            if (!dragging
                && Math.Abs(deltaX) + Math.Abs(deltaY) > 5f * dpiScale)
            {
                dragging = true;
            }

            if (dragging)
            {
                Point anchor = GetAnchor(
                    targetBounds,
                    collapsedImage.Size);
                // The clamped point is converted back into an offset, so the stored offset can
                // never exceed the reachable area, and the next Track tick computes the same spot
                // without a jump.
                Point clamped = ClampToTarget(
                    anchor,
                    new Point(
                        dragStartOffset.X + deltaX,
                        dragStartOffset.Y + deltaY),
                    collapsedImage.Size);
                userOffset = new Point(
                    clamped.X - anchor.X,
                    clamped.Y - anchor.Y);
                iconLocation = clamped;
                UpdatePlacement();
            }
        }

        // <summary>드래그가 끝나면 위치를 저장하고 단순 클릭이면 팝업 창을 엽니다.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!pressed)
            {
                return;
            }

            pressed = false;
            // A completed drag is saved and does not count as a click.
            if (dragging)
            {
                dragging = false;
                SaveOffset();
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                TogglePopup();
            }
        }

        // <summary>팝업 창이 떠 있으면 숨기고 아니면 아이콘 위에 띄웁니다.</summary>
        private void TogglePopup()
        {
            try
            {
                // When no popup exists yet and bbAsistent.IsWebView2Runtime() returns false, bbAsistent.Prohlizec is
                // called instead and no popup is created. Once created, the popup is reused.
                if (popup != null
                    && popup.Visible)
                {
                    popup.Hide();
                    return;
                }

                if (popup == null
                    && !bbAsistent.IsWebView2Runtime())
                {
                    bbAsistent.Prohlizec(
                        bbAsistent.Dodej(a.cz.늍()));
                    return;
                }

                if (popup == null)
                {
                    popup = new AsistentOkno(dpiScale);
                }

                // The popup is positioned against the collapsed icon rectangle, whatever the
                // expanded state.
                Rectangle iconBounds =
                    new(iconLocation, collapsedImage.Size);
                Rectangle workingArea =
                    System.Windows.Forms.Screen
                        .FromRectangle(iconBounds)
                        .WorkingArea;
                // The popup's right edge lines up with the icon's right edge, kept inside the
                // working area. With an icon right edge of 1025 and a 400-wide popup, x is 625.
                int x = Math.Max(
                    workingArea.Left,
                    Math.Min(
                        iconBounds.Right - popup.Width,
                        workingArea.Right - popup.Width));
                // The popup sits above the icon with a 6-pixel gap. If there is not enough room,
                // Max pushes it down to workingArea.Top, where it may overlap the icon.
                int y = Math.Max(
                    workingArea.Top,
                    Math.Min(
                        iconBounds.Top
                            - (int)(6f * dpiScale)
                            - popup.Height,
                        workingArea.Bottom - popup.Height));
                popup.Location = new Point(x, y);
                // Set topmost when opened. Track later sets TopMost according to whether this
                // process is in front.
                popup.TopMost = true;
                popup.Show();
                popup.Activate();
                // lastTitle is refreshed before Open, so the next Track tick does not push the
                // same title again.
                lastTitle = GetTargetTitle();
                popup.Open(lastTitle);
            }
            catch (Exception)
            {
                // Any failure while creating or showing the popup takes the same path as a missing
                // WebView2 runtime.
                bbAsistent.Prohlizec(
                    bbAsistent.Dodej(a.cz.늍()));
            }
        }

        // <summary>대상 창의 제목과 폼 이름으로 표시 문자열을 만듭니다.</summary>
        private string GetTargetTitle()
        {
            try
            {
                // Without a live target, the result is a.cz.늍().
                if (targetWindow == IntPtr.Zero || !IsWindow(targetWindow))
                {
                    return a.cz.늍();
                }

                StringBuilder text = new(256);
                InternalGetWindowText(
                    targetWindow,
                    text,
                    text.Capacity);
                string title = text.ToString().Trim();
                // Control.FromHandle returns null for windows that are not WinForms controls of
                // this process, and then a.cz.늍() is used as the form name.
                string formName = (Control
                    .FromHandle(targetWindow) as Form)?.Name
                        ?? a.cz.늍();
                // If either part equals a.cz.늍(), the two are concatenated directly. Otherwise the
                // form name is placed between a.cz.늰늯() and a.cz.닌늯() after the title.
                return formName == a.cz.늍()
                    || title == a.cz.늍()
                        ? title + formName
                        : title + a.cz.늰늯() + formName + a.cz.닌늯();
            }
            catch
            {
                return a.cz.늍();
            }
        }

        // <summary>런처 아이콘 위치 오프셋을 저장하는 설정 파일 경로입니다.</summary>
        private static string GetOffsetFilePath()
        {
            // The file name includes bbAsistent.typAplikace, so each value of it keeps its own
            // saved offset.
            return Path.Combine(
                bbAsistent.slozkaDat,
                a.cz.닝늎() + bbAsistent.typAplikace
                    + a.cz.닝늒());
        }

        // <summary>저장된 런처 아이콘 위치 오프셋을 불러옵니다.</summary>
        private void LoadOffset()
        {
            try
            {
                if (File.Exists(GetOffsetFilePath()))
                {
                    // The text is split on ';', and the first two parts are parsed as X and Y. Any
                    // read, index or parse failure falls to the catch and resets the offset.
                    string[] parts = File
                        .ReadAllText(GetOffsetFilePath())
                        .Split(';');
                    userOffset = new Point(
                        int.Parse(parts[0]),
                        int.Parse(parts[1]));
                }
            }
            catch
            {
                userOffset = Point.Empty;
            }
        }

        // <summary>현재 런처 아이콘 위치 오프셋을 디스크에 저장합니다.</summary>
        private void SaveOffset()
        {
            try
            {
                // Creates the data folder first, because File.WriteAllText does not create missing
                // directories.
                Directory.CreateDirectory(
                    bbAsistent.slozkaDat);
                File.WriteAllText(
                    GetOffsetFilePath(),
                    userOffset.X.ToString() + a.cz.닝닎() + userOffset.Y.ToString());
            }
            catch
            {
                // 설정을 저장하지 못해도 런처 기능은 계속 유지합니다.
            }
        }

        // <summary>로봇 이미지와 타이머 자원을 해제합니다.</summary>
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only on the explicit Dispose path.
            if (disposing)
            {
                trackTimer.Dispose();
                bounceTimer.Dispose();
                hoverTimer.Dispose();
                collapsedImage?.Dispose();
                expandedImage?.Dispose();
            }

            base.Dispose(disposing);
        }

        // <summary>추적 타이머가 틱할 때 로봇을 계속 대상 창에 붙입니다.</summary>
        private void OnTrackTimerTick(
            object? s,
            EventArgs b)
        {
            // WinForms timers raise Tick on the UI thread, so Track can touch form state directly.
            Track();
        }

        // <summary>튀어오름 타이머가 틱할 때 튀어오름을 계속 적용합니다.</summary>
        private void OnBounceTimerTick(
            object? s,
            EventArgs b)
        {
            Bounce();
        }

        // <summary>호버가 오래 이어지면 눌린 상태가 아닐 때 런처를 잠시 숨깁니다.</summary>
        private void OnHoverTimerTick(
            object? s,
            EventArgs b)
        {
            // Stopped first, so the hover timeout acts only once per hover.
            hoverTimer.Stop();
            // Hides only if the launcher is still expanded and no button is held, so a press in
            // progress is never interrupted.
            if (expanded
                && !pressed)
            {
                hiddenUntil = DateTime.Now.AddMilliseconds(
                    HiddenAfterHoverMilliseconds);
                HideLauncher();
            }
        }

        // <summary>DPI 변환에 쓰는 좌표 점입니다.</summary>
        private struct LogicalPoint
        {
            /// <summary>
            /// Two consecutive ints, matching the Win32 POINT layout that the conversion API fills
            /// by reference.
            /// </summary>
            public int X;
            public int Y;

            // <summary>좌표 점을 만듭니다.</summary>
            public LogicalPoint(int x, int y)
            {
                X = x;
                Y = y;
            }
        }

        // <summary>창 경계를 읽기 위한 Win32 rect 구조입니다.</summary>
        private struct NativeRect
        {
            /// <summary>
            /// Field order Left, Top, Right, Bottom matches Win32 RECT. Marshal.SizeOf of this
            /// struct supplies the size argument for DwmGetWindowAttribute.
            /// </summary>
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
    }
}
