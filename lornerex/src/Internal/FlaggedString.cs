/*
 * A mutable pair of a text and a boolean flag, both set by the constructor and readable or
 * replaceable afterwards through the two properties.
 */
namespace Internal
{
	internal class FlaggedString
	{
		private string text;
		private bool flag;

        #region Accessors

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public bool Flag
        {
            get { return flag; }
            set { flag = value; }
        }

        #endregion


        public FlaggedString(string text, bool flag)
        {
            this.text = text;
            this.flag = flag;
        }
    }
}
