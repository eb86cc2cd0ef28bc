using System;
using System.Collections.Generic;
using System.Drawing;
using Drawing = System.Drawing;
using Windows = System.Windows;

namespace lornerex.Welmerio.UI.WinForms;

/// <summary>
///     [해키 객체] 콜백에 전달되는 셀 렌더링 이벤트 매개변수.
///     [HACKY PATTERN] Cell rendering event arguments passed to callbacks.
/// </summary>
public class GetCellValueEventArgs : EventArgs
{
    /// <summary>0부터 시작하는 셀 렌더링 행 인덱스입니다.</summary>
    public int RowIndex { get; set; }
    /// <summary>0부터 시작하는 셀 렌더링 열 인덱스입니다.</summary>
    public int ColumnIndex { get; set; }
    /// <summary>렌더링 열 스키마입니다.</summary>
    public UiColumn Column { get; set; }
    /// <summary>표시 중인 데이터 소스 행입니다.</summary>
    public UiDataSourceRow Row { get; set; }
    /// <summary>원본 추출 값입니다.</summary>
    public object OriginalValue { get; set; }
    /// <summary>표시할 포맷된 문자열 값입니다.</summary>
    public object? Value { get; set; }
}

/// <summary>
///     [해키 객체] 헤더 클릭 콜백에 전달되는 헤더 클릭 이벤트 매개변수.
///     [HACKY PATTERN] Header click event arguments passed to header click callbacks.
/// </summary>
public class HeaderClickEventArgs : EventArgs
{
    /// <summary>클릭된 열입니다.</summary>
    public UiColumn? Column { get; set; }
    /// <summary>클릭된 0부터의 열 인덱스입니다.</summary>
    public int ColumnIndex { get; set; }
    /// <summary>Ctrl 키 수정 키가 눌린 경우 true입니다.</summary>
    public bool IsCtrlPressed { get; set; }
    /// <summary>이벤트가 처리됨을 나타냅니다.</summary>
    public bool Handled { get; set; }
}

/// <summary>
///     [해키 객체] 셀 렌더링 이벤트 매개변수 — OnDrawCell 콜백 이벤트.
///     [HACKY PATTERN] Cell rendering event arguments — OnDrawCell callback event.
/// </summary>
public class DrawCellEventArgs : EventArgs
{
    /// <summary>셀 그리기를 위한 Graphics 컨텍스트입니다.</summary>
    public Drawing.Graphics? Graphics { get; set; }
    /// <summary>셀 경계 사각형입니다.</summary>
    public Drawing.Rectangle Bounds { get; set; }
    /// <summary>0부터 시작하는 행 인덱스입니다.</summary>
    public int RowIndex { get; set; }
    /// <summary>0부터 시작하는 열 인덱스입니다.</summary>
    public int ColumnIndex { get; set; }
    /// <summary>열 스키마입니다.</summary>
    public UiColumn? Column { get; set; }
    /// <summary>데이터 행입니다.</summary>
    public UiDataSourceRow? Row { get; set; }
    /// <summary>셀 값입니다.</summary>
    public object? Value { get; set; }
    /// <summary>셀이 선택되었으면 true입니다.</summary>
    public bool IsSelected { get; set; }
    /// <summary>기본 배경 색상입니다.</summary>
    public Drawing.Color DefaultBackColor { get; set; }
    /// <summary>기본 전경 색상입니다.</summary>
    public Drawing.Color DefaultForeColor { get; set; }
    /// <summary>이벤트가 처리됨을 나타냅니다.</summary>
    public bool Handled { get; set; }
}

/// <summary>
///     [해키 객체] 헤더 렌더링 이벤트 매개변수 — OnDrawHeader 콜백 이벤트.
///     [HACKY PATTERN] Header rendering event arguments — OnDrawHeader callback event.
/// </summary>
public class DrawHeaderEventArgs : EventArgs
{
    /// <summary>헤더 그리기를 위한 Graphics 컨텍스트입니다.</summary>
    public Drawing.Graphics? Graphics { get; set; }
    /// <summary>헤더 경계 사각형입니다.</summary>
    public Drawing.Rectangle Bounds { get; set; }
    /// <summary>열 스키마입니다.</summary>
    public UiColumn? Column { get; set; }
    /// <summary>0부터 시작하는 열 인덱스입니다.</summary>
    public int ColumnIndex { get; set; }
    /// <summary>열 표시 텍스트입니다.</summary>
    public object? Value { get; set; }
    /// <summary>기본 배경 색상입니다.</summary>
    public Drawing.Color DefaultBackColor { get; set; }
    /// <summary>기본 전경 색상입니다.</summary>
    public Drawing.Color DefaultForeColor { get; set; }
    /// <summary>이벤트가 처리됨을 나타냅니다.</summary>
    public bool Handled { get; set; }
}

