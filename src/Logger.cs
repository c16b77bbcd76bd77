using System.Windows.Forms;

namespace SamFirm.SamFirm
{
  /// <summary>
  /// The data file paths and their lines, and the main window's coloured log. Each write appends
  /// its text as it is, so a caller builds one log line from several writes.
  /// </summary>
  public static class Logger
  {
    public static string ModelsPath;
    public static string RegionPath;
    public static string[] Models;
    public static string[] Region;
    public static RichTextBox LogBox;

    public static void WriteLine_infoDarkBlue(string text)
    {
      Logger.Write(text, System.Drawing.Color.DarkBlue);
    }

    public static void WriteLine_Black(string text)
    {
      Logger.Write(text, System.Drawing.Color.Black);
    }

    public static void WriteLine_Red(string text)
    {
      Logger.Write(text, System.Drawing.Color.Red);
    }

    private static void Write(string text, System.Drawing.Color color)
    {
      Logger.LogBox.SelectionStart = Logger.LogBox.TextLength;
      Logger.LogBox.SelectionLength = 0;
      Logger.LogBox.SelectionColor = color;
      Logger.LogBox.AppendText(text);
    }
  }
}
