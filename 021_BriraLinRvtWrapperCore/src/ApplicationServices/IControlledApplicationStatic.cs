/*
 * Holds the failure definition registry lookup and failure processor registration apart from the
 * instance-level IControlledApplication.
 */
using System.Diagnostics.CodeAnalysis;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.Core.ApplicationServices
{
	public interface IControlledApplicationStatic
	{
		IFailureDefinitionRegistry GetFailureDefinitionRegistry();

		void RegisterFailuresProcessor(IFailuresProcessor processor);
	}
}
