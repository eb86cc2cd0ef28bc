/*
 * Reads specific-condition records, each a 4-byte entry time followed by one type byte, and
 * collects them in three container layouts. ValbevoSpecificConditions_G2 reads a 16-bit pointer
 * and then a caller-given count of records. ValbevoVuSpecificConditionData reads its own two-byte
 * count, and ValbevoCardSpecificConditionData reads 56 records on every call. Records render as
 * one of four shared localized labels and sort by entry time.
 */
using System.Collections.Generic;
using System.IO;

using lornerex.App;
using lornerex.UI;
namespace lornerex.Welmerio.Digitach
{
  public class ValbevoSpecificConditionRecord : ValbevoRecordArrayItem, System.IComparable
  {
    [bbTreezProperty()]    public ValbevoSpecificConditionType SpecificConditionType;
    public override string ToString()
    {
      string result = _.Empty;
      // Type values other than the four listed leave the result empty.
      switch (SpecificConditionType)
      {
        case ValbevoSpecificConditionType.dtstNevyzadujeSeBegin:
          result = dtstNevyzadujeSeBegin;
          break;
        case ValbevoSpecificConditionType.dtstNevyzadujeSeEnd:
          result = dtstNevyzadujeSeEnd;
          break;
        case ValbevoSpecificConditionType.dtstLodVlak:
          result = dtstLodVlak;
          break;
        case ValbevoSpecificConditionType.dtstLodVlakEnd:
          result = dtstLodVlakEnd;
          break;
      }
      return result;
    }

    public override void LoadFromStream(Stream stream, int size = 0)
    {
      EntryTime.LoadFromStream(stream, 4);
      byte b;
      dtDigitachUtils.dtReadByte(stream, out b);
      // The byte is cast without a check, so unnamed values are kept as they are and print as
      // empty text.
      SpecificConditionType = (ValbevoSpecificConditionType)b;
    }
    /// <summary>
    /// Sorts by entry time only, so records with equal times compare equal. obj must be a
    /// ValbevoSpecificConditionRecord, or the access throws.
    /// </summary>
    public int CompareTo(object obj)
    {
      return EntryTime.Value.CompareTo((obj as ValbevoSpecificConditionRecord).EntryTime.Value);
    }


    [bbTreezProperty()]public ValbevoTimeReal EntryTime = new ValbevoTimeReal();

    /// <summary>
    /// These labels are static, so every record shares them; ToString assigns them to a string,
    /// relying on bbL converting to string.
    /// </summary>
    public static bbL dtstNevyzadujeSeBegin = new bbL(_.dtstNevyzadujeSeBegin, _.Empty);
    public static bbL dtstNevyzadujeSeEnd = new bbL(_.dtstNevyzadujeSeEnd, _.Empty);
    public static bbL dtstLodVlak = new bbL(_.dtstLodVlak, _.Empty);
    public static bbL dtstLodVlakEnd = new bbL(_.dtstLodVlakEnd, _.Empty);
  }
  
  public class ValbevoSpecificConditions_G2
  {
    [bbTreezProperty()]public ushort ConditionPointerNewestRecord;
    public void LoadFromStream(Stream stream, int NoOfSpecificConditionRecords)
    {
      // The pointer is only stored; records are kept in stream order.
      dtDigitachUtils.dtReadWord(stream, out ConditionPointerNewestRecord);
      for (int i = 1; i <= NoOfSpecificConditionRecords; i++)
      {
        ValbevoSpecificConditionRecord specificConditionRecord = new ValbevoSpecificConditionRecord();
        specificConditionRecord.LoadFromStream(stream, 0);
        SpecificConditionRecords.Add(specificConditionRecord);
      }
    }
    [bbTreezMember()]public List<ValbevoSpecificConditionRecord> SpecificConditionRecords = new List<ValbevoSpecificConditionRecord>();
  }
  
  public class ValbevoVuSpecificConditionData
  {
    public ushort NoOfSpecificConditionRecords;

    public void LoadFromStream(Stream stream)
    {
      byte b1;
      dtDigitachUtils.dtReadByte(stream, out b1);
      byte b2;
      dtDigitachUtils.dtReadByte(stream, out b2);
      // The count is big-endian, so bytes 0x01 0x02 give 258 records; a count of zero reads
      // nothing more.
      NoOfSpecificConditionRecords = (ushort)(b1 * 256 + b2);
      for (int i = 1; i <= NoOfSpecificConditionRecords; i++)
      {
        ValbevoSpecificConditionRecord specificConditionRecord = new ValbevoSpecificConditionRecord();
        specificConditionRecord.LoadFromStream(stream, 0);
        SpecificConditionRecords.Add(specificConditionRecord);
      }
    }

    [bbTreezMember()]public List<ValbevoSpecificConditionRecord> SpecificConditionRecords = new List<ValbevoSpecificConditionRecord>();
  }

  public class ValbevoCardSpecificConditionData
  {

    public void LoadFromStream(Stream stream)
    {
      // Reads a fixed 56 records whatever they contain; each record is added before it is loaded,
      // so one whose read throws is already in the list.
      for (int i = 1; i <= 56; i++)
      {
        ValbevoSpecificConditionRecord specificConditionRecord = new ValbevoSpecificConditionRecord();
        SpecificConditionRecords.Add(specificConditionRecord);
        specificConditionRecord.LoadFromStream(stream, 0);
      }
    }
    [bbTreezMember()] public List<ValbevoSpecificConditionRecord> SpecificConditionRecords = new List<ValbevoSpecificConditionRecord>();
  }
}
