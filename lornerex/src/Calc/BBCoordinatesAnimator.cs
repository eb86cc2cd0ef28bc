/*
 * Moves a stored geographic position toward a target on each call by a share of the remaining
 * planar distance, and snaps straight to the target when either position is invalid, the gap is
 * under minDistance, or the step would reach or pass it.
 */
using lornerex.Location;

namespace lornerex.Calc;

/// <summary>
/// Выполняет плавную анимацию координат к целевому значению.
/// </summary>
public class bbCoordinatesAnimator
{
   public bbCoordinates Value = bbCoordinates.INVALID;
   public bbCoordinates Animate(bbCoordinates currentValue, float secDelta, float speedKoef = 1,
      float minDistance = 0.001f)
   {
      if (Value.IsValid == false)
      {
         Value = currentValue;
         return Value;
      }
      if (currentValue.IsValid == false)
      {
         Value = currentValue;
         return Value;
      }

      // Получаем в метрах расстояние planar
      bbPointVect2D vector2d = bbCoordinates.ToLocalPlane(Value, currentValue.Longitude, currentValue.Latitude);
      if (vector2d.Length < minDistance)
      {
         Value = currentValue;
         return Value;
      }

      // Speed scales with the remaining gap, so motion slows as it closes in. For example, 10 m
      // left, speedKoef 2 and secDelta 0.1 give a 2 m step. Once speedKoef times secDelta reaches
      // 1 the step covers the whole gap and the position snaps.
      float animVelocity = vector2d.Length * speedKoef;
      var directionVector = vector2d.Normalized();
      float fulllength = vector2d.Length;
      var animDeltaVector = directionVector * animVelocity * secDelta;
      if (animDeltaVector.Length >= fulllength)
      {
         Value = currentValue;
         return Value;
      }

      Value = bbCoordinates.FromLocalPlane(Value, animDeltaVector.X, animDeltaVector.Y);
      Value.Accuracy = currentValue.Accuracy;
      return Value;
   }
}
