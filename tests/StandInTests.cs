/*
 * Runs jobs that talk to servers against the local whois and HTTP services started by stubs/start.
 * Each test first sets the grid rows and counters through ShowRows or the statics. It then starts
 * a job and checks rows, counters or returned values against the files in the stubs directory.
 * StubFile finds that directory, and MainWindowJobTests also uses ShowRows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Xunit;

namespace ValdeNo.Tests
{
    /// <summary>
    /// The program's jobs that talk to servers, run against the stand-ins that stubs/start brings
    /// up (whois on 127.0.0.1:43, the HTTP proxy on 127.0.0.1:8089).
    /// </summary>
    public class StandInTests
    {
        public StandInTests()
        {
            // xUnit builds a new instance for each test, so every test's web requests go through
            // the local proxy.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:8089");
        }

        /// <summary>
        /// Walks up from the test binaries' folder until it finds a parent that holds a "stubs"
        /// directory.
        /// </summary>
        internal static string StubFile(string name)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return Path.Combine(dir, "stubs", name);
        }

        /// <summary>
        /// Lays out one grid row per name and keys DomainKeyID by the lower-cased name, so results
        /// find their row by index. Two names differing only in case make Dictionary.Add throw. It
        /// also resets the stop flag and every counter.
        /// </summary>
        internal static void ShowRows(params string[] names)
        {
            DataSource.items = new ObservableCollection<WhoisMode>(names.Select(n => new WhoisMode { DomainName = n }));
            DataSource.DomainKeyID = new Dictionary<string, int>();
            for (int i = 0; i < names.Length; i++)
            {
                DataSource.DomainKeyID.Add(names[i].ToLower(), i);
            }
            Sys_Func.StopQueryDomain = false;
            Sys_Func.WhoisModeGetSerinfoProg = 0;
            Sys_Func.RegedDomain = 0;
            Sys_Func.NoRegDomain = 0;
            Sys_Func.SearchLose = 0;
        }

        [Fact]
        public void PerNameQueryFillsTheRowsAndCountsThem()
        {
            ShowRows("example.com", "nobody-has-this.com", "example.zzz", "中文.com");
            // The names are queried directly over whois, not through the web service.
            new WhoisThreadsMain { IsYun = false }.ConnWhoisServerSearchThread(new HashSet<string>(DataSource.items.Select(w => w.DomainName)));
            // Waits up to 300 × 100 ms = 30 s, until the progress count reaches the four names.
            for (int i = 0; i < 300 && Sys_Func.WhoisModeGetSerinfoProg < 4; i++)
            {
                Thread.Sleep(100);
            }

            Assert.Equal("已经注册", DataSource.items[0].RegisStatus);
            Assert.Equal("Example Registrar, Inc.", DataSource.items[0].SponsoringRegistrar);
            Assert.Equal("2031-08-13", DataSource.items[0].ExpirationTime);
            Assert.Equal("未注册", DataSource.items[1].RegisStatus);
            // The .zzz ending has no mapped server, so its row is marked unsupported.
            Assert.Equal("暂不支持", DataSource.items[2].RegisStatus);
            // The registry names a Chinese name in its ASCII form; the result still finds its row.
            Assert.Equal("已经注册", DataSource.items[3].RegisStatus);
            Assert.Equal(2, Sys_Func.RegedDomain);
            Assert.Equal(1, Sys_Func.NoRegDomain);
        }

        [Fact]
        public void VersionCheckAndAdLineReturnWhatTheServiceHolds()
        {
            string newest = File.ReadAllText(StubFile("version.txt")).Trim();
            Assert.Equal(newest, new Update().CheckUpdate(Sys_Func.GetCurrentApplicationVersion(), Sys_Func.m()));
            // The expected message depends on whether version.txt matches the running version.
            Assert.Equal(newest == Sys_Func.GetCurrentApplicationVersion() ? "当前为最新版本: Beta " + newest : "版本有更新", new Update().McheckUpdate());

            List<Admode> ads = new Ad().DoStartAction();
            // Each line of ads.txt is tab-separated as text then URL, and each line becomes one
            // ad.
            string[] first = File.ReadAllLines(StubFile("ads.txt"))[0].Split('\t');
            Assert.Equal(File.ReadAllLines(StubFile("ads.txt")).Length, ads.Count);
            Assert.Equal(first[0], ads[0].Text);
            Assert.Equal(first[1], ads[0].URL);
        }

        [Fact]
        public void TheOnlinePingAfterTenMinutesGoesOnWithoutAMacAddress()
        {
            DateTime started = Sys_Func.ThisStartTime;
            // Moves the start time 11 minutes back so SendOnline takes its after-ten-minutes path.
            // The test passes if nothing throws.
            Sys_Func.ThisStartTime = DateTime.Now.AddMinutes(-11);
            try
            {
                new MyWorking().SendOnline();
            }
            finally
            {
                // Restores the shared static for the tests that follow.
                Sys_Func.ThisStartTime = started;
            }
        }

        [Fact]
        public void UpdaterDownloadWritesTheFile()
        {
            // A unique temporary name, so runs never collide; the file is deleted afterwards.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".exe");
            Assert.True(new Net().DownloadFile(Net.u, file, 1));
            Assert.NotEmpty(File.ReadAllBytes(file));
            File.Delete(file);
        }
    }
}