/// <summary>
///     [해키 객체] 트리 구조 콜백에 전달되는 텍스트 노드 렌더링 이벤트 매개변수.
///     [HACKY PATTERN] Text node rendering event arguments passed to tree-structured callbacks.
/// </summary>
public class RenderNodeEventArgs : EventArgs
{
    /// <summary>텍스트 노드 렌더링을 위한 Graphics 컨텍스트입니다.</summary>
    public Drawing.Graphics? Graphics { get; internal set; }
    /// <summary>텍스트 노드 경계 사각형입니다.</summary>
    public Drawing.Rectangle Bounds { get; internal set; }
    /// <summary>텍스트 노드 논리 스키마입니다.</summary>
    public UiTreeNode Node { get; internal set; }
    /// <summary>텍스트 노드에 매핑된 텍스트 데이터 모델입니다.</summary>
    public object? Data => Node?.Data;
    /// <summary>텍스트 노드의 확장 여부입니다.</summary>
    public bool IsExpanded => Node?.IsExpanded ?? false;
    /// <summary>텍스트 노드가 선택되었으면 true입니다.</summary>
    public bool IsSelected { get; internal set; }
    /// <summary>텍스트 노드가 포커스를 받았으면 true입니다.</summary>
    public bool IsFocused { get; internal set; }
    /// <summary>제어 프레임워크에서 할당된 기본 글꼴입니다.</summary>
    public Drawing.Font? DefaultFont { get; internal set; }

    /// <summary>
    /// This is the horizontal position where the next WriteString, WriteIcon or WriteIndicator call
    /// begins.
    /// </summary>
    private int _offset;

    /// <summary>다음 항목이 그려질 가로 위치입니다.</summary>
    internal int Offset
    {
        get => _offset;
        set => _offset = value;
    }

    /// <summary>Sets where the first Write* call of a node begins.</summary>
    internal void SetRenderStartX(int x) => _offset = x;

    /// 텍스트를 반복적으로 그리고 넓이를 축적하여 블록 정렬의 무한 확장을 방지하고 이동합니다. / Accumulates width step-by-step while drawing text to prevent indefinite block-level alignment expansion.
    public void WriteString(string text,
        Drawing.Color? color = null,
        Drawing.Font? font = null,
        string? width = null,
        UiAlignment alignment = UiAlignment.Start)
    {
        // Empty text returns before the offset moves, so no slot is reserved even when a width is
        // given.
        if (string.IsNullOrEmpty(text)) return;

        var actualFont = font ?? DefaultFont ?? SystemFonts.DefaultFont;
        // Selection overrides an explicit color, so selected rows always use the grid's selected
        // fore color.
        var actualColor = IsSelected ? Ui.GridSelectedForeColor : color ?? Ui.GridNormalForeColor;

        var allocatedWidth = ParseWidth(width, text, actualFont);

        var textSize = Graphics!.MeasureString(text, actualFont);
        var naturalWidth = (int)textSize.Width;
        var h = (int)textSize.Height;

        var actualText = text;
        var textWidth = (float)naturalWidth;

        if (allocatedWidth > 0 && naturalWidth > allocatedWidth)
        {
            const string ellipsis = "...";
            var ellSize = Graphics!.MeasureString(ellipsis, actualFont);
            var ellWidth = (int)ellSize.Width;

            var avail = allocatedWidth - ellWidth;
            if (avail > 0)
            {
                // Binary search for the longest prefix whose measured width fits in avail. best
                // only ever grows to a length that fitted, so if no prefix fits it stays 0 and
                // only the ellipsis is drawn. For example, allocatedWidth 60 with an ellipsis 12
                // wide leaves avail 48.
                var lo = 0;
                var hi = text.Length;
                var best = 0;
                while (lo <= hi)
                {
                    var m = (lo + hi) / 2;
                    var subText = text.Substring(0, m);
                    var subW = (int)Graphics!.MeasureString(subText, actualFont).Width;
                    if (subW <= avail)
                    {
                        best = m;
                        lo = m + 1;
                    }
                    else
                    {
                        hi = m - 1;
                    }
                }
                actualText = text.Substring(0, best) + ellipsis;
                // The truncated text is treated as filling the whole slot, so Center and End
                // alignment add no shift to it.
                textWidth = allocatedWidth;
            }
            else
            {
                // The slot is too narrow even for the ellipsis. The ellipsis is still drawn at its
                // own width, but the offset advances by the allocated width only.
                actualText = ellipsis;
                textWidth = ellWidth;
            }
        }

        // Without an allocated width, the slot is exactly the drawn text width.
        var allotWidth = allocatedWidth > 0 ? allocatedWidth : (int)textWidth;
        
        var x = _offset;
        // Alignment only applies inside an allocated slot; otherwise drawing always starts at the
        // current offset.
        if (allocatedWidth > 0)
        {
            switch (alignment)
            {
                case UiAlignment.Start:
                    x = _offset;
                    break;
                case UiAlignment.Center:
                    // For example, a slot of 100 with text 60 wide starts drawing 20 pixels in.
                    x = _offset + (allotWidth - (int)textWidth) / 2;
                    break;
                case UiAlignment.End:
                    x = _offset + (allotWidth - (int)textWidth);
                    break;
            }
        }

        // This centers the text vertically in the row. When the text is taller than the row, y
        // moves above Bounds.Y.
        var y = Bounds.Y + (Bounds.Height - h) / 2;

        using (var brush = new SolidBrush(actualColor))
        {
            Graphics!.DrawString(actualText, actualFont, brush, x, y);
        }

        // Each item advances the shared offset, so calls placed one after another lay out left to
        // right in call order.
        _offset += (allotWidth + 2); // Add standard 2px gap after slot
    }

