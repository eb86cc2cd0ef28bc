/*
 * Builds a report that groups messages by class name and lists each class's messages as rows
 * showing identifier, text and the two ends of their term. Clicks can flip the sort flag on the
 * active column or collapse a class. MakeReport rebuilds the whole document from the template each
 * time. ActiveItemClicked changes the sort flag or the collapsed set and then calls MakeReport
 * again, so only the sort and freezed fields carry state from one rebuild to the next. MakeReport
 * also writes a formatted date into each message's POZNAMKA, and the sort then uses that value.
 */
using lornerex.App;
using lornerex.Libs.License;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.Welmerio;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;

using System;
using System.Collections.Generic;
using System.Drawing;

namespace lornerex.Welmerio.Reports
{
    public class r032EvidTask : bbReport
    {
        private bbDBAppInfo info;
        private bbWD_MESSAGES[] messages;
        /// <summary>
        /// Flag passed for the ACTIVE sort key; each click on the SORT item flips it.
        /// </summary>
        private bool sort;
        /// <summary>
        /// Class names whose message rows are hidden; a click on a class's FREEZE item adds or
        /// removes it, and that item's LockID is the class name.
        /// </summary>
        private List<string> freezed = new List<string>();

        public r032EvidTask(bbDBAppInfo info, bbWD_MESSAGES[] messages)
        {
            this.info = info;
            this.messages = messages;

            // With no messages the report is left unbuilt, since the loop in MakeReport enumerates
            // this array.
            if( messages == null) return;

            MakeReport(info);
        }

        public r032EvidTask(bbLng lng)
        {
            InitReport();
        }

        private void InitReport()
        {
            Template = bbReportItemDocument.LoadFromResource( rNamesTag.r032 );
            Template.Localize(GetType());
        }

        public void MakeReport(bbDBAppInfo info)
        {
            this.info = info;

            // Clearing and reloading the template first makes every click rebuild from scratch
            // instead of appending blocks to the previous output.
            Pages.ClearDocument();
            //прочитали XML и заполнили документ из этого XML
            InitReport();

            //в документ добавили блок с именем Page1
            //этот блок описан в XML
            AddBlock(Names.PAGE1());

            {
                rXXX.HeadService(this, info, LicenseInfo.MULTILICENSE);
                rXXX.FootService(this, info);
            }

            List<string> classnames = new List<string>();

            foreach (bbWD_MESSAGES messagesItem in messages)
            {
                // Only the last ':'-separated part of TERMIN is parsed, so 'a:b' gives the date
                // from 'b'; a text with no ':' is parsed whole.
                string[] date = messagesItem.TERMIN.Split(':');
                try
                {
                    DateTime dt = Convert.ToDateTime(date[date.Length - 1].Trim());
                    messagesItem.POZNAMKA = dt.ToString(Names.DATEFORMATCALEND());
                }
                catch
                {
                    // An unparsable date leaves POZNAMKA empty instead of stopping the report.
                    messagesItem.POZNAMKA = string.Empty;
                }
            
                // Each class name is kept once, in the order it first appears, and this sets the
                // order of the class blocks.
                if( !classnames.Contains(messagesItem.STR_CLASSNAME ) )
                {
                    classnames.Add(messagesItem.STR_CLASSNAME);
                }            
            }
        
            bbPropertyComparer comparer = new bbPropertyComparer();
            // Messages are ordered by the POZNAMKA date text first and then by ACTIVE, with the
            // sort field as the flag for that second key.
            comparer.Add(Names.POZNAMKA(), false);
            comparer.Add(Names.ACTIVE(), sort);

            object[] sortMess = comparer.SortArray(messages);
            foreach( string className in classnames)
            {
                AddBlock(Names.CLASSNAME());
                SetValue(Names.CLASSNAME(), Names.TEXT(), className);
                // The class name becomes the FREEZE item's LockID, so a click on it tells
                // ActiveItemClicked which class to collapse or expand.
                SetValue(Names.FREEZE(), Names.LOCKID(), className);

                if( !freezed.Contains(className) )
                {
                    SetValue(Names.FREEZE(), Names.TEXT(), Names.OFF());

                    // The whole sorted array is scanned for every class, so rows within a class
                    // keep the sorted order.
                    foreach( bbWD_MESSAGES message in sortMess)
                    {
                        if( message.STR_CLASSNAME == className )
                        {
                            AddBlock(Names.MESSAGES());
                            SetValue(Names.IDENTIFIKACE(), Names.TEXT(), message.IDENTIFIKACE);
                            SetValue(Names.ZPRAVA(), Names.TEXT(), message.ZPRAVA);
                            // Begin and end are the first and last ':' parts; for a TERMIN with no
                            // ':' both show the same text.
                            string[] termin = message.TERMIN.Split(':');
                            SetValue(Names.TERMIN_BEG(), Names.TEXT(), termin[0]);
                            SetValue(Names.TERMIN_END(), Names.TEXT(), termin[termin.Length - 1]);

                            if (message.AKTIVNI == Names.NEAKTIVNI())
                            {
                                SetValue(Names.IDENTIFIKACE(), Names.COLORTEXT(), Color.Gray);
                                SetValue(Names.ZPRAVA(), Names.COLORTEXT(), Color.Gray);
                                SetValue(Names.TERMIN_END(), Names.COLORTEXT(), Color.Gray);
                            }

                            if( message.ZNEPLATNENO == Names.TISKNE() )
                            {
                                SetValue(Names.ZNEPLATNENO(), Names.COLORTEXT(), Color.Black);
                                SetValue(Names.ZNEPLATNENO_LABEL(), Names.COLORTEXT(), Color.Red);
                                SetValue(Names.ZNEPLATNENO(), Names.TEXT(), REPLNG.uschovano);
                               
                            }
                        }
                    }
                }
                else
                {
                    // A collapsed class shows only its header with the PLUS mark and no rows.
                    SetValue(Names.FREEZE(), Names.TEXT(), Names.PLUS());
                }

            }
        }

        public override Image GetImage(string name)
        {
            if (name == Names.BROWSER())
            {
                return ZdrojeIkon.LNG;
            }
            return null;
        }

        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == Names.BROWSER2())
            {
                rHelper.LngFileBrowser(info, item.Name);
            }

            if( item.Name == Names.SORT())
            {
                sort = !sort;
            }

            if( item.Name == Names.FREEZE())
            {
                // Toggles the clicked class between collapsed and expanded.
                if(freezed.Contains(item.LockID))
                {
                    freezed.Remove(item.LockID);
                }
                else
                {
                    freezed.Add(item.LockID);
                }
            }

            // Every click, even on an item not matched above, rebuilds the report with the current
            // sort flag and collapsed set.
            MakeReport(info);
        }
    }
}
