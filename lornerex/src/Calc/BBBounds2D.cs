using System.Runtime.CompilerServices;

namespace lornerex.Calc;

/// <summary>
/// Класс, расчитывает None-Rotated (ортогональеые)  bounding box для точек в пространстве XY
/// </summary>
public class bbBounds2D
{
    readonly bbBounds1D _xBounds = new();
    readonly bbBounds1D _yBounds = new();

    /// <summary>
    /// Bounds по оси X
    /// </summary>
    public bbBounds1D XBounds => _xBounds;

    /// <summary>
    /// Bounds по оси Y
    /// </summary>
    public bbBounds1D YBounds => _yBounds;

    /// <summary>
    /// Признак пустой границы
    /// </summary>
    public bool IsEmpty => XBounds.IsEmpty || YBounds.IsEmpty;


    /// <summary>
    /// Добавляет точку в описанный по точкам прямоугольник.
    /// Если расчетов еще не проводилось - создаются новые значения прямоугольника.
    /// </summary>
    public void AddPoint(float x, float y)
    {
        XBounds.AddValue(x);
        YBounds.AddValue(y);
    }

    /// <summary>
    /// Добавляет к рассчитывамой границе круг.
    /// Поскольку мы имеем дело с эллипсов - удобнее думать, что круг это квадрат,
    /// который, просто, перпендикулярн оболочке bounds - так мы перестаем учитывать поворот,
    /// и у нас остается только выравнявать границы круга по вертикали и горизонтали.
    /// </summary>
    public void AddCircle(float x, float y, float radius)
    {
        XBounds.AddValue(x - radius);
        XBounds.AddValue(x + radius);
        YBounds.AddValue(y - radius);
        YBounds.AddValue(y + radius);
    }

    /// <summary>
    /// Добавление границы к имеющимся значениям
    /// </summary>
    public void AddBorder(float size)
    {
        XBounds.AddBorder(size);
        YBounds.AddBorder(size);
    }

    /// <summary>
    /// Проверяет, что все значения box заполнены и лежат в пределах регионов XBounds и YBOunds
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Contains(float x, float y)
    {
        if (XBounds.Contains(x) == false)
            return false;
        if (YBounds.Contains(y) == false)
            return false;
        return true;
    }
}