    /// 아이콘을 반복적으로 묘화하고 넓이를 지정하여 블록 객체 정렬 확장을 방지합니다. / Draws icon step-by-step and allocates block space preventing indefinite constraints.
    public void WriteIcon(Drawing.Image? icon,
        int iconWidth = 16,
        int iconHeight = 16,
        string? width = null,
        UiAlignment alignment = UiAlignment.Start)
    {
        // A null icon reserves no slot, just like empty text.
        if (icon == null) return;

        var allocatedWidth = ParseWidth(width, "@", DefaultFont ?? SystemFonts.DefaultFont);

        // Without an allocated width, the slot equals iconWidth.
        var allotWidth = allocatedWidth > 0 ? allocatedWidth : iconWidth;
        
        var x = _offset;
        if (allocatedWidth > 0)
        {
            switch (alignment)
            {
                case UiAlignment.Start:
                    x = _offset;
                    break;
                case UiAlignment.Center:
                    x = _offset + (allotWidth - iconWidth) / 2;
                    break;
                case UiAlignment.End:
                    x = _offset + (allotWidth - iconWidth);
                    break;
            }
        }

        var y = Bounds.Y + (Bounds.Height - iconHeight) / 2;
        Graphics!.DrawImage(icon, x, y, iconWidth, iconHeight);
        
        _offset += (allotWidth + 2); // Move for next item
    }

    /// 다각형 위젯 묘화 시 반복적으로 넓이를 축적하고 강제 축소 시 교차 영역을 해소합니다. / Accumulates width step-by-step drawing polygon widget with forced-shrink intersection guard.
    public void WriteIndicator(Drawing.Color color, int shape = 0, int? size = null)
    {
        // 지정 크기 또는 경계 높이 기준 동적 리사이징 적용 / Dynamic resizing based on given size or bounds height
        var maxSize = size ?? Bounds.Height - 4;
        // The marker is shrunk to 90% and kept at least 4 pixels. For example, a row height of 20
        // gives 16, then 14.
        maxSize = (int)(maxSize * 0.9f);
        if (maxSize < 4) maxSize = 4;

        var s = _offset;
        var y = Bounds.Y + (Bounds.Height - maxSize) / 2;

        // The previous smoothing mode is saved and restored afterwards, so anti-aliasing does not
        // carry over into later drawing on the same Graphics.
        var old = Graphics!.SmoothingMode;
        Graphics.SmoothingMode = Drawing.Drawing2D.SmoothingMode.AntiAlias;

        using (Drawing.Brush brush = new SolidBrush(color))
        {
            // A shape value other than 0, 1 or 2 draws nothing but still advances the offset.
            switch (shape)
            {
                case 0: // circle
                    Graphics.FillEllipse(brush, s, y, maxSize, maxSize);
                    break;
                case 1: // square
                    Graphics.FillRectangle(brush, s, y, maxSize, maxSize);
                    break;
                case 2: // triangle
                    // The triangle points up, with its apex at the top centre of the marker
                    // square.
                    Drawing.Point[] points =
                    [
                        new(s, y + maxSize),
                        new(s + maxSize/2, y),
                        new(s + maxSize, y + maxSize)
                    ];
                    Graphics.FillPolygon(brush, points);
                    break;
            }
        }

        Graphics.SmoothingMode = old;
        // Markers leave a 4-pixel gap, while text and icons leave 2.
        _offset += (maxSize + 4); // Move for next item
    }

