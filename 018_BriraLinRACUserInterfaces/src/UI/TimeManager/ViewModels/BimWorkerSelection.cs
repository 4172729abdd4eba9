namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModels
{
	/// <summary>
	/// The worker chosen in the time filter; at first no one (a worker of id 0).
	/// </summary>
	public class BimWorkerSelection
	{
		public BimWorker BimWorker { get; set; } = new BimWorker();
	}
}
