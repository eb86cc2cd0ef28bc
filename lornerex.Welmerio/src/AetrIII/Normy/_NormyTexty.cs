// Text holders of the norms (their texts are not in the first commit): each member returns only its own qualified name.
namespace lornerex.Welmerio.AetrIII.Normy
{
    /// <summary>
    /// Each method returns the fixed prefix NormyStrings_ joined to its own name taken by nameof,
    /// so the result is the same on every call and changes only if the method is renamed. Unlike
    /// most classes below, these are methods and must be called with parentheses.
    /// </summary>
    public static class NormyStrings
    {
        /// <summary>
        /// Example: Clanek462SK() returns NormyStrings_Clanek462SK. The prefix is typed out as a
        /// literal, so it does not follow the class if the class is renamed.
        /// </summary>
        public static string Clanek462SK() => "NormyStrings_" + nameof(Clanek462SK);
        public static string Mhd462_DobaOdpocinkuPod11Hodin() => "NormyStrings_" + nameof(Mhd462_DobaOdpocinkuPod11Hodin);
        public static string Mhd462_DobaOdpocinkuPod11HodinVeDvouDnech() => "NormyStrings_" + nameof(Mhd462_DobaOdpocinkuPod11HodinVeDvouDnech);
        public static string Mhd462_DobaOdpocinkuPod6Hodin() => "NormyStrings_" + nameof(Mhd462_DobaOdpocinkuPod6Hodin);
        public static string Mhd462_DobaRizeniDelsiJak10Hodin() => "NormyStrings_" + nameof(Mhd462_DobaRizeniDelsiJak10Hodin);
        public static string Mhd462_DobaRizeniVTydnuDelsiJak48Hodin() => "NormyStrings_" + nameof(Mhd462_DobaRizeniVTydnuDelsiJak48Hodin);
        public static string Mhd462_NedodrzeniPrestavkyVRizeni() => "NormyStrings_" + nameof(Mhd462_NedodrzeniPrestavkyVRizeni);
        public static string Mhd462_NenalezenTydenniOdpocinekV7Dnech() => "NormyStrings_" + nameof(Mhd462_NenalezenTydenniOdpocinekV7Dnech);
        public static string Mhd462_NenalezenaNahradaOdpocinku() => "NormyStrings_" + nameof(Mhd462_NenalezenaNahradaOdpocinku);
        public static string Mhd462_Norma() => "NormyStrings_" + nameof(Mhd462_Norma);
        public static string Mhd462_Sekce() => "NormyStrings_" + nameof(Mhd462_Sekce);
        public static string Mhd462_ZkracenyDenniOdpocinekViceNez3xTydne() => "NormyStrings_" + nameof(Mhd462_ZkracenyDenniOdpocinekViceNez3xTydne);
        /// <summary>
        /// The Odstavec and Pismeno keys share the NormyStrings_ prefix with the Mhd462 keys above,
        /// so only the member name sets them apart.
        /// </summary>
        public static string OdstavecObecny() => "NormyStrings_" + nameof(OdstavecObecny);
        public static string OdstavecZaznamy() => "NormyStrings_" + nameof(OdstavecZaznamy);
        public static string PismenoCasJizdyAOdpocinku() => "NormyStrings_" + nameof(PismenoCasJizdyAOdpocinku);
        public static string PismenoDruhCinnosti() => "NormyStrings_" + nameof(PismenoDruhCinnosti);
        public static string PismenoDuvodVytisk() => "NormyStrings_" + nameof(PismenoDuvodVytisk);
        public static string PismenoFalsovani() => "NormyStrings_" + nameof(PismenoFalsovani);
        public static string PismenoHacking() => "NormyStrings_" + nameof(PismenoHacking);
        public static string PismenoJinyZamestnavatel() => "NormyStrings_" + nameof(PismenoJinyZamestnavatel);
        public static string PismenoKradezKarty() => "NormyStrings_" + nameof(PismenoKradezKarty);
        public static string PismenoManipulace() => "NormyStrings_" + nameof(PismenoManipulace);
        public static string PismenoOdmitnutiKontroly() => "NormyStrings_" + nameof(PismenoOdmitnutiKontroly);
        public static string PismenoPoskytnutiKarty() => "NormyStrings_" + nameof(PismenoPoskytnutiKarty);
        public static string PismenoPracovniPomer() => "NormyStrings_" + nameof(PismenoPracovniPomer);
        public static string PismenoRozpisSluzeb() => "NormyStrings_" + nameof(PismenoRozpisSluzeb);
        public static string PismenoVyhodaZaVzdalenost() => "NormyStrings_" + nameof(PismenoVyhodaZaVzdalenost);
        public static string PismenoVymenaKarty() => "NormyStrings_" + nameof(PismenoVymenaKarty);
        public static string PismenoZaznamOPrestupku() => "NormyStrings_" + nameof(PismenoZaznamOPrestupku);
    }
    /// <summary>
    /// Methods again, with the prefix n_589_MHD_cls_; since most member names already begin with
    /// n_589_MHD_cls, that text appears twice in their keys.
    /// </summary>
    public static class n_589_MHD_cls
    {
        /// <summary>
        /// Example: ZP_cls200_1() returns n_589_MHD_cls_ZP_cls200_1, while n_589_MHD_cls_002()
        /// returns n_589_MHD_cls_n_589_MHD_cls_002.
        /// </summary>
        public static string ZP_cls200_1() => "n_589_MHD_cls_" + nameof(ZP_cls200_1);
        /// <summary>
        /// Suffix letters are part of the name, so n_589_MHD_cls017_3 and n_589_MHD_cls017_3a give
        /// two keys, both distinct from n_589_MHD_cls_017, whose name carries an extra underscore.
        /// </summary>
        public static string n_589_MHD_cls017_3() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls017_3);
        public static string n_589_MHD_cls017_3a() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls017_3a);
        public static string n_589_MHD_cls018c() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls018c);
        public static string n_589_MHD_cls_002() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls_002);
        public static string n_589_MHD_cls_006() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls_006);
        public static string n_589_MHD_cls_010() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls_010);
        public static string n_589_MHD_cls_011() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls_011);
        public static string n_589_MHD_cls_012() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls_012);
        public static string n_589_MHD_cls_013() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls_013);
        public static string n_589_MHD_cls_014() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls_014);
        public static string n_589_MHD_cls_015() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls_015);
        public static string n_589_MHD_cls_016() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls_016);
        public static string n_589_MHD_cls_017() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls_017);
        public static string n_589_MHD_cls_017b() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls_017b);
        public static string n_589_MHD_cls_017f() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls_017f);
        public static string n_589_MHD_cls_018() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls_018);
        public static string n_589_MHD_cls_018b() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls_018b);
        public static string n_589_MHD_cls_019() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls_019);
        public static string n_589_MHD_cls_020() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls_020);
        public static string n_589_MHD_cls_021() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls_021);
        public static string n_589_MHD_cls_024() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls_024);
        public static string n_589_MHD_cls_024f() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls_024f);
        public static string n_589_MHD_cls_027() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls_027);
        public static string n_589_MHD_cls_028() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls_028);
        public static string n_589_MHD_cls_031() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls_031);
        public static string n_589_MHD_cls_034() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls_034);
        public static string n_589_MHD_cls_035() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls_035);
        public static string n_589_MHD_cls_036() => "n_589_MHD_cls_" + nameof(n_589_MHD_cls_036);
        /// <summary>
        /// These three still take the class prefix rather than one built from their own names:
        /// n_589_MHS_cls_001() returns n_589_MHD_cls_n_589_MHS_cls_001.
        /// </summary>
        public static string n_589_MHS_cls_001() => "n_589_MHD_cls_" + nameof(n_589_MHS_cls_001);
        public static string n_589_MOD_cls_002() => "n_589_MHD_cls_" + nameof(n_589_MOD_cls_002);
        public static string n_589_MOD_cls_007() => "n_589_MHD_cls_" + nameof(n_589_MOD_cls_007);
    }
    /// <summary>
    /// Keys here are properties, read without parentheses, each the prefix Clanek_165_2014_ plus
    /// the member name; the nested classes extend the prefix with their own names.
    /// </summary>
    public static class Clanek_165_2014
    {
        /// <summary>
        /// Example: cl_11 reads as Clanek_165_2014_cl_11 and cl_11_odst6 as
        /// Clanek_165_2014_cl_11_odst6, so a paragraph key always differs from its article key.
        /// </summary>
        public static string cl_11 => "Clanek_165_2014_" + nameof(cl_11);
        public static string cl_11_odst6 => "Clanek_165_2014_" + nameof(cl_11_odst6);
        public static string cl_15 => "Clanek_165_2014_" + nameof(cl_15);
        public static string cl_15_odst1 => "Clanek_165_2014_" + nameof(cl_15_odst1);
        public static string cl_16 => "Clanek_165_2014_" + nameof(cl_16);
        public static string cl_16_odst3 => "Clanek_165_2014_" + nameof(cl_16_odst3);
        public static string cl_16_odst5 => "Clanek_165_2014_" + nameof(cl_16_odst5);
        public static string cl_16_odst6 => "Clanek_165_2014_" + nameof(cl_16_odst6);
        /// <summary>
        /// The nested prefix Clanek_165_2014_cl_1_odst2_ is a literal, so renaming or moving this
        /// nested class leaves its keys unchanged, while renaming an Item member changes its key.
        /// </summary>
        public static class cl_1_odst2
        {
            /// <summary>
            /// Example: Item10 reads as Clanek_165_2014_cl_1_odst2_Item10.
            /// </summary>
            public static string Item10 => "Clanek_165_2014_cl_1_odst2_" + nameof(Item10);
            public static string Item3 => "Clanek_165_2014_cl_1_odst2_" + nameof(Item3);
            public static string Item5 => "Clanek_165_2014_cl_1_odst2_" + nameof(Item5);
            public static string Item7 => "Clanek_165_2014_cl_1_odst2_" + nameof(Item7);
            public static string Item9 => "Clanek_165_2014_cl_1_odst2_" + nameof(Item9);
        }
        /// <summary>
        /// Declaration order has no effect on the keys; these three yield Clanek_165_2014_cl_20,
        /// Clanek_165_2014_cl_20_odst1 and Clanek_165_2014_cl_20_odst6.
        /// </summary>
        public static string cl_20 => "Clanek_165_2014_" + nameof(cl_20);
        public static string cl_20_odst1 => "Clanek_165_2014_" + nameof(cl_20_odst1);
        public static string cl_20_odst6 => "Clanek_165_2014_" + nameof(cl_20_odst6);
        /// <summary>
        /// Item5 and Item7 occur here and in cl_1_odst2, but the nested prefixes keep the keys
        /// apart: Clanek_165_2014_cl_2_odst8_Item5 against Clanek_165_2014_cl_1_odst2_Item5.
        /// </summary>
        public static class cl_2_odst8
        {
            public static string Item4 => "Clanek_165_2014_cl_2_odst8_" + nameof(Item4);
            public static string Item5 => "Clanek_165_2014_cl_2_odst8_" + nameof(Item5);
            public static string Item6 => "Clanek_165_2014_cl_2_odst8_" + nameof(Item6);
            public static string Item7 => "Clanek_165_2014_cl_2_odst8_" + nameof(Item7);
        }
        /// <summary>
        /// Same scheme with prefix Clanek_165_2014_cl_7_odst1_; its Item4, Item8 and Item9 are
        /// likewise distinct from same-named members of the other nested classes.
        /// </summary>
        public static class cl_7_odst1
        {
            public static string Item10 => "Clanek_165_2014_cl_7_odst1_" + nameof(Item10);
            public static string Item11 => "Clanek_165_2014_cl_7_odst1_" + nameof(Item11);
            public static string Item19 => "Clanek_165_2014_cl_7_odst1_" + nameof(Item19);
            public static string Item4 => "Clanek_165_2014_cl_7_odst1_" + nameof(Item4);
            public static string Item8 => "Clanek_165_2014_cl_7_odst1_" + nameof(Item8);
            public static string Item9 => "Clanek_165_2014_cl_7_odst1_" + nameof(Item9);
        }
    }
    /// <summary>
    /// Sluzba and Norma hold nothing beyond the nested text classes and two field instances; every
    /// key below starts with Sluzba_Norma_ followed by the path of its holder.
    /// </summary>
    public static class Sluzba
    {
        public static class Norma
        {
            public static class n_PD_HUN_text
            {
                /// <summary>
                /// Example: pod.NEPSK reads as Sluzba_Norma_n_PD_HUN_text_pod_NEPSK, and the pod
                /// and sup parts keep these keys apart from each other.
                /// </summary>
                public static class pod
                {
                    public static string NEPSK => "Sluzba_Norma_n_PD_HUN_text_pod_" + nameof(NEPSK);
                    public static string TYZEN_NEP => "Sluzba_Norma_n_PD_HUN_text_pod_" + nameof(TYZEN_NEP);
                }
                /// <summary>
                /// The sup members end in _P or _P_2, so even their bare names do not clash with
                /// those in pod.
                /// </summary>
                public static class sup
                {
                    public static string NEPSK_P_2 => "Sluzba_Norma_n_PD_HUN_text_sup_" + nameof(NEPSK_P_2);
                    public static string TYZEN_NEP_P => "Sluzba_Norma_n_PD_HUN_text_sup_" + nameof(TYZEN_NEP_P);
                }
            }
            /// <summary>
            /// One shared instance of n_PRAX_Texty, which has no fields, so its keys are read as
            /// Sluzba.Norma.n_PRAX.NAME and so on; readonly keeps the field from being replaced,
            /// and any other instance would return the same strings.
            /// </summary>
            public static readonly n_PRAX_Texty n_PRAX = new n_PRAX_Texty();
            public class n_PRAX_Texty
            {
                /// <summary>
                /// The prefix uses the field name n_PRAX, not the class name n_PRAX_Texty: NAME
                /// reads as Sluzba_Norma_n_PRAX_NAME.
                /// </summary>
                public string NAME => "Sluzba_Norma_n_PRAX_" + nameof(NAME);
                /// <summary>
                /// Sluzba.Norma.n_PRAX.n_PRAX reads as Sluzba_Norma_n_PRAX_n_PRAX; the member
                /// shares the field's name but the two are separate.
                /// </summary>
                public string n_PRAX => "Sluzba_Norma_n_PRAX_" + nameof(n_PRAX);
                /// <summary>
                /// This p and the p in n_TUR_Texty give Sluzba_Norma_n_PRAX_p and
                /// Sluzba_Norma_n_TUR_p, two distinct keys.
                /// </summary>
                public string p => "Sluzba_Norma_n_PRAX_" + nameof(p);
            }
            /// <summary>
            /// Works like n_PRAX: one readonly instance whose instance properties return fixed keys
            /// with the prefix Sluzba_Norma_n_TUR_.
            /// </summary>
            public static readonly n_TUR_Texty n_TUR = new n_TUR_Texty();
            public class n_TUR_Texty
            {
                /// <summary>
                /// Sluzba.Norma.n_TUR.n_TUR reads as Sluzba_Norma_n_TUR_n_TUR, which differs from
                /// sk_sk.n_TUR further down, read as sk_sk_n_TUR.
                /// </summary>
                public string n_TUR => "Sluzba_Norma_n_TUR_" + nameof(n_TUR);
                /// <summary>
                /// The cmt and msg parts are only part of each member name; they do not change how
                /// the key is formed.
                /// </summary>
                public string n_TUR_cmt_CistyStit => "Sluzba_Norma_n_TUR_" + nameof(n_TUR_cmt_CistyStit);
                public string n_TUR_cmt_RozhodnutiKontrolora => "Sluzba_Norma_n_TUR_" + nameof(n_TUR_cmt_RozhodnutiKontrolora);
                public string n_TUR_msg_DobaDobaOdpocinkuMene9Hodin => "Sluzba_Norma_n_TUR_" + nameof(n_TUR_msg_DobaDobaOdpocinkuMene9Hodin);
                public string n_TUR_msg_DobaOdpocinku30Pod8Hodin => "Sluzba_Norma_n_TUR_" + nameof(n_TUR_msg_DobaOdpocinku30Pod8Hodin);
                public string n_TUR_msg_DobaOdpocinkuPod11Hodin => "Sluzba_Norma_n_TUR_" + nameof(n_TUR_msg_DobaOdpocinkuPod11Hodin);
                public string n_TUR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x => "Sluzba_Norma_n_TUR_" + nameof(n_TUR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x);
                public string n_TUR_msg_DobaRizeniDelsiJak10Hodin => "Sluzba_Norma_n_TUR_" + nameof(n_TUR_msg_DobaRizeniDelsiJak10Hodin);
                public string n_TUR_msg_DobaRizeniProdlouzenaNad9Hodin => "Sluzba_Norma_n_TUR_" + nameof(n_TUR_msg_DobaRizeniProdlouzenaNad9Hodin);
                public string n_TUR_msg_DobaRizeniVTydnuViceNez56Hodin => "Sluzba_Norma_n_TUR_" + nameof(n_TUR_msg_DobaRizeniVTydnuViceNez56Hodin);
                public string n_TUR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin => "Sluzba_Norma_n_TUR_" + nameof(n_TUR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin);
                public string n_TUR_msg_DvaZkraceneTOD => "Sluzba_Norma_n_TUR_" + nameof(n_TUR_msg_DvaZkraceneTOD);
                public string n_TUR_msg_NedodrzeniPrestavkyVRizeni => "Sluzba_Norma_n_TUR_" + nameof(n_TUR_msg_NedodrzeniPrestavkyVRizeni);
                public string n_TUR_msg_NenalezenTydenniOdpocinek => "Sluzba_Norma_n_TUR_" + nameof(n_TUR_msg_NenalezenTydenniOdpocinek);
                public string n_TUR_msg_NenalezenaNahradaOdpocinku => "Sluzba_Norma_n_TUR_" + nameof(n_TUR_msg_NenalezenaNahradaOdpocinku);
                public string n_TUR_msg_NepredlozeniRozpisuSluzeb => "Sluzba_Norma_n_TUR_" + nameof(n_TUR_msg_NepredlozeniRozpisuSluzeb);
                public string n_TUR_msg_NepredlozeniZaznamuOPrestupku => "Sluzba_Norma_n_TUR_" + nameof(n_TUR_msg_NepredlozeniZaznamuOPrestupku);
                public string n_TUR_msg_NespravnyRucniNeboDigitalniZaznam => "Sluzba_Norma_n_TUR_" + nameof(n_TUR_msg_NespravnyRucniNeboDigitalniZaznam);
                public string n_TUR_msg_NespravnyRucniZaznam => "Sluzba_Norma_n_TUR_" + nameof(n_TUR_msg_NespravnyRucniZaznam);
                public string n_TUR_msg_PorusenaOsadkaPraci => "Sluzba_Norma_n_TUR_" + nameof(n_TUR_msg_PorusenaOsadkaPraci);
                public string n_TUR_msg_PorusenaOsadkaRizenim => "Sluzba_Norma_n_TUR_" + nameof(n_TUR_msg_PorusenaOsadkaRizenim);
                public string n_TUR_msg_PredchoziTODNesplnujePodminkyNepravidelne => "Sluzba_Norma_n_TUR_" + nameof(n_TUR_msg_PredchoziTODNesplnujePodminkyNepravidelne);
                public string n_TUR_msg_PrekrocenaDobaMeziTODnepravidelna => "Sluzba_Norma_n_TUR_" + nameof(n_TUR_msg_PrekrocenaDobaMeziTODnepravidelna);
                public string n_TUR_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu => "Sluzba_Norma_n_TUR_" + nameof(n_TUR_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu);
                public string p => "Sluzba_Norma_n_TUR_" + nameof(p);
            }
        }
    }
    /// <summary>
    /// Its key n_AETR_BaseCL_norma differs from n_561_2017_NAME.norma, which reads
    /// n_561_2017_NAME_norma.
    /// </summary>
    public static class n_AETR_BaseCL
    {
        public static string norma => "n_AETR_BaseCL_" + nameof(norma);
    }
    /// <summary>
    /// Keys with prefix l_, read by n_462_MHD_2021 for its Name and LocCode, for the Clanek and
    /// Odstavec of its messages, and for the text pairs built in n_462_MHD_2021_LNG.
    /// </summary>
    public static class l
    {
        /// <summary>
        /// API_3_0_1__Laws_SK is the second argument of every bbL in n_462_MHD_2021_LNG and the
        /// Odstavec of the shortened-rest message; API_3_0_0__Laws_SK and API_4_0_1__Laws_SK are
        /// paired with texts in versions v000 and v001.
        /// </summary>
        public static string API_3_0_0__Laws_SK => "l_" + nameof(API_3_0_0__Laws_SK);
        public static string API_3_0_1__Laws_SK => "l_" + nameof(API_3_0_1__Laws_SK);
        public static string API_4_0_1__Laws_SK => "l_" + nameof(API_4_0_1__Laws_SK);
        /// <summary>
        /// A member name starting with an underscore gives a double underscore after the prefix, so
        /// this one reads as l__010__III__Nahrady___Nenalezena_nahrada__KRIZOVA_Text_3__Minut.
        /// </summary>
        public static string _010__III__Nahrady___Nenalezena_nahrada__KRIZOVA_Text_3__Minut => "l_" + nameof(_010__III__Nahrady___Nenalezena_nahrada__KRIZOVA_Text_3__Minut);
        public static string _010__II__Tydenni_ridici___7_Odpocinkory_I_Not_found_In_min => "l_" + nameof(_010__II__Tydenni_ridici___7_Odpocinkory_I_Not_found_In_min);
        public static string _010__I__Denne_ridici___Doba_rizeni_za_den_delsi_10_hodin_In_min__KRIZOVA_Text_3 => "l_" + nameof(_010__I__Denne_ridici___Doba_rizeni_za_den_delsi_10_hodin_In_min__KRIZOVA_Text_3);
        public static string _010__I__Denne_ridici___Dva_ZkraceneOdpocinkory_INPUT_1 => "l_" + nameof(_010__I__Denne_ridici___Dva_ZkraceneOdpocinkory_INPUT_1);
        public static string _010__I__Denne_ridici___Odpocinek_pod_6_hodin__po_dve_denni_smeny => "l_" + nameof(_010__I__Denne_ridici___Odpocinek_pod_6_hodin__po_dve_denni_smeny);
        public static string _010__I__Denne_ridici___Zkraceny_odpocinek_In_min__5_bodu => "l_" + nameof(_010__I__Denne_ridici___Zkraceny_odpocinek_In_min__5_bodu);
        public static string _010__I__Denne_ridici___nemeni__podm__KRIZOVA_Text_5__ => "l_" + nameof(_010__I__Denne_ridici___nemeni__podm__KRIZOVA_Text_5__);
        public static string _020__II_Tydenni_rizeni___Doba_rizeni_za_tyden_delsi_48_hodin_In_min__C => "l_" + nameof(_020__II_Tydenni_rizeni___Doba_rizeni_za_tyden_delsi_48_hodin_In_min__C);
        /// <summary>
        /// This name differs from the one at the end of the class only by its leading underscore,
        /// so the keys differ too: l__v03_... here, l_v03_... there; n_462_MHD_2021_LNG.norma uses
        /// this one, while version v000 uses the other.
        /// </summary>
        public static string _v03_SK_nizke_rocni_odpocinek___nizke_v_rizeni___Text => "l_" + nameof(_v03_SK_nizke_rocni_odpocinek___nizke_v_rizeni___Text);
        /// <summary>
        /// Serves both as the norm's Name and as ZakonKod of its messages, so those two values are
        /// always equal.
        /// </summary>
        public static string n_462_MHD_2021 => "l_" + nameof(n_462_MHD_2021);
        public static string n_462_MHD_2021_LocCode => "l_" + nameof(n_462_MHD_2021_LocCode);
        public static string n_462_MHD_2021_msg_ZkracenyDenniOdpocinekViceNez3xTydne => "l_" + nameof(n_462_MHD_2021_msg_ZkracenyDenniOdpocinekViceNez3xTydne);
        public static string n__010__II__Tydenni_ridici___7_Odpocinkory => "l_" + nameof(n__010__II__Tydenni_ridici___7_Odpocinkory);
        public static string n__010__II__Tydenni_ridici___odpocinek => "l_" + nameof(n__010__II__Tydenni_ridici___odpocinek);
        /// <summary>
        /// The n__010_ members serve as Clanek and Odstavec of the n_462_MHD_2021 messages; the
        /// daily-driving message, for one, pairs n__010__I__Denna_prac___uplat_generalno with its
        /// __Zrusenie key.
        /// </summary>
        public static string n__010__I__Denna_prac___denny_odpocinok => "l_" + nameof(n__010__I__Denna_prac___denny_odpocinok);
        public static string n__010__I__Denna_prac___prestavka => "l_" + nameof(n__010__I__Denna_prac___prestavka);
        public static string n__010__I__Denna_prac___uplat_generalno => "l_" + nameof(n__010__I__Denna_prac___uplat_generalno);
        public static string n__010__I__Denna_prac___uplat_generalno__Tyzdenna_pracovna_doba => "l_" + nameof(n__010__I__Denna_prac___uplat_generalno__Tyzdenna_pracovna_doba);
        public static string n__010__I__Denna_prac___uplat_generalno__Zrusenie => "l_" + nameof(n__010__I__Denna_prac___uplat_generalno__Zrusenie);
        /// <summary>
        /// Paired with API_4_0_1__Laws_SK in version v001; its key differs from the one below only
        /// by the _2_ part of the name.
        /// </summary>
        public static string v03_SK_nizke_rocni_odpocinek___nizke_v_rizeni___2___Text => "l_" + nameof(v03_SK_nizke_rocni_odpocinek___nizke_v_rizeni___2___Text);
        public static string v03_SK_nizke_rocni_odpocinek___nizke_v_rizeni___Text => "l_" + nameof(v03_SK_nizke_rocni_odpocinek___nizke_v_rizeni___Text);
    }
    /// <summary>
    /// Prefix sk_sk_; its n_TUR and lcTUR members never equal the keys of Sluzba.Norma.n_TUR
    /// because the prefixes differ.
    /// </summary>
    public static class sk_sk
    {
        public static string lcTUR => "sk_sk_" + nameof(lcTUR);
        public static string lcTUR_POHBPOHPRE => "sk_sk_" + nameof(lcTUR_POHBPOHPRE);
        public static string lcTUR_POHMOCI => "sk_sk_" + nameof(lcTUR_POHMOCI);
        public static string lcTUR_POHOT => "sk_sk_" + nameof(lcTUR_POHOT);
        public static string lcTUR_PRA => "sk_sk_" + nameof(lcTUR_PRA);
        public static string n_TUR => "sk_sk_" + nameof(n_TUR);
        public static string n_TUR_DNES_PREKRYV_POST => "sk_sk_" + nameof(n_TUR_DNES_PREKRYV_POST);
        public static string n_TUR_DOJ_PRA_IZ => "sk_sk_" + nameof(n_TUR_DOJ_PRA_IZ);
        public static string n_TUR_msg_ChybaStartEnd => "sk_sk_" + nameof(n_TUR_msg_ChybaStartEnd);
        public static string n_TUR_msg_Odst3 => "sk_sk_" + nameof(n_TUR_msg_Odst3);
        public static string n_TUR_msg_Par27 => "sk_sk_" + nameof(n_TUR_msg_Par27);
    }
    /// <summary>
    /// These keys are compared with item types in n_462_MHD_2021: CopyItems looks for DDR and
    /// inserts ODPP, the day and week tests sum DDR and DDRP, and the break class counts ODP and
    /// DDRNormal. Renaming a member changes its key, so any Typ stored under the old key would stop
    /// matching.
    /// </summary>
    public static class _002_MHD_LNG
    {
        /// <summary>
        /// Example: DDR reads as _002_MHD_LNG_DDR, the value CopyItems compares with item.Typ and
        /// passes to NextType.
        /// </summary>
        public static string DDR => "_002_MHD_LNG_" + nameof(DDR);
        public static string DDRNormal => "_002_MHD_LNG_" + nameof(DDRNormal);
        public static string DDRP => "_002_MHD_LNG_" + nameof(DDRP);
        /// <summary>
        /// ODP is summed as daily rest in TestDay and also counts as break time; ODPP is the type
        /// given to the items CopyItems inserts into short gaps.
        /// </summary>
        public static string ODP => "_002_MHD_LNG_" + nameof(ODP);
        public static string ODPP => "_002_MHD_LNG_" + nameof(ODPP);
    }
    /// <summary>
    /// NPR, read as _020_LNG_NPR, is one of the three types the break class of n_462_MHD_2021
    /// counts as break.
    /// </summary>
    public static class _020_LNG
    {
        public static string NPR => "_020_LNG_" + nameof(NPR);
    }
    /// <summary>
    /// Prefix AetrZakonikPrace_; Clanek38 and Clanek384 give distinct keys because each key carries
    /// its member's full name.
    /// </summary>
    public static class AetrZakonikPrace
    {
        public static string Clanek341141342 => "AetrZakonikPrace_" + nameof(Clanek341141342);
        public static string Clanek3419 => "AetrZakonikPrace_" + nameof(Clanek3419);
        public static string Clanek38 => "AetrZakonikPrace_" + nameof(Clanek38);
        public static string Clanek384 => "AetrZakonikPrace_" + nameof(Clanek384);
        public static string Kod_589_2002 => "AetrZakonikPrace_" + nameof(Kod_589_2002);
    }
    /// <summary>
    /// Prefix n_561_2017_NAME_, so n_561_2017_JIZ_PRA reads as n_561_2017_NAME_n_561_2017_JIZ_PRA,
    /// repeating the norm part.
    /// </summary>
    public static class n_561_2017_NAME
    {
        public static string loc => "n_561_2017_NAME_" + nameof(loc);
        public static string n_561_2017_JIZ_PRA => "n_561_2017_NAME_" + nameof(n_561_2017_JIZ_PRA);
        public static string n_561_2017_NEPRAVIDELNA => "n_561_2017_NAME_" + nameof(n_561_2017_NEPRAVIDELNA);
        public static string norma => "n_561_2017_NAME_" + nameof(norma);
    }
    /// <summary>
    /// KOD and NAZEV occur here and in n_AUT_AZG_Norma; only the prefix keeps n_CZ13_Norma_NAZEV
    /// apart from n_AUT_AZG_Norma_NAZEV, while n_CZ13_PD.NAZEV reads as plain NAZEV.
    /// </summary>
    public static class n_CZ13_Norma
    {
        public static string KOD => "n_CZ13_Norma_" + nameof(KOD);
        public static string NAZEV => "n_CZ13_Norma_" + nameof(NAZEV);
    }
    public static class n_AUT_AZG_Norma
    {
        public static string KOD => "n_AUT_AZG_Norma_" + nameof(KOD);
        public static string NAZEV => "n_AUT_AZG_Norma_" + nameof(NAZEV);
    }
    /// <summary>
    /// Prefix n_AUT_AZG_HtmlText_, distinct from n_AUT_AZG_Norma_, so these keys never equal the
    /// norm's KOD or NAZEV.
    /// </summary>
    public static class n_AUT_AZG_HtmlText
    {
        public static string ODSTAVEC_4 => "n_AUT_AZG_HtmlText_" + nameof(ODSTAVEC_4);
        public static string ODSTAVEC_6 => "n_AUT_AZG_HtmlText_" + nameof(ODSTAVEC_6);
        public static string ZAKAZ_PREKROCENI_DOBY_SMENY => "n_AUT_AZG_HtmlText_" + nameof(ZAKAZ_PREKROCENI_DOBY_SMENY);
    }
    /// <summary>
    /// Same scheme with prefix n_CZ13_HtmlText_; ODSTAVEC_2 reads as n_CZ13_HtmlText_ODSTAVEC_2.
    /// </summary>
    public static class n_CZ13_HtmlText
    {
        public static string ODSTAVEC_2 => "n_CZ13_HtmlText_" + nameof(ODSTAVEC_2);
        public static string PRESTAVKA_V_PRACI_SMI_NAHRADIT_DOBU_ODPOCINKU_SMENY => "n_CZ13_HtmlText_" + nameof(PRESTAVKA_V_PRACI_SMI_NAHRADIT_DOBU_ODPOCINKU_SMENY);
    }
    /// <summary>
    /// Example: exception_PrevItemNotFound reads as n_561_2017_TXT_exception_PrevItemNotFound;
    /// reading it only returns that string.
    /// </summary>
    public static class n_561_2017_TXT
    {
        public static string exception_PrevItemNotFound => "n_561_2017_TXT_" + nameof(exception_PrevItemNotFound);
        public static string exception_TodWeekCouldNotBeNull => "n_561_2017_TXT_" + nameof(exception_TodWeekCouldNotBeNull);
    }
}
