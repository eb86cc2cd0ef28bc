/*
 * Holds the shared names and texts of the document report: template block and item names, property
 * names passed to SetValue, report-parameter keys, the date format, feature switches and the help
 * texts that r100Doklad shows when an item is clicked. r100Doklad reads every value here by name.
 * The string values, not the constant names, are what SetValue and REPParams receive, so changing
 * a value changes which item or parameter is addressed. The only members that can change at run
 * time are the static help strings.
 */
using System.Windows.Forms;

using lornerex.Libs.Report;

using lornerex.Welmerio.Bussiness;
using lornerex.DBII;
using lornerex.App;

namespace lornerex.Welmerio.Reports
{
   public static class Cons
   {
      /// <summary>
      /// Image name that GetImage in r100Doklad answers with the background resource; any other
      /// name gets null.
      /// </summary>
      public const string ICONBACK = "iconBack";

      /// <summary>
      /// Property names given as the second argument of SetValue and GetValue: TEXT sets an item's
      /// text, INVISIBLE a flag, ID the value Record4 stores on M14 and N14, XTEXT and XDESIGN the
      /// language-item markers set by HeaderWithHelp, and SELECTEDLIKE the colour set on a footer
      /// marker after a saved update.
      /// </summary>
      public const string TEXT = "Text";
      public const string INVISIBLE = "Invisible";
      public const string ID = "ID";
      public const string XTEXT = "XText";
      public const string XDESIGN = "XDesign";
      public const string SELECTEDLIKE = "SelectedLike";

      /// <summary>
      /// Item and block names of the header area. HEADER_TOP and HEADER_TOPNO name the top block of
      /// the full and the compact layout, and H3 to H11 are the centre's contact fields, with H6
      /// filled only by the compact layout, where it holds the country.
      /// </summary>
      public const string NOTE = "Note";
      public const string HEADER = "Header";
      public const string H1 = "H1";
      public const string H2 = "H2";
      public const string H3 = "H3";
      public const string H5 = "H5";
      public const string H6 = "H6";
      public const string H7 = "H7";
      public const string H9 = "H9";
      public const string H11 = "H11";
      public const string HEADER_TOP = "h2";
      public const string HEADER_TOPNO = "h1";
      /// <summary>
      /// Names of the eight language items that HeaderWithHelp marks; LNGDEFAULT is the item whose
      /// click clears the chosen report language.
      /// </summary>
      public const string PHEADER1 = "h2:P1";
      public const string PHEADER2 = "h2:PY";
      public const string PHEADER3 = "h2:PA";
      public const string PHEADER4 = "h2:PAS";
      public const string PHEADER5 = "h2:PT";
      public const string PHEADER6 = "h2:PF";
      public const string PHEADER7 = "h2:PE";
      public const string PHEADER8 = "h2:P8";
      public const string LNGDEFAULT = "h2:PL";

      /// <summary>
      /// PERSON and MAIN are blocks of the full layout, PERSON_NOTE and MAIN_NOTE of the compact
      /// one; M1 to M6 are the type marks, M8 to M16 and N14 the user and driver fields, and the
      /// P-prefixed items are help markers whose click shows the matching *VALUE text.
      /// </summary>
      public const string PERSON = "Person";
      public const string PERSON_NOTE = "person1";
      public const string MAIN = "Main";
      public const string MAIN_NOTE = "main1";
      public const string M1 = "M1";
      public const string M2 = "M2";
      public const string M3 = "M3";
      public const string M4 = "M4";
      public const string M5 = "M5";
      public const string M6 = "M6";

      public const string M10 = "M10";
      public const string M12 = "M12";
      public const string M14 = "M14";
      public const string N14 = "N14";
      public const string M16 = "M16";
      public const string M8 = "M8";
      public const string M9 = "M9";
      public const string PICKPL = "PickPl";
      public const string PHOME = "PHome";
      public const string PNAME = "PName";
      public const string PBIRTH = "PBirth";
      public const string PREG = "PReg";
      public const string POSET = "POset";
      public const string PTIMESTART = "PTimeStart";
      public const string PTIMEEND = "PTimeEnd";
      public const string PDISCIPLINE = "PDiscipline";
      public const string PSPLIT = "PSplit";
      public const string PACCIDENT = "PAccident";
      public const string PCAR = "PCar";
      public const string PTREAT = "PTreat";
      public const string PDIS = "PDis";
      public const string POSAC = "POSAC";
      public const string PACC = "PAcc";
      public const string PCARDAM = "PCarDam";
      public const string PUSER = "PUser";

      /// <summary>
      /// Items for the time and date of the period start (CASOD, DATOD) and end (CASDO, DATDO),
      /// filled by Record5.
      /// </summary>
      public const string CASOD = "caaod";
      public const string CASDO = "caado";
      public const string DATOD = "daaod";
      public const string DATDO = "daado";

      /// <summary>
      /// F2 and F4 hold the creation place and date, F12 and F13 the signing place and date, and
      /// F1, F3, F11 and F15 are the markers whose help text tells whether the value was filled in;
      /// FOOTER_NOTE is the compact layout's footer block.
      /// </summary>
      public const string FOOTER = "Footer";
      public const string F1 = "F1";
      public const string F2 = "F2";
      public const string F3 = "F3";
      public const string F4 = "F4";
      public const string F11 = "F11";
      public const string F12 = "F12";
      public const string F13 = "F13";
      public const string F15 = "F15";

      public const string FOOTER_NOTE = "footer1";

