using System;

namespace lornerex.Calc;

/// <summary>
/// Класс для рассчета границ min-max для одномерных координат.
/// </summary>
public class bbDBounds1D
{
   /// <summary>
   /// Минимальное значение по оси, если оно задано.
   /// </summary>
   public double MinValue => _minValue;

   /// <summary>
   /// Максимальное значение по оси, если оно задано.
   /// </summary>
   public double MaxValue => _maxValue;

   /// <summary>
   /// Средее значение для значения по оси, если оно задано.
   /// </summary>
   public double MidValue
   {
      get
      {
         if (IsEmpty)
            return double.NaN;
         return _minValue + (_maxValue - _minValue) / 2.0;
      }
   }

   /// <summary>
   /// Признак, что bounds пустой
   /// </summary>
   public bool IsEmpty => double.IsNaN(_minValue) || double.IsNaN(_maxValue);


   /// <summary>
   /// Длина, в пределах которой расположено значение по оси, если оно задано.
   /// </summary>
   public double Length
   {
      get
      {
         if (IsEmpty)
            return double.NaN;
         return Math.Abs(_maxValue - _minValue);
      }
   }

   /// <summary>
   /// Добавляет значение к bounds
   /// </summary>
   public void AddValue(double value)
   {
      // Обработка случая, когда bounds пустые
      if (IsEmpty)
      {
         _minValue = value;
         _maxValue = value;
         return;
      }
      if (value < _minValue)
         _minValue = value;
      if (value > _maxValue)
         _maxValue = value;
   }
   /// <summary>
   /// Добавление границы к имеющимся значениям
   /// </summary>
   public void AddBorder(double size)
   {
      if (IsEmpty)
         return;

      _minValue -= size;
      _maxValue += size;
   }

   /// <summary>
   /// Минимальное значение по данной оси.
   /// </summary>
   private double _minValue = double.NaN;
   /// <summary>
   /// Максимальное зачение по данной оси.
   /// </summary>
   private double _maxValue = double.NaN;
}
