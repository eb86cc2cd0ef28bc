/*
 * Checks STK's caption rules for the STK check reports. GetCaption looks up a caption by form and
 * code, and falls back to the code itself when the code is unknown. GetCaptions returns a list per
 * report ID whose length depends on the report. STKErr lists sort by their code.
 */
using System.Collections.Generic;
using System.Linq;
using lornerex.Welmerio.Reports;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioReportsTests
{
    // Rules the STK check reports share: caption lookup per form and section, caption lists per code.
    public class StkRuleTests
    {
        [Fact]
        public void GetCaption_CitationDependsOnForm_UnknownCodeFallsBackToItself()
        {
            // The same code looked up on form f741 and on another form gives different texts, so
            // the form decides which citation is used.
            STKErr onForm = STK.GetCaption("f741", "alps");
            STKErr other = STK.GetCaption("x", "alps");
            Assert.Equal("alps", onForm.Kod);
            Assert.NotEqual(onForm.Text, other.Text);

            STKErr unknown = STK.GetCaption("f741", "nosuchcode");
            Assert.Equal("nosuchcode", unknown.Kod);
            Assert.Equal("nosuchcode", unknown.Text);
            Assert.Null(unknown.Relevance);
        }

        [Fact]
        public void GetCaptions_CountDependsOnReport_AndUnknownCodeGivesNone()
        {
            // Kod009: 4 captions on the main report, 5 on a group report, 6 elsewhere.
            Assert.Equal(4, STK.GetCaptions("RepidMain", "Kod009").Count);
            Assert.Equal(5, STK.GetCaptions("RepidGroup2", "Kod009").Count);
            List<STKErr> plain = STK.GetCaptions("r000", "Kod009");
            Assert.Equal(6, plain.Count);
            // The six entries run in order from number 1 to 6, each being the code followed by its
            // number and a shared suffix.
            Assert.Equal("Kod0091CaptionSuffix", plain[0].Kod);
            Assert.Equal("Kod0096CaptionSuffix", plain[5].Kod);
            // Kod208 has captions only on a group report.
            Assert.Empty(STK.GetCaptions("r000", "Kod208"));
            Assert.Empty(STK.GetCaptions("r000", "nosuchcode"));
        }

        [Fact]
        public void GetCaptions_Kod152_AddsTwoExtrasAfterNumbered()
        {
            List<STKErr> list = STK.GetCaptions("RepidGroup1", "Kod152");
            // The thirteen numbered captions fill indexes 0 to 12, so the two extras come last at
            // 13 and 14.
            Assert.Equal(15, list.Count);
            Assert.Equal("Kod152ExtraSuffix1", list[13].Kod);
            Assert.Equal("Kod152ExtraSuffix2", list[14].Kod);
        }

        [Fact]
        public void STKErr_SortsByCodeAsText()
        {
            var list = new List<STKErr> { new STKErr("9", "a"), new STKErr("10", "b"), new STKErr("1", "c") };
            list.Sort();
            // Codes compare as text, character by character, so "10" comes before "9" because '1'
            // is below '9', whatever their numeric values.
            Assert.Equal(new[] { "1", "10", "9" }, list.Select(e => e.Kod).ToArray());
        }
    }
}
