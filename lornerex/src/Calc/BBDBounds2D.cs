namespace lornerex.Calc;

/// <summary>
/// Класс, расчитывает None-Rotated (ортогональеые)  bounding box для точек в пространстве XY
/// </summary>
public class bbDBounds2D
{
   readonly bbDBounds1D _xBounds = new();
   readonly bbDBounds1D _yBounds = new();

   /// <summary>
   /// Bounds по оси X
   /// </summary>
   public bbDBounds1D XBounds => _xBounds;

   /// <summary>
   /// Bounds по оси Y
   /// </summary>
   public bbDBounds1D YBounds => _yBounds;

   /// <summary>
   /// Признак пустой границы
   /// </summary>
   public bool IsEmpty => XBounds.IsEmpty || YBounds.IsEmpty;


   /// <summary>
   /// Добавляет точку в описанный по точкам прямоугольник.
   /// Если расчетов еще не проводилось - создаются новые значения прямоугольника.
   /// </summary>
   public void AddPoint(double x, double y)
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
   public void AddCircle(double x, double y, double radius)
   {
      XBounds.AddValue(x - radius);
      XBounds.AddValue(x + radius);
      YBounds.AddValue(y - radius);
      YBounds.AddValue(y + radius);
   }

   /// <summary>
   /// Добавление границы к имеющимся значениям
   /// </summary>
   public void AddBorder(double size)
   {
      XBounds.AddBorder(size);
      YBounds.AddBorder(size);
   }
}
