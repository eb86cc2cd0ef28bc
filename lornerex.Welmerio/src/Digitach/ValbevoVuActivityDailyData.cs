/*
 * Reads a big-endian count and then that many two-byte activity changes, each anchored to the
 * parent date and marked as not from a driver card. They are added through
 * ValbevoActivityChangeInfos.Add so that out-of-order times get flagged.
 */
using System.IO;

using lornerex.UI;
namespace lornerex.Welmerio.Digitach
{
  public class ValbevoVuActivityDailyData
  {
    public ushort NoOfActivityChanges;

    public void LoadFromStream(Stream stream)
    {
      byte b1;
      dtDigitachUtils.dtReadByte(stream, out b1);
      byte b2;
      dtDigitachUtils.dtReadByte(stream, out b2);
      NoOfActivityChanges = (ushort)(b1 * 256 + b2);
      for (int i = 1; i <= NoOfActivityChanges; i++)
      {
        ValbevoActivityChangeInfo activityChangeInfo = new ValbevoActivityChangeInfo(_parentdate.Value, false);
        activityChangeInfo.LoadFromStream(stream, 0);
        ActivityChangeInfos.Add(activityChangeInfo);
      }
    }

    [bbTreezMember()]  public ValbevoActivityChangeInfos ActivityChangeInfos = new ValbevoActivityChangeInfos();

    public ValbevoVuActivityDailyData(ValbevoTimeReal parentdate)
    {
      _parentdate = parentdate;
    }
    ValbevoTimeReal _parentdate = null;
  }
}
