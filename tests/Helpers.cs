/*
 * Gives each test fresh settings and databases in a new temp folder, resolves repository paths,
 * polls for conditions, and runs a bash script that acts as a GPS receiver on a serial device
 * path.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Jaltevik;

/// <summary>Settings and databases of a test of their own, in a new folder.</summary>
static class TestSetup
{
    /// <summary>
    /// Each Settings call sets this, so it names the newest test folder.
    /// </summary>
    public static string Folder;

    public static void Settings(params string[] lines)
    {
        Folder = Path.Combine(Path.GetTempPath(), "geocaching-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Folder);
        string file = Path.Combine(Folder, "Geocaching.settings");
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Geocaching.settings"), file);
        // The lines passed in are appended after the copied defaults, before Config loads the
        // file.
        File.AppendAllLines(file, lines);
        Config.Load(file);
        Database.Open(Folder);
    }

    public static string Repository(string path)
    {
        // Goes four levels up from the test output directory to reach the repository root.
        return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../..", path));
    }

    public static void WaitFor(Func<bool> condition)
    {
        Stopwatch watch = Stopwatch.StartNew();
        // Polls every 50 ms and gives up after 10 seconds without failing, leaving timeouts to the
        // caller's asserts. DoEvents then runs pending UI messages.
        while (!condition() && watch.ElapsedMilliseconds < 10000)
            Thread.Sleep(50);
        System.Windows.Forms.Application.DoEvents();
    }
}

/// <summary>The GPS receiver stand-in on a pseudo-terminal linked at Port, sending the sentences.</summary>
sealed class Receiver : IDisposable
{
    private static int next = 40;
    /// <summary>
    /// Interlocked.Increment gives each receiver its own device name, starting with /dev/ttyUSB41.
    /// </summary>
    public string Port = "/dev/ttyUSB" + Interlocked.Increment(ref next);
    private Process process;

    public Receiver(params string[] sentences)
    {
        string track = Path.GetTempFileName();
        File.WriteAllLines(track, sentences);
        process = Process.Start(new ProcessStartInfo("bash", TestSetup.Repository("stubs/gps/receiver.sh") + " " + Port + " " + track) { UseShellExecute = false });
        // Waits for the script to create the device path, then 300 ms more before the caller opens
        // it.
        TestSetup.WaitFor(() => File.Exists(Port));
        Thread.Sleep(300);
    }

    /// <summary>The sentence with its checksum.</summary>
    public static string Nmea(string body)
    {
        int sum = 0;
        // The checksum is the XOR of every character between $ and *, written as two uppercase hex
        // digits.
        foreach (char c in body) sum ^= c;
        return "$" + body + "*" + sum.ToString("X2");
    }

    public void Dispose()
    {
        // Runs kill on the script and waits for both the kill command and the script to exit.
        Process.Start("kill", process.Id.ToString()).WaitForExit();
        process.WaitForExit();
    }
}
