using System;

namespace lornerex.DBII
{
	public static class bbDBSQL
	{
		public static string Name(string name)
		{
			if (name == null) name = string.Empty;
			else
			{
				name = name.ToUpperInvariant().TrimStart().TrimEnd();
			}
			return name;
		}
	}
}
