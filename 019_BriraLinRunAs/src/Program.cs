/*
 * Entry point: when running as administrator it registers the control, and otherwise it relaunches
 * itself elevated.
 */
using System;
using System.Windows.Forms;
using BriraLin.Framework;
using BriraLin.Services;

namespace BriraLin.RunAs
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            if (RunAs.IsAdmin())
                DalvoTecLibRegister.Register();
            else
                RunAs.RestartElevated();
        }
    }
}
