/*
 * Appends timestamped text to log files in one directory kept in static state. LogPath, and
 * LogFielPrefix for the per-day files, are read on every call, since each path joins LogPath and a
 * file name with a backslash. The two WriteLog overloads write one line to a named file and
 * discard any error. WriteMethodLog and WriteMethodExceptionLog write a framed block to a per-day
 * file and let errors reach the caller. Each call opens, writes and closes its own writer, so no
 * file stays open between calls.
 */
using System;
using System.IO;
using System.Web;

namespace YiDesktop.Entity
{
    public class LogManager
    {
        /// <summary>
        /// 文件路径
        /// </summary>
        private static string logPath = string.Empty;

        /// <summary>
        /// 日志文件前缀，用于区分不同程序的日志
        /// </summary>
        private static string logFielPrefix = string.Empty;

        /// <summary>
        /// 文件路径
        /// </summary>
        public static string LogPath
        {
            get {  return logPath; }
            set {  logPath = value; }
        }

        /// <summary>
        /// 日志文件前缀，用于区分不同程序的日志
        /// </summary>
        public static string LogFielPrefix
        {
            get { return logFielPrefix; }
            set { logFielPrefix = value; }
        }
        /// <summary>
        /// Writes msg as one line led by the local time in yyyy-MM-dd HH:mm:ss and a space; any
        /// exception from opening or writing is caught and dropped, so callers never see a failure.
        /// </summary>
        public static void WriteLog(string logFile, String msg)
        {
            try
            {
                FileInfo file = new FileInfo(String.Format("{0}\\{1}", LogPath, logFile));

                StreamWriter sw;
                if (!file.Exists)
                {
                    sw = file.CreateText();
                }
                else
                {
                    sw = file.AppendText();
                }
                // The inner finally closes the writer even when WriteLine throws, and the outer
                // catch then discards that error.
                try
                {
                    sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + msg);
                }
                finally
                {
                    sw.Close();
                }
            }
            catch (Exception)
            {
            }
        }
        public static void WriteLog(LogFile logFile, String msg)
        {
            string filename = "";
            // Only login_test and test map to file names; any other value leaves filename empty.
            switch (logFile)
            {
              
                case LogFile.login_test:
                    filename = "login_test.log";
                    break;
                case LogFile.test:
                    filename = "test.log";
                    break;
            }
            try
            {
                FileInfo file = new FileInfo(String.Format("{0}\\{1}", LogPath, filename));

                StreamWriter sw;
                if (!file.Exists)
                {
                    sw = file.CreateText();
                }
                else
                {
                    sw = file.AppendText();
                }

                try
                {
                    sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + msg);
                }
                finally
                {
                    sw.Close();
                }
            }
            catch (Exception)
            {
            }
        }
        public static void WriteMethodExceptionLog(string content,string methodName, Exception ex)
        {
            // The name is the prefix, an underscore and the eight-digit local date, so each day
            // gets its own file; with prefix app it is app_, then that date, then .log.
            FileInfo file = new FileInfo(String.Format("{0}\\{1}_{2}.log", LogPath, LogFielPrefix, DateTime.Now.ToString("yyyyMMdd")));

            StreamWriter sw;
            if (!file.Exists)
            {
                sw = file.CreateText();
            }
            else
            {
                sw = file.AppendText();
            }
            try
            {
                sw.WriteLine("***** Begin *****");
                sw.WriteLine("Happen Time:[" + DateTime.Now.ToString("yyyyMMdd-HH:mm:ss") + "]");
                // Removes the @@result= and @@lastInsertId= markers from content; nothing in this
                // method catches exceptions, so a failed open or write reaches the caller.
                sw.WriteLine("Content:" + content.Replace("@@result=", "").Replace("@@lastInsertId=", ""));
                sw.WriteLine("Method Name:" + methodName);
                sw.WriteLine("Exception:" + ex.Message);
                sw.WriteLine("StackTrace:" + ex.StackTrace);
                sw.WriteLine("***** End *****");
                // The empty line separates one block from the next in the file.
                sw.WriteLine("");
            }
            finally
            {
                sw.Close();
            }
        }
        /// <summary>
        /// Uses the same per-day file and Begin/End framing as WriteMethodExceptionLog, but writes
        /// content unchanged and adds no exception details.
        /// </summary>
        public static void WriteMethodLog(string content, string methodName)
        {
            FileInfo file = new FileInfo(String.Format("{0}\\{1}_{2}.log", LogPath, LogFielPrefix, DateTime.Now.ToString("yyyyMMdd")));

            StreamWriter sw;
            if (!file.Exists)
            {
                sw = file.CreateText();
            }
            else
            {
                sw = file.AppendText();
            }

            try
            {
                sw.WriteLine("***** Begin *****");
                sw.WriteLine("Happen Time:[" + DateTime.Now.ToString("yyyyMMdd-HH:mm:ss") + "]");
                sw.WriteLine("Content:" + content);
                sw.WriteLine("Method Name:" + methodName);
                sw.WriteLine("***** End *****");
                sw.WriteLine("");
            }
            finally
            {
                sw.Close();
            }
        }

        private static LogManager instance = null;
        private static readonly object padlock = new object();
        /// <summary>
        /// Builds an instance under padlock whenever none exists, then returns it; all logging
        /// members are static, so the instance carries no state.
        /// </summary>
        public static LogManager Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (padlock)
                    {
                        instance = new LogManager();
                    }
                }
                return instance;
            }
        }
    }
}
