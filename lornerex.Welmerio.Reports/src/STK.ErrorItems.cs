/*
 * Turns one error code and a category into a new list of STKErr values for the partial STK class.
 * A long chain of exact string tests against bm values sorts the code into a branch. Each branch
 * either records the code itself, records a fixed pair (the 춚춺 branch adds the code and then a
 * second bm value), or sets how many numbered sub-codes to generate. The category never decides
 * which branch runs. It only changes a count, or whether a code expands at all. The final entry
 * strings then go through GetCaption one at a time, so the returned items follow the order in
 * which the entries were produced.
 */
using System.Collections.Generic;

namespace lornerex.Welmerio.Reports
{
    public partial class STK
    {
        /// <summary>
        /// Maps one error code to its list of error items, building a new list on every call. A
        /// code either stands for itself and yields one item, or expands into count numbered
        /// sub-codes and yields count items. For some codes count or the choice between the two
        /// depends on category. When category plays no part in the branch, it is only passed
        /// through to GetCaption. A code that matches no branch produces an empty list rather than an
        /// exception.
        /// </summary>
        private static List<STKErr> GetErrorItems(string category, string code)
        {
            // count stays 0 unless an expanding branch sets it. codes collects the final entry
            // strings, and items is the returned result built from codes in order.
            int count = 0; List<string> codes = new List<string>(); List<STKErr> items = new List<STKErr>();
            // Branches are tried from the top, and only the first one whose code test matches
            // runs. Every test is an ordinal string equality with no trimming or case folding, so
            // a code must match a bm value exactly. A null code matches nothing, leaves count at 0
            // and returns an empty list. Category tests work the same way, so an unlisted or
            // differently spelled category takes the ternary's second value. For example, with 춾춊
            // any category except the two listed gives count 5, which produces five numbered
            // sub-codes.
            if (code == a.bm.춎췰() || code == a.bm.춎췆() || code == a.bm.춎축() || code == a.bm.춎췔() || code == a.bm.춎춽() || code == a.bm.춎췭()) codes.Add(code);
            else if (code == a.bm.춾춇() || code == a.bm.춾췚() || code == a.bm.춾춮() || code == a.bm.춾츂()) count = 3;
            else if (code == a.bm.춾춊()) count = category == a.bm.춟췔() || category == a.bm.췿췛() ? 4 : 5;
            else if (code == a.bm.춎춷()) codes.Add(code);
            else if (code == a.bm.춾춈()) count = 2;
            else if (code == a.bm.춎췟()) codes.Add(code);
            else if (code == a.bm.춾췐()) count = 2;
            else if (code == a.bm.춎춚()) codes.Add(code);
            else if (code == a.bm.춾춋()) count = category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻() ? 5 : 4;
            else if (code == a.bm.춾췀()) count = 2;
            else if (code == a.bm.춎춟() || code == a.bm.춎췞()) codes.Add(code);
            else if (code == a.bm.춾춦()) count = 5;
            else if (code == a.bm.춾췂()) count = 2;
            else if (code == a.bm.춾췘()) count = category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻() ? 4 : 2;
            else if (code == a.bm.춎츂()) codes.Add(code);
            else if (code == a.bm.춾춲())
            {
                // This is the only three-way split. The first category gives 2 sub-codes, the
                // three listed together give 4, and every other category gives 1. Note that 1
                // still means one numbered sub-code, code + "1" + suffix, not the code itself.
                if (category == a.bm.춟췔()) count = 2;
                else if (category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻()) count = 4;
                else count = 1;
            }
            else if (code == a.bm.춾춯()) count = 2;
            else if (code == a.bm.춾췉()) count = category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻() ? 2 : 3;
            else if (code == a.bm.춎춋()) codes.Add(code);
            else if (code == a.bm.춾춠()) count = 3;
            else if (code == a.bm.춎췝()) codes.Add(code);
            else if (code == a.bm.춾춱() || code == a.bm.춾췕()) count = 2;
            else if (code == a.bm.춎췻() || code == a.bm.춎춠() || code == a.bm.춎춏()) codes.Add(code);
            else if (code == a.bm.춾춹() || code == a.bm.춾춒() || code == a.bm.춾춘()) count = 2;
            else if (code == a.bm.춾춐()) count = 4;
            else if (code == a.bm.춾춵()) count = 2;
            else if (code == a.bm.춾췷()) count = 5;
            else if (code == a.bm.춾췮() || code == a.bm.춾췦() || code == a.bm.춾춝()) count = 2;
            else if (code == a.bm.춾춍()) count = 6;
            else if (code == a.bm.춾췣()) count = 5;
            else if (code == a.bm.춾췩()) count = 4;
            else if (code == a.bm.춾췴() || code == a.bm.춾췫()) count = 2;
            else if (code == a.bm.춾췋()) count = 3;
            else if (code == a.bm.춾췺()) count = 4;
            else if (code == a.bm.춾춓()) count = 3;
            else if (code == a.bm.춾췼()) count = 2;
            else if (code == a.bm.춾췙()) count = 3;
            else if (code == a.bm.춾춸() || code == a.bm.춾춪()) count = 2;
            else if (code == a.bm.춾췃()) count = 3;
            else if (code == a.bm.춾취() || code == a.bm.춾춉()) count = 2;
            else if (code == a.bm.춾췬() || code == a.bm.춾춬()) count = 1;
            else if (code == a.bm.췌춶()) codes.Add(code);
            else if (code == a.bm.춾췤()) count = 3;
            else if (code == a.bm.춾춗()) count = 4;
            else if (code == a.bm.춾추()) count = 2;
            else if (code == a.bm.췌춖()) codes.Add(code);
            else if (code == a.bm.춾췪() || code == a.bm.춾춭()) count = 3;
            else if (code == a.bm.췌췢()) codes.Add(code);
            else if (code == a.bm.춾춙()) count = 2;
            else if (code == a.bm.췌췸()) codes.Add(code);
            else if (code == a.bm.춛춧() || code == a.bm.춛췧()) count = 2;
            else if (code == a.bm.췌췯()) codes.Add(code);
            else if (code == a.bm.춛췜()) count = 7;
            else if (code == a.bm.춛췾()) count = 2;
            else if (code == a.bm.췌춛()) codes.Add(code);
            else if (code == a.bm.췌츂())
            {
                // For the four listed categories this code becomes a single numbered sub-code
                // (count = 1). For every other category it stays as the bare code. The two results
                // are different strings, so GetCaption receives different keys depending on category.
                if (category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻()) count = 1;
                else codes.Add(code);
            }
            else if (code == a.bm.춛췍() || code == a.bm.춛췳()) count = 2;
            else if (code == a.bm.춛츅() || code == a.bm.춛춌()) count = 2;
            else if (code == a.bm.춛췥()) count = category == a.bm.춟췎() ? 1 : 2;
            else if (code == a.bm.춛춺() || code == a.bm.춛췖() || code == a.bm.춛췰()) count = 2;
            else if (code == a.bm.춛춻()) count = 2;
            else if (code == a.bm.춛췊()) count = 3;
            else if (code == a.bm.춛춳()) count = 2;
            else if (code == a.bm.춛췇()) count = 3;
            else if (code == a.bm.춛춴()) count = 2;
            else if (code == a.bm.췌츃()) codes.Add(code);
            else if (code == a.bm.춛췗()) count = 3;
            else if (code == a.bm.춛췱()) count = 2;
            else if (code == a.bm.춛췏()) count = 3;
            else if (code == a.bm.췌췴() || code == a.bm.췌췫() || code == a.bm.췌췋()) codes.Add(code);
            else if (code == a.bm.춛췔()) count = 3;
            else if (code == a.bm.췌췼()) codes.Add(code);
            else if (code == a.bm.춛춽() || code == a.bm.춛췭()) count = 2;
            else if (code == a.bm.춛춣()) count = 2;
            else if (code == a.bm.췌춉()) codes.Add(code);
            else if (code == a.bm.췌췬()) codes.Add(code);
            else if (code == a.bm.춛춡() || code == a.bm.춛췽()) count = 3;
            else if (code == a.bm.췌췪()) codes.Add(code);
            else if (code == a.bm.춛췡()) count = 2;
            else if (code == a.bm.췌췛() || code == a.bm.춚춧()) codes.Add(code);
            else if (code == a.bm.춛춷()) count = 2;
            else if (code == a.bm.춛췟() || code == a.bm.춛췑() || code == a.bm.춛춎()) count = 2;
            else if (code == a.bm.춚춌() || code == a.bm.춚췥()) codes.Add(code);
            else if (code == a.bm.춚춺()) { codes.Add(code); codes.Add(a.bm.춚췖()); }
            else if (code == a.bm.춛췢() || code == a.bm.춛췶() || code == a.bm.춛춼()) count = 2;
            else if (code == a.bm.춛춥()) count = 2;
            else if (code == a.bm.춛췞() || code == a.bm.춛출()) count = 2;
            else if (code == a.bm.춚췔() || code == a.bm.춚춽()) codes.Add(code);
            else if (code == a.bm.춚췭() || code == a.bm.춚춶() || code == a.bm.춚춣() || code == a.bm.춚춤() || code == a.bm.춚춆() || code == a.bm.춚춡()) codes.Add(code);
            else if (code == a.bm.춚췽() || code == a.bm.춚췡() || code == a.bm.춚췄()) codes.Add(code);
            else if (code == a.bm.춛췠()) count = 2;
            else if (code == a.bm.춛춾()) count = 2;
            else if (code == a.bm.춚췑()) codes.Add(code);
            else if (code == a.bm.춛춛()) count = 3;
            else if (code == a.bm.춛츂()) count = 2;
            else if (code == a.bm.춛췒()) count = 4;
            else if (code == a.bm.춛춊() || code == a.bm.춛췲()) count = 2;
            else if (code == a.bm.춛춑() || code == a.bm.춛춞() || code == a.bm.춛충() || code == a.bm.춛췐()) count = 2;
            else if (code == a.bm.춛춋() || code == a.bm.춛췀()) count = 3;
            else if (code == a.bm.춛춦()) count = 2;
            else if (code == a.bm.춚춞()) codes.Add(code);
            else if (code == a.bm.춚충()) codes.Add(code);
            else if (code == a.bm.춛췂()) count = 2;
            else if (code == a.bm.춛췝()) count = 2;
            else if (code == a.bm.춚춦()) codes.Add(code);
            else if (code == a.bm.춚췂()) codes.Add(code);
            else if (code == a.bm.춛춯()) count = 3;
            else if (code == a.bm.춛췉() || code == a.bm.춛췻() || code == a.bm.춛춠() || code == a.bm.춛춏() || code == a.bm.춛춱() || code == a.bm.춛췕()) count = 2;
            else if (code == a.bm.춚춵()) codes.Add(code);
            else if (code == a.bm.춛춒() || code == a.bm.춛춘() || code == a.bm.춛춐()) count = 2;
            else if (code == a.bm.춚춍()) codes.Add(code);
            else if (code == a.bm.춛춵()) count = 3;
            else if (code == a.bm.춚췫()) codes.Add(code);
            else if (code == a.bm.춚췋()) codes.Add(code);
            else if (code == a.bm.춚췅()) codes.Add(code);
            else if (code == a.bm.춛췷()) count = 4;
            else if (code == a.bm.춚췙()) codes.Add(code);
            else if (code == a.bm.춚춸() || code == a.bm.춚춪() || code == a.bm.춚취() || code == a.bm.춚췃()) codes.Add(code);
            else if (code == a.bm.춚춉()) codes.Add(code);
            else if (code == a.bm.춚췬()) codes.Add(code);
            else if (code == a.bm.춛춍() || code == a.bm.춛췣() || code == a.bm.춛췩()) count = 2;
            else if (code == a.bm.춚췪()) codes.Add(code);
            else if (code == a.bm.춚춙())
            {
                // For the four listed categories the code expands to two numbered sub-codes.
                // Otherwise it stands alone as a single entry.
                if (category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻()) count = 2;
                else codes.Add(code);
            }
            else if (code == a.bm.츄춧()) codes.Add(code);
            else if (code == a.bm.춛췅()) count = 1;
            else if (code == a.bm.춛췺()) count = 2;
            else if (code == a.bm.춛췼()) count = category == a.bm.춟췎() ? 8 : 6;
            else if (code == a.bm.춛췈()) count = 2;
            else if (code == a.bm.춛췙()) count = category == a.bm.춟췎() ? 3 : 2;
            else if (code == a.bm.춛춸()) count = category == a.bm.춟췎() || category == a.bm.춿충() ? 6 : 4;
            else if (code == a.bm.춛춪()) count = 2;
            else if (code == a.bm.춛췃()) count = 3;
            else if (code == a.bm.춛춉() || code == a.bm.춛췬() || code == a.bm.춛춬() || code == a.bm.춛춰()) count = 3;
            else if (code == a.bm.춛춗()) count = 2;
            else if (code == a.bm.춛추()) count = 3;
            else if (code == a.bm.춛츁()) count = 2;
            else if (code == a.bm.춛춭()) count = 3;
            else if (code == a.bm.춛췛() || code == a.bm.츂춧() || code == a.bm.츂췧()) count = 2;
            else if (code == a.bm.츂췍()) count = category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻() ? 5 : 8;
            else if (code == a.bm.츂췳()) count = 2;
            else if (code == a.bm.츄춊()) codes.Add(code);
            else if (code == a.bm.츂츅()) count = 5;
            else if (code == a.bm.츂췥() || code == a.bm.츂춺() || code == a.bm.츂췖()) count = 2;
            else if (code == a.bm.츂췎()) count = category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻() ? 7 : 8;
            else if (code == a.bm.츂춻() || code == a.bm.츂췊()) count = 3;
            else if (code == a.bm.츄춐())
            {
                // For the four listed categories this yields one numbered sub-code. Every other
                // category keeps the bare code, the same split as the branch above that sets count
                // = 1.
                if (category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻()) count = 1;
                else codes.Add(code);
            }
            else if (code == a.bm.츂춳()) count = 3;
            else if (code == a.bm.츂춴()) count = category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻() ? 2 : 3;
            else if (code == a.bm.츂췆()) count = 2;
            else if (code == a.bm.츂췱()) count = 2;
            else if (code == a.bm.츂췔()) count = category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻() ? 4 : 5;
            else if (code == a.bm.츂춽()) count = 2;
            else if (code == a.bm.츄췙()) codes.Add(code);
            else if (code == a.bm.츄춸()) codes.Add(code);
            else if (code == a.bm.츄춪()) codes.Add(code);
            else if (code == a.bm.츂춣()) count = 7;
            else if (code == a.bm.츄춗()) codes.Add(code);
            else if (code == a.bm.츄추()) codes.Add(code);
            else if (code == a.bm.츂춤()) count = 2;
            else if (code == a.bm.츂췽()) count = category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻() ? 5 : 7;
            else if (code == a.bm.츂췡()) count = 2;
            else if (code == a.bm.췢췳()) codes.Add(code);
            else if (code == a.bm.췢춫())
            {
                // The polarity here is the reverse of the branches above. The four listed
                // categories keep the bare code, and all other categories expand to two numbered
                // sub-codes.
                if (category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻()) codes.Add(code);
                else count = 2;
            }
            else if (code == a.bm.췢췥()) codes.Add(code);
            else if (code == a.bm.츂췹()) count = 7;
            else if (code == a.bm.췢췇()) codes.Add(code);
            else if (code == a.bm.췢춴()) codes.Add(code);
            else if (code == a.bm.츂춖()) count = 2;
            else if (code == a.bm.츂춎()) count = category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻() ? 5 : 6;
            else if (code == a.bm.츂췌()) count = 2;
            else if (code == a.bm.췢춤()) codes.Add(code);
            else if (code == a.bm.츂츄()) count = 4;
            else if (code == a.bm.츂췢()) count = 1;
            else if (code == a.bm.츂춼()) count = 7;
            else if (code == a.bm.췢춚()) codes.Add(code);
            else if (code == a.bm.츂췸()) count = 2;
            else if (code == a.bm.츂췿()) count = 2;
            else if (code == a.bm.츂췯()) count = category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻() ? 6 : 7;
            else if (code == a.bm.츂출()) count = 4;
            else if (code == a.bm.츂췁()) count = 3;
            else if (code == a.bm.츂츀()) count = 2;
            else if (code == a.bm.츂춇()) count = 3;
            else if (code == a.bm.췢췲()) codes.Add(code);
            else if (code == a.bm.츂춮()) count = 10;
            else if (code == a.bm.츂춾() || code == a.bm.츂춛()) count = 2;
            else if (code == a.bm.츂츂()) count = 4;
            else if (code == a.bm.츂췲()) count = 4;
            else if (code == a.bm.츂춈() || code == a.bm.츂춑()) count = 2;
            else if (code == a.bm.츂충()) count = 6;
            else if (code == a.bm.츂췐()) count = 2;
            else if (code == a.bm.츂춿()) count = 3;
            else if (code == a.bm.췢췋()) codes.Add(code);
            else if (code == a.bm.췢췅())
            {
                // As in the branch before it, the four listed categories keep the bare code. Every
                // other category expands to two numbered sub-codes.
                if (category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻()) codes.Add(code);
                else count = 2;
            }
            else if (code == a.bm.츂췂() || code == a.bm.츂췝()) count = 3;
            else if (code == a.bm.츂췘()) count = 2;
            else if (code == a.bm.츂춯()) count = 3;
            else if (code == a.bm.췢췤()) codes.Add(code);
            else if (code == a.bm.츂춠()) count = 6;
            else if (code == a.bm.츂춏()) count = 5;
            else if (code == a.bm.츂췕()) count = 10;
            else if (code == a.bm.츂췵()) count = 3;
            else if (code == a.bm.츂춘()) count = 2;
            else if (code == a.bm.츂춵()) count = 2;
            else if (code == a.bm.츂췷()) count = 3;
            else if (code == a.bm.츂췮()) count = 2;
            else if (code == a.bm.츂췦() || code == a.bm.츂춝()) count = 3;
            else if (code == a.bm.츂춍()) count = 4;
            else if (code == a.bm.츂췣()) count = 3;
            else if (code == a.bm.츂췩()) count = 4;
            else if (code == a.bm.츂췴()) count = 2;
            else if (code == a.bm.츂췅()) count = 6;
            else if (code == a.bm.츂췺()) count = 4;
            else if (code == a.bm.츂춓()) count = 2;
            else if (code == a.bm.츂췈()) count = category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻() ? 9 : 10;
            else if (code == a.bm.췶췲()) codes.Add(code);
            else if (code == a.bm.츂췙()) count = 3;
            else if (code == a.bm.췶충()) codes.Add(code);
            else if (code == a.bm.츂춪()) count = 2;
            else if (code == a.bm.츂췃()) count = 3;
            else if (code == a.bm.췶췂() || code == a.bm.췶췝()) codes.Add(code);
            else if (code == a.bm.츂취()) count = 2;
            else if (code == a.bm.췶춯()) codes.Add(code);
            else if (code == a.bm.췶췉()) codes.Add(code);
            else if (code == a.bm.츂춰()) count = category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻() ? 4 : 5;
            else if (code == a.bm.츂췤()) count = 2;
            else if (code == a.bm.츂춗()) count = 3;
            else if (code == a.bm.츂추()) count = 2;
            else if (code == a.bm.췶췷()) codes.Add(code);
            else if (code == a.bm.츂췪() || code == a.bm.츂춭() || code == a.bm.츂춙()) count = 2;
            else if (code == a.bm.췶췩()) codes.Add(code);
            else if (code == a.bm.췒춧() || code == a.bm.췒췧()) count = 2;
            else if (code == a.bm.췒췾()) count = 4;
            else if (code == a.bm.췒췍()) count = 2;
            else if (code == a.bm.췶춪()) codes.Add(code);
            else if (code == a.bm.췶췃()) codes.Add(code);
            else if (code == a.bm.췒춫()) count = 2;
            else if (code == a.bm.췒츅()) count = 3;
            else if (code == a.bm.췶췤()) codes.Add(code);
            else if (code == a.bm.췒춌()) count = 3;
            else if (code == a.bm.췶췪()) codes.Add(code);
            else if (code == a.bm.췒춺()) count = 5;
            else if (code == a.bm.춼췓()) codes.Add(code);
            else if (code == a.bm.췒췖()) count = 5;
            else if (code == a.bm.춼츅()) codes.Add(code);
            else if (code == a.bm.췒췰() || code == a.bm.췒췎() || code == a.bm.췒춻()) count = 2;
            else if (code == a.bm.췒췊()) count = category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻() ? 2 : 3;
            else if (code == a.bm.췒춳() || code == a.bm.췒췇() || code == a.bm.췒춴()) count = 2;
            else if (code == a.bm.췒췱()) count = 2;
            else if (code == a.bm.췒췏()) count = 3;
            else if (code == a.bm.췒축() || code == a.bm.췒췔() || code == a.bm.췒춽() || code == a.bm.췒췭()) count = 2;
            else if (code == a.bm.춼췹()) codes.Add(code);
            else if (code == a.bm.췒춣()) count = 2;
            else if (code == a.bm.췒춆()) count = 2;
            else if (code == a.bm.췒춡()) count = 3;
            else if (code == a.bm.췒췽()) count = 2;
            else if (code == a.bm.췒췄() || code == a.bm.췒춷()) count = 2;
            else if (code == a.bm.췒춖()) count = 2;
            else if (code == a.bm.췒췟()) count = 3;
            else if (code == a.bm.춼춨()) codes.Add(code);
            else if (code == a.bm.췒췑() || code == a.bm.췒춎() || code == a.bm.췒췌()) count = 2;
            else if (code == a.bm.췒췶()) count = 2;
            else if (code == a.bm.췒춼() || code == a.bm.췒췸()) count = 3;
            else if (code == a.bm.춼충()) codes.Add(code);
            else if (code == a.bm.췒췿()) count = 2;
            else if (code == a.bm.췒춟()) count = 3;
            else if (code == a.bm.췒췞() || code == a.bm.췒췯()) count = 2;
            else if (code == a.bm.췒췁()) count = 4;
            else if (code == a.bm.췒춨()) count = 3;
            else if (code == a.bm.췒츀()) count = 2;
            else if (code == a.bm.춼춒()) codes.Add(code);
            else if (code == a.bm.췒췠()) count = 5;
            else if (code == a.bm.췒춇()) count = 2;
            else if (code == a.bm.췒췚()) count = category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻() ? 3 : 4;
            else if (code == a.bm.췒춮()) count = 6;
            else if (code == a.bm.췒춾()) count = 5;
            else if (code == a.bm.췒츂() || code == a.bm.췒췒() || code == a.bm.췒춊()) count = 2;
            else if (code == a.bm.췒춈()) count = 3;
            else if (code == a.bm.춼추()) codes.Add(code);
            else if (code == a.bm.췒춑()) count = 2;
            else if (code == a.bm.춼춭()) codes.Add(code);
            else if (code == a.bm.췒충()) count = category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() ? 3 : 2;
            else if (code == a.bm.췒췐()) count = category == a.bm.춟췔() || category == a.bm.춟췰() ? 2 : 3;
            else if (code == a.bm.췒춿()) count = 2;
            else if (code == a.bm.췸췳())
            {
                // The four listed categories keep the bare code, and every other category expands
                // to two numbered sub-codes.
                if (category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻()) codes.Add(code);
                else count = 2;
            }
            else if (code == a.bm.췸춌()) codes.Add(code);
            else if (code == a.bm.췒춋() || code == a.bm.췒췀()) count = 2;
            else if (code == a.bm.췒췂() || code == a.bm.췒췝() || code == a.bm.췒췘() || code == a.bm.췒춲()) count = 2;
            else if (code == a.bm.췸췱()) codes.Add(code);
            else if (code == a.bm.췒춯() || code == a.bm.췒췉()) count = 2;
            else if (code == a.bm.췸췭()) codes.Add(code);
            else if (code == a.bm.췸춶()) codes.Add(code);
            else if (code == a.bm.췒춠()) count = 2;
            else if (code == a.bm.췸춆() || code == a.bm.췸춡() || code == a.bm.췸췽()) codes.Add(code);
            else if (code == a.bm.췒췵()) count = category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻() ? 5 : 6;
            else if (code == a.bm.췒춹()) count = 3;
            else if (code == a.bm.췒춒() || code == a.bm.췒춘()) count = 2;
            else if (code == a.bm.췒춐()) count = 4;
            else if (code == a.bm.췒츃()) count = 3;
            else if (code == a.bm.췒췷() || code == a.bm.췒췮()) count = 2;
            else if (code == a.bm.췸췠()) codes.Add(code);
            else if (code == a.bm.췒춝()) count = 3;
            else if (code == a.bm.췒춢()) count = 5;
            else if (code == a.bm.췸췲()) codes.Add(code);
            else if (code == a.bm.췒춍()) count = 2;
            else if (code == a.bm.췸춞() || code == a.bm.췸충()) codes.Add(code);
            else if (code == a.bm.췒췩()) count = 2;
            else if (code == a.bm.췒췫()) count = 4;
            else if (code == a.bm.췒췋() || code == a.bm.췒췅()) count = 2;
            else if (code == a.bm.췒춓()) count = 3;
            else if (code == a.bm.췸춏()) codes.Add(code);
            else if (code == a.bm.췒췼()) count = 2;
            else if (code == a.bm.췒췙()) count = 2;
            else if (code == a.bm.췒춪()) count = 2;
            else if (code == a.bm.췸춐()) codes.Add(code);
            else if (code == a.bm.췒취()) count = 3;
            else if (code == a.bm.췒춉()) count = 7;
            else if (code == a.bm.췸췴()) codes.Add(code);
            else if (code == a.bm.췸췫() || code == a.bm.췸췋()) codes.Add(code);
            else if (code == a.bm.췒췬() || code == a.bm.췒춬()) count = 2;
            else if (code == a.bm.췒췤() || code == a.bm.췒춗()) count = 2;
            else if (code == a.bm.췸췃()) codes.Add(code);
            else if (code == a.bm.췒추()) count = 2;
            else if (code == a.bm.췸췬() || code == a.bm.췸춬() || code == a.bm.췸춰())
            {
                // This covers three codes at once. For the four listed categories each expands to
                // three numbered sub-codes built from whichever of the three was passed in.
                // Otherwise that code stands alone.
                if (category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻()) count = 3;
                else codes.Add(code);
            }
            else if (code == a.bm.췒췪()) count = 3;
            else if (code == a.bm.췒춭()) codes.Add(code);
            else if (code == a.bm.췸췤())
            {
                // For the four listed categories this expands to two numbered sub-codes. Otherwise
                // the code stands alone.
                if (category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻()) count = 2;
                else codes.Add(code);
            }
            else if (code == a.bm.췸춗()) codes.Add(code);
            else if (code == a.bm.춊춧()) count = 4;
            else if (code == a.bm.춊췧() || code == a.bm.춊췓()) count = 3;
            else if (code == a.bm.춊췜()) count = 3;
            else if (code == a.bm.춥춫()) codes.Add(code);
            else if (code == a.bm.춊췍()) count = 2;
            else if (code == a.bm.춊춌()) count = category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻() ? 2 : 3;
            else if (code == a.bm.춥췰()) codes.Add(code);
            else if (code == a.bm.춥췎()) codes.Add(code);
            else if (code == a.bm.춊춺()) count = 4;
            else if (code == a.bm.춥춴() || code == a.bm.춥췆() || code == a.bm.춥췗() || code == a.bm.춥췱() || code == a.bm.춥췏() || code == a.bm.춥축()) codes.Add(code);
            else if (code == a.bm.춥췔() || code == a.bm.춥춽() || code == a.bm.춥췭() || code == a.bm.춥춶() || code == a.bm.춥춣() || code == a.bm.춥춤()) codes.Add(code);
            else if (code == a.bm.춊춳()) count = 3;
            else if (code == a.bm.춥췡()) codes.Add(code);
            else if (code == a.bm.춊췇()) count = 2;
            else if (code == a.bm.춥췹() || code == a.bm.춥춖()) codes.Add(code);
            else if (code == a.bm.춊췗()) count = 2;
            else if (code == a.bm.춥춎()) codes.Add(code);
            else if (code == a.bm.춊췏()) count = category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻() ? 3 : 2;
            else if (code == a.bm.춊췔()) count = 2;
            else if (code == a.bm.춥춼() || code == a.bm.춥췸() || code == a.bm.춥춥()) codes.Add(code);
            else if (code == a.bm.춊췭()) count = 4;
            else if (code == a.bm.춊춣()) count = 2;
            else if (code == a.bm.춥춨()) codes.Add(code);
            else if (code == a.bm.춊춤()) count = 2;
            else if (code == a.bm.춥춇() || code == a.bm.춥췚() || code == a.bm.춥춮() || code == a.bm.춥춾() || code == a.bm.춥춛() || code == a.bm.춥츂()) codes.Add(code);
            else if (code == a.bm.춥췒() || code == a.bm.춥춊() || code == a.bm.춥췲() || code == a.bm.춥춈() || code == a.bm.춥춑() || code == a.bm.춥춞()) codes.Add(code);
            else if (code == a.bm.춊췡()) count = category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻() ? 2 : 1;
            else if (code == a.bm.춊췄()) count = 2;
            else if (code == a.bm.춥췀())
            {
                // The four listed categories keep the bare code, and every other category expands
                // to two numbered sub-codes.
                if (category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻()) codes.Add(code);
                else count = 2;
            }
            else if (code == a.bm.춥췝() || code == a.bm.춥췘() || code == a.bm.춥춲() || code == a.bm.춥춯() || code == a.bm.춥췉() || code == a.bm.춥췻()) codes.Add(code);
            else if (code == a.bm.춊춖()) count = 2;
            else if (code == a.bm.춥춱()) codes.Add(code);
            else if (code == a.bm.춊췑()) count = 3;
            else if (code == a.bm.춥춒() || code == a.bm.춥춘() || code == a.bm.춥춐()) codes.Add(code);
            else if (code == a.bm.춊췢()) count = category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻() ? 2 : 3;
            else if (code == a.bm.춊췸()) count = 2;
            else if (code == a.bm.춥췮())
            {
                // Unlike the other category-dependent branches, this one has no else. For any
                // other category, codes stays empty and count stays 0, so this code yields no
                // items at all.
                if (category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻()) codes.Add(code);
            }
            else if (code == a.bm.춥췦()) count = 2;
            else if (code == a.bm.춊춥()) count = 4;
            else if (code == a.bm.춊춟()) count = 2;
            else if (code == a.bm.춥췫()) codes.Add(code);
            else if (code == a.bm.춥췋()) count = 2;
            else if (code == a.bm.춊췯()) count = 2;
            else if (code == a.bm.춥췈() || code == a.bm.춥췙() || code == a.bm.춥춸()) codes.Add(code);
            else if (code == a.bm.춊츀()) count = 2;
            else if (code == a.bm.춥취()) codes.Add(code);
            else if (code == a.bm.춊춮()) count = 4;
            else if (code == a.bm.춊춾()) count = 2;
            else if (code == a.bm.춊춛()) count = 5;
            else if (code == a.bm.춊츂()) count = 4;
            else if (code == a.bm.췿췜()) codes.Add(code);
            else if (code == a.bm.춊춊()) count = 2;
            else if (code == a.bm.췿췳()) codes.Add(code);
            else if (code == a.bm.춊췲()) count = category == a.bm.춟췔() || category == a.bm.춟췰() ? 3 : 4;
            else if (code == a.bm.춊춑()) count = 2;
            else if (code == a.bm.춊춞()) count = 2;
            else if (code == a.bm.췿춻()) codes.Add(code);
            else if (code == a.bm.춊췐()) count = 3;
            else if (code == a.bm.춊춿()) count = 2;
            else if (code == a.bm.춊춦()) count = 2;
            else if (code == a.bm.췿췏()) codes.Add(code);
            else if (code == a.bm.춊췂()) count = 2;
            else if (code == a.bm.춊췝()) count = category == a.bm.춟췔() || category == a.bm.춟췰() || category == a.bm.춟췎() || category == a.bm.춟춻() ? 2 : 3;
            else if (code == a.bm.춊춲()) count = 2;
            else if (code == a.bm.춊춯()) count = 2;
            else if (code == a.bm.춊췻()) count = 3;
            else if (code == a.bm.춊춏()) count = 3;
            else if (code == a.bm.춊춱()) count = 2;
            else if (code == a.bm.춊췕()) count = 3;
            else if (code == a.bm.춊췵()) count = 3;
            else if (code == a.bm.춊춒()) count = 2;
            else if (code == a.bm.췿춥()) codes.Add(code);
            else if (code == a.bm.춊춘() || code == a.bm.춊춵() || code == a.bm.춊췷()) count = 2;
            else if (code == a.bm.췿춨() || code == a.bm.췿츀() || code == a.bm.췿췠()) codes.Add(code);
            else if (code == a.bm.춊췣()) count = 3;
            else if (code == a.bm.춊췩() || code == a.bm.춊췴() || code == a.bm.춊췫() || code == a.bm.춊췋()) count = 2;
            else if (code == a.bm.췿춞()) codes.Add(code);
            else if (code == a.bm.춊췺()) count = 6;
            else if (code == a.bm.췿췂()) codes.Add(code);
            else if (code == a.bm.춊춓()) count = 2;
            else if (code == a.bm.췿춲() || code == a.bm.췿춯() || code == a.bm.췿췉()) codes.Add(code);
            else if (code == a.bm.춊춸()) count = 2;
            else if (code == a.bm.췿췻()) codes.Add(code);
            else if (code == a.bm.춊춪()) count = 3;
            else if (code == a.bm.췿춏()) codes.Add(code);
            else if (code == a.bm.춊춉() || code == a.bm.춊췬() || code == a.bm.춊춰() || code == a.bm.춊췤() || code == a.bm.춊춗()) count = 2;
            else if (code == a.bm.춊츁() || code == a.bm.춊췪() || code == a.bm.춊춙() || code == a.bm.춊췛()) count = 2;
            else if (code == a.bm.췲췧() || code == a.bm.췲췓() || code == a.bm.췲췾() || code == a.bm.췲췍() || code == a.bm.췲춫() || code == a.bm.췲츅()) count = 2;
            // Expansion runs only when no branch put anything into codes, so a branch that both
            // added to codes and set count would silently lose its count. Sub-codes are numbered
            // from 1 up to count inclusive, with the decimal number placed between the code and
            // the suffix from a.bm.췩(). With count = 3 the entries are code + "1" + suffix, code +
            // "2" + suffix and code + "3" + suffix. With count = 10 the last entry is code + "10"
            // + suffix, so numbers are not zero-padded and sub-code length grows past nine. When
            // count is 0, nothing is generated and the method returns an empty list.
            if (codes.Count == 0) { for (int n = 1; n <= count; n++) { codes.Add(code + n.ToString() + a.bm.췩()); } }
            // GetCaption is called once per entry in the order codes was filled. Numbered sub-codes
            // therefore come out in ascending order, and the two-entry branch puts the code first.
            // The same category passed in here is passed to every GetCaption call.
            foreach (string entry in codes) { items.Add(GetCaption(category, entry)); } return items;
        }
    }
}
