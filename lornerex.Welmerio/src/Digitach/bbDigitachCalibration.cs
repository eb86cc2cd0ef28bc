/*
 * Wraps each vehicle-unit calibration record together with the vehicle it came from, and gathers
 * all of them in one list. Load reads the G1, G2 and G2_2 technical data in that order. Items
 * therefore holds all G1 records first, then G2, then G2_2, each group in source order.
 */
using lornerex;
using lornerex.App;
using lornerex.Calc;
using lornerex.Classes;
using System.Collections.Generic;

namespace lornerex.Welmerio.Digitach
{
    public class bbDigitachCalibration
    {
        /// <summary>
        /// Load takes this from import.Vozidlo, so every record added by one Load call refers to
        /// the same vehicle object.
        /// </summary>
        public bbDigitachVozidlo Vozidlo;
        public ValbevoVuCalibrationRecord_G2_2 Data;
    }

    /// <summary>
    /// Collects calibration records of every generation, converted to the G2_2 form so
    /// CheckCalibration handles a single type.
    /// </summary>
    public class bbDigitachCalibrations
    {
        public List<bbDigitachCalibration> Items = new List<bbDigitachCalibration>();

        /// <summary>
        /// Each absent generation is skipped. Items is never cleared, so calling Load twice appends
        /// the records again.
        /// </summary>
        public void Load(bbDigitachImportII import, ValbevoDDPData data)
        {
            if (data.VuTechnicalData != null)
            {
                foreach (ValbevoVuCalibrationRecord g1 in data.VuTechnicalData.VuCalibrationData.VuCalibrationRecords)
                {
                    bbDigitachCalibration calibration = new bbDigitachCalibration();
                    calibration.Vozidlo = import.Vozidlo;
                    // G1 and G2 records are turned into the G2_2 form by FromG1 and FromG2 before
                    // they are stored.
                    calibration.Data = ValbevoVuCalibrationRecord_G2_2.FromG1(g1);
                    this.Items.Add(calibration);
                }
            }
            if (data.VuTechnicalData_G2 != null)
            {
                foreach (ValbevoVuCalibrationRecord_G2 g2 in data.VuTechnicalData_G2.VuCalibrationRecordArray.Records)
                {
                    bbDigitachCalibration calibration2 = new bbDigitachCalibration();
                    calibration2.Vozidlo = import.Vozidlo;
                    calibration2.Data = ValbevoVuCalibrationRecord_G2_2.FromG2(g2);
                    this.Items.Add(calibration2);
                }
            }
            if (data.VuTechnicalData_G2_2 != null)
            {
                foreach (ValbevoVuCalibrationRecord_G2_2 g3 in data.VuTechnicalData_G2_2.VuCalibrationRecordArray.Records)
                {
                    bbDigitachCalibration calibration3 = new bbDigitachCalibration();
                    calibration3.Vozidlo = import.Vozidlo;
                    // G2_2 records are already in the target form, so they are stored as read,
                    // with no conversion step.
                    calibration3.Data = g3;
                    this.Items.Add(calibration3);
                }
            }
        }
    }
}
