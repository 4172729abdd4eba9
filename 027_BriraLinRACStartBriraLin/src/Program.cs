/*
 * Entry point on an STA thread; it creates App, whose constructor prepares the config, and then
 * runs its message loop.
 */
using System;
using System.Windows;
using System.Runtime.CompilerServices;

namespace BriraLin.RAC.StartBriraLin
{
	public class Program
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        public static void Main(string[] args)
        {
            App app = new App();
            app.Run();
        }
    }
}
