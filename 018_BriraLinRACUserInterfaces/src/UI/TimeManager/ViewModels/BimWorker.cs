namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModels
{
	/// <summary>
	/// A worker on the model; id 0: none.
	/// </summary>
	public class BimWorker
	{
		public int ID { get; set; }

		public string Name { get; set; }
	}
}
