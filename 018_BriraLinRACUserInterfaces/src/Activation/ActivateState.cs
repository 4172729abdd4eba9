/*
 * Runs one online-activation check as a state-machine step and hands the outcome to the next
 * state. Execute first clears the fields left by the previous run. Only when the service reports
 * online activation does it read the serial number, fetch the account, server time and limit
 * result, and let ActivateAction.CheckAccount call back the On* handlers. Those handlers write
 * message and netResult. Execute then publishes these to ActivateService and passes them to
 * ChangeState together with the account and activation data.
 */
using System;
using System.Runtime.CompilerServices;
using ActivateClient;
using ActivateClients;
using ActivateActions;
using ActivateServices;
using StateMachine;
using StringResources;
using Config;
using BriraLin.Framework;
using BriraLin.RAC.ExtensionService.Core.Data;
using BriraLin.RAC.UserInterfaces.UI.Activate.StateMachineCore;

namespace Activation
{
	internal class ActivateState : ActivateAction, IStateAction
	{
		/// <summary>
		/// Shared single instance created on the first GetInstance call; because the same object
		/// serves every run, Execute must reset the per-run fields below.
		/// </summary>
		private static ActivateState instance;

		private ActivateNetResult netResult;

		private string message;

		private ActivateData activateData;

		private ClientAccount account;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ActivateState GetInstance()
		{
			if (instance == null)
			{
				instance = new ActivateState();
			}
			return instance;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ActivateState()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Enter()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Execute()
		{
			// Reset per-run results; when online activation is off, these defaults (None, empty
			// message, null account and data) are what gets published and passed to ChangeState.
			netResult = ActivateNetResult.None;
			message = string.Empty;
			activateData = null;
			account = null;
			try
			{
				if (ActivateService.GetInstance().IsOnlineActivation())
				{
					string text = ClientActivate.GetSerialNumber();
					ActivateService.GetInstance().SetSerialNumber(text);
					// account is stored in the field before CheckAccount runs, because the failure
					// handlers read account.UserId to format their messages.
					account = ActivateServiceClient.GetInstance().GetAccount(text);
					DateTime dateTime = ActivateServiceClient.GetInstance().GetServerTime();
					ClientLocalVersion clientLocalVersion = ActivateService.GetInstance().GetLocalVersion();
					ClientLimitResult limitResult = ActivateServiceClient.GetInstance().CheckLimit(clientLocalVersion);
					ActivateService.GetInstance().SetLimitResult(limitResult);
					ActivateAction.CheckAccount(account, dateTime, new Action(OnAccountFailed), new Action(OnCodeFailed), new Action(OnCodeExpired), new Action(OnCodeInvalid), new Action(OnSuccess), new Action(OnCodeExceeded), out activateData);
				}
			}
			catch (Exception ex)
			{
				// Any exception from the calls above replaces whatever a handler had set: the
				// message becomes a fixed prefix plus the exception text and the result becomes
				// NetFail.
				message = StringTable.Get(106440) + ex.Message;
				netResult = ActivateNetResult.NetFail;
				FrameworkSetting.Logger.Error(StringTable.Get(106462), ex);
			}
			// Runs on both the normal and the exception path, so the service receives the latest
			// account (possibly null) and message before the transition.
			ActivateService.GetInstance().SetAccount(account);
			ActivateService.GetInstance().SetMessage(message);
			ChangeState(netResult, GetInstance(), account, activateData);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAccountFailed()
		{
			message = StringTable.Get(106484);
			netResult = ActivateNetResult.AccountFail;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCodeFailed()
		{
			// Fills the format string with the account's user id as {0} and the contact text from
			// AppPaths.ContractInfo as {1}.
			message = string.Format(StringTable.Get(106512), account.UserId, AppPaths.ContractInfo);
			netResult = ActivateNetResult.CodeFail;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCodeExpired()
		{
			message = string.Format(StringTable.Get(106562), account.UserId, AppPaths.ContractInfo);
			netResult = ActivateNetResult.CodeFail;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCodeInvalid()
		{
			message = StringTable.Get(106606);
			netResult = ActivateNetResult.CodeFail;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCodeExceeded()
		{
			message = string.Format(StringTable.Get(106642), account.UserId, AppPaths.ContractInfo);
			netResult = ActivateNetResult.CodeFail;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSuccess()
		{
			netResult = ActivateNetResult.Success;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Exit()
		{
		}
	}
}
