/*
 * Starts the WPF launcher. The constructor loads the XAML resources and prepares the
 * executable-path configuration before any window exists. OnStartup then checks three things in
 * order: it quits when AddInService lists no Revit products, and it shows the splash with a
 * message when IsConfigExist fails. Otherwise it resolves the first command-line argument into a
 * Revit file name and hands it to the splash view model. SetMainWindow makes the splash the
 * MainWindow and shows it.
 */
using System;
using System.Linq;
using System.Windows;
using BriraLin.RAC.StartBriraLin.AddIns;
using BriraLin.RAC.StartBriraLin.Configs;
using BriraLin.RAC.StartBriraLin.Setting;
using BriraLin.RAC.StartBriraLin.Utils;
using BriraLin.RAC.StartBriraLin.ViewModels;
using System.IO;
using System.Text.RegularExpressions;
using CommonData = BriraLin.RAC.StartBriraLin.Utils.CommonDataManage;
using System.Runtime.CompilerServices;

namespace BriraLin.RAC.StartBriraLin
{
	public partial class App : Application
	{
		/// <summary>
		/// Holds the upper 16 bits of the version check result, set by IsConfigExist; OnStartup
		/// sets it to -1 when that check fails.
		/// </summary>
		public Int32 m_iVersion;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public App()
		{
			this.InitializeComponent();
			PrepareConfig();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool PrepareConfig()
		{
			CThswExePathConfig.PrepareConfig();
			return true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Int32 IsConfigExist()
		{
			Int32 year = -1;
			CSwareVerconfig verConfig = new CSwareVerconfig(false);
			Int32 result = verConfig.IsVerInrange(year, verConfig.GetLocPath());
			if (result < 0)
			{
				return result;
			}

			// The result packs two values: for 0x00020001 the low half 1 is returned and the high
			// half 2 goes into m_iVersion. A low half of 0x8000 or more comes back negative after
			// the Int16 cast.
			Int16 lowPart = (Int16)result;
			Int32 version = (result >> 16);
			m_iVersion = version;
			return lowPart; // 只返回底16位数，其余16位存储到变量中
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnStartup(StartupEventArgs e)
		{
			if (!AddInService.Instance.RevitProducts.Any())
			{
				MessageBox.Show("没有找到可用的Revit版本,请先安装Revit之后再使用本软件。", "提示");
				this.Shutdown();
				return;
			}
            
            SplashWindow window = null;
            SplashViewModel viewModel = null;
            // A negative value ends startup here with only the splash and its message, and no
            // Revit file is resolved.
            if(0 > IsConfigExist())
            {
                m_iVersion = -1;
                
                window = new SplashWindow();
                SetMainWindow(window);
                viewModel = window.DataContext as SplashViewModel;
                viewModel.ShowSomeMsg();
                return;
            }
            SplashWindow splashWindow = new SplashWindow();
			#region 启动project初始化后有显示Revit工具
			string revitFileName = GetRevitFileName(e.Args.FirstOrDefault());
			if (!string.IsNullOrEmpty(revitFileName))
			{
				// StartSetting returns this marker for an argument it cannot use, and the app
				// shows the error and shuts down.
				if (revitFileName.Equals(CommonDataManage.m_strNOEXT))
				{
					MessageBox.Show(CommonData.m_strPARAMERR, CommonData.m_strTIP);
					Shutdown();
					return;
				}
				if (splashWindow.DataContext != null)
				{
					var splashViewModel = splashWindow.DataContext as SplashViewModel;
					if (splashViewModel != null)
					{
						splashViewModel.RevitFileName = revitFileName;
						SetMainWindow(splashWindow);
					}
				}
			}
			else
			{
				SetMainWindow(splashWindow);
			}
			#endregion
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetMainWindow(Window splashWindow)
		{
			this.MainWindow = splashWindow;
			this.MainWindow.Show();
		}
		//得到Revit的文件地址
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetRevitFileName(string revitFilePath)
		{
			return StartSetting.GetRevitFileName(revitFilePath);
		}
	}
}
