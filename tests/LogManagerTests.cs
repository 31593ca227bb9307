/*
 * Checks what LogManager writes by pointing its static folder at a fresh temporary directory and
 * reading the files back. xUnit builds a new instance for each test, so the constructor and
 * Dispose give every test its own empty folder. Name and kind writes become timestamped lines in
 * their own files, while method logs append blocks to a daily file named from the prefix and the
 * date.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace YiDesktop.Entity.Tests
{
    // LogPath and LogFielPrefix are static, so every test that sets them stays in this one class.
    public class LogManagerTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Matches the timestamp that starts each WriteLog line: a date, a time and one space.
        /// </summary>
        private const string Stamp = @"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2} ";

        public LogManagerTests()
        {
            Directory.CreateDirectory(folder);
            LogManager.LogPath = folder;
            LogManager.LogFielPrefix = "app";
        }

        public void Dispose()
        {
            // Recursive, so the written log files are removed too.
            Directory.Delete(folder, true);
        }

        private string DailyFile()
        {
            // With prefix "app", the method logs go to app_ plus today's yyyyMMdd plus .log.
            return Path.Combine(folder, "app_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
        }

        [Fact]
        public void WriteLogByNameCreatesThenAppends()
        {
            LogManager.WriteLog("named.log", "first");
            LogManager.WriteLog("named.log", "second");

            // Two lines prove that the second call appends rather than overwrites.
            string[] lines = File.ReadAllLines(Path.Combine(folder, "named.log"));
            Assert.Equal(2, lines.Length);
            Assert.Matches(Stamp + "first$", lines[0]);
            Assert.Matches(Stamp + "second$", lines[1]);
        }

        [Fact]
        public void WriteLogByKindPicksTheFile()
        {
            LogManager.WriteLog(LogFile.login_test, "login");
            LogManager.WriteLog(LogFile.test, "plain");

            Assert.Matches(Stamp + "login$", File.ReadAllLines(Path.Combine(folder, "login_test.log"))[0]);
            Assert.Matches(Stamp + "plain$", File.ReadAllLines(Path.Combine(folder, "test.log"))[0]);
        }

        [Fact]
        public void WriteMethodLogWritesOneBlock()
        {
            LogManager.WriteMethodLog("the content", "Load");

            string[] lines = File.ReadAllLines(DailyFile());
            // Begin, time, content, method and End, then an empty line that separates blocks.
            Assert.Equal(6, lines.Length);
            Assert.Equal("***** Begin *****", lines[0]);
            Assert.Matches(@"^Happen Time:\[\d{8}-\d{2}:\d{2}:\d{2}\]$", lines[1]);
            Assert.Equal("Content:the content", lines[2]);
            Assert.Equal("Method Name:Load", lines[3]);
            Assert.Equal("***** End *****", lines[4]);
            Assert.Equal("", lines[5]);
        }

        [Fact]
        public void WriteMethodExceptionLogStripsMarkersAndAddsTheException()
        {
            LogManager.WriteMethodLog("before", "Load");
            Exception caught;
            try { throw new InvalidOperationException("it failed"); }
            catch (Exception ex) { caught = ex; }
            LogManager.WriteMethodExceptionLog("@@result=1 @@lastInsertId=7", "Save", caught);

            string[] lines = File.ReadAllLines(DailyFile());
            // Six lines from the first block and eight from this one, because the Exception and
            // StackTrace lines sit between Method Name and End.
            Assert.Equal(14, lines.Length);
            Assert.Equal("***** Begin *****", lines[6]);
            // The @@result= and @@lastInsertId= markers are removed, leaving "1 7".
            Assert.Equal("Content:1 7", lines[8]);
            Assert.Equal("Method Name:Save", lines[9]);
            Assert.Equal("Exception:it failed", lines[10]);
            Assert.StartsWith("StackTrace:", lines[11]);
            Assert.Contains("WriteMethodExceptionLogStripsMarkersAndAddsTheException", lines[11]);
            Assert.Equal("***** End *****", lines[12]);

            // A null content throws, and the next write still lands in the file.
            Assert.Throws<NullReferenceException>(() => LogManager.WriteMethodExceptionLog(null, "Save", caught));
            LogManager.WriteMethodLog("after", "Load");
            Assert.Contains("Content:after", File.ReadAllLines(DailyFile()));
        }

        [Fact]
        public void OnlyWriteLogSwallowsAFileError()
        {
            LogManager.LogPath = Path.Combine(folder, "missing");

            LogManager.WriteLog("named.log", "lost");
            LogManager.WriteLog(LogFile.test, "lost");
            // Neither WriteLog overload throws or creates the missing folder.
            Assert.Empty(Directory.GetFileSystemEntries(folder));

            // ThrowsAny also accepts subclasses such as DirectoryNotFoundException.
            Assert.ThrowsAny<IOException>(() => LogManager.WriteMethodLog("c", "m"));
            Assert.ThrowsAny<IOException>(() => LogManager.WriteMethodExceptionLog("c", "m", new Exception("x")));
        }
    }
}
