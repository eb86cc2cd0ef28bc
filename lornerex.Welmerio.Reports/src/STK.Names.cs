namespace lornerex.Welmerio.Reports
{
    // frmSTK names the text of a defect code GetTextOld: the general citation STK.GetCaption gives
    // for the code with no form.
    public partial class STK
    {
        public static string GetTextOld(string kod) => GetCaption(null, kod).Text;
    }
}
