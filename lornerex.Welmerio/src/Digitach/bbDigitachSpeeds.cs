/*
 * Holds per-second vehicle speed samples with the change from the previous sample, and answers the
 * speed at a given moment. Load clears the list, sets AuthSpeed from the newest calibration data
 * present (default 90), expands each 60-value speed block into time-stamped samples, fills accel,
 * and sorts by time. CAS_OD, CAS_DO and Rychlost read the sorted list, so they should be used
 * after Load.
 */
using System.Collections.Generic;

namespace lornerex.Welmerio.Digitach
{
    public class bbDigitachSpeed : System.IComparable
    {
        public System.DateTime time;
        public byte value;
        /// <summary>
        /// Difference from the previous sample in the order the samples were appended; the first
        /// sample gets 0.
        /// </summary>
        public float accel;

        public bbDigitachSpeed(System.DateTime time, byte value)
        {
            this.time = time;
            this.value = value;
        }
        public int CompareTo(object obj)
        {
            bbDigitachSpeed input = obj as bbDigitachSpeed;
            return this.time.CompareTo(input.time);
        }
        public override string ToString()
        {
            return a.cz.늴늤() + this.value.ToString() + a.cz.늴늇() + this.accel.ToString();
        }
    }

    public class bbDigitachSpeeds
    {
        public List<bbDigitachSpeed> Items = new List<bbDigitachSpeed>();

        public byte AuthSpeed;

        /// <summary>
        /// First sample time, or DateTime.MinValue when empty; this relies on the list being sorted
        /// by Load.
        /// </summary>
        public System.DateTime CAS_OD
        {
            get
            {
                if (Items.Count == 0)
                {
                    return System.DateTime.MinValue;
                }
                return this.Items[0].time;
            }
        }
        public System.DateTime CAS_DO
        {
            get
            {
                if (Items.Count == 0)
                {
                    return System.DateTime.MinValue;
                }
                return this.Items[Items.Count - 1].time;
            }
        }

        /// <summary>
        /// Returns 0 outside the loaded range. Inside it, the method scans backwards for the last
        /// sample at or before cas, so a moment between samples takes the earlier value. For
        /// example, with 50 at 10:00:00 and 52 at 10:00:01, the value at 10:00:00.5 is 50.
        /// </summary>
        public int Rychlost(System.DateTime cas)
        {
            if (cas < CAS_OD)
            {
                return 0;
            }
            if (cas > CAS_DO)
            {
                return 0;
            }
            int i = this.Items.Count;
            while (i-- > 0)
            {
                if (this.Items[i].time <= cas)
                {
                    return this.Items[i].value;
                }
            }
            return 0;
        }



        /// <summary>
        /// Nacte soubory o změnách rychlosti vozidla
        /// </summary>
        /// <param name="import"></param>
        /// <param name="data"></param>
        public void Load(bbDigitachImportII import, ValbevoDDPData data)
        {
            this.Items.Clear();
            AuthSpeed = 90;
            if (data.VuTechnicalData != null)
            {
                if (data.VuTechnicalData.VuCalibrationData.LastCalibration != null)
                {
                    AuthSpeed = data.VuTechnicalData.VuCalibrationData.LastCalibration.AuthorizedSpeed.Value;
                }
            }
            if (data.VuTechnicalData_G2 != null)
            {
                if (data.VuTechnicalData_G2.VuCalibrationRecordArray.LastCalibration != null)
                {
                    AuthSpeed = data.VuTechnicalData_G2.VuCalibrationRecordArray.LastCalibration.AuthorizedSpeed.Value;
                }
            }
            // The newest generation's calibration is checked last, so it wins over the older ones.
            if (data.VuTechnicalData_G2_2 != null)
            {
                if (data.VuTechnicalData_G2_2.VuCalibrationRecordArray.LastCalibration != null)
                {
                    AuthSpeed = data.VuTechnicalData_G2_2.VuCalibrationRecordArray.LastCalibration.AuthorizedSpeed.Value;
                }
            }

            if (data.VuDetailedSpeed != null)
            {
                foreach (ValbevoVuDetailedSpeedBlock item in data.VuDetailedSpeed.VuDetailedSpeedData.VuDetailedSpeedBlocks)
                {
                    for (int cc = 0; cc < 60; cc++)
                    {
                        bbDigitachSpeed ddd = new bbDigitachSpeed(item.SpeedBlockBeginDate.Value.AddSeconds(cc), item.SpeedsPerSecond[cc].Value);
                        this.Items.Add(ddd);
                    }
                }
            }
            if (data.VuDetailedSpeed_G2 != null)
            {
                foreach (ValbevoVuDetailedSpeedBlock item in data.VuDetailedSpeed_G2.VuDetailedSpeedBlockRecordArray.Records)
                {
                    for (int cc = 0; cc < 60; cc++)
                    {
                        bbDigitachSpeed ddd = new bbDigitachSpeed(item.SpeedBlockBeginDate.Value.AddSeconds(cc), item.SpeedsPerSecond[cc].Value);
                        this.Items.Add(ddd);
                    }
                }
            }
            // float.MinValue marks "no previous sample". A byte speed can never equal it, so only
            // the first sample takes the else branch. Speeds 50, 53, 51 give accel 0, 3 and -2.
            float prevValue = float.MinValue;
            for (int i = 0; i < this.Items.Count; i++)
            {
                bbDigitachSpeed a = this.Items[i];
                if (prevValue != float.MinValue)
                {
                    a.accel = a.value - prevValue;
                }
                else
                {
                    a.accel = 0f;
                }
                prevValue = a.value;
            }
            this.Items.Sort();
        }
    }
}
