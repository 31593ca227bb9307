namespace YiDesktop.Entity
{
    /// <summary>
    /// The log files that LogManager.WriteLog(LogFile, String) can write to.
    /// </summary>
    public enum LogFile
    {
        login_test,
        test
    }
}
