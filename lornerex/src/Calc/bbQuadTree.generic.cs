//------------------------------------------------------------------------------
using System;

//------------------------------------------------------------------------------
namespace lornerex.Calc
{
  //-------------------------------------------------------------------
  public class bbQuadTree<T> where T : class
  {
    //------------------------------------------------------------------
    public int Level { get { return root.Level; } }
    //------------------------------------------------------------------
    public void Clear()
    {
      // Replacing the root drops every node and resets Level to 0, so the tree grows again from
      // scratch on the next SetValue.
      root = new QuadTreeRoot<T>();
    }
    //------------------------------------------------------------------
    public void Delete(int x, int y)
    {
      // smazeme item
      root.DeleteItem(x, y);
    }
    //------------------------------------------------------------------
    public void Delete(Func<int, int, T, bool> deleteFunction)
    {
      // smazeme item
      root.ForEachItem(0, 0, (x, y, v) =>
      {
        // The walk starts at the root centre (0,0); each cell for which deleteFunction returns
        // true is removed through Delete(x, y), which also prunes branches left empty.
        if (deleteFunction(x, y, v))
          this.Delete(x, y);

        // Returning false here would end the traversal at this cell.
        return true;  // fortsetze zum anderen items
      }
      );
    }
    //------------------------------------------------------------------
    public void SetValue(int x, int y, T value)
    {
      // Coordinates outside the current extent make the root grow first. Storing null still
      // creates a leaf, and ForEach and Count visit that leaf until it is deleted.
      root.SetItem(x, y, value);
    }
    //------------------------------------------------------------------
    public T GetValue(int x, int y)
    {
      // Returns null for any cell that was never set, was deleted, or lies outside the extent.
      return root.GetItem(x, y);
    }
    //------------------------------------------------------------------
    public void ForEach(Func<int, int, T, bool> itemFunction)
    {
      // Quadrants are visited recursively in the order top-left, top-right, bottom-right,
      // bottom-left; a false from itemFunction stops the whole walk.
      root.ForEachItem(0, 0, itemFunction);
    }
    //------------------------------------------------------------------
    public int Count()
    {
      // Counts every leaf the walk reaches, including leaves holding null; the cost grows with the
      // number of stored cells.
      int z = 0;
      root.ForEachItem(0, 0,
        (x, y, v) =>
        {
          z++;
          return true;
        }
      );

      return z;
    }
    //------------------------------------------------------------------
    #region instances ...
    //------------------------------------------------------------------
    class QuadQuads<T1> where T1 : class
    {
      /// <summary>
      /// The first index 0 is the x &lt; 0 half and 1 the x &gt;= 0 half; the second index splits y
      /// the same way, so Top means y &gt;= 0.
      /// </summary>
      public T1[,] items = new T1[2, 2];
      //------------------------------------------------------------------
      public T1 TopLeft
      {
        get { return items[0, 1]; }
        set { items[0, 1] = value; }
      }
      //------------------------------------------------------------------
      public T1 TopRight
      {
        get { return items[1, 1]; }
        set { items[1, 1] = value; }
      }
      //------------------------------------------------------------------
      public T1 BottomRight
      {
        get { return items[1, 0]; }
        set { items[1, 0] = value; }
      }
      //------------------------------------------------------------------
      public T1 BottomLeft
      {
        get { return items[0, 0]; }
        set { items[0, 0] = value; }
      }
      //------------------------------------------------------------------
    } // == QuadQuads ==
    //------------------------------------------------------------------
    abstract class QuadTreeItem<T1> where T1 : class 
    {
      //------------------------------------------------------------------
      public abstract bool IsEmpty();
      //------------------------------------------------------------------
      // delete Item
      public abstract void DeleteItem(int x, int y);
      public abstract bool ForEachItem(int x, int y, Func<int, int, T1, bool> itemFunction);
      public abstract void SetItem(int x, int y, T1 value);
      public abstract T1 GetItem(int x, int y);

      /// <summary>
      /// A node at level L covers x and y in [-2^L, 2^L). Level 0 covers -1 and 0, and leaves use
      /// level -1.
      /// </summary>
      protected int level;   // x/y , 0 = 2^0=1

      public QuadTreeItem(int _level)
      {
        level = _level;
      }