      /// <summary>
      /// XText values: every language item gets X13 and the selected one X15; ActiveItemClicked
      /// treats an item whose LockID equals X13 as a language choice.
      /// </summary>
      public const string X13 = "13";
      public const string X15 = "15";

      /// <summary>
      /// Written as the mark of the matching document type, and also compared with the
      /// cTXT_DOKLADTEXT parameter: only when that parameter equals it is the compact layout built.
      /// </summary>
      public const string cXCROSS = "x";

      /// <summary>
      /// Joins surname, first name and PRIPIS in Record3, and the message text with the driver
      /// name.
      /// </summary>
      public const string cONESPACE = " ";
      public const string cCENTRALINE = "-";
      public const string cNOTETEXT = "Oznámení";

      /// <summary>
      /// Switches read by FooterRecord6DateTest: with cUPDATEDOKLAD true, filled-in values are
      /// saved when the user may edit, and the cCURRENT* switches allow an empty place or date to
      /// be filled at all.
      /// </summary>
      public const bool cUPDATEDOKLAD = true;

      /// <summary>
      /// Day and month zero-padded to two digits, four-digit year, separated by dots.
      /// </summary>
      public const string DATE_SHORT = "dd.MM.yyyy";
      public const bool cCURRENTDATE = true;
      public const bool cCURRENTDATEOTHER = true;
      public const bool cCURRENTPLACE = true;
      public const bool cCURRENTPLACEOTHER = true;

      /// <summary>
      /// Keys in REPParams: DOKLADTEXT selects the layout, ADRESA holds the hand-entered address
      /// for H5, LNG the report language, and ID is appended to a driver ID to hold an override for
      /// M14.
      /// </summary>
      public const string cTXT_DOKLADTEXT = "r100Doklad.doklad.text";

      public const string cTXT_ADRESA = "r100Doklad.adresa";
      
      public const string cTXT_LNG = "r100Doklad.language";
      public const string cTXT_ID = "r100Doklad.id";

      /// <summary>
      /// Returns the place-and-date prefix printed in H2. The culture name is compared exactly, so
      /// any other culture, such as an invariant one, gets an empty string and H2 stays empty.
      /// </summary>
      public static string GetDate(string culture)
      {
         if(culture == "cs-CZ")
            return "V Městci dne ";
         if(culture == "de-DE")
            return "Městec, am ";
         if(culture == "en-GB")
            return "Městec, on ";
         return "";
      }

      /// <summary>
      /// Parameter name handed to rXXX.XSet when the PICKPL item is clicked.
      /// </summary>
      public static string PICKSECONDVALUE = "PickSecondValue";

      /// <summary>
      /// Help texts for the help markers; ActiveItemClicked passes the one matching the clicked
      /// item to rXXX.XHelp, with M4 and M5 mapped to ACDVALUE and VYBVALUE.
      /// </summary>
      public static string NAMEVALUE = "Defines name of person ...";
      public static string BIRTHVALUE = "Defines birth number of person ...";
      public static string REGVALUE = "Defines registration number of person ...";
      public static string HOMEVALUE = "Defines registration address of person ...";
      public static string TIMESTARTVALUE = "Defines time of Confirmation ...";
      public static string TIMEENDVALUE = "Defines date of Confirmation ...";
      public static string DISCIPLINEVALUE = "Defines reason for Disciplinary measures ...";
      public static string ACCIDENTVALUE = "Defines reason for Accident report ...";
      public static string SPLITVALUE = "Defines place for Accident report ...";
      public static string CARVALUE = "Defines car plate number of Car Accident report ...";
      public static string TREATVALUE = "Defines reason for Medical treatment ...";
      public static string USERVALUE = "Defines name and position of user ...";

      public static string ACDVALUE = "Definuje o jakou nehodu se jedná...";
      public static string VYBVALUE = "Definuje o jaké poškození firemního vozidla se jedná...";

      public static string MARK1VALUE = "Označuje doklad o disciplinárním opatření ...";
      public static string MARK2VALUE = "Označuje pracovní doklad ...";
      public static string MARK3VALUE = "Označuje doklad o lékařském ošetření ...";
      public static string MARK6VALUE = "Označuje doklad o ošetření ...";

      public static string DISVALUE = "Definuje o jaký typ disciplinárního opatření se jedná ...";
      public static string ACCVALUE = "Definuje o jaký typ hlášení úrazu se jedná ...";
      public static string OSACVALUE = "Definuje o jaký typ hlášení nehody se jedná ...";
      public static string CARDAMVALUE = "Definuje o jaký druh poškození motorového vozu se jedná ...";

      public static string OSETVALUE = "Definuje o jaký typ výkazu se jedná ...";

      /// <summary>
      /// Help texts that FooterRecord6DateTest stores for F1, F3, F11 and F15: NOPLACE when no
      /// centre city could fill the place, EMPTY when filling is switched off, and UPDATED,
      /// NORIGHTS or NOTSAVED after a value was filled, depending on whether it was saved.
      /// </summary>
      public const string cHELP_NOPLACE = "Místo nelze doplnit ze střediska.";
      public const string cHELP_EMPTY = "Údaj není vyplněn.";
      public const string cHELP_UPDATED = "Údaj byl doplněn a uložen do dokladu.";
      public const string cHELP_NORIGHTS = "Údaj byl doplněn, ale nemáte právo doklad upravit.";
      public const string cHELP_NOTSAVED = "Údaj byl doplněn, doklad nebyl upraven.";
   }
}
