using System.ComponentModel;

namespace lornerex.Libs.Report
{
    /// <summary>
    /// Designer component of the report editor naming the folder the report images are taken from.
    /// </summary>
    public class bbImageSource : Component
    {
        public bbImageSource() { }

        public bbImageSource(IContainer container)
        {
            container?.Add(this);
        }

        [DefaultValue("")]
        public string ImagesPath { get; set; } = "";
    }
}
