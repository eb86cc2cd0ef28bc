//------------------------------------------------------------------------------
using System;

//------------------------------------------------------------------------------
namespace lornerex.Calc
{
  //------------------------------------------------------------------------------
  public class bbSampler<T>
  {
    //-------------------------------------------------------------------
    public struct Sample
    {
      /// <summary>
      /// tickTime is -1 for a slot reset by Clear and 0 for a slot never written; GetHistorySample
      /// skips both.
      /// </summary>
      public Int64 tickTime;
      public T value;
      //-------------------------------------------------------------------
      public override string ToString()
      {
        return
            dd.de.cw
            + tickTime
            + dd.de.db
            + value;
      }
      //-------------------------------------------------------------------
    }
    //-------------------------------------------------------------------
    Sample[] samples;
    //-------------------------------------------------------------------
    public void Clear()
    {
      // Marks every slot as unused and resets the cursor, so the next Add starts over at slot 0.
      for (int i = 0; i < history; i++)
      {
        samples[i].tickTime = -1;
      }

      nextTick = -1;
      position = 0;
    }
    //-------------------------------------------------------------------
    int history;
    /// <summary>
    /// tickDelta is the spacing samples must exceed to be stored, history is the ring buffer
    /// length, and nextTick of -1 means nothing is stored yet.
    /// </summary>
    int tickDelta;
    Int64 nextTick;
    int position;
    public bbSampler(int tickDelta, int history)
    {
      nextTick = -1;
      this.tickDelta = tickDelta;
      this.history = history;
      samples = new Sample[history];
    }
    //-------------------------------------------------------------------
    public void Add(long tickTime, T value)
    {
      // The first sample is always stored in slot 0 and sets the next threshold.
      if (nextTick == -1)
      {
        position = 0;
        samples[position].tickTime = tickTime;
        samples[position].value = value;
        nextTick = tickTime + tickDelta;
        return;
      }

      // samples
      if (tickTime > nextTick)
      {
        // Later samples are kept only when tickTime is strictly above nextTick; the rest are
        // dropped. With tickDelta 10 after a sample at 100, samples at 105 and 110 are dropped and
        // 111 goes into the next slot, overwriting the oldest once the ring has wrapped.
        position++;
        position %= history;
        samples[position].tickTime = tickTime;
        samples[position].value = value;
        nextTick = tickTime + tickDelta;
      }
    }

    //-------------------------------------------------------------------
    public Sample GetHistorySample(Int64 tickTime)
    {
      // Returns the stored sample nearest to tickTime by absolute difference. On a tie the lowest
      // slot index wins, and if no slot is usable the result has tickTime -1.
      Sample x = new Sample();
      x.tickTime = -1;

      Int64 delta = Int64.MaxValue;     // tick diff
      for (int i = 0; i < samples.Length; i++)
      {
        Sample p = samples[i];
        // Only a positive tickTime counts, so a sample stored at tick 0 is never returned.
        if (p.tickTime > 0)
        {
          Int64 d = Math.Abs(tickTime - p.tickTime);
          if (d < delta)
          {
            x = p;
            delta = d;
          }
        }
      }

      return x;
    }
    //-------------------------------------------------------------------
  }
}