      protected static int LevelOf(int x)
      {
        int ret = 0;
        int l = 1;
        // Finds the smallest L with -2^L <= x < 2^L: x = 5 gives 3 (range -8..7), and x = -8 also
        // gives 3. Checked arithmetic throws OverflowException for any x outside [-2^30, 2^30).
        while (x < checked(-l) || x >= l)
        {
          l = checked(l * 2);
          ret = checked(ret + 1);
        }

        return ret;
      }
      //------------------------------------------------------------------
      protected static int LevelOf(int x, int y)
      {
        // Both axes must fit, so the larger of the two levels is returned.
        int px = LevelOf(x);
        int py = LevelOf(y);

        if (px > py)
          return px;
        else
          return py;
      }
      //------------------------------------------------------------------
      protected bool IsOutside(int x, int y)
      {
        // Uses the same bounds as LevelOf: a point is inside when -m <= coordinate < m, with m =
        // 2^level.
        int m = 1 << level;
        return x < -m || x >= m || y < -m || y >= m;
      }
      //------------------------------------------------------------------
      protected QuadQuadInt Split(int x, int y)
      {
        QuadQuadInt ret;
        ret = new QuadQuadInt();

        // sm is half the width, which is the offset of each child's centre; at level 0 it is 0, so
        // coordinates pass to the leaf unchanged.
        int sm = (1 << level) / 2;
        // Negative coordinates go to the low quadrant and are shifted up by sm, others go to the
        // high quadrant and are shifted down. At level 2 (sm 2), x = -3 picks quadrant 0 and
        // becomes -1, and x = 3 picks 1 and becomes 1; both fall in a level-1 child's [-2, 2).
        if (x < 0)
        {
          ret.q_x0 = 0;
          ret.g_x = x + sm;
        }
        else
        {
          ret.q_x0 = 1;
          ret.g_x = x - sm;
        }

        if (y < 0)
        {
          ret.q_y0 = 0;
          ret.g_y = y + sm;
        }

        else
        {
          ret.q_y0 = 1;
          ret.g_y = y - sm;
        }

        return ret;
      }
      //------------------------------------------------------------------
    } // == QuadTreeItem ==
    //------------------------------------------------------------------
    struct QuadQuadInt
    {
      /// <summary>
      /// q_x0 and q_y0 are the 0/1 quadrant indices into QuadQuads.items; g_x and g_y are the
      /// coordinates re-expressed relative to that child's centre.
      /// </summary>
      public int q_x0;
      public int q_y0;
      public int g_x;
      public int g_y;
    }

    //------------------------------------------------------------------
    class QuadTreeLevel<T1> : QuadTreeItem<T1> where T1 : class
    {
      /// <summary>
      /// A child slot stays null until a value is set in that quadrant, and is set back to null
      /// when a delete empties it.
      /// </summary>
      public QuadQuads<QuadTreeItem<T1>> qItem = new QuadQuads<QuadTreeItem<T1>>();

