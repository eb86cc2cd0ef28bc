/*
 * Holds the application-wide appearance settings as public mutable static fields. These cover
 * colors for buttons, menu buttons, flow panels, inputs, the splitter and grids, plus width and
 * spacing values. MakeColor turns "#rgb", "#rrggbb" and "#aarrggbb" strings into a Color and never
 * throws. The field initializers and ResetToDefault both call it. The fields are not wrapped in
 * properties, so any caller can read or overwrite them at any time. ResetToDefault overwrites
 * every one of them in place.
 */
#region using

  using System;
  using System.Drawing;
  using System.IO.Compression;
  using System.Runtime;
  using System.Windows.Forms;

#endregion

namespace lornerex.Welmerio.UI.WinForms
{
  public static class Ui
  {
    /// <summary>Prefixes of UiDataSourceRow ids: data rows and group rows never share an id.</summary>
    public const string _RT = "T:";
    public const string _RG = "G:";

    /// <summary>
    /// Falls back to Color.Black for any input it cannot read: null, empty, whitespace, a wrong
    /// length or a bad hex digit. A caller cannot tell a failed parse from a real black.
    /// </summary>
    public static Color MakeColor(string hexColor)
    {
      if (string.IsNullOrWhiteSpace(hexColor)) return Color.Black;

      // Only a leading '#' is removed and surrounding spaces are kept. So " fff" has length 4,
      // matches no branch and returns Black.
      hexColor = hexColor.TrimStart('#');
      try
      {
        // Shorthand doubles each digit: "#fed" becomes "ffeedd", which gives r=255, g=238, b=221.
        if (hexColor.Length == 3)
        {
          hexColor = $"{hexColor[0]}{hexColor[0]}{hexColor[1]}{hexColor[1]}{hexColor[2]}{hexColor[2]}";
        }

        if (hexColor.Length == 6)
        {
          int r = Convert.ToInt32(hexColor.Substring(0, 2), 16);
          int g = Convert.ToInt32(hexColor.Substring(2, 2), 16);
          int b = Convert.ToInt32(hexColor.Substring(4, 2), 16);
          return Color.FromArgb(r, g, b);
        }
        else if (hexColor.Length == 8)
        {
          // In eight-digit form alpha comes first: "80ff0000" gives a=128, r=255, g=0, b=0, a
          // half-transparent red.
          int a = Convert.ToInt32(hexColor.Substring(0, 2), 16);
          int r = Convert.ToInt32(hexColor.Substring(2, 2), 16);
          int g = Convert.ToInt32(hexColor.Substring(4, 2), 16);
          int b = Convert.ToInt32(hexColor.Substring(6, 2), 16);
          return Color.FromArgb(a, r, g, b);
        }
        // Lengths other than 3, 6 or 8 after trimming, such as "#" alone (length 0) or "ffff" (4),
        // end here.
        return Color.Black;
      }
      catch
      {
        // Convert.ToInt32 with base 16 throws FormatException on characters such as "gg". Every
        // exception is swallowed here and becomes Black.
        return Color.Black;
      }
    }

    public static void LoadSkin(string path)
    {
    }

    public static void SaveSkin(string path)
    {
    }

    /// <summary>Возвращает настройки по умолчанию.</summary>
    /// <remarks>Цвет кнопок по умолчанию: DarkOliveGreen</remarks>
    public static void ResetToDefault()
    {
      // Reassigns every setting field in place. Code that reads these fields afterward sees the
      // new values. Several results differ from the field initializers below. ButtonNormalColor
      // starts Transparent but is reset to DarkOliveGreen. ButtonHoverColor starts "#ffefd5" and
      // becomes Olive. UiFlowPanel_Background_BackColor starts White and becomes (245, 245, 245).
      ButtonNormalColor = Color.DarkOliveGreen; ButtonNormalForeColor = Color.White;
      ButtonHoverColor = Color.Olive; ButtonHoverForeColor = Color.White;
      ButtonPressedColor = Color.DarkKhaki; ButtonPressedForeColor = Color.White;
      ButtonCheckedColor = Color.YellowGreen; ButtonCheckedForeColor = Color.Black;

      MenuButtonNormalColor = Color.Transparent; MenuButtonNormalForeColor = Color.FromArgb(50, 50, 50);
      // "#ffefd5" parses to (255, 239, 213), and "#ffdead" on the next line to (255, 222, 173).
      MenuButtonHoverColor = MakeColor("#ffefd5"); MenuButtonHoverForeColor = Color.FromArgb(0, 0, 0);
      MenuButtonPressedColor = MakeColor("#ffdead"); MenuButtonPressedForeColor = Color.FromArgb(0, 0, 0);
      MenuButtonCheckedColor = MakeColor("#ffefd5"); MenuButtonCheckedForeColor = Color.FromArgb(0, 0, 0);

      ControlDefaultWidth = 200;
      ControlCaptionWidth = 100;
      ControlSpacingKoef = 0f;
      ControlPaddingKoef = 0.25f;

      UiFlowPanel_None_BackColor = Color.FromArgb(240, 240, 240);
      UiFlowPanel_None_Padding = 0;
      UiFlowPanel_None_HSpacing = 5;
      UiFlowPanel_None_VSpacing = 5;

      UiFlowPanel_Background_BackColor = Color.FromArgb(245, 245, 245);
      UiFlowPanel_Background_Padding = 10;
      UiFlowPanel_Background_HSpacing = 10;
      UiFlowPanel_Background_VSpacing = 10;

      UiFlowPanel_Group_BackColor = Color.FromArgb(235, 235, 235);
      UiFlowPanel_Group_BorderColor = Color.FromArgb(200, 200, 200);
      UiFlowPanel_Group_Padding = 10;
      UiFlowPanel_Group_HSpacing = 5;
      UiFlowPanel_Group_VSpacing = 5;

      ControlReadOnlyBackColor = Color.FromArgb(240, 240, 240);
      ControlNormalBackColor = Color.FromArgb(255, 255, 255);
      SplitterColor = Color.FromArgb(219, 231, 184);

      GridEvenRowBackColor = Color.White;
      GridOddRowBackColor = Color.FromArgb(250, 250, 250);
      GridHoverBackColor = Color.FromArgb(240, 248, 255);
      GridSelectedBackColor = Color.FromArgb(0, 120, 215);
      GridSelectedMultiBackColor = Color.FromArgb(200, 0, 120, 215);
      GridNormalForeColor = Color.Black;
      GridSelectedForeColor = Color.FromArgb(255, 255, 255);
      GridHeaderBackColor = Color.FromArgb(240, 240, 240);
      GridHeaderForeColor = Color.Black;
      GridLineColor = Color.FromArgb(220, 220, 220);
      GridBorderColor = Color.FromArgb(172, 172, 172);
      GridGroupBackColor = Color.FromArgb(230, 230, 230);
      GridGroupForeColor = Color.Black;
    }

