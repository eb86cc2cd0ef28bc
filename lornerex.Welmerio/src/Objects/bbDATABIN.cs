/*
 * Keeps binary payloads for a datablock in DATABIN rows, each found by the pair of ID_DATABLOCK
 * and TYP, taking the first match. Image bytes use TYP bbStr.M(), and edit data uses bbStr.MO()
 * with bbStr.O() as a fallback on read and delete. Writers call PrepareRow to find or insert the
 * row, then update only the BIN column inside a transaction. Images may instead go to the file
 * named by bbStorage.ImageFileName, chosen by ImagesToDatabase on write, while GetImage tries the
 * database first and then the disk.
 */
using System;
using System.Linq;
using lornerex.DBII;
using lornerex.Libs;
using lornerex.Libs.Utils;

namespace lornerex.Welmerio.Objects
{
  [bbDBTable("DATABIN")] 
  public class bbDATABIN : bbTABLE_BASE, IbbDBIIImportable
  {
    public bbDATABIN()
    {

    }

    /// <summary>
    /// Starts as an empty string, so TYP is not null unless a caller assigns null.
    /// </summary>
    private string typ = string.Empty;

    private long idDatabin;
    [bbDBFieldIdentity()]
    public long ID_DATABIN
    {
      get { return idDatabin; }
      set { idDatabin = value; }
    } //ID_DATABIN

    private long idDatablock;
    /// <summary>
    /// Links each row to its owning DATABLOCK row through ID_DATABLOCK, with an inner join and no
    /// cascade delete.
    /// </summary>
    [bbDBFieldReference("DATABLOCK", "", "ID_DATABLOCK", "FK_DATABIN_DATABLOCK", bbDBSQLJoinType.InnerJoin, false, bbDBCascadeDeleteMode.None)]
    public long ID_DATABLOCK
    {
      get { return idDatablock; }
      set { idDatablock = value; }
    } //ID_DATABLOCK

    [bbDBFieldValue(bbDBFieldValueLength.Normal, bbDBStringType.CHAR_ASCII, true)]
    public string TYP
    {
      get { return typ; }
      set { typ = value; }
    } //TYP

    private byte[] bin = null;
    [bbDBFieldValue(true)]
    public byte[] BIN
    {
      get { return bin; }
      set { bin = value; }
    } //BIN

    /// <summary>
    /// Returns the first row with the same ID_DATABLOCK and TYP as this instance, or null if there
    /// is none.
    /// </summary>
    public object AllreadyExists(bbDBCommander cmd)
    {
      bbDBSelectParams sql = new bbDBSelectParams(false, true);
      sql.Condition.AndEqualsRef(bbStr.ID_DATABLOCK(), ID_DATABLOCK);
      sql.Condition.AndEquals(bbStr.TYP(), TYP);

      return cmd.SelectFirst<bbDATABIN>(sql);
    } //AllreadyExists

    /// <summary>
    /// Returns 0 when no row matches, and every caller treats 0 as "no row".
    /// </summary>
    public static long FindRowID(bbDBCommander cmd, long ID_DATABLOCK, string TYP)
    {
      bbDBSelectParams sql = new bbDBSelectParams(false, true);
      sql.Condition.AndEqualsRef(bbStr.ID_DATABLOCK(), ID_DATABLOCK);
      sql.Condition.AndEquals(bbStr.TYP(), TYP);

      bbDATABIN databin = cmd.SelectFirst<bbDATABIN>(sql);
      if (databin == null)
        return 0;

      return databin.ID_DATABIN;
    }

    /// <summary>
    /// Fills databin.ID_DATABIN from an existing row for the same pair. Otherwise it inserts
    /// databin, so callers can then update BIN on a single row.
    /// </summary>
    public static void PrepareRow(bbDBCommander cmd, bbDATABIN databin)
    {
      bbDBSelectParams sql = new bbDBSelectParams(false, true);
      sql.Condition.AndEqualsRef(bbStr.ID_DATABLOCK(), databin.ID_DATABLOCK);
      sql.Condition.AndEquals(bbStr.TYP(), databin.TYP);

      bbDATABIN row = cmd.SelectFirst<bbDATABIN>(sql);
      if (row == null)
        cmd.Insert(databin, bbDBUpdateMode.MarkDatChange);
      else
        databin.ID_DATABIN = row.ID_DATABIN;
    }

