/*
 * Builds a vehicle activity report: a header with company, registration, VIN and tachograph taken
 * from the vehicle record and report parameters. Then, for each VU activity day, it writes a block
 * with the date and midnight odometer in kilometres. That block is followed by one activity line
 * for each slot 1 activity change.
 */
using lornerex.Welmerio;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;
using lornerex.Libs.Report;
using lornerex.App;

namespace lornerex.Welmerio.Reports
{
    /**
     * Firma, SPZ, VIN, TACHO
     **/
    public partial class r082CarActivity : bbReport
    {
        #region Internal fields
        bbDBAppInfo info;
        bbDigitachImportII import;
        ValbevoDDPData data;
        #endregion 

        #region Constructors
        /// <summary>
        /// Builds the report at once only when an import with a vehicle is present; MakeReport also
        /// requires data with VuActivities.
        /// </summary>
        public r082CarActivity(bbDBAppInfo info, bbDigitachImportII import, ValbevoDDPData data)
        {
            this.info = info;
            this.import = import;
            this.data = data;

            if (import == null)
                return;

            if (import.Vozidlo == null)
                return;

            MakeReport();
        }

        public r082CarActivity(bbLng lng)
        {
            MakeTemplate();
        }
        #endregion

        #region Making report
        private void MakeTemplate()
        {
            Template = bbReportItemDocument.LoadFromResource(r9XX.RS_TPL_ACTIVITY);
            Template.Localize(GetType());
        }

        public void MakeReport()
        {
            this.MakeTemplate();

            bbVOZIDLO item = import.Vozidlo.DBVozidlo;


            base.AddBlock(r082.HeaderCard);
            base.SetValue(r082.FIRMA, DA_, REPParams.GetParam(r082.FIRMA));
            base.SetValue(r082.SPZFIRMA, DA_, string.Empty);
            base.SetValue(r082.SPZ, DA_, item.SPZ);
            base.SetValue(r082.VIN, DA_, item.VYRCISVIN);
            base.SetValue(r082.TACHO, DA_, item.STATEVID);

            r9XX.FootService(this);

            for (int i = 0; i < data.VuActivities.Count; i++)
            {
                object record = data.VuActivities[i];
                if (record is ValbevoDDP_030_VuActivities)
                {
                    ValbevoDDP_030_VuActivities vua = record as ValbevoDDP_030_VuActivities;

                    base.AddBlock(r082.BeginOfActivity);
                    base.SetValue(r082.DATE, DA_, vua.TimeReal.Value.ToString());
                    // The odometer is followed by the localized kilometre unit, e.g. "125000" then
                    // the separator and the unit text.
                    base.SetValue(r082.DIST, DA_, vua.OdometerValueMidnight.Value.ToString() + r082.OddelovacRidice + (string)REPLNG.km);

                    foreach (var change in vua.VuActivityDailyData.ActivityChangeInfos)
                    {
                        // Only changes recorded for slot 1 are listed; other slot changes are
                        // skipped.
                        if (change.Slot == ValbevoActivityChangeInfoSlot.Slot1)
                        {
                            base.AddBlock(r082.Activity);
                            base.SetValue(r082.Activity, DA_, Fmt.TypCinnosti(change.CinnostrKOD));
                            base.SetValue(r082.DATE, DA_, change.Cas.ToString());
                        }
                    }
                }
            }
        }
        #endregion
    }
}
