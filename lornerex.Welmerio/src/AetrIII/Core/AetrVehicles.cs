/*
 * Records one period of vehicle use with its registration, start and end odometer readings, and
 * distance driven; AetrVehicles is a plain list of them.
 */
using System;
using System.Collections.Generic;

using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Core
{
    public class AetrVehicle:ICloneable
    {
        public object Clone()
        {
            // A shallow copy is enough for the DateTime and long fields; RZ must be non-null for
            // the next line.
            AetrVehicle result = this.MemberwiseClone() as AetrVehicle;
            result.RZ = RZ.Clone() as string;
            return result;
        }

        public DateTime CAS_OD = DateTime.MinValue;
        public DateTime CAS_DO = DateTime.MinValue;
        public long TACHOSTART = 0;
        public long TACHOEND = 0;
        /// <summary>
        /// Difference of the odometer readings, for example 120500 − 120000 = 500; reversed
        /// readings give a negative value.
        /// </summary>
        public long KM
        {
            get { return this.TACHOEND - this.TACHOSTART; }
        }

        public string RZ = string.Empty;

        public AetrVehicle(DateTime CAS_OD, DateTime CAS_DO, string RZ, long TACHOSTART, long TACHOEND) {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.TACHOSTART = TACHOSTART;
            this.TACHOEND = TACHOEND;
            this.RZ = RZ;
        }
    }

    public class AetrVehicles:List<AetrVehicle>
    {
    }
}
