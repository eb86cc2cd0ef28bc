/*
 * Holds a list of AetrMessage and answers queries over it. Most time filters test only a message's
 * end time and accept CAS_DO in the window (CAS_OD, CAS_DO]. Other filters select by kind, runtime
 * type, error flag or ID. The two plan methods act only on the run of PlanMode messages at the end
 * of the list: rollback removes that run and commit clears its flag. MakeTree builds a display
 * list in which grouped messages are gathered under one copy of their group.
 */
using lornerex.Welmerio.AetrIII.Libs;
using System;
using System.Collections.Generic;

namespace lornerex.Welmerio.AetrIII.Core
{
    public class AetrMessages : List<AetrMessage>
    {
        public Int32 PrintableCount
        {
            get
            {
                Int32 result = 0;
                foreach (AetrMessage msg in this)
                {
                    if (msg.Printable)
                        result++;
                }
                return result;
            }
        }

        /// <summary>
        /// Only the end time is tested, whatever the start. With a window 8:00..10:00, a message
        /// ending at 8:00 is left out and one ending at 10:00 is taken.
        /// </summary>
        public AetrMessages GetMessages(DateTime CAS_OD, DateTime CAS_DO)
        {
            AetrMessages result = new AetrMessages();
            foreach (AetrMessage m in this)
            {
                if (m.CAS_DO > CAS_OD && m.CAS_DO <= CAS_DO)
                {
                    result.Add(m);
                }
            }
            return result;
        }

        /// <summary>
        /// Uses the same window, limited further to one AetrMessageType and, when printableOnly is
        /// set, to printable messages.
        /// </summary>
        public AetrMessages GetMessages(DateTime CAS_OD, DateTime CAS_DO, AetrMessage.AetrMessageType msgType, Boolean printableOnly)
        {
            AetrMessages result = new AetrMessages();
            foreach (AetrMessage m in this)
            {
                if (m.CAS_DO > CAS_OD && m.CAS_DO <= CAS_DO && m.Type == msgType)
                {
                    if (printableOnly)
                    {
                        if (m.Printable)
                            result.Add(m);
                    }
                    else
                        result.Add(m);
                }
            }
            return result;
        }


        /// <summary>
        /// Like the Type overload below, but the upper bound is exclusive. GetType() equality means
        /// subclasses of messageType do not match.
        /// </summary>
        public AetrMessages GetMessagesBezCAS_DO(DateTime CAS_OD, DateTime CAS_DO, Type messageType)
        {
            AetrMessages result = new AetrMessages();
            foreach (AetrMessage m in this)
            {
                if (m.CAS_DO > CAS_OD && m.CAS_DO < CAS_DO && m.GetType() == messageType)
                {
                    result.Add(m);
                }
            }
            return result;
        }


        public AetrMessages GetMessages(DateTime CAS_OD, DateTime CAS_DO, Type messageType)
        {
            AetrMessages result = new AetrMessages();
            foreach (AetrMessage m in this)
            {
                if (m.CAS_DO > CAS_OD && m.CAS_DO <= CAS_DO && m.GetType() == messageType)
                {
                    result.Add(m);
                }
            }
            return result;
        }


        public AetrMessages GetMessages(DateTime CAS_OD, DateTime CAS_DO, AetrMessage.AetrMessageClass errorClass, Boolean printableOnly)
        {
            AetrMessages result = new AetrMessages();
            foreach (AetrMessage m in this)
            {
                if (m.CAS_DO > CAS_OD && m.CAS_DO <= CAS_DO && m.ErrorClass == errorClass)
                {
                    if (printableOnly)
                    {
                        if (m.Printable)
                            result.Add(m);
                    }
                    else
                        result.Add(m);
                }
            }
            return result;
        }


        /// <summary>
        /// A message is added once per matching entry, so a type listed twice yields its messages
        /// twice.
        /// </summary>
        public AetrMessages GetMessages(params Type[] messageTypes)
        {
            AetrMessages result = new AetrMessages();
            foreach (AetrMessage m in this)
            {
                foreach (Type t in messageTypes)
                {
                    if (m.GetType() == t)
                    {
                        result.Add(m);
                    }
                }
            }
            return result;
        }


        public AetrMessages GetErrors(DateTime CAS_OD, DateTime CAS_DO)
        {
            AetrMessages result = new AetrMessages();
            foreach (AetrMessage m in this)
            {
                if (m.Error && m.CAS_DO > CAS_OD && m.CAS_DO <= CAS_DO)
                {
                    result.Add(m);
                }
            }
            return result;
        }


