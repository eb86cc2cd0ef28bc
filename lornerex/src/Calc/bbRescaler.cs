//------------------------------------------------------------------------------
using System;

//------------------------------------------------------------------------------
namespace lornerex.Calc
{
  //-------------------------------------------------------------------
  public class bbRescaler
  {
    //-------------------------------------------------------------------
    double inputStart_ = 0.0, inputEnd_ = 100.0;      // in vstup
    /// <summary>
    /// The defaults map 0..100 onto 0..100 one to one, matching what BashItOut restores.
    /// </summary>
    double outputStart_ = 0.0, outputEnd_ = 100.0;    // out vystup
    /// <summary>
    /// scale_ is the output span divided by the input span, used by both Transform and Reverse.
    /// </summary>
    double scale_ = 1.0;
    //-------------------------------------------------------------------
    private void BashItOut()
    {
      inputStart_ = 0.0;
      inputEnd_ = 100.0;
      outputStart_ = 0.0;
      outputEnd_ = 100.0;
      scale_ = 1.0;
    }

    public double InputStart { get { return inputStart_; } }
    /// <summary>
    /// Ticks are held as double, so converting back rounds to whole ticks; DateTime throws
    /// ArgumentOutOfRangeException if the value lies outside its tick range.
    /// </summary>
    public DateTime InputStartTime { get { return new DateTime(Convert.ToInt64(inputStart_)); } }

    public double InputEnd { get { return inputEnd_; } }
    public DateTime InputEndTime { get { return new DateTime(Convert.ToInt64(inputEnd_)); } }

    public double OutputStart { get { return outputStart_; } }

    public double OutputEnd { get { return outputEnd_; } }

    //-------------------------------------------------------------------
    public void Calibrate(double inputStart, double inputEnd, double outStart, double outEnd)
    {
      inputStart_ = inputStart;
      inputEnd_ = inputEnd;
      outputStart_ = outStart;
      outputEnd_ = outEnd;

      double dvstup = inputEnd_ - inputStart_;
      double dvyst = outputEnd_ - outputStart_;
      // A zero input span would make this division by zero, and a zero output span would make
      // Reverse divide by zero, so either case resets to the defaults instead.
      if (dvstup == 0.0 || dvyst == 0.0)
      {
        BashItOut();
        return;
      }

      // Mapping input 0..10 onto 100..200 gives a scale of 10; a reversed output such as 200..100
      // gives a negative scale and flips the mapping.
      scale_ = dvyst / dvstup;
    }

    public void Calibrate(DateTime inputStart, DateTime inputEnd, double outStart, double outEnd)
    {
      // DateTimes are mapped through their Ticks, so time ranges use the same linear formula.
      Calibrate(
          Convert.ToDouble(inputStart.Ticks),
          Convert.ToDouble(inputEnd.Ticks),
          outStart,
          outEnd);
    }

    //-------------------------------------------------------------------
    public Double Transform(Double i)
    {
      // This is a linear map with no clamping, so values outside the input range extrapolate: with
      // the example above, 3 gives 130 and 12 gives 220.
      return ((i - inputStart_) * scale_) + outputStart_;
    }
    //-------------------------------------------------------------------
    public Double TransformTime(DateTime i)
    {
      return Transform(Convert.ToDouble(i.Ticks));
    }
    //-------------------------------------------------------------------
    public Double Reverse(Double o)
    {

      // Inverts Transform, so 130 maps back to 3.
      return ((o - outputStart_) / scale_) + inputStart_;
    }
    //-------------------------------------------------------------------
    public DateTime ReverseToTime(Double o)
    {
      // The result is rounded back to whole ticks by Convert.ToInt64 before the DateTime is built.
      return new DateTime(Convert.ToInt64(Reverse(o)));
    }
    //-------------------------------------------------------------------
  }
}
