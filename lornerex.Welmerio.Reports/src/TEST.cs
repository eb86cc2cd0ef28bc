/*
 * Declares an empty TEST class.
 */
namespace lornerex.Welmerio.Reports;

public class TEST
{
}
