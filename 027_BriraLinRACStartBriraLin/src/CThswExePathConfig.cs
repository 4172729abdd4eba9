/*
 * Lets assemblies that the runtime cannot find be loaded from folders near the executing assembly.
 * PrepareConfig registers ResolveEventHandler on the current AppDomain and must run before the
 * load that fails; each call adds another handler. The handler tries one path built from the base
 * folder, then an x86 or x64 subfolder chosen by OS bitness, and loads whichever file exists with
 * Assembly.LoadFrom.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace BriraLin.RAC.StartBriraLin
{
    public  class CThswExePathConfig
    {
        delegate Int32 IsWow64Process(IntPtr hDl, ref IntPtr bWow);
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr hDl, string lpFileName);
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetModuleHandle(string lpFileName);
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetCurrentProcess();

       

        public static bool PrepareConfig()
        {
            AppDomain currentDomain = System.AppDomain.CurrentDomain;
            currentDomain.AssemblyResolve += new ResolveEventHandler(ResolveEventHandler);
            return true;
        }

        public static bool Is32BitOperatingSystem()
        {
            // Tests the operating system rather than the process, so a 32-bit process on 64-bit
            // Windows still gets false.
            return !Environment.Is64BitOperatingSystem;
        }

        static System.Reflection.Assembly ResolveEventHandler(object sender, ResolveEventArgs args)
        {
            string dllFileName = args.Name.Substring(0, args.Name.IndexOf(",")) + ".dll";
            string filePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            string relativePath = "\\EXE\\Start.exe";
            // When the executing assembly's path contains \EXE\Start.exe, the base folder is the
            // parent of EXE, so C:\App\EXE\Start.exe gives C:\App; otherwise the base folder is
            // the assembly's own folder.
            if (filePath.Contains(relativePath))
            {
                filePath = System.IO.Path.GetDirectoryName(filePath);
                filePath = Directory.GetParent(filePath).ToString();
            }
            else
            {
                filePath = System.IO.Path.GetDirectoryName(filePath);

            }

            string allpath = filePath + relativePath + dllFileName;
            if (!File.Exists(allpath))
            {
                // The x86 folder is used when Is32BitOperatingSystem returns true, that is, on a 32-bit OS.
                // Otherwise the x64 folder is used.
                string dirpath = Is32BitOperatingSystem() ? "\\BriraLinRAC.Addin\\x86\\" : "\\BriraLinRAC.Addin\\x64\\";
                allpath = filePath + dirpath + dllFileName;
            }
            // When neither candidate file exists, null is returned so that normal
            // probing can continue.
            if (!File.Exists(allpath))
                return null;
            return System.Reflection.Assembly.LoadFrom(allpath);
        }
    }
}
