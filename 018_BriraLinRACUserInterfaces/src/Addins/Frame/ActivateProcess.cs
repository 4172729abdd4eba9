/*
 * Holds the state for an activation run, made up of a status, a retry count and lock objects, with
 * a private constructor so that only the class itself can create an instance.
 */
using ActivateClient;
using Microsoft.Win32;
using System.Security.Cryptography;

namespace BriraLin.RAC.UserInterfaces.Addins.Frame
{ 
    /// <summary>
    /// 激活使用
    /// </summary>
    internal class ActivateProcess
    {
        private enum Status {
            noRun,
            started,
            runing,
            completed
        }

        private Status status;
        private static object instance;
        private readonly object syncLock;

        private int retryCount;

        private object stateLock;

        private ActivateProcess()
        {
            status = Status.noRun;
            retryCount = 0;
            stateLock = new object();
        }
    }
}
