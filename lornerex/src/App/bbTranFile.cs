/*
 * Holds a translation exchange document: a header with app id and loc codes, and keys identified
 * by default text and description, each carrying target texts per loc code. LoadFromKeys fills it
 * from bbLngKey objects for one target language, filtered by a mode. SaveToFile writes each field
 * as a word followed by a string value. LoadFromFile reads that form back, creating the key and
 * item through FindOrCreateText each time a TARGET_TEXT arrives.
 */
namespace lornerex.App;
using System;
using System.Collections.Generic;
using System.IO;
using lornerex.IO;
/// <summary>
/// One target-language text; ToString gives e.g. "cs: Ahoj".
/// </summary>
public class bbTranItem
{
    string _target_locCode = "";
    string _target_text = "";
    public string TARGET_LOC_CODE
    {
        get { return _target_locCode; }
        set { _target_locCode = value; }
    }
    public string TARGET_TEXT
    {
        get { return _target_text; }
        set { _target_text = value; }
    }
    public override string ToString()
    {
        return (((TARGET_LOC_CODE) + (": ")) + (TARGET_TEXT));
    }
}
/// <summary>
/// Identified by default text plus description rather than group and key name, so source keys
/// sharing both merge into one entry.
/// </summary>
public class bbTranKey
{
    string _default_text = "";
    string _default_desc = "";
    List<bbTranItem> _tran_items = new List<bbTranItem>();
    public string DEFAULT_TEXT
    {
        get { return _default_text; }
        set { _default_text = value; }
    }
    public string DEFAULT_DESC
    {
        get { return _default_desc; }
        set { _default_desc = value; }
    }
    public List<bbTranItem> ITEMS
    {
        get { return _tran_items; }
    }
    /// <summary>
    /// At most one item per loc code: an existing item has its text overwritten, so the last write
    /// wins.
    /// </summary>
    public bbTranItem FindOrCreateItem(string target_loc_code, string target_text)
    {
        foreach (bbTranItem i in _tran_items)
            if (i.TARGET_LOC_CODE == target_loc_code)
            {
                i.TARGET_TEXT = target_text;
                return i;
            }
        var item = new bbTranItem();
        item.TARGET_LOC_CODE = target_loc_code;
        item.TARGET_TEXT = target_text;
        _tran_items.Add(item);
        return item;
    }
    /// <summary>
    /// Returns "" when no item exists, the same as an empty translation.
    /// </summary>
    public string Translation(string target_loc_code)
    {
        foreach (var item in _tran_items)
            if (item.TARGET_LOC_CODE == target_loc_code)
                return item.TARGET_TEXT;
        return ("");
    }
}
public class bbTranFile
{
    string _app_id = "";
    string _default_locCode = "";
    string _target_locCode = "";
    string _alt_locCode = "";
    List<bbTranKey> _keys = new List<bbTranKey>();
    /// <summary>
    /// Both identifiers default to "UNK".
    /// </summary>
    public bbTranFile(string app_id = "UNK", string default_loc_code = "UNK")
    {
        _app_id = app_id;
        _default_locCode = default_loc_code;
    }
    public string APP_ID
    {
        get { return _app_id; }
        set { _app_id = value; }
    }
    public string DEFAULT_LOC_CODE
    {
        get { return _default_locCode; }
        set { _default_locCode = value; }
    }
    public string DEFAULT_TGT_LOC_CODE
    {
        get { return _target_locCode; }
        set { _target_locCode = value; }
    }
    public string DEFAULT_ALT_LOC_CODE
    {
        get { return _alt_locCode; }
        set { _alt_locCode = value; }
    }
    public List<bbTranKey> KEYS
    {
        get { return _keys; }
        set { _keys = value; }
    }
    /// <summary>
    /// Target and alternative loc codes survive Clear.
    /// </summary>
    public void Clear()
    {
        _app_id = "";
        _default_locCode = "";
        _keys.Clear();
    }
    /// <summary>
    /// Throws unless the code matches the file's default code; keys match on exact text and
    /// description.
    /// </summary>
    public bbTranKey FindOrCreateKey(string default_loc_code, string default_text, string default_desc)
    {
        if (_default_locCode != default_loc_code)
            throw new Exception("Invalid arguement.");
        foreach (bbTranKey k in _keys)
            if (k.DEFAULT_TEXT == default_text && k.DEFAULT_DESC == default_desc)
                return k;
        var tk = new bbTranKey();
        tk.DEFAULT_TEXT = default_text;
        tk.DEFAULT_DESC = default_desc;
        _keys.Add(tk);
        return tk;
    }
    public bbTranItem FindOrCreateText(string default_loc_code, string default_text, string default_desc, string target_loc_code, string target_text)
    {
        return FindOrCreateKey(default_loc_code, default_text, default_desc).FindOrCreateItem(target_loc_code, target_text);
    }
    /// <summary>
    /// Overwrites the header and appends to the existing keys without clearing them. Keys with
    /// empty default text or a disabled translation are skipped. The missing mode keeps only
    /// missing translations, and manualLocal keeps only local or manual ones. A missing translation
    /// becomes an item with empty text, ready for a translator to fill.
    /// </summary>
    public void LoadFromKeys(bbLngKey[] keys, string default_loc_code, string target_loc_code, enTranLoadMode mode = enTranLoadMode.all)
    {
        APP_ID = bbApp.Environment.AppID;
        DEFAULT_LOC_CODE = default_loc_code;
        DEFAULT_TGT_LOC_CODE = target_loc_code;
        foreach (bbLngKey key in keys)
            if (key.DefaultText != null && key.DefaultText != "")
            {
                bbLngKeyTranslationInfo ti = key.GetValue(target_loc_code);
                if (ti.Source == bbLngKeyTranslationSource.disabled)
                    continue;
                if (mode == enTranLoadMode.missing && ti.Source != bbLngKeyTranslationSource.missing)
                    continue;
                if (mode == enTranLoadMode.manualLocal && ti.Source != bbLngKeyTranslationSource.local && ti.Source != bbLngKeyTranslationSource.manual)
                    continue;
                string trValue = "";
                if (ti.Source != bbLngKeyTranslationSource.missing)
                    trValue = ti.Translation;
                FindOrCreateText(DEFAULT_LOC_CODE, key.DefaultText, key.Description, target_loc_code, trValue);
            }
    }
    public enum enTranLoadMode { all, missing, manualLocal }
    /// <summary>
    /// File.Create truncates any existing file. A blank line ends the header and each key, and
    /// items follow their key.
    /// </summary>
    public void SaveToFile(string fileName)
    {
        using (Stream str = System.IO.File.Create(fileName))
        using (bbStdWriter stdw = new bbStdWriter(str))
        {
            stdw.Write("APP_ID");
            stdw.WriteString(APP_ID);
            stdw.WriteLn("");
            stdw.Write("DEFAULT_LOC_CODE");
            stdw.WriteString(DEFAULT_LOC_CODE);
            stdw.WriteLn("");
            stdw.Write("DEFAULT_TGT_LOC_CODE");
            stdw.WriteString(DEFAULT_TGT_LOC_CODE);
            stdw.WriteLn("");
            stdw.Write("DEFAULT_ALT_LOC_CODE");
            stdw.WriteString(DEFAULT_ALT_LOC_CODE);
            stdw.WriteLn("");
            stdw.WriteLn("");
            foreach (bbTranKey k in _keys)
            {
                stdw.Write("DEFAULT_TEXT");
                stdw.WriteString(k.DEFAULT_TEXT);
                stdw.WriteLn("");
                stdw.Write("DEFAULT_DESC");
                stdw.WriteString(k.DEFAULT_DESC);
                stdw.WriteLn("");
                foreach (bbTranItem ti in k.ITEMS)
                {
                    stdw.Write("TARGET_LOC_CODE");
                    stdw.WriteString(ti.TARGET_LOC_CODE);
                    stdw.WriteLn("");
                    stdw.Write("TARGET_TEXT");
                    stdw.WriteString(ti.TARGET_TEXT);
                    stdw.WriteLn("");
                }
                stdw.WriteLn("");
            }
        }
    }
    /// <summary>
    /// Clears first. Reads the text as UTF-16 little-endian via Encoding.Unicode. Values are held
    /// until TARGET_TEXT completes an item, so a saved key without items is not restored.
    /// </summary>
    public void LoadFromFile(string filename)
    {
        Clear();
        using (Stream str = System.IO.File.OpenRead(filename))
        using (bbStdReader stdr = new bbStdReader(str, System.Text.Encoding.Unicode))
        {
            string default_text = null, default_desc = null, target_loc_code = null, target_text = null;
            while (!stdr.Eof())
            {
                string prop = stdr.ReadWord();
                if (prop == "APP_ID")
                    APP_ID = stdr.ReadString();
                if (prop == "DEFAULT_LOC_CODE")
                    DEFAULT_LOC_CODE = stdr.ReadString();
                if (prop == "DEFAULT_TGT_LOC_CODE")
                    DEFAULT_TGT_LOC_CODE = stdr.ReadString();
                if (prop == "DEFAULT_ALT_LOC_CODE")
                    DEFAULT_ALT_LOC_CODE = stdr.ReadString();
                if (prop == "DEFAULT_TEXT")
                    default_text = stdr.ReadString();
                if (prop == "DEFAULT_DESC")
                    default_desc = stdr.ReadString();
                if (prop == "TARGET_LOC_CODE")
                    target_loc_code = stdr.ReadString();
                if (prop == "TARGET_TEXT")
                {
                    target_text = stdr.ReadString();
                    FindOrCreateText(DEFAULT_LOC_CODE, default_text, default_desc, target_loc_code, target_text);
                }
            }
        }
    }
}
