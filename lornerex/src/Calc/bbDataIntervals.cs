/*
 * Keeps a list of half-open spans along an ordered axis, each tagged with a brush and clipped to a
 * fixed range. Add paints a span over whatever lies beneath it: it trims or splits neighbours of
 * another brush, and it absorbs touching or overlapping spans of the same brush. Erase cuts a span
 * out without painting anything. Select and SelectBrushes read back copies clipped to a query
 * span, and Select(value) finds the span that holds a point. Spans stay apart only while they are
 * changed through Add and Erase, and Items is appended to, so it is not kept in axis order.
 */
using System;
using System.Collections.Generic;
namespace lornerex.Calc
{	public class bbDataIntervals<AXISUNIT, BRUSH> where AXISUNIT : IComparable where BRUSH : IEquatable<BRUSH>
    {	private AXISUNIT rangeBeginValue;
        private AXISUNIT rangeEndValue;
        public AXISUNIT RangeBegin
        {	get
            {	return rangeBeginValue;
            }
            private set
            {	rangeBeginValue = value;
            }
        }
        public AXISUNIT RangeEnd
        {	get
            {	return rangeEndValue;
            }
            private set
            {	rangeEndValue = value;
            }
        }
		/// <summary>
		/// The same list object is handed out by Items, so changes made through it skip the
		/// clipping and merging that Add and Erase do.
		/// </summary>
		private readonly List<bbDataInterval<AXISUNIT, BRUSH>> items;
		public List<bbDataInterval<AXISUNIT, BRUSH>> Items
		{	get
			{	return items;
			}
		}
        public bbDataIntervals(AXISUNIT rangeBegin, AXISUNIT rangeEnd)
        {	items = new List<bbDataInterval<AXISUNIT, BRUSH>>();
            RangeBegin = rangeBegin;
            RangeEnd = rangeEnd;
        }
        /// <summary>
        /// Drops every span before moving the range, so nothing has to be re-clipped to the new
        /// bounds.
        /// </summary>
        public void Reset(AXISUNIT rangeBegin, AXISUNIT rangeEnd)
        {	Items.Clear();
            RangeBegin = rangeBegin;
            RangeEnd = rangeEnd;
        }
        /// <summary>
        /// All four helpers go through IComparable.CompareTo, so AXISUNIT can be any comparable
        /// type, such as a number or DateTime.
        /// </summary>
        static bool Greater(AXISUNIT a, AXISUNIT b)
        {	return a.CompareTo(b) > 0;
        }

        static bool GreaterOrEqual(AXISUNIT a, AXISUNIT b)
        {	return a.CompareTo(b) >= 0;
        }

        static bool Less(AXISUNIT a, AXISUNIT b)
        {	return a.CompareTo(b) < 0;
        }

        static bool LessOrEqual(AXISUNIT a, AXISUNIT b)
        {	return a.CompareTo(b) <= 0;
        }

        /// <summary>
        /// Paints [begin, end) with brush. Empty or reversed spans are ignored, as are spans wholly
        /// outside the range, and the rest is clipped to the range first.
        /// </summary>
        public void Add(AXISUNIT begin, AXISUNIT end, BRUSH brush)
        {
            if (GreaterOrEqual(begin, end)) return;
            if (Less(end, RangeBegin)) return;
            if (Greater(begin, RangeEnd)) return;
            if (Less(begin, RangeBegin)) begin = RangeBegin;
            if (Greater(end, RangeEnd)) end = RangeEnd;

            // Items may shrink during the scan, so i only advances when the current item is kept,
            // because RemoveAt shifts the next item into slot i.
            int i = 0;
            while (i < Items.Count)
            {	bbDataInterval<AXISUNIT, BRUSH> it = Items[i];
                // Spans that merely touch (it.End == begin or it.Begin == end) count as
                // overlapping here, which lets a same-brush neighbour be merged below.
                if (Greater(it.Begin, end) || Less(it.End, begin))
                {	i++;
                }
                else if (GreaterOrEqual(it.Begin, begin) && LessOrEqual(it.End, end))
                {	Items.RemoveAt(i);
                }
                else
                {	if (GreaterOrEqual(begin, it.Begin) && LessOrEqual(end, it.End))
                    {   if (it.Brush.Equals(brush)) return;
                        // Reached when the new span lies inside this span with a different brush,
                        // so this span is split around it. Example: [0,10) red and Add(3,5,blue)
                        // leave [0,3) red, append [5,10) red, and then add [3,5) blue after the
                        // loop.
                        bbDataInterval<AXISUNIT, BRUSH> new_it = new bbDataInterval<AXISUNIT, BRUSH>(end, it.End, it.Brush);
                        it.End = begin;
                        if (new_it.IsValid) Items.Add(new_it);
                        // The left piece is kept only if it passes IsValid, which it can fail when
                        // begin equals its start. A span holding the new one cannot overlap any
                        // other stored span, so the scan stops.
                        if (it.IsValid) break;
                        else 
                        {   Items.RemoveAt(i);
                            break;
                        }
                    }
                    else if (GreaterOrEqual(it.Begin, begin) && LessOrEqual(it.Begin, end))
                    {   if (it.Brush.Equals(brush))
                        {   end = it.End;
                            // A same-brush span that starts inside the new one is absorbed, and
                            // the new span grows to its end. Example: existing [4,8) red and
                            // Add(0,5,red) give end = 8 and a single span [0,8) red.
                            Items.RemoveAt(i);
                        }
                        else
                        {   it.Begin = end;
                            // With a different brush, this span's start moves to end, so the new
                            // span takes over the overlap.
                            i++;
                        }
                    }
                    else if (GreaterOrEqual(it.End, begin) && LessOrEqual(it.End, end))
                    {   if (it.Brush.Equals(brush))
                        {   begin = it.Begin;
                            // Mirror case for a same-brush span that ends inside the new one.
                            // Example: touching [0,4) red and Add(4,8,red) become [0,8) red.
                            Items.RemoveAt(i);
                        }
                        else
                        {   it.End = begin;
                            i++;
                        }
                    }
                    else
                    {   i++;
                    }
                }
            }
            // The new span is appended once, after every neighbour has been trimmed or merged.
            if (Less(begin, end))
            {	bbDataInterval<AXISUNIT, BRUSH> _new = new bbDataInterval<AXISUNIT, BRUSH>(begin, end, brush);
                Items.Add(_new);
            }
        }

        /// <summary>
        /// Removes [begin, end) from every span, with the same clipping to the range as Add; no
        /// brush is involved.
        /// </summary>
        public void Erase(AXISUNIT begin, AXISUNIT end)
        {
            if (GreaterOrEqual(begin, end)) return;
            if (Less(end, RangeBegin)) return;
            if (Greater(begin, RangeEnd)) return;
            if (Less(begin, RangeBegin)) begin = RangeBegin;
            if (Greater(end, RangeEnd)) end = RangeEnd;
            int i = 0;
            while (i < Items.Count)
            {	bbDataInterval<AXISUNIT, BRUSH> it = Items[i];
                // Unlike Add, the skip test includes equality, so spans that only touch the erased
                // span are left alone.
                if (GreaterOrEqual(it.Begin, end) || LessOrEqual(it.End, begin))
                {	i++;
                }
                else if (GreaterOrEqual(it.Begin, begin) && LessOrEqual(it.End, end))
                {	Items.RemoveAt(i);
                }
                else
                {	if (GreaterOrEqual(begin, it.Begin) && LessOrEqual(end, it.End))
                    {	bbDataInterval<AXISUNIT, BRUSH> new_it = new bbDataInterval<AXISUNIT, BRUSH>(end, it.End, it.Brush);
                        // Erasing from the middle of a span splits it. Example: erasing [3,5) from
                        // [0,10) leaves [0,3) and an appended [5,10), both with the original
                        // brush.
                        it.End = begin;
                        if (new_it.IsValid) Items.Add(new_it);
                        if (it.IsValid) break;
                        else
                        {   Items.RemoveAt(i);
                            break;
                        }
                    }
                    else if (GreaterOrEqual(it.Begin, begin) && LessOrEqual(it.Begin, end))
                    {	it.Begin = end;
                        i++;
                    }
                    else if (GreaterOrEqual(it.End, begin) && LessOrEqual(it.End, end))
                    {	it.End = begin;
                        i++;
                    }
                    else
                    {	i++;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces all spans with one span of brush covering the whole range.
        /// </summary>
        public void Erase(BRUSH brush)
        {	Items.Clear();
           Add(RangeBegin, RangeEnd, brush);
        }

        /// <summary>
        /// Returns new span objects clipped to [begin, end), in Items order. An empty or reversed
        /// query gives an empty list, and the query is not clipped to the range.
        /// </summary>
        public List<bbDataInterval<AXISUNIT, BRUSH>> Select(AXISUNIT begin, AXISUNIT end)
        {	List<bbDataInterval<AXISUNIT, BRUSH>> special_list = new List<bbDataInterval<AXISUNIT, BRUSH>>();
            if (GreaterOrEqual(begin, end)) return special_list;
            foreach (bbDataInterval<AXISUNIT, BRUSH> it in Items)
            {
                if (GreaterOrEqual(it.Begin, end) || LessOrEqual(it.End, begin)) continue;
                else if (GreaterOrEqual(it.Begin, begin) && LessOrEqual(it.End, end))
                {	special_list.Add(new bbDataInterval<AXISUNIT, BRUSH>(it.Begin, it.End, it.Brush));
                }
                else
                {	if (GreaterOrEqual(begin, it.Begin) && LessOrEqual(end, it.End))
                    {	special_list.Add(new bbDataInterval<AXISUNIT, BRUSH>(begin, end, it.Brush));
                        // A span that holds the whole query is the only possible match, so the
                        // scan stops here.
                        break;
                    }
                    else if (GreaterOrEqual(it.Begin, begin) && LessOrEqual(it.Begin, end))
                    {	special_list.Add(new bbDataInterval<AXISUNIT, BRUSH>(it.Begin, end, it.Brush));
                    }
                    else if (GreaterOrEqual(it.End, begin) && LessOrEqual(it.End, end))
                    {	special_list.Add(new bbDataInterval<AXISUNIT, BRUSH>(begin, it.End, it.Brush));
                    }
                }
            }
            return special_list;
        }

        /// <summary>
        /// Looks up a point in half-open spans, so a value equal to a span's End belongs to the
        /// next span. Returns the stored object itself, or null when the value falls in a gap.
        /// </summary>
        public bbDataInterval<AXISUNIT, BRUSH> Select(AXISUNIT value)
        {   foreach (bbDataInterval<AXISUNIT, BRUSH> it in Items)
            {   if (GreaterOrEqual(value, it.Begin) && Less(value, it.End)) return it;
            }
            return null;
        }

        /// <summary>
        /// Lists each distinct brush in the query span once, in first-seen order, comparing with
        /// BRUSH.Equals.
        /// </summary>
        public List<BRUSH> SelectBrushes(AXISUNIT begin, AXISUNIT end)
        {	List<bbDataInterval<AXISUNIT, BRUSH>> list = Select(begin, end);
            List<BRUSH> list_ret = new List<BRUSH>();
            foreach (bbDataInterval<AXISUNIT, BRUSH> item in list)
            {	if (!list_ret.Exists(b => item.Brush.Equals(b))) list_ret.Add(item.Brush);
            }
            return list_ret;
        }
    }
}
