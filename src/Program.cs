/*
 * Reads the model and region lists from the DLL folder beside the program, then runs the main
 * window. The window's constructor copies those lists into its boxes, so the lists must be loaded
 * first.
 */
using System.Windows.Forms;

namespace SamFirm.SamFirm
{
  public static class Program
  {
    [System.STAThread]
    private static void Main()
    {
      Program.LoadLists();
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new MainForm());
    }

    /// <summary>Points Logger at the data files beside the program and reads their lines.</summary>
    public static void LoadLists()
    {
      Logger.ModelsPath = Application.StartupPath + "\\DLL\\Data1.dat";
      Logger.RegionPath = Application.StartupPath + "\\DLL\\Data2.dat";
      Logger.Models = System.IO.File.ReadAllLines(Logger.ModelsPath);
      Logger.Region = System.IO.File.ReadAllLines(Logger.RegionPath);
    }
  }
}
