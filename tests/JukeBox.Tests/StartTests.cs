using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Universal_JukeBox;
using Xunit;

namespace JukeBox.Tests
{
    public class StartTests
    {
        // The test holds the instance lock as a running jukebox would; the jukebox started beside
        // it (with the default "one instance" setting) must end at once without opening its window.
        [Fact]
        public void SecondStartEndsWhileTheInstanceFileIsLocked()
        {
            string tmp = Path.Combine(Path.GetTempPath(), "jb_start_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(tmp);
            try
            {
                using (FileStream first = new FileStream(Path.Combine(tmp, "Universal_JukeBox.lock"), FileMode.OpenOrCreate))
                {
                    first.Lock(0, 1);
                    string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(typeof(frmMain).Assembly.Location));
                    ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\"");
                    psi.WorkingDirectory = Path.GetDirectoryName(exe);
                    psi.UseShellExecute = false;
                    psi.RedirectStandardOutput = true;
                    psi.RedirectStandardError = true;
                    psi.EnvironmentVariables["TMPDIR"] = tmp;
                    using (Process second = Process.Start(psi))
                    {
                        // An exception trace of a form that did run fails it too.
                        Task<string> err = second.StandardError.ReadToEndAsync();
                        Task<string> outp = second.StandardOutput.ReadToEndAsync();
                        bool ended = second.WaitForExit(30000);
                        if (!ended) second.Kill();
                        Assert.True(ended, "the second start kept running");
                        string output = outp.Result + err.Result;
                        Assert.Equal(0, second.ExitCode);
                        Assert.DoesNotContain("Exception", output);
                    }
                }
            }
            finally
            {
                Directory.Delete(tmp, true);
            }
        }
    }
}
