/*
 * Builds a one-driver form from an embedded template. The constructor loads the driver by id and
 * fills in personal details, the first non-empty identity document number, and free-text and date
 * fields kept in REPParams under keys prefixed with the driver id. Ticked boxes are held in a
 * sorted list of codes, stored in REPParams as one delimited string that each build reads back
 * through LoadCheckBoxCodes. A click on an active item either opens an editor for one stored value
 * or toggles a code. The codes are then saved and the whole form is rebuilt, so SaveCheckBoxCodes
 * must run before MakeReport for a toggle to reach the new page.
 */
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
    public class r041ProhlZdravotZpusobilost : bbReport
    {
        /// <summary>
        /// Application context, kept so ActiveItemClicked can open the parameter editors and
        /// rebuild the form after construction.
        /// </summary>
        private bbDBAppInfo _info;

        /// <summary>
        /// Driver id used as the prefix of most REPParams keys, so each driver keeps its own stored
        /// values.
        /// </summary>
        private Int64 _idDriver;

        /// <summary>
        /// Stays null when the id is 0 or the lookup finds nothing; MakeReport reads its fields, so
        /// it is only called once this is loaded.
        /// </summary>
        private bbRIDIC _driver = null;

        /// <summary>
        /// Codes of ticked boxes, kept sorted because XCross and MakeReport test membership with
        /// BinarySearch, which needs sorted input to give correct answers.
        /// </summary>
        private List<string> _checkBoxCode = new List<string>();
        public r041ProhlZdravotZpusobilost(bbDBAppInfo info, Int64 id_driver)
        {
            // Informace z aplikace
            _info = info;
            // Parametr reportu
            _idDriver = id_driver;
            // A zero id skips both the lookup and the build, which leaves an empty report with no
            // driver.
            if (id_driver == 0)
                return;
            //Získáme report parametr
            using (bbDBCommander c = info.Database.CreateCommander())
            {
                _driver = bbRIDIC.LoadByID(c, id_driver);
            }
            //Máme vůbec řidiče?
            if (_driver == null)
                return;
            //Vytvoříme report
            MakeReport(info);
        }

        public void MakeReport(bbDBAppInfo info)
        {
            // Clears earlier pages so a rebuild after a click replaces the form instead of
            // appending a second copy.
            this.Pages.ClearDocument();
            // Vytáhneme report template app. na základě známá typu reportu
            this.Template = bbReportItemDocument.LoadFromResource(global::춧.췇.춼());
            this.Template.Localize(this.GetType(), null);

            this.AddBlock(a.bm.췰췧());
            this.SetValue(a.bm.축(), a.bm.췥(), _driver.STR_RIDIC);
            this.SetValue(a.bm.췰췳(), a.bm.췥(), _driver.PSC + a.bm.췍() + _driver.MESTO + a.bm.췍() + _driver.ULICE);
            this.SetValue(a.bm.췰췾(), a.bm.췥(), _driver.DATNAROZ.ToShortDateString());
            // Picks the first non-empty value of four document numbers in a fixed order; when all
            // four are empty the field is set to an empty string.
            if (_driver.CISLO_OP != String.Empty)
                this.SetValue(a.bm.췰췍(), a.bm.췥(), _driver.CISLO_OP);
            else
            if (_driver.CISLO_RP != String.Empty)
                this.SetValue(a.bm.췰췍(), a.bm.췥(), _driver.CISLO_RP);
            else
            if (_driver.CISLOPASU != String.Empty)
                this.SetValue(a.bm.췰췍(), a.bm.췥(), _driver.CISLOPASU);
            else if (_driver.CISLO_PP != String.Empty)
                this.SetValue(a.bm.췰췍(), a.bm.췥(), _driver.CISLO_PP);
            else
                this.SetValue(a.bm.췰췍(), a.bm.췥(), string.Empty);

            // The stored text is shown only when non-empty; otherwise the field is left as the
            // template has it.
            string val = REPParams.GetParam(_driver.ID_RIDICI + a.bm.췰춫());
            if (val != String.Empty)
                this.SetValue(a.bm.췰츅(), a.bm.췥(), val);
            // Naplníme proměnné
            LoadCheckBoxCodes();

            // The codes were just reloaded from REPParams, so this loop reflects the last saved
            // state. Each ticked code gets its mark value and its related label turned black, and
            // one code also blackens an extra label.
            foreach (string s in _checkBoxCode)
            {
                this.SetValue(s, a.bm.췥(), a.bm.춫췌());
                this.SetValue(a.bm.췰춌() + s, a.bm.춺췫(), Color.Black);
                if (s == a.bm.춺췎())
                {
                    this.SetValue(a.bm.췰춌() + s + a.bm.췓춱(), a.bm.춺췫(), Color.Black);
                }
            }
            // Each of these five codes, when ticked, sets one text field's property to false and
            // erases that field's stored text. Because this runs before the reads below, a ticked
            // box leaves its field without the text even if some was entered earlier.
            if (_checkBoxCode.BinarySearch(a.bm.춺춻()) > -1)
            {
                this.SetValue(a.bm.췰췥(), a.bm.췊(), false);
                REPParams.SetParam(_idDriver.ToString() + a.bm.췰췥(), string.Empty);
            }
            if (_checkBoxCode.BinarySearch(a.bm.췰춺()) > -1)
            {
                this.SetValue(a.bm.췰췖(), a.bm.췊(), false);
                REPParams.SetParam(_idDriver.ToString() + a.bm.췰췖(), string.Empty);
            }
            if (_checkBoxCode.BinarySearch(a.bm.췰췰()) > -1)
            {
                this.SetValue(a.bm.췰췎(), a.bm.췊(), false);
                REPParams.SetParam(_idDriver.ToString() + a.bm.췰췎(), string.Empty);
            }
            if (_checkBoxCode.BinarySearch(a.bm.춺췊()) > -1)
            {
                this.SetValue(a.bm.췰춻(), a.bm.췊(), false);
                REPParams.SetParam(_idDriver.ToString() + a.bm.췰춻(), string.Empty);
            }
            if (_checkBoxCode.BinarySearch(a.bm.춺춳()) > -1)
            {
                this.SetValue(a.bm.췰췊(), a.bm.췊(), false);
                REPParams.SetParam(_idDriver.ToString() + a.bm.췰췊(), string.Empty);
            }
            // Stored texts are copied into their fields only when non-empty.
            if (REPParams.GetParam(_idDriver.ToString() + a.bm.췰췥()) != string.Empty)
            {
                this.SetValue(a.bm.췰췥(), a.bm.췥(), REPParams.GetParam(_idDriver.ToString() + a.bm.췰췥()));
            }
            if (REPParams.GetParam(_idDriver.ToString() + a.bm.췰췖()) != string.Empty)
            {
                this.SetValue(a.bm.췰췖(), a.bm.췥(), REPParams.GetParam(_idDriver.ToString() + a.bm.췰췖()));
            }
            if (REPParams.GetParam(_idDriver.ToString() + a.bm.췰췎()) != string.Empty)
            {
                this.SetValue(a.bm.췰췎(), a.bm.췥(), REPParams.GetParam(_idDriver.ToString() + a.bm.췰췎()));
            }
            if (REPParams.GetParam(_idDriver.ToString() + a.bm.췰춻()) != string.Empty)
            {
                this.SetValue(a.bm.췰춻(), a.bm.췥(), REPParams.GetParam(_idDriver.ToString() + a.bm.췰춻()));
            }
            if (REPParams.GetParam(_idDriver.ToString() + a.bm.췰췊()) != string.Empty)
            {
                this.SetValue(a.bm.췰췊(), a.bm.췥(), REPParams.GetParam(_idDriver.ToString() + a.bm.췰췊()));
            }
            // Here the REPParams key suffix differs from the name of the report item that shows
            // it; ActiveItemClicked opens the editor on this same key when that item is clicked.
            if (REPParams.GetParam(_idDriver.ToString() + a.bm.췰춳()) != string.Empty)
            {
                this.SetValue(a.bm.췰췇(), a.bm.췥(), REPParams.GetParam(_idDriver.ToString() + a.bm.췰춳()));
            }
            if (REPParams.GetParam(_idDriver.ToString() + a.bm.췰춴()) != string.Empty)
            {
                this.SetValue(a.bm.췰췆(), a.bm.췥(), REPParams.GetParam(_idDriver.ToString() + a.bm.췰춴()));
            }
            if (REPParams.GetParam(_idDriver.ToString() + a.bm.췰췗()) != string.Empty)
            {
                this.SetValue(a.bm.췰췱(), a.bm.췥(), REPParams.GetParam(_idDriver.ToString() + a.bm.췰췗()));
            }
            // If no date is stored, today's date is shown. Nothing is written back, so the field
            // follows the current day on every build.
            if (REPParams.GetParam(_idDriver.ToString() + a.bm.췰췏()) != string.Empty)
            {
                this.SetValue(a.bm.췖췻(), a.bm.췥(), REPParams.GetParam(_idDriver.ToString() + a.bm.췰췏()));
            }
            else
            {
                this.SetValue(a.bm.췖췻(), a.bm.췥(), DateTime.Now.ToShortDateString());
            }

        }

        /// <summary>
        /// Joins the codes in list order with a separator and stores them under the driver's key.
        /// An empty list stores an empty string, which LoadCheckBoxCodes reads back as no ticks.
        /// </summary>
        private void SaveCheckBoxCodes()
        {
            string outputString = string.Empty;

            foreach (string s in _checkBoxCode)
            {
                if (outputString == string.Empty)
                {
                    outputString += s;
                }
                else
                {
                    outputString += a.bm.춵();
                    outputString += s;
                }
            }

            REPParams.SetParam(_idDriver.ToString() + a.bm.췰춌(), outputString);
        }

        /// <summary>
        /// Splits the stored string on commas, trims each piece and drops empty ones; for example "
        /// A, B,,C " yields A, B and C. The list is cleared first and is not sorted here, so it
        /// keeps the stored order.
        /// </summary>
        private void LoadCheckBoxCodes()
        {
            _checkBoxCode.Clear();

            string outputString = string.Empty;

            string param = REPParams.GetParam(_idDriver.ToString() + a.bm.췰춌());

            if (param != string.Empty)
            {
                foreach (char c in param)
                {
                    if (c == ',')
                    {
                        outputString = outputString.Trim();
                        if (outputString != string.Empty)
                        {
                            _checkBoxCode.Add(outputString);
                        }
                        outputString = string.Empty;
                    }
                    else
                    {
                        outputString = outputString + c;
                    }
                }
            }
            // The last piece has no trailing comma, so it is added here after the loop.
            outputString = outputString.Trim();
            if (outputString != string.Empty)
            {
                _checkBoxCode.Add(outputString);
            }
        }

        /// <summary>
        /// Supplies the one embedded image the template asks for by name; any other name gets null.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == a.bm.춺춭())
                return global::춧.춌.췡();
            return null;
        }

        /// <summary>
        /// Toggles one code, removing it if present and adding it otherwise, so this path never
        /// adds a code twice.
        /// </summary>
        public void XCross(string name)
        {
            if (_checkBoxCode.BinarySearch(name) > -1)
                RemoveCheckBoxCode(name);
            else
                AddCheckBoxCode(name);

        }

        private void AddCheckBoxCode(string code)
        {
            // Sorting after every add keeps later BinarySearch calls valid.
            _checkBoxCode.Add(code);
            _checkBoxCode.Sort();
        }

        /// <summary>
        /// Builds a new list without any entry equal to the code, sorts it and replaces the field
        /// with it.
        /// </summary>
        private void RemoveCheckBoxCode(string code)
        {
            List<string> temp = new List<string>();

            foreach (string _string in _checkBoxCode)
            {
                if (_string != code)
                    temp.Add(_string);
            }

            temp.Sort();

            _checkBoxCode = temp;
        }

        /// <summary>
        /// Each item-name test is made separately and runs its branch on a match. Afterwards the
        /// codes are always saved and the form rebuilt, even when the clicked item matched nothing.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == a.bm.췰츅())
            {
                // The editor gets the same key that MakeReport reads on the rebuild below.
                ReportHelper.EditTextParam(_info, _idDriver.ToString() + a.bm.췰춫());
            }
            if (item.Name == a.bm.췰췇())
            {
                ReportHelper.EditTextParam(_info, _idDriver.ToString() + a.bm.췰춳());
            }
            if (item.Name == a.bm.췰췆())
            {
                ReportHelper.EditTextParam(_info, _idDriver.ToString() + a.bm.췰춴());
            }
            if (item.Name == a.bm.췰췱())
            {
                ReportHelper.EditTextParam(_info, a.bm.췰췗());
            }
            if (item.Name == a.bm.췖췻())
            {
                ReportHelper.EditDateParam(_info, a.bm.췰췏());
            }

            //zaškrtávací název
            if (item.Name == a.bm.춺췎() ||
                item.Name == a.bm.춺춻() ||
                item.Name == a.bm.췰춺() ||
                item.Name == a.bm.췰췰() ||
                item.Name == a.bm.춺췊() ||
                item.Name == a.bm.춺춳())
            {
                // Toggling only changes the in-memory list. The SaveCheckBoxCodes call below
                // stores it; without that call, the reload at the start of MakeReport would lose
                // the toggle.
                XCross(item.Name);
            }

            if (item.Name == a.bm.췰췥())
            {
                ReportHelper.EditTextParam(_info, _idDriver.ToString() + a.bm.췰췥());
            }
            if (item.Name == a.bm.췰췖())
            {
                ReportHelper.EditTextParam(_info, _idDriver.ToString() + a.bm.췰췖());
            }
            if (item.Name == a.bm.췰췎())
            {
                ReportHelper.EditTextParam(_info, _idDriver.ToString() + a.bm.췰췎());
            }
            if (item.Name == a.bm.췰춻())
            {
                ReportHelper.EditTextParam(_info, _idDriver.ToString() + a.bm.췰춻());
            }
            if (item.Name == a.bm.췰췊())
            {
                ReportHelper.EditTextParam(_info, _idDriver.ToString() + a.bm.췰췊());
            }

            //Naplnění proměnných
            SaveCheckBoxCodes();

            //Vytvoření reportu
            MakeReport(this._info);
        }
    }
}