    /// 문자열 기반 넓이 할당 식별자를 해석하여 픽셀 너비로 환산합니다. / Parses string-based fill dimension grammar to calculate pixel directives.
    private int ParseWidth(string? width, string text, Drawing.Font font)
    {
        // Returning 0 means no allocated width, and callers then size the slot to their content.
        if (string.IsNullOrEmpty(width)) return 0;
        width = width.Trim();
        // The width string is a one-character prefix followed by a number or a sample. This branch
        // reads an integer pixel count after the prefix. If parsing fails, it falls through to the
        // later branches.
        if (width.StartsWith(a.ak.퉝(), StringComparison.OrdinalIgnoreCase) && int.TryParse(width.Substring(1), out var px)) return px;
        // This branch scales the row height by a multiplier parsed with the invariant culture, so
        // a decimal point parses the same everywhere. For example, 1.5 with Bounds.Height 20 gives
        // 30.
        if (width.StartsWith(a.ak.퉯(), StringComparison.OrdinalIgnoreCase) && float.TryParse(width.Substring(1), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var mult)) return (int)(Bounds.Height * mult);
        // This branch measures the sample text after the prefix in the given font, so the slot
        // matches that sample rather than the drawn text.
        if (width.StartsWith(a.ak.튒(), StringComparison.OrdinalIgnoreCase))
        {
            var sampleText = width.Substring(1);
            return (int)Graphics!.MeasureString(sampleText, font).Width;
        }
        
        // Any other string, including one whose number failed to parse, is measured itself as
        // sample text.
        return (int)Graphics!.MeasureString(width, font).Width;
    }
}

/// <summary>
///     [해키 객체] 텍스트 노드 콜백에 전달되는 노드 클릭 이벤트 매개변수.
///     [HACKY PATTERN] Node click event arguments passed to text-node callbacks.
/// </summary>
public class NodeClickEventArgs : EventArgs
{
    /// <summary>클릭된 텍스트 노드입니다.</summary>
    public UiTreeNode Node { get; internal set; }
    /// <summary>누른 마우스 버튼입니다.</summary>
    public Windows.Forms.MouseButtons Button { get; internal set; }
    /// <summary>클라이언트 좌표의 마우스 포인터 위치입니다.</summary>
    public Drawing.Point Location { get; internal set; }
}

/// <summary>
///     [해키 객체] 텍스트 노드를 나타내는 UI 모델.
///     [HACKY PATTERN] UI model representing a text node.
/// </summary>
public class UiTreeNode
{
    /// <summary>텍스트 노드 식별자입니다.</summary>
    public string Identity { get; internal set; }
    /// <summary>텍스트 노드 캡션입니다.</summary>
    public string Caption { get; set; }
    /// <summary>백업 데이터 모델 참조입니다.</summary>
    public object? Data { get; set; }
    /// <summary>텍스트 노드의 확장 여부입니다.</summary>
    public bool IsExpanded { get; set; }
    /// <summary>자식 텍스트 노드 목록입니다.</summary>
    public List<UiTreeNode> Children { get; }
    /// <summary>부모 텍스트 노드 참조입니다.</summary>
    public UiTreeNode? Parent { get; internal set; }
    /// <summary>텍스트 노드 계층 수준입니다.</summary>
    public int Level { get; internal set; }

    /// <summary>
    /// Nodes are built through AddNode, which links the parent and sets the level to one more than
    /// the parent's level.
    /// </summary>
    internal UiTreeNode(string identity, string caption, object? data, UiTreeNode? parent, int level)
    {
        Identity = identity;
        Caption = caption;
        Data = data;
        Parent = parent;
        Level = level;
        Children = [];
        IsExpanded = false;
    }

    /// <summary>확장형 자식 텍스트 노드를 추가합니다.</summary>
    public UiTreeNode AddNode(string identity, string caption, object? data = null)
    {
        var node = new UiTreeNode(identity, caption, data, parent: this, level: Level + 1);
        Children.Add(node);
        return node;
    }
    /// <summary>모든 자식 텍스트 노드를 제거합니다.</summary>
    public void Clear()
    {
        Children.Clear();
    }
    /// <summary>텍스트 노드가 자식을 가지면 true입니다.</summary>
    public bool HasChildren => Children.Count > 0;
}
