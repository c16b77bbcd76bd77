/*
 * Updates one setting by reading all of Settings.ini, if present, replacing or appending its line,
 * and writing every line back.
 */
using System.Windows.Forms;

namespace SamFirm.SamFirm
{
  /// <summary>
  /// The options file Settings.ini in the program's folder, one "Name=Value" line per setting.
  /// </summary>
  public static class Settings
  {
    public static void SetSetting(string name, string value)
    {
      string path = System.IO.Path.Combine(Application.StartupPath, "Settings.ini");
      System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
      if (System.IO.File.Exists(path))
        lines.AddRange(System.IO.File.ReadAllLines(path));
      string setting = name + "=" + value;
      // Matching on the name plus "=" keeps "Key" from hitting "KeyTwo=1"; only the first match is
      // replaced.
      int index = lines.FindIndex(line => line.StartsWith(name + "="));
      if (index < 0)
        lines.Add(setting);
      else
        lines[index] = setting;
      System.IO.File.WriteAllLines(path, lines);
    }
  }
}
