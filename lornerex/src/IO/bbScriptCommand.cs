/*
 * Holds one parsed command name with name/value parameters. Param looks a name up by scanning the
 * dictionary and returns null when it is absent. ToString prints the command, " / ", then each
 * pair as key=value.
 */
using System.Collections.Generic;

namespace lornerex.IO
{
    public class bbScriptCommand
    {
        public string CMD = "";
        public Dictionary<string, string> parameters = new Dictionary<string, string>();

        public string Param(string name)
        {
            foreach (KeyValuePair<string, string > item in this.parameters)
            {
                if (item.Key == name) return item.Value;
            }

            return null;
        }

        /// <summary>
        /// The output has padding spaces around each pair: "go /  a=1 " for command go with a=1.
        /// </summary>
        public override string ToString()
        {
            string phrase = this.CMD + " / ";

            foreach (KeyValuePair<string, string> item in this.parameters)
            {
                string key = item.Key;
                string value = item.Value;

                phrase += " " + key + "=" + value + " ";
            }

            return phrase;
        }
    }
}
