/*
 * Flag bits New 1, NoMapped 2 and AlreadyMapped 4, combined into the filters ShowAll 7, ShowNoMap
 * 3 and ShowNew 1. No member is 0.
 */
using System;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Models
{
	[Flags]
	public enum MappingStatus
    {
        New = 1,
        NoMapped = 2,
        AlreadyMapped = 4,
        ShowAll = New | NoMapped | AlreadyMapped,
        ShowNoMap = New | NoMapped,
        ShowNew = New,
    }
}
