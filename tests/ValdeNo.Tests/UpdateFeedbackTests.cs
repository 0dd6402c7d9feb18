/*
 * Runs the update check, the update download and feedback against the HTTP server in stubs, which
 * serves version.txt and update.txt from its data folder and takes five feedback messages per
 * address per day.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace ValdeNo.Tests
{
    /// <summary>
    /// Against the stand-in update and feedback server in stubs/, started fresh by run-tests.sh.
    /// </summary>
    public class UpdateFeedbackTests
    {
        private static string StubData()
        {
            // Walks up from the test output folder until one holding stubs is found.
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "stubs"))) dir = dir.Parent;
            return Path.Combine(dir.FullName, "stubs", "data");
        }

        [Fact]
        public void UpdateCheckNamesTheServedVersionAndDownloadsItsFile()
        {
            string newest = new Update().CheckUpdate(Sys_Func.GetCurrentApplicationVersion(), Sys_Func.GetMode());
            Assert.Equal(File.ReadAllText(Path.Combine(StubData(), "version.txt")).Trim(), newest);

            string path = Path.Combine(Path.GetTempPath(), Net.UpdateFileName);
            File.Delete(path);
            Assert.True(new Net().DownloadFile(Net.UpdateUrl, path, 5));
            Assert.Equal(File.ReadAllBytes(Path.Combine(StubData(), "update.txt")), File.ReadAllBytes(path));
            // An unknown path is answered with 404, so both tries throw inside DownloadFile and it
            // gives false.
            Assert.False(new Net().DownloadFile(Net.UpdateUrl + ".missing", path + ".missing", 2));
        }

        [Fact]
        public void FeedbackIsTakenUntilOneAddressPassesFiveADay()
        {
            string[] replies = Enumerable.Range(1, 6).Select(i => new MyWorking().SendFeedback("反馈 & feedback number " + i)).ToArray();
            Assert.Equal(new[] { "success", "success", "success", "success", "success", "limit" }, replies);
        }
    }
}
