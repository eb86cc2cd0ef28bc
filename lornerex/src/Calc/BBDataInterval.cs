/*
 * Holds a span between two comparable axis values together with a brush value. Intervals order by
 * Begin alone.
 */
using System;
using System.Diagnostics;

namespace lornerex.Calc;

[DebuggerDisplay("Begin = {Begin}, End = {End}")]
public class bbDataInterval<AXISUNIT, BRUSH> : IComparable<bbDataInterval<AXISUNIT, BRUSH>>
   where AXISUNIT : IComparable
   where BRUSH : IEquatable<BRUSH>
{
   AXISUNIT _begin;
   private AXISUNIT _end;
   private BRUSH _brush;
   public AXISUNIT Begin
   {
      get { return _begin; }
      set { _begin = value; }
   }
   public AXISUNIT End
   {
      get { return _end; }
      set { _end = value; }
   }
   public BRUSH Brush
   {
      get { return _brush; }
      set { _brush = value; }
   }
   private static bool IsLess(AXISUNIT s1, AXISUNIT s2)
   {
      return s1.CompareTo(s2) < 0;
   }
   /// <summary>
   /// Begin must be strictly less than End. For example, 5..5 and 7..3 both give false.
   /// </summary>
   public bool IsValid
   {
      get => IsLess(Begin, End);
   }
   /// <summary>
   /// End and Brush are ignored, so intervals sharing a Begin compare as 0. A null other throws.
   /// </summary>
   public int CompareTo(bbDataInterval<AXISUNIT, BRUSH> other)
   {
      return Begin.CompareTo(other.Begin);
   }
   public bbDataInterval(AXISUNIT begin, AXISUNIT end, BRUSH brush)
   {
      Begin = begin;
      End = end;
      Brush = brush;
   }
}
