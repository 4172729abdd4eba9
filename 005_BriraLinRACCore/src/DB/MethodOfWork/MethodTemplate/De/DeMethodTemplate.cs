namespace BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De
{
	/// <summary>
	/// Work method template that adds free-text materials, reference and note to the base template.
	/// </summary>
	public class DeMethodTemplate : MethodTemplateBase
	{
		public string Materials
		{
			get;
			set;
		}

		public string Reference
		{
			get;
			set;
		}

		public string Note
		{
			get;
			set;
		}

		public DeMethodTemplate()
		{
		}

		public DeMethodTemplate(DeMethodTemplate c)
		{
		}
	}
}