    /// <summary>
    /// True if either store holds the image, whatever the current ImagesToDatabase setting.
    /// </summary>
    static public bool HasImage(bbDBCommander cmd, long ID_DATABLOCK)
    {
      bbDBSelectParams sql = new bbDBSelectParams(false, true);
      sql.Condition.AndEqualsRef(bbStr.ID_DATABLOCK(), ID_DATABLOCK);
      sql.Condition.AndEquals(bbStr.TYP(), bbStr.M());
      return cmd.SelectFirst<bbDATABIN>(sql) != null
        || System.IO.File.Exists(Bussiness.bbStorage.ImageFileName(ID_DATABLOCK));
    }

    static public void SetImageBytes(bbDBCommander cmd, long ID_DATABLOCK, byte[] bytes)
    {
      if (Bussiness.bbStorage.ImagesToDatabase == true)
      {
        cmd.BeginTran();

        bbDATABIN databin = new bbDATABIN();
        databin.ID_DATABLOCK = ID_DATABLOCK;
        databin.TYP = bbStr.M();
        PrepareRow(cmd, databin);
        // BIN is set after PrepareRow, and the update below writes only that column onto the row
        // that was found or inserted.
        databin.BIN = bytes;
        cmd.Update(databin, bbStr.BIN(), bbDBUpdateMode.MarkDatChange);

        cmd.Commit();
      }
      else
      {
        // Removes any database copy first, because GetImage reads the database before the disk and
        // a leftover row would hide the new file.
        DeleteImage(cmd, ID_DATABLOCK);
        System.IO.File.WriteAllBytes(Bussiness.bbStorage.ImageFileName(ID_DATABLOCK), bytes);
      }
    }

    static public void SetImageStream(bbDBCommander cmd, long ID_DATABLOCK, System.IO.Stream strm)
    {
      // Needs a seekable stream for Length and Position. It rewinds so the whole stream is read,
      // not just the part after the current position.
      byte[] bytes = new byte[strm.Length];
      strm.Position = 0;
      int read = 0;
      // Read may return fewer bytes than asked, so the loop continues until the buffer is full.
      // For example, with a length of 10, reads of 6 and then 4 fill it. If the stream ends early,
      // the rest of the buffer stays zero.
      while (read < bytes.Length)
      {
        int n = strm.Read(bytes, read, bytes.Length - read);
        if (n <= 0)
          break;
        read += n;
      }
      SetImageBytes(cmd, ID_DATABLOCK, bytes);
    }

    static public void SetImage(bbDBCommander cmd, long ID_DATABLOCK, System.Drawing.Bitmap img)
    {
      System.IO.MemoryStream strm = new System.IO.MemoryStream();
      bbGraphics.SaveJPGWithCompressionSetting(img, strm, 25);
      SetImageBytes(cmd, ID_DATABLOCK, strm.ToArray());
    } //SetImage

    static public byte[] GetImageBytesFromDatabase(bbDBCommander cmd, long ID_DATABLOCK)
    {
      long ID_DATABIN = FindRowID(cmd, ID_DATABLOCK, bbStr.M());
      if (ID_DATABIN == 0)
        return null;

      bbDATABIN databin = new bbDATABIN();
      databin.ID_DATABIN = ID_DATABIN;
      return cmd.ReadBlob(databin, bbStr.BIN());
    }

    static public byte[] GetImageBytesFromDisk(long ID_DATABLOCK)
    {
      string fileName = Bussiness.bbStorage.ImageFileName(ID_DATABLOCK);
      if (System.IO.File.Exists(fileName))
        return System.IO.File.ReadAllBytes(fileName);

      return null;
    }

