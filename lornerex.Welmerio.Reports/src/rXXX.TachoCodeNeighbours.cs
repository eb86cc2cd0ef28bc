/*
 * Answers, for one code, which codes may come right after it, using a fixed lookup table. Keys and
 * listed successors are mostly st constants, with a few one-letter literals as keys. Each case
 * returns its own list. A code with no case gets an empty list.
 */
using System.Collections.Generic;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports;

public partial class rXXX
{
    /// <summary>
    /// Lists the codes allowed to follow tachocode. A new list is built on every call, so callers
    /// may change it freely.
    /// </summary>
    public static List<string> GetNbsTachoCode(string tachocode)
    {
        // Case labels must be distinct constants, so no st constant used here may equal another
        // label, including the letters written out as literals.
        switch (tachocode)
        {
            // IsNbTachoCode only tests membership, so the order inside each list does not matter
            // there.
            case st.TachoZ1: return new List<string>() { st.TachoK1, st.TachoX0, st.TachoX1, st.TachoL1 };
            // NoKART appears here and in several other lists, but it has no case of its own, so
            // looking it up returns an empty list. Any successor added without a matching case
            // behaves the same way.
            case st.TachoK1: return new List<string>() { st.TachoZ1, st.TachoL1, st.TachoX1, st.NoKART, st.TachoA1 };
            // This is the longest list. Editing it changes only what may follow "D". Which codes
            // may follow a listed successor is still set by that successor's own case.
            case "D": return new List<string>() { st.TachoZ1, st.TachoL1, st.TachoX1, st.TachoL3, st.TachoH1, st.TachoX2, st.TachoX3, st.TachoX4, st.TachoL2, st.TachoK3, st.TachoX5, st.TachoX6 };
            case st.TachoL1: return new List<string>() { st.TachoZ1, st.TachoK1, st.TachoX0, st.TachoA1, st.TachoY2, st.TachoT1, st.TachoX8, st.TachoX6 };
            case "A": return new List<string>() { st.TachoZ1, st.TachoK1, st.NoKART, st.TachoX0, st.Tacho3O, st.TachoX7, st.TachoL3, st.TachoH1 };
            case st.TachoK2: return new List<string>() { st.Tacho3L, st.TachoX2, st.TachoX9, st.TachoL2, st.TachoK3, st.TachoX5 };
            case "F": return new List<string>() { st.TachoX9, st.TachoK2, st.TachoX7, st.TachoH1, st.TachoX0, st.TachoX4, st.TachoX3, st.Tacho3D };
            case "B": return new List<string>() { st.TachoL2, st.TachoX3, st.TachoX0, st.TachoX2 };
            case st.TachoG1: return new List<string>() { st.TachoO1, st.Tacho3B, st.TachoR2, st.TachoR3 };
            case st.TachoK3: return new List<string>() { st.TachoX5, st.TachoX6, st.TachoX0 };
            // 3T, V1 and 3N refer back and forth. For example, 3N lists 3T, 3T lists V1, and V1
            // lists both 3T and 3N.
            case st.Tacho3T: return new List<string>() { st.TachoX8, st.TachoV1, st.TachoX6 };
            case st.Tacho3N: return new List<string>() { st.TachoX5, st.TachoX6, st.TachoX8, st.Tacho3T, st.TachoX0 };
            case st.TachoR1: return new List<string>() { st.Tacho3O, st.NoKART, st.Tacho3B, st.Tacho3H, st.Tacho3E };
            case st.Tacho3L: return new List<string>() { st.TachoK2, st.TachoX2 };
            case "I": return new List<string>() { st.TachoX2, st.TachoH1, st.TachoX1, st.Tacho3O, st.TachoR1, st.TachoL4, st.TachoR2, st.Tacho3M, st.TachoX11 };
            case st.TachoY1: return new List<string>() { st.TachoR2 };
            case st.TachoV1: return new List<string>() { st.Tacho3T, st.TachoT1, st.TachoY2, st.TachoX6, st.Tacho3N };
            case st.TachoT1: return new List<string>() { st.TachoV1, st.TachoY2, st.TachoL1, st.TachoX8, st.TachoX0 };
            case "L": return new List<string>() { st.TachoX4, st.TachoX0, st.TachoX2 };
            case "H": return new List<string>() { st.TachoK1, st.TachoX1, st.TachoA1, st.Tacho3O, st.TachoR1, st.Tacho3B, st.TachoO1 };
            // "M", "V" and 3M each allow only X7. Adding a second successor means editing each of
            // these lists separately.
            case "M": return new List<string>() { st.TachoX7 };
            case st.TachoL2: return new List<string>() { st.TachoX0, st.TachoX4, st.TachoK2 };
            case "P": return new List<string>() { st.TachoX9 };
            case st.TachoO1: return new List<string>() { st.NoKART, st.TachoA1, st.TachoD1, st.TachoG1, st.Tacho3B };
            case st.TachoR2: return new List<string>() { st.TachoL4, st.TachoR3, st.TachoY1, st.TachoX7 };
            case st.Tacho3O: return new List<string>() { st.TachoX1, st.NoKART, st.Tacho3B, st.TachoR1, st.TachoX7 };
            case "E": return new List<string>() { st.TachoX10, st.TachoX2, st.Tacho3D };
            case "S": return new List<string>() { st.TachoX5, st.Tacho3N, st.TachoX0, st.TachoL1, st.TachoX8 };
            case "N": return new List<string>() { st.TachoK2, st.TachoX6, st.Tacho3N, st.TachoX8, st.TachoK3, st.TachoX0 };
            case st.Tacho3H: return new List<string>() { st.TachoR1, st.Tacho3B, st.Tacho3E };
            case st.TachoL3: return new List<string>() { st.TachoH1, st.TachoX1 };
            case st.TachoE1: return new List<string>() { st.TachoR3, st.TachoZ4, st.TachoR4, st.TachoX8 };
            case st.TachoZ2: return new List<string>() { st.TachoX8, st.TachoM1, st.TachoZ3 };
            case st.TachoC1: return new List<string>() { st.TachoX2 };
            case st.TachoD1: return new List<string>() { st.TachoA1, st.TachoO1 };
            case st.TachoK4: return new List<string>() { st.TachoR2, st.TachoL4, st.Tacho3B, st.TachoG1 };
            case st.Tacho3E: return new List<string>() { st.TachoR1, st.Tacho3B, st.TachoL4 };
            case st.Tacho3M: return new List<string>() { st.TachoX7 };
            case st.Tacho3B: return new List<string>() { st.TachoR1, st.NoKART, st.TachoO1, st.TachoG1, st.Tacho3E, st.Tacho3H };
            case st.TachoJ1: return new List<string>() { st.TachoZ3 };
            case st.TachoM1: return new List<string>() { st.TachoZ2, st.TachoZ3 };
            case st.TachoR3: return new List<string>() { st.TachoR2, st.TachoG1, st.TachoE1, st.TachoR4 };
            // A1 shares several successors with L1 and Y2 (K1, L1, Y2, X8), and each of those
            // three lists A1 back.
            case st.TachoA1: return new List<string>() { st.TachoK1, st.TachoL1, st.TachoY2, st.TachoX8, st.TachoD1, st.NoKART, st.TachoO1 };
            case st.TachoZ3: return new List<string>() { st.TachoZ2, st.TachoM1, st.TachoJ1 };
            case "V": return new List<string>() { st.TachoX7 };
            case st.TachoH1: return new List<string>() { st.TachoX2, st.TachoX7, st.TachoX0, st.TachoX1, st.TachoL3 };
            case st.TachoL4: return new List<string>() { st.TachoX7, st.Tacho3E, st.TachoR2 };
            case st.Tacho3D: return new List<string>() { st.TachoX2, st.TachoX9 };
            case st.TachoR4: return new List<string>() { st.TachoE1, st.TachoZ4, st.TachoR3 };
            case st.TachoZ4: return new List<string>() { st.TachoX8, st.TachoE1, st.TachoR4, st.TachoR3 };
            // This is the last case. Any code that reaches the end of the switch without a match
            // falls through to the empty list below.
            case st.TachoY2: return new List<string>() { st.TachoL1, st.TachoA1, st.TachoT1, st.TachoV1, st.TachoX8 };
        }
        // An unknown, empty or null code has no allowed successors.
        return new List<string>();
    }
}
