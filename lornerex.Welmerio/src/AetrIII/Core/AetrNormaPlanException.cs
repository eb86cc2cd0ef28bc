/*
 * Exception that carries an AetrMessage describing a planning problem.
 */
using System;

namespace lornerex.Welmerio.AetrIII.Core
{
    public class AetrNormaPlanException : Exception
    {
        private AetrMessage m_planMessage;

        public AetrMessage PlanMessage
        {
            get { return m_planMessage; }
            set { m_planMessage = value; }
        }

        /// <summary>
        /// Nothing is passed to the base Exception; the message travels only in PlanMessage.
        /// </summary>
        public AetrNormaPlanException(AetrMessage planMessage)
        {
            PlanMessage = planMessage;
        }
    }
}
