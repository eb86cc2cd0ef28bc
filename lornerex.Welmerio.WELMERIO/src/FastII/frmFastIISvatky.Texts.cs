// Holder of the texts that frmFastIISvatky hides (holiday names, language codes): each member returns only its own name.
namespace lornerex.Welmerio.WELMERIO.FastII
{
    /// <summary>
    /// nameof is resolved when the code is compiled, so each property returns a fixed string with
    /// no lookup. For example, Nl.lbl.SVATEK_NOVY_ROK gives "SVATEK_NOVY_ROK". Renaming a member
    /// changes the text it returns, so callers that compare these strings see the new name.
    /// </summary>
    internal static class Nl
    {
        /// <summary>
        /// Holiday label keys, listed in alphabetical order. Identifiers are unique within the
        /// class, so no two keys here return the same string.
        /// </summary>
        internal static class lbl
        {
            /// <summary>
            /// The suffixed variants such as _R, _V, _W, _Y, _Z and _X are separate members with
            /// their own strings, distinct from the base key.
            /// </summary>
            internal static string SVATEK_BOZI_TELO_R => nameof(SVATEK_BOZI_TELO_R);
            internal static string SVATEK_CERVENCOVY_SVATEK => nameof(SVATEK_CERVENCOVY_SVATEK);
            internal static string SVATEK_DEN_DEMOKRACIE => nameof(SVATEK_DEN_DEMOKRACIE);
            internal static string SVATEK_DEN_JEDNOTY => nameof(SVATEK_DEN_JEDNOTY);
            internal static string SVATEK_DEN_MATEK => nameof(SVATEK_DEN_MATEK);
            internal static string SVATEK_DEN_OTCU => nameof(SVATEK_DEN_OTCU);
            /// <summary>
            /// This _LEGACY key exists next to SVATEK_DEN_OTCU, and the two return different texts:
            /// "SVATEK_DEN_OTCU" and "SVATEK_DEN_OTCU_LEGACY".
            /// </summary>
            internal static string SVATEK_DEN_OTCU_LEGACY => nameof(SVATEK_DEN_OTCU_LEGACY);
            internal static string SVATEK_DEN_VZNIKU_SAMOSTATNE_CSR => nameof(SVATEK_DEN_VZNIKU_SAMOSTATNE_CSR);
            internal static string SVATEK_DRUHY_SVATEK_VANOCNI => nameof(SVATEK_DRUHY_SVATEK_VANOCNI);
            internal static string SVATEK_DRUHY_SVATEK_VANOCNI_R => nameof(SVATEK_DRUHY_SVATEK_VANOCNI_R);
            internal static string SVATEK_DRUHY_SVATEK_VANOCNI_V => nameof(SVATEK_DRUHY_SVATEK_VANOCNI_V);
            internal static string SVATEK_DRUHY_SVATEK_VANOCNI_W => nameof(SVATEK_DRUHY_SVATEK_VANOCNI_W);
            internal static string SVATEK_DRUHY_SVATEK_VANOCNI_Z => nameof(SVATEK_DRUHY_SVATEK_VANOCNI_Z);
            internal static string SVATEK_DUBNOVY_SVATEK_Y => nameof(SVATEK_DUBNOVY_SVATEK_Y);
            internal static string SVATEK_JARNI_SVATEK => nameof(SVATEK_JARNI_SVATEK);
            internal static string SVATEK_KVETNOVY_SVATEK_R => nameof(SVATEK_KVETNOVY_SVATEK_R);
            internal static string SVATEK_KVETNOVY_SVATEK_Y => nameof(SVATEK_KVETNOVY_SVATEK_Y);
            internal static string SVATEK_LEDNOVY_SVATEK_Y => nameof(SVATEK_LEDNOVY_SVATEK_Y);
            internal static string SVATEK_LISTOPADOVY_SVATEK_R => nameof(SVATEK_LISTOPADOVY_SVATEK_R);
            internal static string SVATEK_NANEBEVZETI_PANNA_MARIE => nameof(SVATEK_NANEBEVZETI_PANNA_MARIE);
            internal static string SVATEK_NANEBEVZETI_PANNA_MARIE_R => nameof(SVATEK_NANEBEVZETI_PANNA_MARIE_R);
            internal static string SVATEK_NEPOSKVRNENE_POCETI_PANNA_MARIE => nameof(SVATEK_NEPOSKVRNENE_POCETI_PANNA_MARIE);
            /// <summary>
            /// A base key and its variants, such as SVATEK_NOVY_ROK and SVATEK_NOVY_ROK_R, only
            /// share a prefix. Code that matches on the exact string treats them as different keys.
            /// </summary>
            internal static string SVATEK_NOVY_ROK => nameof(SVATEK_NOVY_ROK);
            internal static string SVATEK_NOVY_ROK_R => nameof(SVATEK_NOVY_ROK_R);
            internal static string SVATEK_NOVY_ROK_SIJIN => nameof(SVATEK_NOVY_ROK_SIJIN);
            internal static string SVATEK_NOVY_ROK_V => nameof(SVATEK_NOVY_ROK_V);
            internal static string SVATEK_NOVY_ROK_W => nameof(SVATEK_NOVY_ROK_W);
            internal static string SVATEK_NOVY_ROK_Y => nameof(SVATEK_NOVY_ROK_Y);
            internal static string SVATEK_NOVY_ROK_Z => nameof(SVATEK_NOVY_ROK_Z);
            internal static string SVATEK_OSVOBOZENI => nameof(SVATEK_OSVOBOZENI);
            internal static string SVATEK_OSVOBOZENI_V => nameof(SVATEK_OSVOBOZENI_V);
            internal static string SVATEK_PRESUN_CASU => nameof(SVATEK_PRESUN_CASU);
            internal static string SVATEK_PROSINCOVY_SVATEK_V => nameof(SVATEK_PROSINCOVY_SVATEK_V);
            internal static string SVATEK_PRVNI_SVATEK_VANOCNI => nameof(SVATEK_PRVNI_SVATEK_VANOCNI);
            internal static string SVATEK_PRVNI_SVATEK_VANOCNI_R => nameof(SVATEK_PRVNI_SVATEK_VANOCNI_R);
            internal static string SVATEK_PRVNI_SVATEK_VANOCNI_V => nameof(SVATEK_PRVNI_SVATEK_VANOCNI_V);
            internal static string SVATEK_PRVNI_SVATEK_VANOCNI_W => nameof(SVATEK_PRVNI_SVATEK_VANOCNI_W);
            internal static string SVATEK_PRVNI_SVATEK_VANOCNI_Z => nameof(SVATEK_PRVNI_SVATEK_VANOCNI_Z);
            internal static string SVATEK_RIJNOVY_SVATEK_Y => nameof(SVATEK_RIJNOVY_SVATEK_Y);
            internal static string SVATEK_SEDESATY_DEN => nameof(SVATEK_SEDESATY_DEN);
            internal static string SVATEK_SLATKOVY_TYDEN => nameof(SVATEK_SLATKOVY_TYDEN);
            internal static string SVATEK_SRPNOVY_SVATEK_Y => nameof(SVATEK_SRPNOVY_SVATEK_Y);
            internal static string SVATEK_STEDRY_DEN => nameof(SVATEK_STEDRY_DEN);
            internal static string SVATEK_STEDRY_DEN_V => nameof(SVATEK_STEDRY_DEN_V);
            /// <summary>
            /// The returned text is the plain identifier without diacritics, never null and never
            /// empty.
            /// </summary>
            internal static string SVATEK_SVATEK => nameof(SVATEK_SVATEK);
            internal static string SVATEK_SVATEK_ANDREJE => nameof(SVATEK_SVATEK_ANDREJE);
            internal static string SVATEK_SVATEK_CYRILA_A_METODEJE => nameof(SVATEK_SVATEK_CYRILA_A_METODEJE);
            internal static string SVATEK_SVATEK_CYRILA_A_METODEJE_V => nameof(SVATEK_SVATEK_CYRILA_A_METODEJE_V);
            internal static string SVATEK_SVATEK_PRACE => nameof(SVATEK_SVATEK_PRACE);
            internal static string SVATEK_SVATEK_PRACE_R => nameof(SVATEK_SVATEK_PRACE_R);
            internal static string SVATEK_SVATEK_PRACE_V => nameof(SVATEK_SVATEK_PRACE_V);
            internal static string SVATEK_SVATEK_PRACE_W => nameof(SVATEK_SVATEK_PRACE_W);
            internal static string SVATEK_SVATEK_PRACE_Z => nameof(SVATEK_SVATEK_PRACE_Z);
            internal static string SVATEK_SVATEK_SAMETOVA_REVOLUCE => nameof(SVATEK_SVATEK_SAMETOVA_REVOLUCE);
            internal static string SVATEK_SVATEK_SAMETOVA_REVOLUCE_V => nameof(SVATEK_SVATEK_SAMETOVA_REVOLUCE_V);
            internal static string SVATEK_SVATEK_SV_FILMKA => nameof(SVATEK_SVATEK_SV_FILMKA);
            internal static string SVATEK_SVATEK_VACLAVA => nameof(SVATEK_SVATEK_VACLAVA);
            internal static string SVATEK_SVATEK_VSECH_SVATYCH => nameof(SVATEK_SVATEK_VSECH_SVATYCH);
            internal static string SVATEK_SVATEK_VSECH_SVATYCH_R => nameof(SVATEK_SVATEK_VSECH_SVATYCH_R);
            internal static string SVATEK_SVATEK_VSECH_SVATYCH_X => nameof(SVATEK_SVATEK_VSECH_SVATYCH_X);
            internal static string SVATEK_SVOBODA => nameof(SVATEK_SVOBODA);
            internal static string SVATEK_TRI_KRALOVE => nameof(SVATEK_TRI_KRALOVE);
            internal static string SVATEK_TRI_KRALOVE_X => nameof(SVATEK_TRI_KRALOVE_X);
            internal static string SVATEK_UPALENI_JANA_HUSA => nameof(SVATEK_UPALENI_JANA_HUSA);
            internal static string SVATEK_VELIKONOCNI_NEDELE_R => nameof(SVATEK_VELIKONOCNI_NEDELE_R);
            internal static string SVATEK_VELIKONOCNI_PONDELI => nameof(SVATEK_VELIKONOCNI_PONDELI);
            /// <summary>
            /// Like the Den otcu pair, this key sits beside SVATEK_VELIKONOCNI_PONDELI and returns
            /// its own distinct string.
            /// </summary>
            internal static string SVATEK_VELIKONOCNI_PONDELI_LEGACY => nameof(SVATEK_VELIKONOCNI_PONDELI_LEGACY);
            internal static string SVATEK_VELIKONOCNI_PONDELI_R => nameof(SVATEK_VELIKONOCNI_PONDELI_R);
            internal static string SVATEK_VELIKONOCNI_PONDELI_V => nameof(SVATEK_VELIKONOCNI_PONDELI_V);
            internal static string SVATEK_VELIKONOCNI_PONDELI_W => nameof(SVATEK_VELIKONOCNI_PONDELI_W);
            internal static string SVATEK_VELIKONOCNI_PONDELI_Z => nameof(SVATEK_VELIKONOCNI_PONDELI_Z);
            /// <summary>
            /// The spelling stands as written. Changing it here changes the returned string and the
            /// member name that callers use.
            /// </summary>
            internal static string SVATEK_VELIKOPONOCNI_PATEK => nameof(SVATEK_VELIKOPONOCNI_PATEK);
            internal static string SVATEK_VELIKOPONOCNI_PATEK_V => nameof(SVATEK_VELIKOPONOCNI_PATEK_V);
            internal static string SVATEK_VELIKOPONOCNI_PATEK_W => nameof(SVATEK_VELIKOPONOCNI_PATEK_W);
            internal static string SVATEK_VELIKOPONOCNI_PATEK_Z => nameof(SVATEK_VELIKOPONOCNI_PATEK_Z);
            internal static string SVATEK_VYROCI_TRAGEDIE_U_MNICHOVA => nameof(SVATEK_VYROCI_TRAGEDIE_U_MNICHOVA);
            internal static string SVATEK_VZNIK_CESKOSLOVENSKA => nameof(SVATEK_VZNIK_CESKOSLOVENSKA);
            internal static string SVATEK_VZNIK_CESKOSLOVENSKA_V => nameof(SVATEK_VZNIK_CESKOSLOVENSKA_V);
            internal static string SVATEK_VZNIK_LIDOVECKE_RAKOUSKA => nameof(SVATEK_VZNIK_LIDOVECKE_RAKOUSKA);
        }

