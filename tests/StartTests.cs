/*
 * Starts the built program under mono. The test passes only if the program is still running after
 * five seconds, wrote no exception to standard error, and created FieldNotes.sdf beside it.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class StartTests
{
    [Fact]
    public void ProgramStartsAndRunsUntilClosed()
    {
        ProcessStartInfo start = new ProcessStartInfo("mono", "Geocaching.exe") { UseShellExecute = false, RedirectStandardError = true, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory };
        using (Process program = Process.Start(start))
        {
            bool exited = program.WaitForExit(5000);
            if (!exited) program.Kill();
            string errors = program.StandardError.ReadToEnd();
            // If the program exited early, its standard error output becomes the failure message.
            Assert.False(exited, errors);
            Assert.DoesNotContain("Exception", errors);
            Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FieldNotes.sdf")));
        }
    }
}
