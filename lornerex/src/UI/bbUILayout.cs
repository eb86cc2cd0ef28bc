using System;
using System.ComponentModel;

namespace lornerex.UI
{
    /// <summary>
    /// Flow position settings for  UI element
    /// </summary>
    public class bbUILayoutFlowItemSettings
    {

        /// <summary>
        /// All four markers share one flags value. Each property below sets or clears only its own
        /// bit, so LineStart and PageEnd can both be true.
        /// </summary>
        bbUILayoutFlowItemFlags flags = bbUILayoutFlowItemFlags.current;

        /// <summary>
        /// Copy this instance of flow settings from.
        /// </summary>
        /// <returns>Return new cloned instance</returns>
        public bbUILayoutFlowItemSettings Clone()
        {
            // The enum is copied by value, so the clone and the original change independently.
            return new bbUILayoutFlowItemSettings()
            {
                flags = flags
            };
        }

        #region Properties

        /// <summary>
        /// Hidden from the property grid. Designers edit the bits through the four bool properties.
        /// </summary>
        [Browsable(false)]
        internal bbUILayoutFlowItemFlags Flags { get => flags; set => flags = value; }

        /// <summary>
        /// DefaultValue only tells designers and serializers the default. The field initializer of
        /// current is what actually makes this false.
        /// </summary>
        [DefaultValue(false)]
        public bool LineStart
        {
            get => flags.HasFlag(bbUILayoutFlowItemFlags.lineStart);
            set
            {
                if (value)
                {
                    // OR sets this bit and keeps the others. The AND with the complement clears
                    // only this bit.
                    flags |= bbUILayoutFlowItemFlags.lineStart;
                }
                else
                    flags &= ~bbUILayoutFlowItemFlags.lineStart;
            }
        }

        [DefaultValue(false)]
        public bool LineEnd
        {
            get => flags.HasFlag(bbUILayoutFlowItemFlags.lineEnd);
            set
            {


                if (value)
                {
                    flags |= bbUILayoutFlowItemFlags.lineEnd;
                }
                else
                    flags &= ~bbUILayoutFlowItemFlags.lineEnd;

            }
        }

        [DefaultValue(false)]
        public bool PageStart
        {
            get => flags.HasFlag(bbUILayoutFlowItemFlags.pageStart);
            set
            {

                if (value)
                {
                    flags |= bbUILayoutFlowItemFlags.pageStart;
                }
                else
                    flags &= ~bbUILayoutFlowItemFlags.pageStart;
            }
        }

        [DefaultValue(false)]
        public bool PageEnd
        {
            get => flags.HasFlag(bbUILayoutFlowItemFlags.pageEnd);
            set
            {

                if (value)
                {
                    flags |= bbUILayoutFlowItemFlags.pageEnd;
                }
                else
                    flags &= ~bbUILayoutFlowItemFlags.pageEnd;
            }
        }

        #endregion

    }
    /// <summary>
    /// Size settings for min, max and size.
    /// </summary>
    public class bbUILayoutSize
    {
        /// <summary>
        /// Defaults: content mode, limits 32 to 1,000,000, size 128, no stretch.
        /// </summary>
        bbUILayoutSizeMode _mode = bbUILayoutSizeMode.content;
        float _min = 32;
        float _max = 1_000_000;
        bool _stretch = false;
        float _size = 128;


        public bbUILayoutSize Clone()
        {
            var res = new bbUILayoutSize();
            res._mode = this._mode;
            res._min = _min;
            res._max = _max;
            res._stretch = _stretch;
            res._size = _size;

            return res;
        }

        #region Properties

        [DefaultValue(bbUILayoutSizeMode.content)]
        public bbUILayoutSizeMode Mode { get => _mode; set => _mode = value; }

        /// <summary>
        /// DefaultValue attributes must match the field initializers, or designers treat the
        /// initial value as changed.
        /// </summary>
        [DefaultValue(32.0f)]
        public float Min { get => _min; set => _min = value; }

        [DefaultValue(1_000_000.0f)]
        public float Max { get => _max; set => _max = value; }

        [DefaultValue(false)]
        public bool Stretch { get => _stretch; set => _stretch = value; }

        /// <summary>
        /// Correct value by mein and max limits
        /// </summary>
        /// <param name="value">Value for limitation</param>
        /// <returns>Valid value by mein and max</returns>
        public float MinMaxCorrection(float value)
        {
            // Min is applied before Max, so when Min is greater than Max, Max wins. With Min 200
            // and Max 100, 50 becomes 100. NaN fails both tests and is returned unchanged.
            if (value < Min)
                value = Min;

            if(value > Max)
                value = Max;

            return value;
        }

        [DefaultValue(128.0f)]
        public float Size { get => _size; set => _size = value; }

        /// <summary>
        ///  Get layout-request direction length based by my mode, min and max
        /// </summary>
        /// <param name="parentSizeRequest">Direction client size passed by parent container.</param>
        /// <returns>Direction client size (width or height)</returns>
        public float SizeRequest(float parentSizeRequest = 1_000_000.0f)
        {
            // Only custom mode uses its own Size; every other mode uses the parent's size. Both
            // are clamped. With the defaults, custom gives 128, content with parent 20 gives 32,
            // and content with no argument gives 1,000,000.
            if (_mode == bbUILayoutSizeMode.custom)
                return MinMaxCorrection(Size);

            return MinMaxCorrection(parentSizeRequest);
        }

        #endregion


    }
    /// <summary>
    /// Definition of size and position settings indication of any UI visual element. Class bbUILayoutPosition is not virtual UI element class but it is compositiion/agregation part of virtual UI element object
    /// </summary>
    public class bbUILayoutPosition
    {

        #region Properties

        /// <summary>
        /// Packing type of element with direction. Nested flow is not correct.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public bbUILayoutFlowItemSettings Flow { get => flow; set => flow = value; }

        /// <summary>
        /// Docking position
        /// </summary>
        [DefaultValue(bbUILayoutDock.top)]
        public bbUILayoutDock Dock { get => dock; set => dock = value; }


        /// <summary>
        /// Horizontal size settings
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public bbUILayoutSize Width { get => width; set => width = value; }


        /// <summary>
        /// Vertical size settings 
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public bbUILayoutSize Height { get => height; set => height = value; }

        #endregion

        bbUILayoutFlowItemSettings flow;
        bbUILayoutDock dock;
        bbUILayoutSize width;
        bbUILayoutSize height;


        /// <summary>
        /// Flow, Width and Height are cloned deeply and must not be null, since their Clone is
        /// called.
        /// </summary>
        public bbUILayoutPosition Clone()
        {
            return new bbUILayoutPosition()
            {
                Flow = Flow.Clone(),
                Dock = Dock,
                Width = Width.Clone(),
                Height = Height.Clone()
            };
        }

        /// <summary>
        /// Each position gets its own settings objects, so two positions share one only if it is
        /// assigned explicitly.
        /// </summary>
        public bbUILayoutPosition()
        {
            Flow = new bbUILayoutFlowItemSettings();
            Dock = bbUILayoutDock.top;
            Width = new bbUILayoutSize();
            Height = new bbUILayoutSize();
        }
    }
}
