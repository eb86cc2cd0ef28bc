using System.Collections.Generic;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.Reports
{
    // Message steps rXXX.PrepareMessages and rXXX.GetErrParam (rXXX.PrepareMessages.cs) name that stand nowhere.
    public partial class rXXX
    {
        /// <summary>
        /// Adds one list of a result's printable messages ending within (casod, casdo]: errors
        /// always, warnings with wrn. An empty list is not added.
        /// </summary>
        static void AddMessages(List<AetrMessages> list, AetrMessages mess, DateTime casod, DateTime casdo, bool wrn)
        {
            AetrMessages found = new AetrMessages();
            foreach (AetrMessage m in mess)
                if (m.Printable && m.CAS_DO > casod && m.CAS_DO <= casdo
                    && (m.Type == AetrMessage.AetrMessageType.Error || wrn && m.Type == AetrMessage.AetrMessageType.Warning))
                    found.Add(m);
            if (found.Count > 0)
                list.Add(found);
        }

        /// <summary>
        /// As AddUserMess, with the user messages added to the list as one more list (none when
        /// empty).
        /// </summary>
        public static void AddUserMess(List<AetrMessages> list, AetrMessages mess, DateTime casod, DateTime casdo, bool usererr, bool userinfo)
        {
            AetrMessages found = new AetrMessages();
            AddUserMess(found, mess, casod, casdo, usererr, userinfo);
            if (found.Count > 0)
                list.Add(found);
        }

        /// <summary>
        /// The message classes a check-list item stands for: the item's own name when it names an
        /// AetrMessage class (GetErrorClass gives the classes as these names).
        /// </summary>
        static IEnumerable<string> GetErrorClassName(string item)
        {
            foreach (string name in Enum.GetNames(typeof(AetrMessage.AetrMessageClass)))
                if (name == item)
                    yield return name;
        }
    }
}
