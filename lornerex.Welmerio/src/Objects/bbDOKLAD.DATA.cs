/*
 * Holds the language entries and the combo list for document types. bbDOKLAD_LNG exposes one bbL
 * entry per type code plus a fallback. bbDMDokladTypCombo fills a caller's list with the
 * selectable type codes, each paired with the text that bbDOKLAD.TYP_STR_KOD returns for that
 * code.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.DataModel;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace lornerex.Welmerio.Objects
{
    public static class bbDOKLAD_LNG
    {
        /// <summary>
        /// Every entry shares the same second constructor argument and differs only in its first;
        /// these static fields are built once, when the class is first used.
        /// </summary>
        public static bbL typ_CNN = new bbL(a.cz.늿늼(), a.cz.늍());
        public static bbL typ_DVL = new bbL(a.cz.늿늅(), a.cz.늍());
        public static bbL typ_NMC = new bbL(a.cz.늿늎(), a.cz.늍());
        public static bbL typ_OUT = new bbL(a.cz.늿늒(), a.cz.늍());
        public static bbL typ_OUX = new bbL(a.cz.늿닎(), a.cz.늍());
        public static bbL typ_SLU = new bbL(a.cz.늿늏(), a.cz.늍());
        public static bbL typ_TOX = new bbL(a.cz.늿닑(), a.cz.늍());
        public static bbL typ_TRJ = new bbL(a.cz.늿닉(), a.cz.늍());
        public static bbL typ_TRX = new bbL(a.cz.늿뉪(), a.cz.늍());
        public static bbL typ_VLN = new bbL(a.cz.늿늣(), a.cz.늍());
        public static bbL typ_DOJ = new bbL(a.cz.늿늂(), a.cz.늍());
        public static bbL typ_ZMN = new bbL(a.cz.늿닒(), a.cz.늍());
        /// <summary>
        /// The fallback entry passes its own field name, unknown, as its first argument.
        /// </summary>
        public static bbL unknown = new bbL(nameof(unknown), a.cz.늍());
    }

    public class bbDMDokladTypCombo : bbDMComboValuesAttribute
    {
        /// <summary>
        /// Appends eleven entries without clearing Values first, so a second call on the same list
        /// adds them again; the order of the calls below fixes their order in Values.
        /// </summary>
        public override void GetComboValues(List<bbDMComboValue> Values)
        {
            Values.Add(new bbDMComboValue(a.cz.늿뉮(), bbDOKLAD.TYP_STR_KOD(a.cz.늿뉮())));
            Values.Add(new bbDMComboValue(a.cz.늿늷(), bbDOKLAD.TYP_STR_KOD(a.cz.늿늷())));
            Values.Add(new bbDMComboValue(a.cz.늿늃(), bbDOKLAD.TYP_STR_KOD(a.cz.늿늃())));
            Values.Add(new bbDMComboValue(a.cz.늿늨(), bbDOKLAD.TYP_STR_KOD(a.cz.늿늨())));
            Values.Add(new bbDMComboValue(a.cz.늿닢(), bbDOKLAD.TYP_STR_KOD(a.cz.늿닢())));
            Values.Add(new bbDMComboValue(a.cz.늿닅(), bbDOKLAD.TYP_STR_KOD(a.cz.늿닅())));
            Values.Add(new bbDMComboValue(a.cz.닌닣(), bbDOKLAD.TYP_STR_KOD(a.cz.닌닣())));
            Values.Add(new bbDMComboValue(a.cz.늿늧(), bbDOKLAD.TYP_STR_KOD(a.cz.늿늧())));
            Values.Add(new bbDMComboValue(a.cz.늿늮(), bbDOKLAD.TYP_STR_KOD(a.cz.늿늮())));
            Values.Add(new bbDMComboValue(a.cz.늿늙(), bbDOKLAD.TYP_STR_KOD(a.cz.늿늙())));
            Values.Add(new bbDMComboValue(a.cz.늿늓(), bbDOKLAD.TYP_STR_KOD(a.cz.늿늓())));
        }
    }
}
