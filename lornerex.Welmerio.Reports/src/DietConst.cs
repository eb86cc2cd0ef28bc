/*
 * Reads diet rate settings from the XML text returned by 춌.츅() and answers rate lookups over the
 * DietInfo objects built from it. LoadStateConfigs makes one DietStateConfig per matching
 * top-level element. Each config's lng_code is then the key that LoadDietsByStates uses to pick a
 * group of per-state entries from the same text, which every load call parses again. The lookup
 * methods choose a rate by state code, by time of day against half-open hour intervals, and by
 * date against lists of DietByYear entries. Nothing is cached between calls.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Holds only static methods and keeps no state of its own.
    /// </summary>
    class DietConst
    {
        /// <summary>
        /// Returns an empty list when no root child matches a.bm.췷(). A matching element with no
        /// child nodes leaves FirstChild null, so reading its text throws NullReferenceException.
        /// </summary>
        public static List<DietStateConfig> LoadStateConfigs()
        {
            List<DietStateConfig> FRet = new List<DietStateConfig>();

            XmlDocument FXml = new XmlDocument();
            // LoadXml throws XmlException on text that is not well-formed, and nothing here
            // catches it.
            FXml.LoadXml(춌.츅());

            // Scans only the direct children of the document's first node, so matching elements
            // nested deeper are not read.
            foreach(XmlNode FNode in FXml.ChildNodes[0].ChildNodes)
            {
                if(FNode.Name == a.bm.췷())
                {
                    // The trimmed text of the element's first child becomes the config's code.
                    FRet.Add(ParseStateConfig(FNode,FNode.FirstChild.InnerText.Trim()));
                }
            }

            return FRet;
        }

        /// <summary>
        /// Fills a DietStateConfig from the children of one element: lng_code from a.bm.췦(),
        /// gen_diet from a.bm.춝(), fintervals from a.bm.췫() and hintervals from a.bm.췈(). Any part
        /// whose element is absent stays null. If a name appears twice, the later element replaces
        /// the object, but the lists below are shared, so entries from both elements end up in the
        /// same list.
        /// </summary>
        private static DietStateConfig ParseStateConfig(XmlNode FDietState, String CountryCode)
        {
            // The one-argument constructor also creates an empty list, and this parser never adds
            // to it.
            DietStateConfig FRet = new DietStateConfig(CountryCode);

            // These lists are created once per config, not once per element, and every container
            // built below keeps a reference to the same list rather than a copy.
            List<DietDayInterval> FIntervals = new List<DietDayInterval>();
            List<HomeDietDayInterval> FhIntervals = new List<HomeDietDayInterval>();
            List<DietByYear> FYearList = new List<DietByYear>();


            foreach (XmlNode FNode in FDietState.ChildNodes)
            {
                // Elements with this name are matched and left unread.
                if (FNode.Name == a.bm.췮())
                {

                }
                else
                {
                    if (FNode.Name == a.bm.췦())
                    {
                        // Stored untrimmed. ParseDietsByStates later compares it, exact text
                        // against exact text, with each group's key.
                        FRet.lng_code = FNode.InnerText;
                    }
                    else
                    {
                        if (FNode.Name == a.bm.춝())
                        {
                            // Gen_diet.value is never set here and stays 0. list stays null if the
                            // element has no children.
                            Gen_diet FGen = new Gen_diet();
                            foreach (XmlNode FChild in FNode.ChildNodes)
                            {
                                if (FChild.Name == a.bm.춢())
                                {
                                    foreach (XmlNode FLists in FChild.ChildNodes)
                                    {
                                        if (FLists.Name == a.bm.춍())
                                        {
                                            DietByYear FDbY = new DietByYear();
                                            foreach (XmlNode FLis in FLists.ChildNodes)
                                            {
                                                if (FLis.Name == a.bm.췣())
                                                {
                                                    // Three parts are read as day, month and year, so
                                                    // parts 15, 3 and 2021 become new DateTime(2021, 3,
                                                    // 15). One part is a bare year and gives January 1
                                                    // of that year. Any other count leaves date at the
                                                    // DateTime default.
                                                    List<String> FSDates = bbReports.Convert(FLis.InnerText, a.bm.췩());
                                                    if (FSDates.Count == 3)
                                                    {
                                                        // Int32.Parse throws on non-numeric text and
                                                        // DateTime throws on an impossible day or month.
                                                        // Neither exception is caught, so either one ends
                                                        // the whole load.
                                                        FDbY.date = new DateTime(Int32.Parse(FSDates[2]), Int32.Parse(FSDates[1]), Int32.Parse(FSDates[0]));
                                                    }
                                                    if (FSDates.Count == 1)
                                                    {
                                                        FDbY.date = new DateTime(Int32.Parse(FSDates[0]), 1, 1);
                                                    }
                                                }
                                                else
                                                {
                                                    if (FLis.Name == a.bm.췴())
                                                    {
                                                        // float.Parse uses the current culture, so the
                                                        // decimal separator in the XML must match it. Bad
                                                        // text throws and is not caught.
                                                        FDbY.min = float.Parse(FLis.InnerText);
                                                    }


                                                    FYearList.Add(FDbY);
                                                }
                                            }
                                        }
                                    }
                                }

                                // Points gen_diet.list at the shared FYearList itself.
                                FGen.list = FYearList;
                            }

                            FRet.gen_diet = FGen;
                        }



                        // Tested even when the a.bm.춝() branch above has run. a.bm.췈() is only
                        // tried when this test fails.
                        if (FNode.Name == a.bm.췫())
                        {
                            DietDayIntervals FDdI = new DietDayIntervals();
                            foreach (XmlNode FChild in FNode.ChildNodes)
                            {
                                if (FChild.Name == a.bm.췋())
                                {
                                    // Takes the trimmed text of the first child node. An empty
                                    // currency element has no first child, and reading it throws
                                    // NullReferenceException.
                                    FDdI.currency = FChild.FirstChild.InnerText.Trim();
                                }
                                else
                                {
                                    if (FChild.Name == a.bm.췅())
                                    {
                                        DietDayInterval FDdi = new DietDayInterval();
                                        foreach (XmlNode FItem in FChild.ChildNodes)
                                        {
                                            if (FItem.Name == a.bm.췺())
                                            {
                                                // The text must yield exactly two parts, each taken
                                                // as whole hours: parts giving 6 and 12 set min to
                                                // 06:00 and max to 12:00, and 24 gives one day. Any
                                                // other count leaves both bounds at TimeSpan.Zero.
                                                List<String> FIntVal = bbReports.Convert(FItem.InnerText, a.bm.췜());
                                                if (FIntVal.Count == 2)
                                                {
                                                    FDdi.min = new TimeSpan(Fmt.StringToInt(FIntVal[0]), 0, 0);
                                                    FDdi.max = new TimeSpan(Fmt.StringToInt(FIntVal[1]), 0, 0);

                                                }
                                            }
                                            else if (FItem.Name == a.bm.춓())
                                            {
                                                FDdi.rate_n = Fmt.StringToDouble(FItem.InnerText);
                                            }
                                            else
                                            {
                                                if (FItem.Name == a.bm.췼())
                                                {
                                                    FDdi.rate_d = Fmt.StringToDouble(FItem.InnerText);
                                                }
                                            }
                                        }

                                        // Added once per interval element after all its items are
                                        // read, even when none of them matched a known name.
                                        FIntervals.Add(FDdi);
                                    }

                                    // Runs for every non-currency child, so with only a currency
                                    // child, list stays null.
                                    FDdI.list = FIntervals;
                                }
                            }
                            FRet.fintervals = FDdI;
                        }
                        else if (FNode.Name == a.bm.췈())
                        {
                            // A home interval carries one value and may also carry its own dated
                            // list. GetHomeDietRate falls back to that list when value is not
                            // positive.
                            HomeDietDayIntervals FhDdI = new HomeDietDayIntervals();

                            foreach (XmlNode FChild in FNode.ChildNodes)
                            {
                                if (FChild.Name == a.bm.췋())
                                {
                                    FhDdI.currency = FChild.FirstChild.InnerText.Trim();
                                }
                                else
                                {
                                    if (FChild.Name == a.bm.췅())
                                    {
                                        // The parameterless constructor creates this entry's own
                                        // list, which the Add below depends on.
                                        HomeDietDayInterval FhDdi = new HomeDietDayInterval();

                                        foreach (XmlNode FItem in FChild.ChildNodes)
                                        {
                                            if (FItem.Name == a.bm.췺())
                                            {
                                                List<String> FIntVal = bbReports.Convert(FItem.InnerText, a.bm.췜());
                                                if (FIntVal.Count == 2)
                                                {
                                                    FhDdi.min = new TimeSpan(Fmt.StringToInt(FIntVal[0]), 0, 0);
                                                    FhDdi.max = new TimeSpan(Fmt.StringToInt(FIntVal[1]), 0, 0);

                                                }
                                            }
                                            else if (FItem.Name == a.bm.췙())
                                            {
                                                FhDdi.value = Fmt.StringToDouble(FItem.InnerText);
                                            }
                                            else if (FItem.Name == a.bm.춢())
                                            {
                                                // Each a.bm.춍() element here yields exactly one
                                                // DietByYear, which is added after all its children
                                                // are read.
                                                foreach (XmlNode FList in FItem.ChildNodes)
                                                {
                                                    if (FList.Name == a.bm.춍())
                                                    {
                                                        DietByYear FDbY = new DietByYear();

                                                        foreach (XmlNode FLists in FList.ChildNodes)
                                                        {
                                                            if (FLists.Name == a.bm.췣())
                                                            {
                                                                List<String> FSDates = bbReports.Convert(FLists.InnerText, a.bm.췩());
                                                                if (FSDates.Count == 3)
                                                                {
                                                                    FDbY.date = new DateTime(Int32.Parse(FSDates[2]), Int32.Parse(FSDates[1]), Int32.Parse(FSDates[0]));
                                                                }
                                                                if (FSDates.Count == 1)
                                                                {
                                                                    FDbY.date = new DateTime(Int32.Parse(FSDates[0]), 1, 1);
                                                                }
                                                            }
                                                            else if (FLists.Name == a.bm.췴())
                                                            {
                                                                FDbY.min = float.Parse(FLists.InnerText);
                                                            }
                                                        }

                                                        FhDdi.list.Add(FDbY);
                                                    }
                                                }
                                            }
                                        }

                                        FhIntervals.Add(FhDdi);
                                    }

                                    // As with fintervals, the list is attached only once a
                                    // non-currency child appears.
                                    FhDdI.list = FhIntervals;

                                }

                            }


                            FRet.hintervals = FhDdI;

                        }



                    }
                }
            }

            return FRet;
        }

        /// <summary>
        /// Parses the source text again and returns the entries of the group whose key equals the
        /// config's lng_code. If several root children match a.bm.춸(), the last one is used because
        /// the loop does not stop early. With none, or with no matching group, the result is empty.
        /// </summary>
        public static List<DietsByState> LoadDietsByStates(DietStateConfig FDietSstateConfig)
        {
            List<DietsByState> FRet = new List<DietsByState>();

            XmlDocument FXml = new XmlDocument();
            XmlNodeList FList = null;

            FXml.LoadXml(춌.츅());

            foreach(XmlNode FNode in FXml.ChildNodes[0].ChildNodes)
            {
                if(FNode.Name == a.bm.춸())
                {
                    FList = FNode.ChildNodes;
                }
            }

            if(FList != null)
            {
                // Returns the parser's own list, and the empty FRet created above is dropped.
                return FRet = ParseDietsByStates(FDietSstateConfig, FList);
            }

            return FRet;
        }

        /// <summary>
        /// Uses the first group whose first child's text equals lng_code exactly, with case and
        /// spacing counted, then turns each a.bm.췷() child of that group into a DietsByState. A
        /// group node with no children makes FirstChild null and throws.
        /// </summary>
        private static List<DietsByState> ParseDietsByStates(DietStateConfig FDietSstateConfig, XmlNodeList FDietStates)
        {
            List<DietsByState> FRet = new List<DietsByState>();

            XmlNodeList FDietState = null;

            foreach(XmlNode FNode in FDietStates)
            {
                if (FNode.FirstChild.InnerText == FDietSstateConfig.lng_code)
                {
                    FDietState = FNode.ChildNodes;
                    break;
                }

            }


            if(FDietState != null)
            {
                foreach (XmlNode FNode in FDietState)
                {
                    // At group level, an element with this name is the group's own key and is
                    // skipped. Inside an entry, the same name holds the state code.
                    if(FNode.Name == a.bm.춪())
                    {
                        continue;
                    }


                    if(FNode.Name == a.bm.췷())
                    {
                        DietsByState FbyState = new DietsByState();
                        foreach (XmlNode FChild in FNode.ChildNodes)
                        {

                            if(FChild.Name == a.bm.춪())
                            {
                                FbyState.state_code = FChild.InnerText;
                            }
                            else
                            {
                                if (FChild.Name == a.bm.췴())
                                {
                                    // A flat amount that fails to parse becomes 0 instead of
                                    // ending the load, and GetDietRate then falls back to the
                                    // dated list.
                                    try
                                    {
                                        FbyState.min = float.Parse(FChild.InnerText);
                                    }
                                    catch
                                    {
                                        FbyState.min = 0;
                                    }
                                }
                                else if (FChild.Name == a.bm.췃())
                                {
                                    FbyState.currency = FChild.InnerText;
                                }
                                else if (FChild.Name == a.bm.춢())
                                {
                                    foreach (XmlNode FLists in FChild.ChildNodes)
                                    {
                                        if (FLists.Name == a.bm.춍())
                                        {
                                            DietByYear FbyYear = new DietByYear();
                                            foreach (XmlNode FLis in FLists.ChildNodes)
                                            {
                                                if (FLis.Name == a.bm.췣())
                                                {
                                                    List<String> FSDates = bbReports.Convert(FLis.InnerText, a.bm.췩());
                                                    if (FSDates.Count == 3)
                                                    {
                                                        FbyYear.date = new DateTime(Int32.Parse(FSDates[2]), Int32.Parse(FSDates[1]), Int32.Parse(FSDates[0]));
                                                    }
                                                    if (FSDates.Count == 1)
                                                    {
                                                        FbyYear.date = new DateTime(Int32.Parse(FSDates[0]), 1, 1);
                                                    }
                                                }
                                                else if (FLis.Name == a.bm.췴())
                                                {
                                                    // This parse has no guard, unlike the flat amount
                                                    // above, so bad text here ends the load.
                                                    FbyYear.min = float.Parse(FLis.InnerText);
                                                }
                                            }
                                            FbyState.list.Add(FbyYear);
                                        }
                                    }
                                }
                            }

                        }
                        // Entries are kept in document order, including any that share a state
                        // code. Each lookup method decides which duplicate is used.
                        FRet.Add(FbyState);

                    }
                }

            }

            return FRet;
        }


        /// <summary>
        /// Returns the first entry whose state_code equals FStateCode as a plain string comparison,
        /// or null when none matches.
        /// </summary>
        public static DietsByState FindDietsByState(String FStateCode, List<DietsByState> FDietsByStates)
        {
            foreach(DietsByState FDietsByState in FDietsByStates)
            {
                if(FDietsByState.state_code == FStateCode)
                {
                    return FDietsByState;
                }
            }

            return null;
        }

        /// <summary>
        /// A positive flat min overrides the dated list. Otherwise the rate comes from the entry
        /// with the latest date not after FDateTime, whatever the list order. For entries dated D1
        /// &lt; D2 with min 10 and 12, a date between them gives 10 and D2 itself gives 12. If
        /// every date is later, the result is 0. FDietsByState must not be null, so check what
        /// FindDietsByState returns first.
        /// </summary>
        public static Double GetDietRate(DateTime FDateTime, DietsByState FDietsByState)
        {
            if (FDietsByState.min > 0)
            {
                return FDietsByState.min;    
            }

            if(FDietsByState.list.Count == 0)
            {
                return 0;
            }

            // Because this starts at MinValue and the test below is strict, an entry still at the
            // default date is never chosen, and of two entries with the same date the first one
            // wins.
            DateTime FcurrDate = DateTime.MinValue;
            Double FRet = 0;

            foreach(DietByYear FDietByYear in FDietsByState.list)
            {

                if(FDateTime >= FDietByYear.date)
                {
                    if(FDietByYear.date > FcurrDate)
                    {
                        FcurrDate = FDietByYear.date;
                        FRet = FDietByYear.min;
                    }
                }
            }

            return FRet;
        }

        /// <summary>
        /// Uses the same rate rule as the overload above, but finds the state itself. Here the last
        /// entry with a matching state_code wins, because the loop does not break. With no match,
        /// FPar stays a fresh DietsByState with min 0 and an empty list, so the result is 0.
        /// </summary>
        public static Double GetDietRate(DateTime FDateTime, String FState, List<DietsByState> FDietsByStates)
        {
            DietsByState FPar = new DietsByState();
            foreach (DietsByState FDietsByState in FDietsByStates)
            {
                if (FDietsByState.state_code == FState)
                {
                    FPar = FDietsByState;
                }

            }

            if(FPar.min > 0)
            {
                return FPar.min;
            }

            if (FPar.list.Count == 0)
            {
                return 0;
            }

            DateTime FcurrDate = DateTime.MinValue;
            Double FRet = 0;

            foreach (DietByYear FDietByYear in FPar.list)
            {

                if (FDateTime >= FDietByYear.date)
                {
                    if (FDietByYear.date > FcurrDate)
                    {
                        FcurrDate = FDietByYear.date;
                        FRet = FDietByYear.min;
                    }
                }
            }

            return FRet;
        }


        /// <summary>
        /// Picks the interval with min &lt;= FTime &lt; max, and the last match wins where
        /// intervals overlap. With intervals of 0–8 and 8–24 hours, an FTime of exactly 8 hours
        /// falls in the second. A positive value is returned as it is; otherwise the interval's
        /// dated list is searched as in GetDietRate. With no match, the fresh interval has value 0
        /// and an empty list, which gives 0.
        /// </summary>
        public static Double GetHomeDietRate(DateTime FDateTime, TimeSpan FTime, HomeDietDayIntervals FDietDay)
        {
            HomeDietDayInterval FPar = new HomeDietDayInterval();

            foreach(HomeDietDayInterval FDdi in FDietDay.list)
            {
                if(FTime >= FDdi.min && FTime < FDdi.max)
                {
                    FPar = FDdi;
                }
            }

            if (FPar.value > 0)
            {
                return FPar.value;
            }

            if (FPar.list.Count > 0)
            {
                DateTime FcurrDate = DateTime.MinValue;
                Double FRet = 0;

                foreach (DietByYear FDietByYear in FPar.list)
                {

                    if (FDateTime >= FDietByYear.date)
                    {
                        if (FDietByYear.date > FcurrDate)
                        {
                            FcurrDate = FDietByYear.date;
                            FRet = FDietByYear.min;
                        }
                    }
                }

                return FRet;
            }

            return 0;

        }

        /// <summary>
        /// Performs the same first-match lookup as FindDietsByState and returns null when nothing
        /// matches.
        /// </summary>
        public static DietsByState GetDietsByState(String FStateCode, List<DietsByState> FDietsByStates)
        {
            foreach(DietsByState FDietsByState in FDietsByStates)
            {
                if(FDietsByState.state_code == FStateCode)
                {
                    return FDietsByState;
                }
            }

            return null;
        }

        /// <summary>
        /// Walks the list in stored order and ignores the flat min. It returns the min of the first
        /// entry whose span holds FDateTime, where a span runs from just after the previous entry's
        /// date, or after FfromDate for the first entry, up to and including the entry's own date.
        /// For D1 &lt; D2 holding 10 and 12, a date up to D1 gives 10 and a date after D1 up to D2
        /// gives 12. A date after the last entry, or not after FfromDate, gives 0.
        /// </summary>
        public static Single GetYearRate(DietsByState FDietsByState, DateTime FDateTime)
        {
            DateTime FfromDate = new DateTime(1970,1,1);
            Single FRet = 0f;

            foreach(DietByYear FDietByYear in FDietsByState.list)
            {
                if(FDateTime > FfromDate && FDateTime <= FDietByYear.date)
                {
                    return FDietByYear.min;
                }

                FfromDate = FDietByYear.date;
            }

            return FRet;
        }

        /// <summary>
        /// A positive value is returned directly. Otherwise the interval's list goes through the
        /// same span walk as the DietsByState overload, and the Single result is widened to Double.
        /// </summary>
        public static Double GetYearRate(HomeDietDayInterval FHomeDietDayInterval, DateTime FDateTime)
        {
            Single FRet = 0f;

            if (FHomeDietDayInterval.value > 0)
            {
                return FHomeDietDayInterval.value;
            }
            else
            {

                DateTime FfromDate = new DateTime(1970, 1, 1);

                foreach (DietByYear FDietByYear in FHomeDietDayInterval.list)
                {
                    if (FDateTime > FfromDate && FDateTime <= FDietByYear.date)
                    {
                        return FDietByYear.min;
                    }

                    FfromDate = FDietByYear.date;
                }
            }

            return FRet;
        }

    }
}
