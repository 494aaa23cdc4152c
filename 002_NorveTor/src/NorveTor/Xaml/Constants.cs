using Xamarin.Forms;

namespace NorveTor.Xaml
{
  /// <summary>
  /// These are static fields rather than const, so they can be changed at runtime, and every later
  /// reader sees the change.
  /// </summary>
  public static class Constants
  {
    /// <summary>
    /// A four-digit hex string is read as ARGB shorthand.
    /// </summary>
    public static Color COLOR_ACCENT = Color.FromHex("#FFFF");
    public static Color COLOR_ACCENT_LIGHT = Color.FromHex("#FF8A65");
    public static Color COLOR_PRIMARY = Color.FromHex("#212121");
    public static Color COLOR_SECONDARY = Color.FromHex("#757575");
    public static Color COLOR_BACKGROUND_ANSWER = Color.FromHex("#FFFFFF");
    public static Color COLOR_BACKGROUND_QUESTION = Color.FromHex("#f7ab96");

    public static int PADDING_SIZE = 6;

    public static Thickness PADDING = new Thickness(9);
    public static Thickness LAYOUT_PADDING = new Thickness(41, 9, 41, 0);

    public static double FONTSIZE_NORMAL = 42;
    public static double FONTSIZE_BUTTON_NEXT = 43;


    /// <summary>
    /// Left and right only; correctMargin may add more on each side.
    /// </summary>
    public static Thickness BUTTON_MARGIN = new Thickness(16, 0, 16, 0);
    public static Thickness BUTTON_MARGIN_INSIDEPADDING = new Thickness(15, 0, 15, 0);

    /// <summary>
    /// Dialog texts; their wording is absent from the repository, so each is its own name.
    /// </summary>
    public static string TITLE_DIALOG_ERROR = "TITLE_DIALOG_ERROR";
    public static string TITLE_DIALOG_VALRALOR = "TITLE_DIALOG_VALRALOR";
    public static string BUTTON_DIALOG_DISMISS = "BUTTON_DIALOG_DISMISS";

  }
}
