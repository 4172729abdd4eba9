/*
 * A failure definition id, typed as an IGuidEnum, that adds no members.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFailureDefinitionId : IGuidEnum
	{
	}
}