    static public System.Drawing.Bitmap GetImage(bbDBCommander cmd, long ID_DATABLOCK)
    {
      // The database copy wins; the disk is tried only when no row with TYP bbStr.M() exists or
      // its blob is null.
      byte[] bytes = GetImageBytesFromDatabase(cmd, ID_DATABLOCK);
      if (bytes == null)
        bytes = GetImageBytesFromDisk(ID_DATABLOCK);

      if (bytes == null)
        return null;

      // The stream is left open because System.Drawing needs it for the image's lifetime. The "as"
      // cast yields null if the decoded image is not a Bitmap.
      System.IO.MemoryStream ms = new System.IO.MemoryStream(bytes);
      return System.Drawing.Image.FromStream(ms) as System.Drawing.Bitmap;
    } //GetImage

    static public void DeleteImage(bbDBCommander cmd, long ID_DATABLOCK)
    {
      cmd.BeginTran();

      // A missing row is not an error, and the transaction still commits.
      long ID_DATABIN = FindRowID(cmd, ID_DATABLOCK, bbStr.M());
      if (ID_DATABIN != 0)
      {
        bbDATABIN databin = new bbDATABIN();
        databin.ID_DATABIN = ID_DATABIN;
        cmd.Delete(databin);
      }

      cmd.Commit();
    } //DeleteImage

    static public void SetEdit(bbDBCommander cmd, long ID_DATABLOCK, bbDATABLOCK_KOT_EDIT edit)
    {
      cmd.BeginTran();

      System.IO.MemoryStream strm = new System.IO.MemoryStream();
      edit.SaveToStream(strm);

      bbDATABIN databin = new bbDATABIN();
      databin.ID_DATABLOCK = ID_DATABLOCK;
      databin.TYP = bbStr.MO();
      PrepareRow(cmd, databin);
      databin.BIN = strm.ToArray();
      // Stores the serialized edit as the BIN of the bbStr.MO() row, creating that row if needed.
      cmd.Update(databin, bbStr.BIN(), bbDBUpdateMode.MarkDatChange);

      cmd.Commit();
    } //SetEdit

    static public void GetEdit(bbDBCommander cmd, long ID_DATABLOCK, bbDATABLOCK_KOT_EDIT loadTo)
    {
      Byte[] bytes;
      long ID_DATABIN;

      // If the bbStr.MO() row exists but its blob is null, the method returns without trying
      // bbStr.O(). In every case where nothing is read, loadTo is left unchanged.
      ID_DATABIN = FindRowID(cmd, ID_DATABLOCK, bbStr.MO());
      if (ID_DATABIN != 0)
      {
        bbDATABIN databin = new bbDATABIN();
        databin.ID_DATABIN = ID_DATABIN;
        bytes = cmd.ReadBlob(databin, bbStr.BIN());

        if (bytes == null)
          return;

        loadTo.LoadFromStream(new System.IO.MemoryStream(bytes));
        return;
      }

      // '22 and before

      ID_DATABIN = FindRowID(cmd, ID_DATABLOCK, bbStr.O());
      if (ID_DATABIN == 0)
        return;

      bbDATABIN olddatabin = new bbDATABIN();
      olddatabin.ID_DATABIN = ID_DATABIN;
      bytes = cmd.ReadBlob(olddatabin, bbStr.BIN());

      if (bytes == null)
        return;

      // Bytes from the bbStr.O() row use a different loader than the bbStr.MO() row.
      loadTo.LoadFromOldStyleStream(new System.IO.MemoryStream(bytes));

    } //GetEdit

    static public void DeleteEdit(bbDBCommander cmd, long ID_DATABLOCK)
    {
      cmd.BeginTran();

      bbDATABIN databin = new bbDATABIN();
      long ID_DATABIN;

      // Both kinds of edit row are deleted if present, reusing one object with its ID_DATABIN
      // reassigned before each delete.
      ID_DATABIN = FindRowID(cmd, ID_DATABLOCK, bbStr.MO());
      if (ID_DATABIN != 0)
      {
        databin.ID_DATABIN = ID_DATABIN;
        cmd.Delete(databin);
      }

      // late 22 and before
      ID_DATABIN = FindRowID(cmd, ID_DATABLOCK, bbStr.O());
      if (ID_DATABIN != 0)
      {
        databin.ID_DATABIN = ID_DATABIN;
        cmd.Delete(databin);
      }

      cmd.Commit();
    } //DeleteEdit

  }
}
