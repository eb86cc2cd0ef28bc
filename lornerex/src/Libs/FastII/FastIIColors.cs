/*
 * Supplies the fixed color palette shared by the FastII controls, plus a settable logo image. The
 * caption helpers take a Style and return one color for Search and another for every other style,
 * so NormalOne, NormalTwo and NormalThree give identical results. The remaining members are
 * constant getters that build a new Color on each read. Several of them repeat the same RGB triple
 * literally, so changing one of them leaves the others unchanged. A few getters chain through
 * other members instead of using literals, so those follow whatever their source returns.
 */
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Libs.FastII
{
    /// <summary>
    /// Предопределните цветове в библиотеката
    /// </summary>
    public static class FastIIColors
    {
        /// <summary>
        /// Only Search gets its own colors in the methods below; the three Normal values all fall
        /// into the same else branch.
        /// </summary>
        public enum Style
        {
            /// <summary>
            /// Първа стил
            /// </summary>
            NormalOne,

            /// <summary>
            /// Втори стил
            /// </summary>
            NormalTwo,

            /// <summary>
            /// Трети стил
            /// </summary>
            NormalThree,

            /// <summary>
            /// Падапщи резултати за търсене
            /// </summary>
            Search
        }

        #region -- Private fields --

        /// <summary>
        /// Backing store for LogoImage128x32; it is null until a caller assigns it, and nothing in
        /// this class loads or disposes it.
        /// </summary>
        private static System.Drawing.Image m__LogoImage128x32;

        #endregion

        #region -- Public fields --

        public static Image LogoImage128x32
        {
            get { return m__LogoImage128x32; }
            set { m__LogoImage128x32 = value; }
        }

        #endregion

        #region -- Предефинирани функции --

        /// <summary>
        /// Example: ActiveCaptionColor(Style.NormalTwo) returns RGB (141, 199, 63), the same triple
        /// written out again in ActiveTabColor, GridCaptionColor, GridSelection and
        /// ButtonActiveColor.
        /// </summary>
        public static Color ActiveCaptionColor(Style state)
        {
            if (state == Style.Search)
            {
                return Color.LightGoldenrodYellow;
            }
            else
            {
                return Color.FromArgb(141, 199, 63);
            }
        }

        public static Color ActiveCaptionTextColor(Style state)
        {
            if (state == Style.Search)
            {
                return Color.Black;
            }
            else
            {
                return Color.FromArgb(55, 91, 6);
            }
        }

        public static Color InactiveCaptionColor(Style state)
        {
            if (state == Style.Search)
            {
                return Color.FromArgb(255, 220, 81);
            }
            else
            {
                return Color.FromArgb(200, 220, 180);
            }
        }

        public static Color InactiveCaptionTextColor(Style state)
        {
            if (state == Style.Search)
            {
                return Color.Black;
            }
            else
            {
                return Color.FromArgb(55, 91, 6);
            }
        }

        /// <summary>
        /// Same RGB triple as GridLine, ControlFrame and ButtonInactiveColor, but each getter
        /// spells it out separately.
        /// </summary>
        public static Color InactiveTabColor
        {
            get { return Color.FromArgb(243, 252, 233); }
        }

        public static Color InactiveTabTextColor
        {
            get { return Color.FromArgb(55, 91, 6); }
        }

        public static Color ActiveTabColor
        {
            get { return Color.FromArgb(141, 199, 63); }
        }

        public static Color ActiveTabTextColor
        {
            get { return Color.FromArgb(55, 91, 6); }
        }

        public static Color ControlCaptionColor
        {
            get { return Color.FromArgb(55, 91, 6); }
        }

        public static Color GridCaptionColor
        {
            get { return Color.FromArgb(141, 199, 63); }
        }

        public static Color GridCaptionTextColor
        {
            // Derived rather than literal, so it resolves to RGB (55, 91, 6) through the
            // non-search branch of InactiveCaptionTextColor.
            get { return InactiveCaptionTextColor(Style.NormalOne); }
        }

        public static Color GridFilterColor
        {
            // Chains to GridCaptionTextColor, so filter text always matches grid caption text.
            get { return GridCaptionTextColor; }
        }

        public static Color GridLine
        {
            get { return Color.FromArgb(243, 252, 233); }
        }

        public static Color GridSelection
        {
            get { return Color.FromArgb(141, 199, 63); }
        }

        public static Color ControlFrame
        {
            get { return Color.FromArgb(243, 252, 233); }
        }

        public static Color ButtonInactiveColor
        {
            get { return Color.FromArgb(243, 252, 233); }
        }

        public static Color ButtonInactiveTextColor
        {
            get { return Color.Black; }
        }

        public static Color ButtonActiveColor
        {
            get { return Color.FromArgb(141, 199, 63); }
        }

        public static Color ButtonActiveTextColor
        {
            get { return Color.Black; }
        }

        /// <summary>
        /// FastIIIconButton.OnPaint uses this for the caption whenever the button is disabled,
        /// overriding the hover color.
        /// </summary>
        public static Color ButtonDisabledTextColor
        {
            get { return Color.DarkGray; }
        }

        #endregion
    }
}
