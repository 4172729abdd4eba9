using System;
using System.Collections.Generic;
using ActivateClient;
using BriraLin.Framework;
using BriraLin.RAC.ExtensionService.Core;
using BriraLin.RAC.ExtensionService.Core.Data;

namespace ActivateClients
{
	/// <summary>
	/// The activation screens' and the licence states' calls to the licence server, through the
	/// verify service the add-in's MEF container exports (IClientVerifyService). Every call goes to
	/// the server; its failures (no server, refusal) reach the caller as exceptions.
	/// </summary>
	internal class ActivateServiceClient
	{
		private static readonly ActivateServiceClient instance = new ActivateServiceClient();

		private ActivateServiceClient()
		{
		}

		public static ActivateServiceClient Instance
		{
			get { return instance; }
		}

		public static ActivateServiceClient GetInstance()
		{
			return instance;
		}

		private static IClientVerifyService VerifyService
		{
			get { return MefContainer.Container.GetExportedValue<IClientVerifyService>(); }
		}

		public ClientActivateConfig GetActivateConfig()
		{
			return VerifyService.GetActivateConfig();
		}

		/// <summary>
		/// The account the server holds for this machine's serial (null when it has none).
		/// </summary>
		public ClientAccount GetAccount(string serialNumber)
		{
			return VerifyService.GetAccountWithNet(serialNumber);
		}

		public DateTime GetServerTime()
		{
			return VerifyService.GetServerTime();
		}

		public ClientLimitResult CheckLimit(ClientLocalVersion localVersion)
		{
			return VerifyService.GetLimitResult(localVersion);
		}

		/// <summary>
		/// The newest release the server holds for the partner's product of that year.
		/// </summary>
		public ClientVersionInfo GetVersionInfo(string partnerCode, int year)
		{
			return VerifyService.GetVersionInfoByCode(partnerCode, year);
		}

		public ClientRequestResult RequestByLogin(ClientLoginInfo loginInfo, ClientRequestInfo requestInfo)
		{
			return VerifyService.Request(loginInfo, requestInfo, ClientActivate.GetSerialNumber());
		}

		public ClientRequestResult RequestByRegister(ClientRegisterInfo registerInfo, ClientRequestInfo requestInfo)
		{
			return VerifyService.Request(registerInfo, requestInfo, ClientActivate.GetSerialNumber());
		}

		/// <summary>
		/// Binds the rule libraries to this machine's account; the account's password confirms it.
		/// </summary>
		public ClientRequestResult BindingRules(string password, List<string> qds, List<string> des)
		{
			return VerifyService.BindingRules(ClientActivate.GetSerialNumber(), password, qds, des);
		}

		/// <summary>
		/// Asks the server to send the activation e-mail of this machine's account again.
		/// </summary>
		public bool RePostEmail()
		{
			return VerifyService.RePostEmail(ClientActivate.GetSerialNumber());
		}

		/// <summary>
		/// The first heartbeat of a session.
		/// </summary>
		public ClientHealthBackInfo ClientHealthFirst(ClientHealthInfo healthInfo)
		{
			return VerifyService.StartHealth(healthInfo);
		}

		public ClientHealthBackInfo ClientHealthNormal(ClientHealthInfo healthInfo)
		{
			return VerifyService.OnHealth(healthInfo);
		}
	}
}
