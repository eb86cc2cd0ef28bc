//------------------------------------------------------------------------------
using System;

//------------------------------------------------------------------------------
namespace lornerex.Calc
{
  //-------------------------------------------------------------------
  public struct bbPointVect2D
  {
    /// <summary>
    /// Components are stored as float, and the methods below change them in place, so a copy of the
    /// struct changes independently of the original.
    /// </summary>
    float x_, y_;
    //------------------------------------------------------------------
    public bool MoveObject(ref bbPointVect2D position, bbPointVect2D target, float speedms, float secDelta)
    {
      // z, kde jsme
      // do, kam se chceme dostat
      // rychlost (m/sec)
      // sekunda
      bbPointVect2D vectorPath = new bbPointVect2D(position.X, position.Y, target.X, target.Y);    // vektor tam..

      // MoveObject steps position toward target by at most speedms * secDelta and returns true
      // once it has reached target; the instance itself is not read. vectorPath is target minus
      // position.
      float distPath = vectorPath.Length;
      // A gap of 0.01 or less counts as arrival. This also keeps Normalize below from dividing by
      // a zero length.
      if (distPath <= 0.01)                                                                       // uz jsme tam, neexistuje vtor mezi position-target
      {
        position = target;                                                                        // posledni pohyb, chytiznacky
        return true;
      }
      // normalizovat ...
      vectorPath.Normalize();
      // After normalizing, the direction is scaled to the distance covered this call; for example,
      // speedms 2 and secDelta 0.5 give a step of length 1.
      vectorPath *= speedms * secDelta;
      // je na cilove destinaci ?
      if (vectorPath.Length >= distPath)                                                          // nemuzeme se vic poblizit..
      {
        // Snapping to target when the step would reach or pass it prevents overshoot and
        // back-and-forth around the goal; with 5 left and a step of 6, position becomes target and
        // true is returned.
        position = target;
        return true;
      }

      // Otherwise only part of the way is covered: with 5 left and a step of 2, position moves 2
      // along the line, and false tells the caller to call again on a later frame.
      position.X += vectorPath.X;
      position.Y += vectorPath.Y;
      return false;
    }
    //------------------------------------------------------------------
    public void Rotate(System.Double degrees)
    {
      // Degrees are converted and passed on, so the direction of turn is the one RotateRadians
      // uses.
      this.RotateRadians(bbMath.degrees_TO_radians(degrees));
    }
    //------------------------------------------------------------------
    public System.Double AngleRadians()
    {
      // Math.Atan2 takes y first and gives an angle in (-π, π]; that result is then passed through
      // bbMath.AlignRadians.
      return bbMath.AlignRadians(System.Math.Atan2(y_, x_));
    }
    //------------------------------------------------------------------
    public System.Double AngleDegrees()
    {
      return bbMath.radians_TO_degrees(this.AngleRadians());
    }
    //------------------------------------------------------------------
    public void RotateRadians(System.Double radians)
    {
      // This is the standard 2D rotation matrix, counter-clockwise when Y points up; for example,
      // (1, 0) turned by π/2 gives about (0, 1), since cos leaves a residue near 6e-17.
      System.Double cosa = System.Math.Cos(radians);
      System.Double sina = System.Math.Sin(radians);
      // nx and ny are both computed from the old x_ and y_ before either is stored; writing x_
      // first would corrupt the ny result.
      System.Double nx = cosa * x_ - sina * y_;
      System.Double ny = sina * x_ + cosa * y_;
      // The math is done in double and narrowed to float when stored, so rounding error can build
      // up over repeated rotations.
      x_ = (float)nx;
      y_ = (float)ny;
    }
    //------------------------------------------------------------------
    public float X
    {
      get { return x_; }
      set { x_ = value; }
    }
    //------------------------------------------------------------------
    public float Y
    {
      get { return y_; }
      set { y_ = value; }
    }
    //------------------------------------------------------------------
    public float Length
    {
      // Length is recomputed on every read and nothing is cached, so changes made through X or Y
      // show up at once.
      get { return bbMath.VectSize(X, Y); }
    }
    //------------------------------------------------------------------
    public static float GetLength(float x, float y, float xx, float yy)
    {
      return bbMath.VectSize(x, y, xx, yy);
    }
    //------------------------------------------------------------------
    public void Normalize()
    {
      // A zero-length vector gives 0/0, so both components become NaN; MoveObject checks the
      // length before calling this.
      float l = this.Length;
      x_ /= l;
      y_ /= l;
    }
    //------------------------------------------------------------------
    public bbPointVect2D Normalized()
    {
      // Assigning this copies the struct, so Normalized leaves the original unchanged and returns
      // the normalized copy.
      bbPointVect2D ret = this;
      ret.Normalize();
      return ret;
    }
    //------------------------------------------------------------------
    public bbPointVect2D(float x, float y)
    {
      x_ = x;
      y_ = y;
    }
    //------------------------------------------------------------------
    public bbPointVect2D(float x1, float y1, float x2, float y2) : this(x2 - x1, y2 - y1) { }
    //------------------------------------------------------------------
    public static bbPointVect2D operator +(bbPointVect2D p1, bbPointVect2D p2)
    {
      return new bbPointVect2D(p1.x_ + p2.x_, p1.y_ + p2.y_);
    }
    //------------------------------------------------------------------
    public static bbPointVect2D operator -(bbPointVect2D p1, bbPointVect2D p2)
    {
      return new bbPointVect2D(p1.x_ - p2.x_, p1.y_ - p2.y_);
    }
    //------------------------------------------------------------------
    public static bbPointVect2D operator *(bbPointVect2D p1, float konst)
    {
      return new bbPointVect2D(p1.x_ * konst, p1.y_ * konst);
    }
    //------------------------------------------------------------------
    public static bbPointVect2D operator /(bbPointVect2D p1, float konst)
    {
      // The scalar operators work component by component; dividing by 0 follows float rules and
      // gives infinity or NaN rather than throwing.
      return new bbPointVect2D(p1.x_ / konst, p1.y_ / konst);
    }
    //------------------------------------------------------------------
    public override string ToString()
    {
      // Each number uses three decimals and the current culture's decimal separator; L is the
      // Length computed at the time of the call.
      string ret =
           "X: " + X.ToString("0.000")
         + ", Y: " + Y.ToString("0.000")
         + ", L: " + Length.ToString("0.000");

      return ret;
    }
  }
  //------------------------------------------------------------------------------
}