        /// <summary>
        /// Two parameter keys that follow the same rule: REF_ID_FIRMY returns "REF_ID_FIRMY" and
        /// SLC_REFRESH_BTN returns "SLC_REFRESH_BTN".
        /// </summary>
        internal static class par
        {
            internal static string REF_ID_FIRMY => nameof(REF_ID_FIRMY);
            internal static string SLC_REFRESH_BTN => nameof(SLC_REFRESH_BTN);
        }

        /// <summary>
        /// Each member returns its own name: Q gives "Q", Z gives "Z", and ZNAK_MINUS gives
        /// "ZNAK_MINUS". None of these strings repeats a key in lbl or par.
        /// </summary>
        internal static class s
        {
            /// <summary>
            /// These are properties, not const fields, so they cannot be used where C# needs a
            /// constant expression, such as a case label or an attribute argument.
            /// </summary>
            internal static string Q => nameof(Q);
            internal static string R => nameof(R);
            internal static string U => nameof(U);
            internal static string V => nameof(V);
            internal static string W => nameof(W);
            internal static string X => nameof(X);
            internal static string Y => nameof(Y);
            internal static string Z => nameof(Z);
            /// <summary>
            /// The only multi-letter member of this class. Like the rest, it carries no value other
            /// than its own identifier.
            /// </summary>
            internal static string ZNAK_MINUS => nameof(ZNAK_MINUS);
        }
    }
}
