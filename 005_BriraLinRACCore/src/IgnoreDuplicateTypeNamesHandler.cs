/*
 * Resolves every duplicate-type-name report by returning UseDestinationTypes, whatever arguments
 * are passed in.
 */
namespace BriraLin.RAC.Core
{
	using RvtWrapper.Core.DB;

	public class IgnoreDuplicateTypeNamesHandler : IDuplicateTypeNamesHandler
	{
		#region Methods (1)

		// Public Methods (1)

		public DuplicateTypeAction OnDuplicateTypeNamesFound(IDuplicateTypeNamesHandlerArgs c)
		{
			return DuplicateTypeAction.UseDestinationTypes;
		}

		#endregion Methods
	}
}
