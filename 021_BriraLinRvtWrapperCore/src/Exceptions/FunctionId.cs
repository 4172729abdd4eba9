namespace BriraLin.RvtWrapper.Core.Exceptions
{
	/// <summary>
	/// Where an error was raised: source file, line and method, as a stack frame gives them.
	/// </summary>
	public class FunctionId
	{
		public FunctionId(string fileName, int lineNumber, string methodName)
		{
			FileName = fileName;
			LineNumber = lineNumber;
			MethodName = methodName;
		}

		public string FileName { get; private set; }
		public int LineNumber { get; private set; }
		public string MethodName { get; private set; }

		public override string ToString()
		{
			return string.Format("{0} ({1}:{2})", MethodName, FileName, LineNumber);
		}
	}
}
