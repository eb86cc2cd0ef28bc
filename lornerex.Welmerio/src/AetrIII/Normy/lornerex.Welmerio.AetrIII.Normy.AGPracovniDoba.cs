/*
 * A user-visible norm group with build order 200, instantiated by AetrManager in the same way as
 * AGPrace; its default norm name is the same value passed as grpPracovniDoba's second argument.
 */
namespace lornerex.Welmerio.AetrIII.Normy;
using System.Windows;


public class AGPracovniDoba : AetrIII.Core.AetrNormaGroup
{
    public static App.bbL grpPracovniDoba = new App.bbL(a.cz.늣닛(), a.cz.늍());

    public override string Name => a.cz.늣닚();

    public override string Description => (string)grpPracovniDoba;

    public override string DefaultNormaName => a.cz.늍();

    public override string EmptyNormaName => a.cz.늣뉻();

    public override double BuildOrder => 200;

    public override bool UserVisible => true;
}
