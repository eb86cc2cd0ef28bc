/*
 * Splits an update script into numbered version blocks of commands. TAKE reads the text one
 * command at a time, up to each ';'. Parse sorts those commands into bbDBAdminParserVersion
 * entries, each started by a version directive, and this list holds the entries in script order.
 * Each command is tagged as SQL or as an external call, and Version reports the highest version
 * number found. TAKE depends on Parse having set the shared script and pos fields first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Security.AccessControl;
using lornerex.DBII;
using lornerex.App;

namespace lornerex.Libs.DB
{
    public class bbDBAdminParserLine
    {
        public bbDBAdminParserLineType TYP;
        public string code = string.Empty;
    }
    public class bbDBAdminParserVersion
    {
        public int VERSION;
        public List<bbDBAdminParserLine> COMMANDS = new List<bbDBAdminParserLine>();
        /// <summary>
        /// Commands are appended in call order, so COMMANDS keeps the order they had in the script.
        /// </summary>
        public void AddCommand(bbDBAdminParserLineType typ, string code)
        {
            bbDBAdminParserLine x = new bbDBAdminParserLine();
            x.TYP = typ;
            x.code = code;
            this.COMMANDS.Add(x);
        }
        public override string ToString()
        {
            return bbCompatibler.jFz1408l() + VERSION.ToString();
        }
    }
    public class bbDBAdminParser :  List<bbDBAdminParserVersion>
    {
        string script;
        int pos;
        /// <summary>
        /// Returns the text from pos up to the next ';' and moves pos past that ';'. At the end of
        /// the script it returns whatever is left, so "a;b" yields "a" and then "b".
        /// </summary>
        private string TAKE()
        {
            StringBuilder s = new StringBuilder();
            while (true)
            {
                if(pos>=script.Length)
                {
                    return s.ToString();
                }
                char k = script[pos];
                pos += 1;
                if(k==';')
                {
                    return s.ToString();
                }
                s.Append(k);
            }
        }
        /// <summary>
        /// Appends to this list without clearing it, so a second call adds further entries. A
        /// command seen before any version directive throws, and a version whose number is not an
        /// integer makes Convert.ToInt32 throw.
        /// </summary>
        public void Parse(string script)
        {
            this.script = script;
            this.pos = 0;
            bbDBAdminParserVersion NowVersion = null;
            while (true)
            {
                if (this.pos >= script.Length) break;
                string cmd = this.TAKE().Trim();
                // Because ';' ends a command in TAKE, a '#' in the script stands for a semicolon
                // inside one command: "x#y;" becomes the command "x;y".
                cmd = cmd.Replace('#',';');
                if (cmd == string.Empty)
                {
                    continue;
                }
                else if (cmd.IndexOf(bbCompatibler.jFz1409l())==0)
                {
                    continue;
                }
                else if (cmd.IndexOf(bbCompatibler.jFz1436l()) == 0)
                {
                    // Each new directive closes the previous version, and the last one is added
                    // after the loop. Duplicate version numbers yield separate entries.
                    if (NowVersion != null)
                    {
                        this.Add(NowVersion);
                        
                    }
                    NowVersion = new bbDBAdminParserVersion();
                    // Drops the first ten characters of the directive and parses the rest as the
                    // version number.
                    string xx = cmd.Substring(10);
                    NowVersion.VERSION = Convert.ToInt32(xx);
                }
                else
                {
                    if (NowVersion == null)
                    {
                        throw new Exception(bbCompatibler.RETel() + cmd + d.dp.퀦큊());
                    }
                    if (cmd.IndexOf(bbCompatibler.jFz1410l()) == 0)
                    {
                        //load external
                        cmd = cmd.Remove(0, 9);
                        // The first nine characters are removed before the text is stored as an
                        // external call.
                        NowVersion.AddCommand(bbDBAdminParserLineType.EXT_CALL, cmd);
                        continue;
                    }
                    NowVersion.AddCommand(bbDBAdminParserLineType.SQL, cmd);
                }
            }
            if (NowVersion != null)
            {
                this.Add(NowVersion);

            }
        }
        /// <summary>
        /// The highest VERSION in the list, or 0 when the list is empty or no version is above 0.
        /// </summary>
        public int Version
        {
            get
            {
                int minVer = 0;
                foreach(bbDBAdminParserVersion xx in this)
                {
                    if(xx.VERSION>minVer)
                    {
                        minVer = xx.VERSION;
                    }
                }
                return minVer;
            }
        }
    }
}