    /// <summary>
    /// These initializers run once, in textual order, when the class is first touched. Until
    /// ResetToDefault is called they are the values in effect. MakeColor is a static method, so the
    /// initializers can call it.
    /// </summary>
    public static Color ButtonNormalColor = Color.Transparent;
    public static Color ButtonNormalForeColor = Color.Black;
    public static Color ButtonHoverColor = MakeColor("#ffefd5");
    public static Color ButtonHoverForeColor = Color.Black;
    public static Color ButtonPressedColor = Color.DarkKhaki;
    public static Color ButtonPressedForeColor = Color.White;
    public static Color ButtonCheckedColor = Color.YellowGreen;
    public static Color ButtonCheckedForeColor = Color.Black;

    public static Color MenuButtonNormalColor = Color.Transparent;
    public static Color MenuButtonNormalForeColor = Color.FromArgb(50, 50, 50);
    public static Color MenuButtonHoverColor = MakeColor("#ffefd5");
    public static Color MenuButtonHoverForeColor = Color.FromArgb(0, 0, 0);
    public static Color MenuButtonPressedColor = MakeColor("#ffdead"); // NavajoWhite
    public static Color MenuButtonPressedForeColor = Color.FromArgb(0, 0, 0);
    public static Color MenuButtonCheckedColor = MakeColor("#ffefd5");
    public static Color MenuButtonCheckedForeColor = Color.FromArgb(0, 0, 0);

    public static int ControlDefaultWidth = 200;
    public static int ControlCaptionWidth = 100;
    public static float ControlSpacingKoef = 0.0f; // Отступ между контролом, подписью и рамкой контрола.
    public static float ControlPaddingKoef = 0.25f; // Отступ от верхней рамки до верхней грани текста.

    public static Color UiFlowPanel_None_BackColor = Color.FromArgb(240, 240, 240);
    public static int UiFlowPanel_None_Padding = 0;
    public static int UiFlowPanel_None_HSpacing = 5;
    public static int UiFlowPanel_None_VSpacing = 5;

    public static Color UiFlowPanel_Background_BackColor = Color.White;
    public static int UiFlowPanel_Background_Padding = 10;
    public static int UiFlowPanel_Background_HSpacing = 10;
    public static int UiFlowPanel_Background_VSpacing = 10;

    public static Color UiFlowPanel_Group_BackColor = Color.FromArgb(235, 235, 235);
    public static Color UiFlowPanel_Group_BorderColor = Color.FromArgb(200, 200, 200);
    public static int UiFlowPanel_Group_Padding = 10;
    public static int UiFlowPanel_Group_HSpacing = 5;
    public static int UiFlowPanel_Group_VSpacing = 5;

    public static Color ControlReadOnlyBackColor = Color.FromArgb(240, 240, 240);
    public static Color ControlNormalBackColor = Color.FromArgb(255, 255, 255);
    public static Color SplitterColor = Color.FromArgb(219, 231, 184);

    public static Color GridEvenRowBackColor = Color.White; // SystemColors.Window
    public static Color GridOddRowBackColor = Color.FromArgb(250, 250, 250);
    public static Color GridHoverBackColor = Color.FromArgb(240, 248, 255); // AliceBlue
    public static Color GridSelectedBackColor = Color.FromArgb(0, 120, 215);
    public static Color GridSelectedMultiBackColor = Color.FromArgb(200, 0, 120, 215); // 78%
    public static Color GridNormalForeColor = Color.Black; // WindowText
    public static Color GridSelectedForeColor = Color.FromArgb(255, 255, 255); // White
    public static Color GridHeaderBackColor = Color.FromArgb(240, 240, 240); // SystemColors.Control
    public static Color GridHeaderForeColor = Color.Black; // ControlText
    public static Color GridLineColor = Color.FromArgb(220, 220, 220);
    public static Color GridBorderColor = Color.FromArgb(172, 172, 172);
    public static Color GridGroupBackColor = Color.FromArgb(230, 230, 230);
    public static Color GridGroupForeColor = Color.Black;
  }
}
