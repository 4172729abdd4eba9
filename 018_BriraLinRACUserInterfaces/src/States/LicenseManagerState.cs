using System.Threading;
using Activation;
using ActivateClient;
using ActivateServices;
using BriraLin.RAC.ExtensionService.Core.Data;
using BriraLin.RAC.UserInterfaces;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.Activate.StateMachineImp;
using BriraLin.RAC.UserInterfaces.UI.Activate.UsbPermission;
using States;

namespace StateMachine
{
	/// <summary>
	/// The licence state of the add-in. Start runs the online licence check (ActivateState); a
	/// verified licence moves on to the heartbeat (ActivateOnHealthState), anything else to the
	/// unactivated state (ReadyState), which opens the activation wizard. Where the key settings name
	/// a USB key, Start runs the key check (UsbKeyState) instead; without a key the add-in is
	/// unlicensed (UsbKeyInvalidState, which offers the key-invalid screen). The add-in counts as
	/// licensed only while the heartbeat state, or a key check a key passed, is current.
	/// </summary>
	internal class LicenseManagerState
	{
		private static readonly LicenseManagerState state = new LicenseManagerState();

		private readonly object syncRoot = new object();

		private IStateAction current;

		private ClientAccount account;

		private ActivateData activateData;

		private LicenseManagerState()
		{
		}

		public static LicenseManagerState State
		{
			get { return state; }
		}

		public IStateAction CurrentState
		{
			get { return current; }
		}

		public bool IsActivated
		{
			get { return current is ActivateOnHealthState || (current is UsbKeyState && UsbKeyState.GetInstance().HasKey); }
		}

		/// <summary>
		/// The licence data of the activated session (null while unactivated).
		/// </summary>
		public ActivateData ActivateData
		{
			get { return activateData; }
		}

		public ClientAccount Account
		{
			get { return account; }
		}

		/// <summary>
		/// Runs the licence check the add-in starts with. The activation screens are WPF windows of
		/// the thread that starts the add-in (Revit's UI thread): the dispatcher helper takes it as the
		/// main thread from here.
		/// </summary>
		public void Start()
		{
			DispatcherHelper.MainThreadDispatcher(() => ChangeState(UsbKeyState.IsUsbKeyMode() ? (IStateAction)UsbKeyState.GetInstance() : ActivateState.GetInstance()));
		}

		public void ChangeState(IStateAction next)
		{
			Enter(next);
			next.Execute();
		}

		private void Enter(IStateAction next)
		{
			IStateAction previous;
			lock (syncRoot)
			{
				previous = current;
				current = next;
			}
			if (previous != null)
			{
				previous.Exit();
			}
			next.Enter();
		}

		/// <summary>
		/// No licence (refused, unreachable, expired, offline): the add-in is unlicensed and the
		/// activation wizard is offered.
		/// </summary>
		public void ChangeToUnactivateState()
		{
			lock (syncRoot)
			{
				account = null;
				activateData = null;
			}
			UISetting.Activate = false;
			UISetting.IsDateActivatedTrial = false;
			ChangeState(ReadyState.GetInstance());
		}

		/// <summary>
		/// A licence the server verified: the add-in is licensed while the heartbeat, which blocks its
		/// thread, keeps the session alive on a background thread.
		/// </summary>
		public void ChangeToActivateState(ClientAccount verifiedAccount, ActivateData data)
		{
			lock (syncRoot)
			{
				account = verifiedAccount;
				activateData = data;
			}
			UISetting.Activate = true;
			UISetting.IsDateActivatedTrial = data.Status == ActivateStatus.Trial;
			Enter(ActivateOnHealthState.Instance);
			var heartbeat = new Thread(ActivateOnHealthState.Instance.Execute);
			heartbeat.IsBackground = true;
			heartbeat.Start();
		}

		/// <summary>
		/// The server's activation settings (heartbeat interval in minutes, whether online activation
		/// is on).
		/// </summary>
		public ClientActivateConfig RacStatus()
		{
			return ActivateService.GetInstance().GetActivateConfig();
		}

		/// <summary>
		/// What the heartbeat reports: this machine's serial and the activation code of the session.
		/// </summary>
		public ClientHealthInfo RacRegisterInfo()
		{
			ClientAccount session = account;
			return new ClientHealthInfo
			{
				SerialNumber = ActivateService.GetInstance().SerialNumber,
				Token = session == null ? null : session.ActivateCode
			};
		}
	}
}
