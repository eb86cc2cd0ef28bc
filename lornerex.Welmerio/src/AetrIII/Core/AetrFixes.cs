/*
 * A plain list of AetrFix with no added members.
 */
namespace lornerex.Welmerio.AetrIII.Core
{
	public class AetrFixes : List<AetrFix>
	{
    }
}
