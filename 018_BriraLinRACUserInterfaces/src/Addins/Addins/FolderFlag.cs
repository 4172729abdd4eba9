/*
 * Flag bits; the value 3 means both the all-users and current-user folders.
 */
using System;

namespace BriraLin.RAC.UserInterfaces.Addins.Addins
{
	[Flags]
	public enum FolderFlag
	{
		None = 0,
		AllUsersAddInFolder = 1,
		CurrentUserAddInFolder = 2
	}
}
