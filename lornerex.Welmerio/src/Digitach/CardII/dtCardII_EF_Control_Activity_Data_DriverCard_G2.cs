/*
 * Reads the control activity data record from the stream; the size argument is not passed on.
 */
using lornerex.UI;

namespace lornerex.Welmerio.Digitach.CardII;

public class dtCardII_EF_Control_Activity_Data_DriverCard_G2:dtCardIIFileObject
{
   #region .public fields

   [bbTreezMember]
   public ValbevoCardControlActivityDataRecord CardControlActivityDataRecord=new();

   #endregion .public fields

   #region .public methods
   public override void LoadFromStream(Stream stream, int size)
   {
      CardControlActivityDataRecord.LoadFromStream(stream);
   }
   #endregion .public methods
}
