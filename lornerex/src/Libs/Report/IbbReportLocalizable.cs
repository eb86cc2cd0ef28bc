using System;

namespace lornerex.Libs.Report
{
    //Interface for report templates for direct text localization
    public interface IbbReportLocalizable
    {
        /// <summary>
        /// Unlike IbbLocalize.Localize, this receives parentType and code from the caller.
        /// </summary>
        void Localize(Type parentType, string code);
    }
}
