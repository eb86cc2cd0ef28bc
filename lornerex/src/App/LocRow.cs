/*
 * Presents one key of a localization group as a row of source and target values. The constructor
 * fixes the source side from the default locale. UpdateValues then reads the target side for the
 * current locale. Translate, Reset and Remove change the underlying language data and then call
 * UpdateValues, so the row shows the result. Setting LEVEL writes through to the key and asks the
 * language data to autosave.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using 큃;
namespace lornerex.App;

public class LocRow
{
	private bbLngGroup lngGroup;

	private bbLngKey lngKey;

	private string sourceLocCode = d.dp.퀎();

	private string sourceText = d.dp.퀎();

	private string sourceDescription = d.dp.퀣();

	private string targetLocCode = d.dp.퀎();

	private string targetText = d.dp.퀎();

	/// <summary>
	/// Stays missing only until the constructor's call to UpdateValues replaces it with the key's
	/// actual state.
	/// </summary>
	private bbLngKeyTranslationSource targetState = bbLngKeyTranslationSource.missing;
    public bbLngGroup GROUP
    {
        get
        {
            return lngGroup;
        }
        set
        {
            lngGroup = value;
        }
    }

    public bbLngKey KEY { get => lngKey; set => lngKey = value; }

    public string GROUP_NAME => lngGroup.Name;

    public string KEY_NAME => lngKey.Name;

    public long VERSION => lngKey.Version;

	public bbLngKey.enLevel LEVEL
	{
		get
		{
			return lngKey.Level;
		}
		set
		{
			// The level is stored on the shared key itself, and the autosave request means no
			// separate save call is needed.
			lngKey.Level = value;
			bbApp.Lng.Autosave();
		}
	}

	public System.Drawing.Image LEVEL_IMG
	{
		get
		{
			if (LEVEL == bbLngKey.enLevel.EVER)
			{
				return global::큃.퀾.ahr();
			}
			if (LEVEL == bbLngKey.enLevel.NEVER)
			{
				return global::큃.퀾.퀯();
			}
			if (LEVEL == bbLngKey.enLevel.USUALLY)
			{
				return global::큃.퀾.쿵();
			}
			// Levels other than EVER, NEVER and USUALLY share the fallback image also used by
			// TARGET_STATE_IMG.
			return global::큃.퀾.퀛();
		}
	}

	public string SOURCE_LOC_CODE => sourceLocCode;

	public string SOURCE_TEXT
	{
		get
		{
			return sourceText;
		}
		set
		{
			sourceText = value;
		}
	}

	public string SOURCE_DESCRIPTION
	{
		get
		{
			return sourceDescription;
		}
		set
		{
			sourceDescription = value;
		}
	}

	public string TARGET_LOC_CODE
	{
		get
		{
			return targetLocCode;
		}
		set
		{
			targetLocCode = value;
		}
	}

	public string TARGET_TEXT
	{
		get
		{
			return targetText;
		}
		set
		{
			targetText = value;
		}
	}

	public bbLngKeyTranslationSource TARGET_STATE => targetState;

	public System.Drawing.Image TARGET_STATE_IMG
	{
		get
		{
			// The global, local and manual states all return the same image, so the picture tells
			// only missing from translated; any other state gets the fallback image.
			if (targetState == bbLngKeyTranslationSource.missing)
			{
				return global::큃.퀾.큤();
			}
			if (targetState == bbLngKeyTranslationSource.@global)
			{
				return global::큃.퀾.퀪();
			}
			if (targetState == bbLngKeyTranslationSource.local)
			{
				return global::큃.퀾.퀪();
			}
			if (targetState == bbLngKeyTranslationSource.manual)
			{
				return global::큃.퀾.퀪();
			}
			return global::큃.퀾.퀛();
		}
	}

	public LocRow(bbLngGroup group, bbLngKey key)
	{
		this.lngGroup = group;
		lngKey = key;
		// The source values are copied once, so later edits to the key's default text or
		// description do not show until a new row is built.
		sourceLocCode = bbApp.Lng.LOC_CODE_DEFAULT;
		sourceText = key.DefaultText;
		sourceDescription = key.Description;
		// This must run before Translate or Reset, because both write under targetLocCode, which
		// is set only here.
		UpdateValues();
	}

	public void Translate(string newtext, bbLngKeyTranslationSource source)
	{
		// The text is stored under the locale code read by the last UpdateValues, not under a
		// fresh read of the current locale.
		lngKey.SetValue(targetLocCode, newtext, bbLngKeyTranslationSource.manual);
		UpdateValues();
	}

	public void Reset()
	{
		lngKey.ResetValue(targetLocCode);
		UpdateValues();
	}

	public void Remove()
	{
		bbApp.Lng.RemoveKey(lngGroup.Name, lngKey.Name);
		UpdateValues();
	}

	public void UpdateValues()
	{
		// All three target fields come from this one lookup, so code, text and state always match
		// one another.
		bbLngKeyTranslationInfo value = lngKey.GetValue(bbApp.Lng.LOC_CODE_CURRENT);
		targetLocCode = value.Code;
		targetText = value.Translation;
		targetState = value.Source;
	}
}
