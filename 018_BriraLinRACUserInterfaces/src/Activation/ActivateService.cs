using System.Runtime.CompilerServices;
using ActivateClients;
using BriraLin.RAC.Core;
using BriraLin.RAC.ExtensionService.Core.Data;
using BriraLin.RAC.UserInterfaces;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.Activate.WizardViews;

namespace ActivateServices
{
	/// <summary>
	/// What the licence check found out (this machine's serial, the server's account and limit, the
	/// message for the user), kept for the activation screens, which it opens.
	/// </summary>
	internal class ActivateService
	{
		private static ActivateService instance;

		private ClientActivateConfig activateConfig;

		public static ActivateService GetInstance()
		{
			return instance ?? (instance = new ActivateService());
		}

		private ActivateService()
		{
		}

		public string SerialNumber { get; private set; }

		public ClientAccount Account { get; private set; }

		public ClientLimitResult LimitResult { get; private set; }

		public string Message { get; private set; }

		/// <summary>
		/// The server's activation settings, asked once; the check asks whether online activation is
		/// on before anything else, so an unreachable server fails the check here.
		/// </summary>
		public ClientActivateConfig GetActivateConfig()
		{
			return activateConfig ?? (activateConfig = ActivateServiceClient.GetInstance().GetActivateConfig());
		}

		public bool IsOnlineActivation()
		{
			return GetActivateConfig().IsEnable;
		}

		public void SetSerialNumber(string serialNumber)
		{
			SerialNumber = serialNumber;
		}

		public void SetAccount(ClientAccount account)
		{
			Account = account;
		}

		public void SetLimitResult(ClientLimitResult limitResult)
		{
			LimitResult = limitResult;
		}

		public void SetMessage(string message)
		{
			Message = message;
		}

		/// <summary>
		/// This client's version as the server's limits know it.
		/// </summary>
		public ClientLocalVersion GetLocalVersion()
		{
			ProjectVersion version = CoreSetting.ProjectVersion;
			return new ClientLocalVersion
			{
				ProductName = Consts.ProductName,
				Version = version.Version,
				Date = version.Date,
				Year = version.Year,
				VersionName = version.VersionName,
				PatchNumber = version.PatchNumber,
				PatchName = version.PatchName,
				ProductCode = version.ProductCode,
				IsFree = UISetting.IsTrailFree
			};
		}

		/// <summary>
		/// Opens the activation wizard on the UI thread; the check may end on another thread (the
		/// heartbeat's), so the window is queued there.
		/// </summary>
		public void Show()
		{
			DispatcherHelper.BeginInvoke(ShowActivateWizard);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ShowActivateWizard()
		{
			new ActivateWizardWindow().ShowDialog();
		}
	}
}
