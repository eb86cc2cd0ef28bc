/*
 * Expands the vehicle unit's detailed speed blocks into one time-stamped speed value per second,
 * sorted by time. Load clears the previous content first, so each call replaces the data.
 * AuthSpeed starts at 90 and is overwritten by the last calibration's authorised speed, with
 * second-generation technical data taking precedence over first-generation.
 */
using lornerex.Extensions;
using System.Collections.Generic;

namespace lornerex.Welmerio.Digitach
{
    /// <summary>
    /// One per-second speed sample; samples sort by time through CompareTo.
    /// </summary>
    public class bbDigitachRychlost : System.IComparable
    {
        public System.DateTime time;
        public byte value;
        public bbDigitachRychlost(System.DateTime time, byte value)
        {
            this.time = time;
            this.value = value;
        }
        public int CompareTo(object obj)
        {
            bbDigitachRychlost input = obj as bbDigitachRychlost;
            return this.time.CompareTo(input.time);
        }
    }

    public class bbDigitachRychlosti
    {
        public List<bbDigitachRychlost> Items = new List<bbDigitachRychlost>();

        public byte AuthSpeed;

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
                    // When both generations carry a calibration, this value is replaced by the
                    // second-generation one below.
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

            if (data.VuDetailedSpeed != null)
            {
                foreach (ValbevoVuDetailedSpeedBlock item in data.VuDetailedSpeed.VuDetailedSpeedData.VuDetailedSpeedBlocks)
                {
                    // Each block holds 60 per-second values, so entry cc is stamped at the block
                    // start plus cc seconds: a block starting at 10:00:00 yields samples from
                    // 10:00:00 to 10:00:59.
                    for (int cc = 0; cc < 60; cc++)
                    {
                        bbDigitachRychlost ddd = new bbDigitachRychlost(item.SpeedBlockBeginDate.Value.AddSeconds(cc), item.SpeedsPerSecond[cc].Value);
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
                        bbDigitachRychlost ddd = new bbDigitachRychlost(item.SpeedBlockBeginDate.Value.AddSeconds(cc), item.SpeedsPerSecond[cc].Value);
                        this.Items.Add(ddd);
                    }
                }
            }
            // Blocks from the two generations are appended separately, so sorting is needed for a
            // time-ordered list.
            this.Items.Sort();
        }
    }
}