      public QuadTreeLevel(int _level) : base(_level) { }
      //-----------------------------------------------
      public override bool ForEachItem(int x, int y, Func<int, int, T1, bool> itemFunction)
      {
        // Undoes Split: each child's centre is this centre plus or minus q. At level 0, q is 0, so
        // v = 1 moves the negative side to -1; a level-1 root passes (-1, 1) to its top-left
        // child, whose own top-left leaf reports (-2, 1).
        int q = (1 << level) / 2;
        int v = 0;
        if (level == 0) v = 1;

        // A false from any child is returned straight up, so the walk ends at once at every level.
        if (qItem.TopLeft != null)
          if (!qItem.TopLeft.ForEachItem(x - q - v, y + q, itemFunction))
            return false;

        if (qItem.TopRight != null)
          if (!qItem.TopRight.ForEachItem(x + q, y + q, itemFunction))
            return false;

        if (qItem.BottomRight != null)
          if (!qItem.BottomRight.ForEachItem(x + q, y - q - v, itemFunction))
            return false;

        if (qItem.BottomLeft != null)
          if (!qItem.BottomLeft.ForEachItem(x - q - v, y - q - v, itemFunction))
            return false;

        return true;
      }
      //------------------------------------------------------------------
      // is empty
      public override bool IsEmpty()
      {
        // A node counts as empty only if every child present is empty; a node whose slots are all
        // null also counts as empty.
        if (qItem.TopLeft != null)
          if (!qItem.TopLeft.IsEmpty()) return false;
        if (qItem.TopRight != null)
          if (!qItem.TopRight.IsEmpty()) return false;
        if (qItem.BottomRight != null)
          if (!qItem.BottomRight.IsEmpty()) return false;
        if (qItem.BottomLeft != null)
          if (!qItem.BottomLeft.IsEmpty()) return false;

        return true;
      }
      //------------------------------------------------------------------
      public override void DeleteItem(int x, int y)
      {
        QuadQuadInt d = this.Split(x, y);
        QuadTreeItem<T1> item = qItem.items[d.q_x0, d.q_y0];
        if (item != null)
        {
          item.DeleteItem(d.g_x, d.g_y);
          // Dropping a child emptied by the delete keeps empty branches from lingering, so the
          // parents' own IsEmpty checks can prune in turn as the recursion returns.
          if (item.IsEmpty())
            qItem.items[d.q_x0, d.q_y0] = null;
        }
      }
      //------------------------------------------------------------------
      public override T1 GetItem(int x, int y)
      {
        // A missing child means nothing is stored in that quadrant, so null is returned without
        // descending.
        QuadQuadInt d = this.Split(x, y);
        QuadTreeItem<T1> item = qItem.items[d.q_x0, d.q_y0];
        if (item == null)
          return null;
        else
          return item.GetItem(d.g_x, d.g_y);
      }
      //------------------------------------------------------------------
      public override void SetItem(int x, int y, T1 value)
      {
        QuadQuadInt d = this.Split(x, y);
        // Missing nodes are created on the way down: a level-0 node gets leaves and higher levels
        // get a node one level lower, so each cell ends in its own leaf.
        if (qItem.items[d.q_x0, d.q_y0] == null)
        {
          if (level == 0)
            qItem.items[d.q_x0, d.q_y0] = new QuadTreeMostInner<T1>();
          else
            qItem.items[d.q_x0, d.q_y0] = new QuadTreeLevel<T1>(level - 1);
        }

        (qItem.items[d.q_x0, d.q_y0]).SetItem(d.g_x, d.g_y, value);
      }
      //------------------------------------------------------------------
    } // == QuadTreeLevel ==
    //------------------------------------------------------------------
    class QuadTreeMostInner<T1> : QuadTreeItem<T1> where T1 : class
    {
      /// <summary>
      /// A leaf holds one cell's value and ignores the coordinates it is given, because the levels
      /// above have already resolved them.
      /// </summary>
      public T1 value = null;
      //-----------------------------------------------
      public QuadTreeMostInner() : base(-1)
      {
      }
      //------------------------------------------------------------------
      // is empty
      public override bool IsEmpty()
      {
        return value == null;
      }
      //------------------------------------------------------------------
      public override T1 GetItem(int x, int y)
      {
        return value;
      }
      //------------------------------------------------------------------
      public override void SetItem(int x, int y, T1 value)
      {
        this.value = value;
      }
      //------------------------------------------------------------------
      public override void DeleteItem(int x, int y)
      {
        // Clearing the value makes IsEmpty true, which lets the parent remove this leaf.
        this.value = default(T1);
      }
      //------------------------------------------------------------------
      public override bool ForEachItem(int x, int y, Func<int, int, T1, bool> itemFunction)
      {
        // Passes the coordinates rebuilt by the parents, together with the value, which can be
        // null if null was stored.
        return itemFunction(x, y, value);
      }
      //------------------------------------------------------------------
    }
    //------------------------------------------------------------------
    class QuadTreeRoot<T1> : QuadTreeLevel<T1> where T1 : class
    {
      //------------------------------------------------------------------
      public int Level { get { return level; } }
      //-----------------------------------------------
      public QuadTreeRoot() : base(0)
      {
      }
      //------------------------------------------------------------------
      public override void SetItem(int x, int y, T1 value)
      {
        // The root starts at level 0, covering only -1..0 on each axis. It only grows; deletes
        // never shrink it.
        if (this.IsOutside(x, y))
        {
          // rozsiruju se
          int newLevel = LevelOf(x, y);

          // Each pass adds one level. Every existing quadrant child is wrapped in a new level-i
          // node, in the corner facing the origin, so its cells keep their coordinates. Growing
          // from level 0 to 1, the leaf for (-1, 0) becomes BottomRight of the new top-left node,
          // which is where Split at level 1 maps (-1, 0).
          for (int i = level; i < newLevel; i++)
          {

            if (qItem.TopLeft != null)
            {
              QuadTreeLevel<T1> n = new QuadTreeLevel<T1>(i);
              n.qItem.BottomRight = qItem.TopLeft;  // posunu do spod, vr
              qItem.TopLeft = n;
            }

            if (qItem.TopRight != null)
            {
              QuadTreeLevel<T1> n = new QuadTreeLevel<T1>(i);
              n.qItem.BottomLeft = qItem.TopRight;  // posunu do spod, vr
              qItem.TopRight = n;
            }

            if (qItem.BottomRight != null)
            {
              QuadTreeLevel<T1> n = new QuadTreeLevel<T1>(i);
              n.qItem.TopLeft = qItem.BottomRight;  // posunu do spod, vr
              qItem.BottomRight = n;
            }

            if (qItem.BottomLeft != null)
            {
              QuadTreeLevel<T1> n = new QuadTreeLevel<T1>(i);
              n.qItem.TopRight = qItem.BottomLeft;  // posunu do spod, vr
              qItem.BottomLeft = n;
            }

          }

          // level is raised only after all the wrapping, and both IsOutside and Split then read
          // it.
          level = newLevel;
        }

        // With the extent now large enough, the normal descent creates any missing nodes and
        // stores the value.
        base.SetItem(x, y, value);
      }
      //------------------------------------------------------------------
      public override T1 GetItem(int x, int y)
      {
        // Outside coordinates cannot have been stored, and Split would send them into a quadrant
        // where they fall outside the child's range.
        if (this.IsOutside(x, y))
          return null;

        return base.GetItem(x, y);
      }
      //------------------------------------------------------------------
      public override void DeleteItem(int x, int y)
      {
        // Outside coordinates are ignored for the same reason, so deleting a cell that does not
        // exist does nothing.
        if (this.IsOutside(x, y))
          return;

        base.DeleteItem(x, y);
      }
      //------------------------------------------------------------------
    } // == QuadTreeRoot ==
    //------------------------------------------------------------------
    #endregion
    //------------------------------------------------------------------
    QuadTreeRoot<T> root = new QuadTreeRoot<T>();
  }

  //-------------------------------------------------------------------
}
