/*
 * Reads the specific condition records, with the record count taken from the application
 * identification.
 */
using lornerex.UI;

namespace lornerex.Welmerio.Digitach.CardII;

public class dtCardII_EF_Specific_Conditions_DriverCard_G2:dtCardIIFileObject
{
   #region .public fields

   [bbTreezMember]
   public ValbevoSpecificConditions_G2 SpecificConditions=new();

   #endregion .public fields

   #region .public methods
   public override void LoadFromStream(Stream stream, int NoOfSpecificConditionRecords)
   {
      SpecificConditions.LoadFromStream(stream, NoOfSpecificConditionRecords);
   }
   #endregion .public methods
}
