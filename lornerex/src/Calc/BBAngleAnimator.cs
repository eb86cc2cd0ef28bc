namespace lornerex.Calc;


/// <summary>
/// Выполняет плавную анимацию к значению даже если оно резко изменилось. 
/// Анимация автоматически выбирает наиболее быстрое движение к цели - по часой, или против часовой. при этом может воспринимать значения свыше 360 градусов и ниже нуля.
/// Для инициализации используйте начальное значение.
/// </summary>
public class bbAngleAnimator
{
   /// <summary>
   /// Текущее анимируемое значение - сохраняет свое состояние.
   /// </summary>
   public float Value;

   /// <summary>
   /// Функция возвращает анимированный угол для точки.
   /// </summary>
   public float Animate(float currentValue, float secDelta, float speedKoef = 1.0f)
   {
      // Вычисляем минимальный угол на который нужно повернуть для плавной анимации.
      float toDelta = (float)bbMath.AlignDegrees(currentValue - Value);

      // Инвертируем угол если он больше 180 градусов
      float animDelta = 0;
      if (toDelta < 180)
         animDelta = toDelta;

      if (toDelta > 180)
         animDelta = -(360 - toDelta);

      Value = (float)bbMath.AlignDegrees(Value + animDelta * speedKoef * secDelta);
      return Value;
   }
}
