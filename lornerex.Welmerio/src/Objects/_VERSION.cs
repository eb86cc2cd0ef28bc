/*
 * Declares the database identity "BB_SYSTEMS" at version 10 and seeds a fresh database with its
 * root account. InitializeDatabase first looks for the protected user. If that user is absent, one
 * transaction inserts a ROOT web group, the protected group, a root user tied to both, and a fixed
 * list of rights codes, and then the base initialization runs. If the user already exists, nothing
 * is seeded and the base step is not called.
 */
using lornerex.DBII;
using System.Threading.Tasks;

namespace lornerex.Welmerio.Objects
{
    public class _VERSION : bbDBSVersionInfo
    {
        public override string DatabaseID => "BB_SYSTEMS";
        public override long DatabaseVersion => 10;

        /// <summary>
        /// Inserts one rights row that carries only its code, using bbDBUpdateMode.Ignore like
        /// every other insert in this seeding.
        /// </summary>
        private static void AddPR(bbDBCommander cmd, string PR_KOD)
        {
            bbPRAVA p = new bbPRAVA();
            p.KOD = PR_KOD;
            cmd.Insert(p, bbDBUpdateMode.Ignore);
        }

        public override Task InitializeDatabase(bbDBCommander cmd)
        {
            // The protected login is the marker that seeding has already run, and the lookup
            // result is only tested for null.
            if (bbUZIVATEL.LoadByLOGIN(cmd, bbUZIVATEL.ProtectedUser) != null)
            {
                return Task.FromResult(0);
            }
            else
            {
                cmd.BeginTran();
                try
                {
                    bbWEBGROUP w = new bbWEBGROUP();
                    w.NAME = "ROOT";
                    w.POPIS = "Administrátorský účet";
                    cmd.Insert(w, bbDBUpdateMode.Ignore);

                    bbSKUPINA s = new bbSKUPINA();
                    s.NAZEV = bbSKUPINA.ProtectedGroup;           // Skupina je pouze pro ROOT uživatele
                    s.POZNAMKA = "Skupina pro ROOT uživatele";
                    cmd.Insert(s, bbDBUpdateMode.Ignore);

                    // The user is built after both inserts because it copies the group's and the
                    // web group's IDs from those objects.
                    bbUZIVATEL u = new bbUZIVATEL();
                    u.ID_SKUPINA = s.ID_SKUPINA;
                    u.ID_WEBGROUP = w.ID_WEBGROUP;
                    u.LOGIN = bbUZIVATEL.ProtectedUser;
                    u.PASS = bbUZIVATEL.Hash(bbUZIVATEL.ProtectedUser);
                    u.PRIJMENI = "root";
                    cmd.Insert(u, bbDBUpdateMode.Ignore);

                    AddPR(cmd, bbPRAVA.PR_BBTABLE_CRN);
                    AddPR(cmd, bbPRAVA.PR_BBTABLE_FIR);
                    AddPR(cmd, bbPRAVA.PR_BBTABLE_FOR);
                    AddPR(cmd, bbPRAVA.PR_BBTABLE_LOG);
                    AddPR(cmd, bbPRAVA.PR_BBTABLE_PRV);
                    AddPR(cmd, bbPRAVA.PR_BBTABLE_SKP);
                    AddPR(cmd, bbPRAVA.PR_BBTABLE_UZV);
                    AddPR(cmd, bbPRAVA.PR_BBTABLE_WEB);
                    AddPR(cmd, bbPRAVA.PR_BBTABLE_DB);
                    AddPR(cmd, bbPRAVA.PR_BBTABLE_ZAK);

                    AddPR(cmd, bbPRAVA.PR_TABLE_B1);
                    AddPR(cmd, bbPRAVA.PR_TABLE_B2);
                    AddPR(cmd, bbPRAVA.PR_TABLE_B3);
                    AddPR(cmd, bbPRAVA.PR_TABLE_B4);
                    AddPR(cmd, bbPRAVA.PR_TABLE_B5);
                    AddPR(cmd, bbPRAVA.PR_TABLE_B8);
                    AddPR(cmd, bbPRAVA.PR_TABLE_B9);
                    AddPR(cmd, bbPRAVA.PR_TABLE_C1);
                    AddPR(cmd, bbPRAVA.PR_TABLE_C2);
                    AddPR(cmd, bbPRAVA.PR_TABLE_C3);
                    AddPR(cmd, bbPRAVA.PR_TABLE_C4);
                    AddPR(cmd, bbPRAVA.PR_TABLE_C5);
                    AddPR(cmd, bbPRAVA.PR_TABLE_C6);
                    AddPR(cmd, bbPRAVA.PR_TABLE_C7);
                    AddPR(cmd, bbPRAVA.PR_TABLE_C9);
                    // Commit follows the last rights insert, so the web group, group, user and
                    // rights are stored together or, through the catch, not at all.
                    cmd.Commit();
                }
                catch
                {
                    // Any failure is rolled back and rethrown, so base.InitializeDatabase is
                    // reached only after a successful commit.
                    cmd.Rollback();
                    throw;
                }
                return base.InitializeDatabase(cmd);
            }
        }
    }
}
