// Text holders of the norms (their texts are not in the first commit): each member returns only its own name (nameof).
namespace lornerex.Welmerio.AetrIII.Normy
{
    public static class NormyStrings
    {
        public static string Clanek462SK() => nameof(Clanek462SK);
        public static string Mhd462_DobaOdpocinkuPod11Hodin() => nameof(Mhd462_DobaOdpocinkuPod11Hodin);
        public static string Mhd462_DobaOdpocinkuPod11HodinVeDvouDnech() => nameof(Mhd462_DobaOdpocinkuPod11HodinVeDvouDnech);
        public static string Mhd462_DobaOdpocinkuPod6Hodin() => nameof(Mhd462_DobaOdpocinkuPod6Hodin);
        public static string Mhd462_DobaRizeniDelsiJak10Hodin() => nameof(Mhd462_DobaRizeniDelsiJak10Hodin);
        public static string Mhd462_DobaRizeniVTydnuDelsiJak48Hodin() => nameof(Mhd462_DobaRizeniVTydnuDelsiJak48Hodin);
        public static string Mhd462_NedodrzeniPrestavkyVRizeni() => nameof(Mhd462_NedodrzeniPrestavkyVRizeni);
        public static string Mhd462_NenalezenTydenniOdpocinekV7Dnech() => nameof(Mhd462_NenalezenTydenniOdpocinekV7Dnech);
        public static string Mhd462_NenalezenaNahradaOdpocinku() => nameof(Mhd462_NenalezenaNahradaOdpocinku);
        public static string Mhd462_Norma() => nameof(Mhd462_Norma);
        public static string Mhd462_Sekce() => nameof(Mhd462_Sekce);
        public static string Mhd462_ZkracenyDenniOdpocinekViceNez3xTydne() => nameof(Mhd462_ZkracenyDenniOdpocinekViceNez3xTydne);
        public static string OdstavecObecny() => nameof(OdstavecObecny);
        public static string OdstavecZaznamy() => nameof(OdstavecZaznamy);
        public static string PismenoCasJizdyAOdpocinku() => nameof(PismenoCasJizdyAOdpocinku);
        public static string PismenoDruhCinnosti() => nameof(PismenoDruhCinnosti);
        public static string PismenoDuvodVytisk() => nameof(PismenoDuvodVytisk);
        public static string PismenoFalsovani() => nameof(PismenoFalsovani);
        public static string PismenoHacking() => nameof(PismenoHacking);
        public static string PismenoJinyZamestnavatel() => nameof(PismenoJinyZamestnavatel);
        public static string PismenoKradezKarty() => nameof(PismenoKradezKarty);
        public static string PismenoManipulace() => nameof(PismenoManipulace);
        public static string PismenoOdmitnutiKontroly() => nameof(PismenoOdmitnutiKontroly);
        public static string PismenoPoskytnutiKarty() => nameof(PismenoPoskytnutiKarty);
        public static string PismenoPracovniPomer() => nameof(PismenoPracovniPomer);
        public static string PismenoRozpisSluzeb() => nameof(PismenoRozpisSluzeb);
        public static string PismenoVyhodaZaVzdalenost() => nameof(PismenoVyhodaZaVzdalenost);
        public static string PismenoVymenaKarty() => nameof(PismenoVymenaKarty);
        public static string PismenoZaznamOPrestupku() => nameof(PismenoZaznamOPrestupku);
    }
    public static class n_589_MHD_cls
    {
        public static string ZP_cls200_1() => nameof(ZP_cls200_1);
        public static string n_589_MHD_cls017_3() => nameof(n_589_MHD_cls017_3);
        public static string n_589_MHD_cls017_3a() => nameof(n_589_MHD_cls017_3a);
        public static string n_589_MHD_cls018c() => nameof(n_589_MHD_cls018c);
        public static string n_589_MHD_cls_002() => nameof(n_589_MHD_cls_002);
        public static string n_589_MHD_cls_006() => nameof(n_589_MHD_cls_006);
        public static string n_589_MHD_cls_010() => nameof(n_589_MHD_cls_010);
        public static string n_589_MHD_cls_011() => nameof(n_589_MHD_cls_011);
        public static string n_589_MHD_cls_012() => nameof(n_589_MHD_cls_012);
        public static string n_589_MHD_cls_013() => nameof(n_589_MHD_cls_013);
        public static string n_589_MHD_cls_014() => nameof(n_589_MHD_cls_014);
        public static string n_589_MHD_cls_015() => nameof(n_589_MHD_cls_015);
        public static string n_589_MHD_cls_016() => nameof(n_589_MHD_cls_016);
        public static string n_589_MHD_cls_017() => nameof(n_589_MHD_cls_017);
        public static string n_589_MHD_cls_017b() => nameof(n_589_MHD_cls_017b);
        public static string n_589_MHD_cls_017f() => nameof(n_589_MHD_cls_017f);
        public static string n_589_MHD_cls_018() => nameof(n_589_MHD_cls_018);
        public static string n_589_MHD_cls_018b() => nameof(n_589_MHD_cls_018b);
        public static string n_589_MHD_cls_019() => nameof(n_589_MHD_cls_019);
        public static string n_589_MHD_cls_020() => nameof(n_589_MHD_cls_020);
        public static string n_589_MHD_cls_021() => nameof(n_589_MHD_cls_021);
        public static string n_589_MHD_cls_024() => nameof(n_589_MHD_cls_024);
        public static string n_589_MHD_cls_024f() => nameof(n_589_MHD_cls_024f);
        public static string n_589_MHD_cls_027() => nameof(n_589_MHD_cls_027);
        public static string n_589_MHD_cls_028() => nameof(n_589_MHD_cls_028);
        public static string n_589_MHD_cls_031() => nameof(n_589_MHD_cls_031);
        public static string n_589_MHD_cls_034() => nameof(n_589_MHD_cls_034);
        public static string n_589_MHD_cls_035() => nameof(n_589_MHD_cls_035);
        public static string n_589_MHD_cls_036() => nameof(n_589_MHD_cls_036);
        public static string n_589_MHS_cls_001() => nameof(n_589_MHS_cls_001);
        public static string n_589_MOD_cls_002() => nameof(n_589_MOD_cls_002);
        public static string n_589_MOD_cls_007() => nameof(n_589_MOD_cls_007);
    }
    public static class Clanek_165_2014
    {
        public static string cl_11 => nameof(cl_11);
        public static string cl_11_odst6 => nameof(cl_11_odst6);
        public static string cl_15 => nameof(cl_15);
        public static string cl_15_odst1 => nameof(cl_15_odst1);
        public static string cl_16 => nameof(cl_16);
        public static string cl_16_odst3 => nameof(cl_16_odst3);
        public static string cl_16_odst5 => nameof(cl_16_odst5);
        public static string cl_16_odst6 => nameof(cl_16_odst6);
        public static class cl_1_odst2
        {
            public static string Item10 => nameof(Item10);
            public static string Item3 => nameof(Item3);
            public static string Item5 => nameof(Item5);
            public static string Item7 => nameof(Item7);
            public static string Item9 => nameof(Item9);
        }
        public static string cl_20 => nameof(cl_20);
        public static string cl_20_odst1 => nameof(cl_20_odst1);
        public static string cl_20_odst6 => nameof(cl_20_odst6);
        public static class cl_2_odst8
        {
            public static string Item4 => nameof(Item4);
            public static string Item5 => nameof(Item5);
            public static string Item6 => nameof(Item6);
            public static string Item7 => nameof(Item7);
        }
        public static class cl_7_odst1
        {
            public static string Item10 => nameof(Item10);
            public static string Item11 => nameof(Item11);
            public static string Item19 => nameof(Item19);
            public static string Item4 => nameof(Item4);
            public static string Item8 => nameof(Item8);
            public static string Item9 => nameof(Item9);
        }
    }
    public static class Sluzba
    {
        public static class Norma
        {
            public static class n_PD_HUN_text
            {
                public static class pod
                {
                    public static string NEPSK => nameof(NEPSK);
                    public static string TYZEN_NEP => nameof(TYZEN_NEP);
                }
                public static class sup
                {
                    public static string NEPSK_P_2 => nameof(NEPSK_P_2);
                    public static string TYZEN_NEP_P => nameof(TYZEN_NEP_P);
                }
            }
            public static readonly n_PRAX_Texty n_PRAX = new n_PRAX_Texty();
            public class n_PRAX_Texty
            {
                public string NAME => nameof(NAME);
                public string n_PRAX => nameof(n_PRAX);
                public string p => nameof(p);
            }
            public static readonly n_TUR_Texty n_TUR = new n_TUR_Texty();
            public class n_TUR_Texty
            {
                public string n_TUR => nameof(n_TUR);
                public string n_TUR_cmt_CistyStit => nameof(n_TUR_cmt_CistyStit);
                public string n_TUR_cmt_RozhodnutiKontrolora => nameof(n_TUR_cmt_RozhodnutiKontrolora);
                public string n_TUR_msg_DobaDobaOdpocinkuMene9Hodin => nameof(n_TUR_msg_DobaDobaOdpocinkuMene9Hodin);
                public string n_TUR_msg_DobaOdpocinku30Pod8Hodin => nameof(n_TUR_msg_DobaOdpocinku30Pod8Hodin);
                public string n_TUR_msg_DobaOdpocinkuPod11Hodin => nameof(n_TUR_msg_DobaOdpocinkuPod11Hodin);
                public string n_TUR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x => nameof(n_TUR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x);
                public string n_TUR_msg_DobaRizeniDelsiJak10Hodin => nameof(n_TUR_msg_DobaRizeniDelsiJak10Hodin);
                public string n_TUR_msg_DobaRizeniProdlouzenaNad9Hodin => nameof(n_TUR_msg_DobaRizeniProdlouzenaNad9Hodin);
                public string n_TUR_msg_DobaRizeniVTydnuViceNez56Hodin => nameof(n_TUR_msg_DobaRizeniVTydnuViceNez56Hodin);
                public string n_TUR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin => nameof(n_TUR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin);
                public string n_TUR_msg_DvaZkraceneTOD => nameof(n_TUR_msg_DvaZkraceneTOD);
                public string n_TUR_msg_NedodrzeniPrestavkyVRizeni => nameof(n_TUR_msg_NedodrzeniPrestavkyVRizeni);
                public string n_TUR_msg_NenalezenTydenniOdpocinek => nameof(n_TUR_msg_NenalezenTydenniOdpocinek);
                public string n_TUR_msg_NenalezenaNahradaOdpocinku => nameof(n_TUR_msg_NenalezenaNahradaOdpocinku);
                public string n_TUR_msg_NepredlozeniRozpisuSluzeb => nameof(n_TUR_msg_NepredlozeniRozpisuSluzeb);
                public string n_TUR_msg_NepredlozeniZaznamuOPrestupku => nameof(n_TUR_msg_NepredlozeniZaznamuOPrestupku);
                public string n_TUR_msg_NespravnyRucniNeboDigitalniZaznam => nameof(n_TUR_msg_NespravnyRucniNeboDigitalniZaznam);
                public string n_TUR_msg_NespravnyRucniZaznam => nameof(n_TUR_msg_NespravnyRucniZaznam);
                public string n_TUR_msg_PorusenaOsadkaPraci => nameof(n_TUR_msg_PorusenaOsadkaPraci);
                public string n_TUR_msg_PorusenaOsadkaRizenim => nameof(n_TUR_msg_PorusenaOsadkaRizenim);
                public string n_TUR_msg_PredchoziTODNesplnujePodminkyNepravidelne => nameof(n_TUR_msg_PredchoziTODNesplnujePodminkyNepravidelne);
                public string n_TUR_msg_PrekrocenaDobaMeziTODnepravidelna => nameof(n_TUR_msg_PrekrocenaDobaMeziTODnepravidelna);
                public string n_TUR_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu => nameof(n_TUR_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu);
                public string p => nameof(p);
            }
        }
    }
    public static class n_AETR_BaseCL
    {
        public static string norma => nameof(norma);
    }
    public static class l
    {
        public static string API_3_0_0__Laws_SK => nameof(API_3_0_0__Laws_SK);
        public static string API_3_0_1__Laws_SK => nameof(API_3_0_1__Laws_SK);
        public static string API_4_0_1__Laws_SK => nameof(API_4_0_1__Laws_SK);
        public static string _010__III__Nahrady___Nenalezena_nahrada__KRIZOVA_Text_3__Minut => nameof(_010__III__Nahrady___Nenalezena_nahrada__KRIZOVA_Text_3__Minut);
        public static string _010__II__Tydenni_ridici___7_Odpocinkory_I_Not_found_In_min => nameof(_010__II__Tydenni_ridici___7_Odpocinkory_I_Not_found_In_min);
        public static string _010__I__Denne_ridici___Doba_rizeni_za_den_delsi_10_hodin_In_min__KRIZOVA_Text_3 => nameof(_010__I__Denne_ridici___Doba_rizeni_za_den_delsi_10_hodin_In_min__KRIZOVA_Text_3);
        public static string _010__I__Denne_ridici___Dva_ZkraceneOdpocinkory_INPUT_1 => nameof(_010__I__Denne_ridici___Dva_ZkraceneOdpocinkory_INPUT_1);
        public static string _010__I__Denne_ridici___Odpocinek_pod_6_hodin__po_dve_denni_smeny => nameof(_010__I__Denne_ridici___Odpocinek_pod_6_hodin__po_dve_denni_smeny);
        public static string _010__I__Denne_ridici___Zkraceny_odpocinek_In_min__5_bodu => nameof(_010__I__Denne_ridici___Zkraceny_odpocinek_In_min__5_bodu);
        public static string _010__I__Denne_ridici___nemeni__podm__KRIZOVA_Text_5__ => nameof(_010__I__Denne_ridici___nemeni__podm__KRIZOVA_Text_5__);
        public static string _020__II_Tydenni_rizeni___Doba_rizeni_za_tyden_delsi_48_hodin_In_min__C => nameof(_020__II_Tydenni_rizeni___Doba_rizeni_za_tyden_delsi_48_hodin_In_min__C);
        public static string _v03_SK_nizke_rocni_odpocinek___nizke_v_rizeni___Text => nameof(_v03_SK_nizke_rocni_odpocinek___nizke_v_rizeni___Text);
        public static string n_462_MHD_2021 => nameof(n_462_MHD_2021);
        public static string n_462_MHD_2021_LocCode => nameof(n_462_MHD_2021_LocCode);
        public static string n_462_MHD_2021_msg_ZkracenyDenniOdpocinekViceNez3xTydne => nameof(n_462_MHD_2021_msg_ZkracenyDenniOdpocinekViceNez3xTydne);
        public static string n__010__II__Tydenni_ridici___7_Odpocinkory => nameof(n__010__II__Tydenni_ridici___7_Odpocinkory);
        public static string n__010__II__Tydenni_ridici___odpocinek => nameof(n__010__II__Tydenni_ridici___odpocinek);
        public static string n__010__I__Denna_prac___denny_odpocinok => nameof(n__010__I__Denna_prac___denny_odpocinok);
        public static string n__010__I__Denna_prac___prestavka => nameof(n__010__I__Denna_prac___prestavka);
        public static string n__010__I__Denna_prac___uplat_generalno => nameof(n__010__I__Denna_prac___uplat_generalno);
        public static string n__010__I__Denna_prac___uplat_generalno__Tyzdenna_pracovna_doba => nameof(n__010__I__Denna_prac___uplat_generalno__Tyzdenna_pracovna_doba);
        public static string n__010__I__Denna_prac___uplat_generalno__Zrusenie => nameof(n__010__I__Denna_prac___uplat_generalno__Zrusenie);
        public static string v03_SK_nizke_rocni_odpocinek___nizke_v_rizeni___2___Text => nameof(v03_SK_nizke_rocni_odpocinek___nizke_v_rizeni___2___Text);
        public static string v03_SK_nizke_rocni_odpocinek___nizke_v_rizeni___Text => nameof(v03_SK_nizke_rocni_odpocinek___nizke_v_rizeni___Text);
    }
    public static class sk_sk
    {
        public static string lcTUR => nameof(lcTUR);
        public static string lcTUR_POHBPOHPRE => nameof(lcTUR_POHBPOHPRE);
        public static string lcTUR_POHMOCI => nameof(lcTUR_POHMOCI);
        public static string lcTUR_POHOT => nameof(lcTUR_POHOT);
        public static string lcTUR_PRA => nameof(lcTUR_PRA);
        public static string n_TUR => nameof(n_TUR);
        public static string n_TUR_DNES_PREKRYV_POST => nameof(n_TUR_DNES_PREKRYV_POST);
        public static string n_TUR_DOJ_PRA_IZ => nameof(n_TUR_DOJ_PRA_IZ);
        public static string n_TUR_msg_ChybaStartEnd => nameof(n_TUR_msg_ChybaStartEnd);
        public static string n_TUR_msg_Odst3 => nameof(n_TUR_msg_Odst3);
        public static string n_TUR_msg_Par27 => nameof(n_TUR_msg_Par27);
    }
    public static class _002_MHD_LNG
    {
        public static string DDR => nameof(DDR);
        public static string DDRNormal => nameof(DDRNormal);
        public static string DDRP => nameof(DDRP);
        public static string ODP => nameof(ODP);
        public static string ODPP => nameof(ODPP);
    }
    public static class _020_LNG
    {
        public static string NPR => nameof(NPR);
    }
    public static class AetrZakonikPrace
    {
        public static string Clanek341141342 => nameof(Clanek341141342);
        public static string Clanek3419 => nameof(Clanek3419);
        public static string Clanek38 => nameof(Clanek38);
        public static string Clanek384 => nameof(Clanek384);
        public static string Kod_589_2002 => nameof(Kod_589_2002);
    }
    public static class n_561_2017_NAME
    {
        public static string loc => nameof(loc);
        public static string n_561_2017_JIZ_PRA => nameof(n_561_2017_JIZ_PRA);
        public static string n_561_2017_NEPRAVIDELNA => nameof(n_561_2017_NEPRAVIDELNA);
        public static string norma => nameof(norma);
    }
    public static class n_CZ13_Norma
    {
        public static string KOD => nameof(KOD);
        public static string NAZEV => nameof(NAZEV);
    }
    public static class n_AUT_AZG_Norma
    {
        public static string KOD => nameof(KOD);
        public static string NAZEV => nameof(NAZEV);
    }
    public static class n_AUT_AZG_HtmlText
    {
        public static string ODSTAVEC_4 => nameof(ODSTAVEC_4);
        public static string ODSTAVEC_6 => nameof(ODSTAVEC_6);
        public static string ZAKAZ_PREKROCENI_DOBY_SMENY => nameof(ZAKAZ_PREKROCENI_DOBY_SMENY);
    }
    public static class n_CZ13_HtmlText
    {
        public static string ODSTAVEC_2 => nameof(ODSTAVEC_2);
        public static string PRESTAVKA_V_PRACI_SMI_NAHRADIT_DOBU_ODPOCINKU_SMENY => nameof(PRESTAVKA_V_PRACI_SMI_NAHRADIT_DOBU_ODPOCINKU_SMENY);
    }
    public static class n_561_2017_TXT
    {
        public static string exception_PrevItemNotFound => nameof(exception_PrevItemNotFound);
        public static string exception_TodWeekCouldNotBeNull => nameof(exception_TodWeekCouldNotBeNull);
    }
}
