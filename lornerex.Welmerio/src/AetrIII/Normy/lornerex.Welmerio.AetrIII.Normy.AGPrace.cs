/*
 * A user-visible norm group with build order 100, found and instantiated by AetrManager because it
 * derives directly from AetrNormaGroup; its description is grpPraceRidice converted to string.
 */
namespace lornerex.Welmerio.AetrIII.Normy;
using System.Windows;


public class AGPrace : AetrIII.Core.AetrNormaGroup
{
    public static App.bbL grpPraceRidice = new App.bbL(a.cz.늣늝(), a.cz.늍());
    public override string Name => a.cz.늣닄();

    public override string Description => (string)grpPraceRidice;

    public override string DefaultNormaName => a.cz.늪늷();

    public override string EmptyNormaName => a.cz.늣늛();

    public override double BuildOrder => 100;

    public override bool UserVisible => true;

}
