// Holders of the texts that frmRucne hides: each member returns only its own name (nothing is decoded).
// dah.bnu, bnv, bnw, bnx, the activity values of the manual input (driving, work, availability,
// rest), are the evaluation's AetrAnalyzer codes.
namespace lornerex.Welmerio.WELMERIO
{
    /// <summary>
    /// Holds one text. aem is a get-only expression-bodied property, so every read returns the same
    /// compile-time string, and the class keeps no state.
    /// </summary>
    internal static class ab
    {
        /// <summary>
        /// Renaming this property also changes the text it returns, because nameof takes the
        /// identifier as written. Text saved earlier from it would then no longer equal it.
        /// </summary>
        internal static string aem => nameof(aem);
    }
    /// <summary>
    /// Eight texts, each the name of its own property. The class holds no state, so it needs no
    /// initialization before use.
    /// </summary>
    internal static class bnz
    {
        /// <summary>
        /// As with every member here, the value comes from the property's own identifier.
        /// Reordering the members or adding one never shifts another member's text.
        /// </summary>
        internal static string bpb => nameof(bpb);
        internal static string bsd => nameof(bsd);
        internal static string byy => nameof(byy);
        internal static string cxc => nameof(cxc);
        internal static string cyi => nameof(cyi);
        internal static string cyk => nameof(cyk);
        internal static string czc => nameof(czc);
        internal static string wp => nameof(wp);
    }
    /// <summary>
    /// The largest holder, with one text per property and no state. The members run in alphabetical
    /// order, which makes it easy to check whether a name already exists; a repeated name would not
    /// compile anyway.
    /// </summary>
    internal static class caf
    {
        /// <summary>
        /// These texts are property getters, not const fields. Callers therefore cannot use them
        /// where C# requires a constant, such as a case label or an attribute argument.
        /// </summary>
        internal static string aah => nameof(aah);
        internal static string adb => nameof(adb);
        internal static string add => nameof(add);
        internal static string adt => nameof(adt);
        internal static string aep => nameof(aep);
        internal static string afg => nameof(afg);
        internal static string afm => nameof(afm);
        internal static string afp => nameof(afp);
        internal static string afr => nameof(afr);
        internal static string afy => nameof(afy);
        internal static string agp => nameof(agp);
        internal static string ahe => nameof(ahe);
        internal static string aik => nameof(aik);
        internal static string ajd => nameof(ajd);
        internal static string aji => nameof(aji);
        internal static string azu => nameof(azu);
        internal static string bbi => nameof(bbi);
        internal static string beb => nameof(beb);
        internal static string bei => nameof(bei);
        internal static string bfc => nameof(bfc);
        internal static string bfd => nameof(bfd);
        internal static string bfo => nameof(bfo);
        internal static string bfu => nameof(bfu);
        internal static string bfv => nameof(bfv);
        internal static string bgb => nameof(bgb);
        internal static string bgq => nameof(bgq);
        internal static string bhr => nameof(bhr);
        internal static string bhv => nameof(bhv);
        internal static string bhw => nameof(bhw);
        internal static string bhx => nameof(bhx);
        internal static string bhy => nameof(bhy);
        internal static string bhz => nameof(bhz);
        internal static string bia => nameof(bia);
        internal static string bic => nameof(bic);
        internal static string bid => nameof(bid);
        internal static string bie => nameof(bie);
        internal static string bij => nameof(bij);
        internal static string bin => nameof(bin);
        internal static string bio => nameof(bio);
        internal static string bip => nameof(bip);
        internal static string bir => nameof(bir);
        internal static string bis => nameof(bis);
        internal static string biu => nameof(biu);
        internal static string biw => nameof(biw);
        internal static string bix => nameof(bix);
        internal static string biz => nameof(biz);
        internal static string bly => nameof(bly);
        internal static string bpw => nameof(bpw);
        internal static string bql => nameof(bql);
        internal static string bqw => nameof(bqw);
        internal static string bru => nameof(bru);
        internal static string bsg => nameof(bsg);
        internal static string bsh => nameof(bsh);
        internal static string bsi => nameof(bsi);
        internal static string bsj => nameof(bsj);
        internal static string bsk => nameof(bsk);
        internal static string bsr => nameof(bsr);
        internal static string bsu => nameof(bsu);
        internal static string bsv => nameof(bsv);
        internal static string bsw => nameof(bsw);
        internal static string bsy => nameof(bsy);
        internal static string btb => nameof(btb);
        internal static string bti => nameof(bti);
        internal static string btn => nameof(btn);
        internal static string btp => nameof(btp);
        internal static string btr => nameof(btr);
        internal static string bts => nameof(bts);
        internal static string btt => nameof(btt);
        internal static string btu => nameof(btu);
        internal static string btv => nameof(btv);
        internal static string btw => nameof(btw);
        internal static string btx => nameof(btx);
        internal static string btz => nameof(btz);
        internal static string bul => nameof(bul);
        internal static string buq => nameof(buq);
        internal static string bus => nameof(bus);
        internal static string buu => nameof(buu);
        internal static string bux => nameof(bux);
        internal static string bve => nameof(bve);
        internal static string bvm => nameof(bvm);
        internal static string bwa => nameof(bwa);
        internal static string bwi => nameof(bwi);
        internal static string bws => nameof(bws);
        internal static string bxk => nameof(bxk);
        internal static string bxq => nameof(bxq);
        internal static string bxr => nameof(bxr);
        internal static string bxs => nameof(bxs);
        internal static string bxt => nameof(bxt);
        internal static string bxx => nameof(bxx);
        internal static string byi => nameof(byi);
        internal static string byj => nameof(byj);
        internal static string bys => nameof(bys);
        internal static string byw => nameof(byw);
        internal static string byz => nameof(byz);
        internal static string bzb => nameof(bzb);
        internal static string bzf => nameof(bzf);
        internal static string bzg => nameof(bzg);
        internal static string bzr => nameof(bzr);
        internal static string bzs => nameof(bzs);
        internal static string bzz => nameof(bzz);
        internal static string cav => nameof(cav);
        internal static string cbb => nameof(cbb);
        internal static string cbw => nameof(cbw);
        internal static string cby => nameof(cby);
        internal static string cch => nameof(cch);
        internal static string cdc => nameof(cdc);
        internal static string cde => nameof(cde);
        internal static string cdg => nameof(cdg);
        internal static string cen => nameof(cen);
        internal static string ceo => nameof(ceo);
        internal static string cex => nameof(cex);
        internal static string cfa => nameof(cfa);
        internal static string cfb => nameof(cfb);
        internal static string cfi => nameof(cfi);
        internal static string cgc => nameof(cgc);
        internal static string cgd => nameof(cgd);
        internal static string cgg => nameof(cgg);
        internal static string cij => nameof(cij);
        internal static string cim => nameof(cim);
        internal static string cjc => nameof(cjc);
        internal static string cjh => nameof(cjh);
        internal static string cjk => nameof(cjk);
        internal static string cjl => nameof(cjl);
        internal static string cuo => nameof(cuo);
        internal static string cxa => nameof(cxa);
        internal static string dca => nameof(dca);
        internal static string dfw => nameof(dfw);
    }
    /// <summary>
    /// Like ab, a holder with a single member whose value is fixed by its identifier.
    /// </summary>
    internal static class cxh
    {
        internal static string bfi => nameof(bfi);
    }
    /// <summary>
    /// Mixes two kinds of member. Most return their own names. bnu to bnx forward to AetrAnalyzer's
    /// activity codes, so their values come from that class's static initialization and not from
    /// the identifiers here.
    /// </summary>
    internal static class dah
    {
        internal static string bad => nameof(bad);
        internal static string baf => nameof(baf);
        internal static string bag => nameof(bag);
        internal static string bnq => nameof(bnq);
        internal static string bnr => nameof(bnr);
        internal static string bns => nameof(bns);
        internal static string bnt => nameof(bnt);
        /// <summary>
        /// Returns AetrAnalyzer.TYP_JIZ. AetrDay's Sum, Sum24, Sum25 and Sum30 pass this code as
        /// their last argument, and VypocitejProdlouzeniRizeni searches for it to find the day's
        /// last such item. A manual record typed with it enters those calculations.
        /// </summary>
        internal static string bnu => lornerex.Welmerio.AetrIII.Core.AetrAnalyzer.TYP_JIZ;
        /// <summary>
        /// Returns AetrAnalyzer.TYP_PRA. The field is static readonly, not const, so its value is
        /// read from AetrAnalyzer at run time and is set once when that class initializes.
        /// </summary>
        internal static string bnv => lornerex.Welmerio.AetrIII.Core.AetrAnalyzer.TYP_PRA;
        /// <summary>
        /// Returns AetrAnalyzer.TYP_SLU. AetrDay.DDRStrictMinuteLength sums this code together with
        /// the other three activity codes.
        /// </summary>
        internal static string bnw => lornerex.Welmerio.AetrIII.Core.AetrAnalyzer.TYP_SLU;
        /// <summary>
        /// Returns AetrAnalyzer.TYP_PAU. NastavDOD writes this code onto every item of a daily-rest
        /// block. VypocitejProdlouzeniRizeni requires it, on an item of at least 30 minutes, for a
        /// qualifying break.
        /// </summary>
        internal static string bnx => lornerex.Welmerio.AetrIII.Core.AetrAnalyzer.TYP_PAU;
        internal static string bny => nameof(bny);
        /// <summary>
        /// Inside dah the simple name bnz means this property, not the class bnz in the same
        /// namespace. Code in dah that needs that class must qualify it; nameof here yields bnz
        /// either way.
        /// </summary>
        internal static string bnz => nameof(bnz);
    }
}
