namespace SamFirm.SamFirm.Tests
{
  /// <summary>
  /// Runs the tests, then ends the process at once with their result. The runner queues a watchdog
  /// as it returns, and Mono's shutdown, aborting it while it starts a timer, can crash the process.
  /// </summary>
  internal static class TestMain
  {
    [System.Runtime.InteropServices.DllImport("libc")]
    private static extern void _exit(int status);

    public static int Main(string[] args)
    {
      int result = Xunit.Runner.InProc.SystemConsole.ConsoleRunner.Run(args).GetAwaiter().GetResult();
      System.Console.Out.Flush();
      _exit(result);
      return result;
    }
  }
}
