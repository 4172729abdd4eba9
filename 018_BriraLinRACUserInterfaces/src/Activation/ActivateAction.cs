using System;
using ActivateClient;
using ActivateServices;
using BriraLin.RAC.Core;
using BriraLin.RAC.ExtensionService.Core.Data;
using BriraLin.RAC.UserInterfaces.UI.Activate.StateMachineCore;
using BriraLin.RAC.UserInterfaces.UI.Activate.Utils;
using StateMachine;

namespace ActivateActions
{
	/// <summary>
	/// What the online licence check does with the server's answer: the account the server holds
	/// for this machine's serial carries the activation code, which must verify here and be valid at
	/// the server's time.
	/// </summary>
	internal abstract class ActivateAction
	{
		/// <summary>
		/// Calls exactly one of the callbacks. activateData is the verified licence, set only when
		/// onSuccess is called. An activation code that does not verify (the decoder returns nothing
		/// or throws) never reaches onSuccess.
		/// </summary>
		public static void CheckAccount(ClientAccount account, DateTime serverTime, Action onAccountFailed, Action onCodeFailed, Action onCodeExpired, Action onCodeInvalid, Action onSuccess, Action onCodeExceeded, out ActivateData activateData)
		{
			activateData = null;
			// No account for this serial, or a blocked one.
			if (account == null || account.IsBlackList)
			{
				onAccountFailed();
				return;
			}
			// The server has not issued a code for this account yet.
			if (string.IsNullOrEmpty(account.ActivateCode))
			{
				onCodeFailed();
				return;
			}
			ActivateData data = null;
			if (ClientActivate.Init(Products.ArchitectureQuantities, ProductVersions.Ver2015, CoreSetting.AppFolder, PublishCompanyHelper.GetPublishCompany()))
			{
				data = ClientActivate.DoActive(account.ActivateCode);
			}
			if (data == null)
			{
				onCodeInvalid();
				return;
			}
			// A code made after the server's time can't be genuine.
			if (data.MakeDate > serverTime.AddHours(1.0))
			{
				onCodeInvalid();
				return;
			}
			if (!data.Forever && !account.IsForever && data.Expired < serverTime)
			{
				onCodeExpired();
				return;
			}
			// The server's limit for this client (set by the check before) does not let it run.
			ClientLimitResult limit = ActivateService.GetInstance().LimitResult;
			if (limit != null && limit.LimitType == ClientLimitType.NotAllowRun)
			{
				onCodeExceeded();
				return;
			}
			activateData = data;
			onSuccess();
		}

		/// <summary>
		/// Hands the outcome to the licence state machine: a verified licence goes on to the
		/// heartbeat, any other outcome leaves the add-in unactivated.
		/// </summary>
		protected static void ChangeState(ActivateNetResult netResult, IStateAction current, ClientAccount account, ActivateData activateData)
		{
			if (netResult == ActivateNetResult.Success && activateData != null)
			{
				LicenseManagerState.State.ChangeToActivateState(account, activateData);
			}
			else
			{
				LicenseManagerState.State.ChangeToUnactivateState();
			}
		}
	}
}
