using System.ComponentModel;

namespace lornerex.UI;

public class bbUILayoutFlowSettings
{
    private float _itemSpacing;
    /// <summary>
    /// Gets or sets the horizontal and vertical spacing between controls or child layouts.
    /// </summary>
    [DefaultValue(10F)]
    public float ItemSpacing { get => _itemSpacing; set => _itemSpacing = value; }

    private float _lineSpacing;
    /// <summary>
    /// Gets or sets the vertical space between rows when a flow layout wraps.
    /// </summary>
    [DefaultValue(10F)]
    public float LineSpacing { get => _lineSpacing; set => _lineSpacing = value; }

    private float _pageBorder;
    /// <summary>
    /// Gets or sets the padding applied from each edge of the page.
    /// </summary>
    [DefaultValue(10F)]
    public float PageBorder { get => _pageBorder; set => _pageBorder = value; }

    private float _maxPageWidth;
    /// <summary>
    /// Gets or sets the maximum page width before the flow layout wraps into pages.
    /// </summary>
    [DefaultValue(1000000F)]
    public float MaxPageWidth { get => _maxPageWidth; set => _maxPageWidth = value; }
    /// <summary>
    /// Gets the minimum page width used when calculating page width so controls do not become too narrow.
    /// This value is intentionally not persisted.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float MinPageWidth => MaxPageWidth * 0.6F;

    /// <summary>
    /// DefaultValue attributes only tell the designer what not to serialize. These assignments must
    /// match them, or default-looking values get persisted or reset wrongly.
    /// </summary>
    public bbUILayoutFlowSettings()
    {
        MaxPageWidth = 1000000F;
        ItemSpacing = 10F;
        LineSpacing = 10F;
        PageBorder = 10F;
    }
}

public class bbUILayoutSettings
{
    private bbUILayoutMode _mode;
    /// <summary>
    /// Gets or sets the layout mode used by the container.
    /// </summary>
    [DefaultValue(bbUILayoutMode.dock)]
    public bbUILayoutMode Mode { get => _mode; set => _mode = value; }
    private bbUILayoutFlowSettings _flow;
    /// <summary>
    /// Gets the configuration used when the layout mode is bbUILayoutMode.flow.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public bbUILayoutFlowSettings Flow { get => _flow; set => _flow = value; }
    private bool _reverseControlsOrder;
    /// <summary>
    /// Gets or sets whether controls should be arranged in reverse order during layout.
    /// </summary>
    [DefaultValue(false)]
    public bool ReverseControlsOrder { get => _reverseControlsOrder; set => _reverseControlsOrder = value; }

    public bbUILayoutSettings()
    {
        Mode = bbUILayoutMode.dock;
        // Each settings object gets its own flow instance, so editing one container's flow
        // settings does not affect another's.
        Flow = new bbUILayoutFlowSettings();
        ReverseControlsOrder = false;
    }
}

public struct bbUIRect
{
    private float _x;
    public float X { get => _x; set => _x = value; }
    private float _y;
    public float Y { get => _y; set => _y = value; }
    private float _width;
    public float Width { get => _width; set => _width = value; }
    private float _height;
    public float Height { get => _height; set => _height = value; }

    public bbUIPoint LeftTop => new(X, Y);

    public bbUIPoint RightTop => new(XX, Y);
    public bbUISize Size => new(Width, Height);
    /// <summary>
    /// Derived from X, so moving X also moves XX. Setting XX changes only Width: with X = 10, XX =
    /// 50 gives Width 40. A value below X gives a negative Width.
    /// </summary>
    public float XX
    {
        get => X + Width;
        set => Width = value - X;
    }
    /// <summary>
    /// Same rule vertically: setting YY keeps Y and changes Height to YY - Y.
    /// </summary>
    public float YY
    {
        get => Y + Height;
        set => Height = value - Y;
    }


    /// <summary>
    /// The rectangle is placed at the origin, and only its size is given.
    /// </summary>
    public bbUIRect(float width, float height)
    {
        X = 0;
        Y = 0;
        Width = width;
        Height = height;
    }
}
public struct bbUIPoint
{
    private float _x;
    public float X { get => _x; set => _x = value; }
    private float _y;
    public float Y { get => _y; set => _y = value; }

    public bbUIPoint(float x, float y)
    {
        X = x;
        Y = y;
    }
}
public struct bbUISize
{
    private float _width;
    public float Width { get => _width; set => _width = value; }
    private float _height;
    public float Height { get => _height; set => _height = value; }

    public bbUISize(float width, float height)
    {
        Width = width;
        Height = height;
    }
}

public class bbUIBorder
{

}
