/*
 * Runs an external program without a window, waits for it to finish and returns its exit code,
 * logging the command line and result under "ProcessUtil".
 */
using log4net;
using System;
using System.Diagnostics;
using System.Reflection;

namespace DeviceControlCenter.Utils
{
    class ProcessUtil
    {
        /// <summary>
        /// Blocks with no timeout until the child exits. Returns -1 when starting or waiting
        /// throws, which cannot be told apart from a child that itself exits with -1.
        /// </summary>
        public static int StartProcess(string exePath, string arg)
        {
            int iRet = -1;
            Process process = new Process();
            LogManager.GetLogger("ProcessUtil").Info(MethodBase.GetCurrentMethod()?.ToString() + " :" + exePath + " " + arg);
            try
            {
                // Shell execution is turned off so that CreateNoWindow takes effect and the file
                // is started directly.
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.FileName = exePath;
                process.StartInfo.Arguments = arg;
                process.Start();
                process.WaitForExit();
                iRet = process.ExitCode;
                LogManager.GetLogger("ProcessUtil").Info(MethodBase.GetCurrentMethod()?.ToString() + "ExitCode:" + iRet.ToString());
            }
            catch (Exception e)
            {
                LogManager.GetLogger("ProcessUtil").Error(MethodBase.GetCurrentMethod()?.ToString() + " :" + exePath + " " + arg, e);
                return -1;
            }
            finally
            {
                // Runs even after the catch returns, so the Process object is released on every
                // path.
                process.Dispose();
            }
            return iRet;
        }

    }
}
