/*
 * A norm group that AetrManager creates by reflection, because it derives directly from
 * AetrNormaGroup. It is hidden from users and has build order 300.
 */
namespace lornerex.Welmerio.AetrIII.Normy;
using System.Windows;


/// <summary>
/// Grupa norem, která počítá souhrny
/// </summary>
public class AGSouhrny : AetrIII.Core.AetrNormaGroup
{
     public static App.bbL grpSouhrny = new App.bbL(a.cz.늣늆(), a.cz.늍());

    public override string Name => a.cz.늣늆();

    public override string Description => (string)grpSouhrny;

    public override string DefaultNormaName => a.cz.늍();

    /// <summary>
    /// The empty norm name returns the same value as the default norm name.
    /// </summary>
    public override string EmptyNormaName => a.cz.늍();

    public override double BuildOrder => 300;

    public override bool UserVisible => false;
}
