/*
 * Lists how a parameter stores its value, which tells which IParameter As and Set pair applies.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
    public enum StorageType
	{
		None = 0,
		Integer = 1,
		Double = 2,
		String = 3,
		ElementId = 4
	}
}