        /// <summary>
        /// Returns the first error in list order, or null if there is none.
        /// </summary>
        public AetrMessage FirstError
        {
            get
            {
                foreach (AetrMessage m in this)
                {
                    if (m.Error)
                        return m;
                }
                return null;
            }
        }


        /// <summary>
        /// All three values must match exactly. Returns the first such message, else null.
        /// </summary>
        public AetrMessage FindByIDAndInterval(String ID, DateTime CAS_OD, DateTime CAS_DO)
        {
            foreach (AetrMessage m in this)
            {
                if (m.ID == ID && m.CAS_OD == CAS_OD && m.CAS_DO == CAS_DO)
                {
                    return m;
                }
            }
            return null;
        }


        public Boolean AllreadyExists(AetrMessage msg)
        {
            foreach (AetrMessage m in this)
            {
                if (m.IsTheSame(msg))
                {
                    return true;
                }
            }
            return false;
        }


        public Boolean Exists(String ID)
        {
            foreach (AetrMessage m in this)
            {
                if (m.ID == ID)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Returns true if any ID exists; an empty array gives false.
        /// </summary>
        public Boolean Exists(String[] IDs)
        {
            foreach (String i in IDs)
            {
                if (Exists(i))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Removes messages from the end while they are in plan mode. A PlanMode message sitting
        /// before a non-plan one stays.
        /// </summary>
        public void RollbackPlanMessages()
        {
            while (Count > 0 && this[Count - 1].PlanMode)
            {
                RemoveAt(Count - 1);
            }
        }


        /// <summary>
        /// Clears PlanMode on the same trailing run that rollback would remove.
        /// </summary>
        public void CommitPlanMessages()
        {
            for (Int32 i = Count - 1; i >= 0 && this[i].PlanMode; i--)
            {
                this[i].PlanMode = false;
            }
        }


        public Int32 Errors
        {
            get
            {
                Int32 result = 0;
                foreach (AetrMessage m in this)
                {
                    if (m.Error)
                        result++;
                }
                return result;
            }
        }


        /// <summary>
        /// The instance comes from AetrManager.CreateMessage(uniqueID) and is appended after its
        /// fields are set.
        /// </summary>
        public void AddMessage(String uniqueID, Int64 EXTERN_ID, DateTime CAS_OD, DateTime CAS_DO, String userText)
        {
            AetrMessage message = AetrManager.CreateMessage(uniqueID);
            message.ExternID = EXTERN_ID;
            message.CAS_OD = CAS_OD;
            message.CAS_DO = CAS_DO;
            message.UserText = userText;
            Add(message);
        }


        /// <summary>
        /// Walks the messages in order, and an ungrouped message is kept. A grouped message whose
        /// group has more than one printable detail is filed under a copy of its group. That copy
        /// is made by MWClone on first use, gets a new DetailMessages list and takes the place of
        /// that first member; if the group is not visible, the member is dropped. When the group
        /// has at most one printable detail, the message is kept only if its Type is Error.
        /// </summary>
        public AetrMessages MakeTree()
        {
            AetrMessages result = new AetrMessages();
            Dictionary<AetrMessage, AetrMessage> dic = new Dictionary<AetrMessage, AetrMessage>();

            foreach (AetrMessage msg in this)
            {
                if (msg.Group != null)
                {
                    if (msg.Group.DetailMessages.PrintableCount > 1)
                    {
                        if (msg.Group.IsGroupVisible)
                        {
                            AetrMessage groupmessage;

                            // The dictionary is keyed by the group, so all members of one group
                            // land in one copy.
                            if (dic.TryGetValue(msg.Group, out groupmessage))
                            {
                                groupmessage.DetailMessages.Add(msg);
                            }
                            else
                            {
                                groupmessage = msg.Group.MWClone();
                                groupmessage.DetailMessages = new AetrMessages();
                                dic.Add(msg.Group, groupmessage);
                                groupmessage.DetailMessages.Add(msg);
                                result.Add(groupmessage);
                            }
                        }
                    }
                    else
                    {
                        if (msg.Type == AetrMessage.AetrMessageType.Error)
                        {
                            result.Add(msg);
                        }
                    }
                }
                else
                {
                    result.Add(msg);
                }
            }

            return result;
        }


        /// <summary>
        /// Does nothing on an empty list.
        /// </summary>
        public void RemoveLastMessage()
        {
            if (this.Count > 0)
            {
                RemoveAt(this.Count - 1);
            }
        }
    }
}
