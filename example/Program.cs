/*
 * Points the shared static log settings at the folder given as the first argument, sends a sample
 * User's fields through every LogManager writer, including an exception logged from a catch block,
 * and prints each file the folder then holds. The path and prefix are set before any write because
 * all writers read them.
 */
using System;
using System.IO;
using YiDesktop.Entity;

namespace Example
{
    /// <summary>
    /// Writes each kind of log into the folder given as the one argument, then prints the files.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            string folder = Path.GetFullPath(args[0]);
            // Created first because the writers do not create it: when the folder is missing,
            // WriteLog drops the line and the method logs throw IOException.
            Directory.CreateDirectory(folder);
            LogManager.LogPath = folder;
            LogManager.LogFielPrefix = "example";

            User user = new User
            {
                Id = 1,
                UserName = "demo",
                ExpireDate = DateTime.Now.AddDays(30),
                LeftPicTimes = 10,
                TotalPicTimes = 10,
                ApiResult = new ApiResult(0, "ok", "{}")
            };

            LogManager.WriteLog("user.log", "user " + user.UserName + " got code " + user.ApiResult.Code + ": " + user.ApiResult.Msg);
            LogManager.WriteLog(LogFile.login_test, "login of " + user.UserName);
            LogManager.WriteLog(LogFile.test, "pictures left: " + user.LeftPicTimes + " of " + user.TotalPicTimes);
            LogManager.WriteMethodLog("reply data: " + user.ApiResult.Data, "Main");
            try
            {
                throw new InvalidOperationException("account expires " + user.ExpireDate.ToString("yyyy-MM-dd"));
            }
            catch (Exception ex)
            {
                // The @@ markers are stripped, so the logged Content reads "{} 1".
                LogManager.WriteMethodExceptionLog("@@result=" + user.ApiResult.Data + " @@lastInsertId=" + user.Id, "Main", ex);
            }

            foreach (string path in Directory.GetFiles(folder))
            {
                Console.WriteLine("== " + Path.GetFileName(path));
                Console.Write(File.ReadAllText(path));
            }
        }
    }
}
