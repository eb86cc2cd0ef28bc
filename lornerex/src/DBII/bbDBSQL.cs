using System;

namespace lornerex.DBII
{
	public static class bbDBSQL
	{
		/// <summary>
		/// No explicit table: the field takes the default table or alias set later.
		/// </summary>
		public const string DefaultTableAlias = "";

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
