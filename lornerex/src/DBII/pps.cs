// Hidden-string holder: only the members the code calls, each returning its own name.
namespace lornerex.DBII
{
    /// <summary>
    /// All members are static, read-only getters with no shared state, so calls need no setup and
    /// can happen in any order or from any thread.
    /// </summary>
    public static class pps
    {
        /// <summary>
        /// nameof is resolved at compile time, so each getter returns a constant string literal
        /// equal to its own member name, for example "p0" here and "qy" at the end. Renaming a
        /// member therefore changes the string it returns, and any code that matches on that text
        /// must change with it.
        /// </summary>
        public static string p0 => nameof(p0);
        public static string p1 => nameof(p1);
        public static string p2 => nameof(p2);
        public static string p3 => nameof(p3);
        public static string p4 => nameof(p4);
        public static string p5 => nameof(p5);
        public static string p6 => nameof(p6);
        public static string p7 => nameof(p7);
        public static string p8 => nameof(p8);
        public static string p9 => nameof(p9);
        public static string pa => nameof(pa);
        public static string pb => nameof(pb);
        public static string pc => nameof(pc);
        public static string pd => nameof(pd);
        public static string pe => nameof(pe);
        public static string pg => nameof(pg);
        public static string ph => nameof(ph);
        public static string pi => nameof(pi);
        public static string pj => nameof(pj);
        public static string pk => nameof(pk);
        public static string pl => nameof(pl);
        public static string pm => nameof(pm);
        public static string pn => nameof(pn);
        public static string po => nameof(po);
        public static string pp => nameof(pp);
        public static string pq => nameof(pq);
        public static string pr => nameof(pr);
        public static string ps => nameof(ps);
        public static string pt => nameof(pt);
        public static string pu => nameof(pu);
        public static string pv => nameof(pv);
        public static string pw => nameof(pw);
        public static string q0 => nameof(q0);
        public static string q1 => nameof(q1);
        public static string q2 => nameof(q2);
        public static string q3 => nameof(q3);
        public static string q4 => nameof(q4);
        public static string q5 => nameof(q5);
        public static string q6 => nameof(q6);
        public static string q7 => nameof(q7);
        public static string q8 => nameof(q8);
        public static string q9 => nameof(q9);
        public static string qa => nameof(qa);
        public static string qb => nameof(qb);
        public static string qc => nameof(qc);
        public static string qd => nameof(qd);
        public static string qe => nameof(qe);
        public static string qf => nameof(qf);
        public static string qg => nameof(qg);
        public static string qh => nameof(qh);
        public static string qi => nameof(qi);
        public static string qj => nameof(qj);
        public static string qk => nameof(qk);
        public static string ql => nameof(ql);
        public static string qm => nameof(qm);
        public static string qn => nameof(qn);
        public static string qo => nameof(qo);
        public static string qy => nameof(qy);
    }
}
