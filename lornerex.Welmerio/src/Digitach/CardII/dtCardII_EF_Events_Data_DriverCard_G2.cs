/*
 * Reads the event data through the G2-specific loader, passing the events-per-type count.
 */
using lornerex.UI;

namespace lornerex.Welmerio.Digitach.CardII;

public class dtCardII_EF_Events_Data_DriverCard_G2:dtCardIIFileObject
{
   #region .public fields

   [bbTreezMember]
   public ValbevoCardEventData CardEventData=new();

   #endregion .public fields

   #region .public methods
   public override void LoadFromStream(Stream stream, int NoOfEventsPerType)
   {
      CardEventData.LoadFromStream_G2(stream, NoOfEventsPerType);
   }
   #endregion .public methods
}
