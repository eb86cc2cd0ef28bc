/*
 * Builds a flat list with one row for every key of every group in the app's language data, once at
 * construction. It also counts the rows whose translation is missing.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace lornerex.App;

public class LocRows
{
	private List<LocRow> rows = new List<LocRow>();

	public List<LocRow> Rows => rows;

	public LocRows()
	{
		Update();
	}

	public int GetNeprelozenych()
	{
		int count = 0;
        foreach (LocRow row in rows)
        {
            if (row.TARGET_STATE == bbLngKeyTranslationSource.missing)
            {
                count++;
            }
        }
        return count;
	}

	private void Update()
	{
		// Clearing first keeps a repeated call from adding duplicate rows.
		rows.Clear();
        foreach (bbLngGroup lngGroup in bbApp.Lng.GetGroups())
		{
            foreach (bbLngKey getKey in lngGroup.GetKeys())
            {
                rows.Add(new LocRow(lngGroup, getKey));
            }
        }
	}
}
