namespace BriraLin.RvtWrapper.Core.Exceptions
{
	/// <summary>
	/// An error of the wrapper layer, with the place it was raised.
	/// </summary>
	public class ApplicationException : System.ApplicationException
	{
		public ApplicationException(FunctionId functionId, string message)
			: base(message)
		{
			FunctionId = functionId;
		}

		public FunctionId FunctionId { get; private set; }

		public override string ToString()
		{
			return FunctionId == null ? base.ToString() : FunctionId + ": " + base.ToString();
		}
	}
}
