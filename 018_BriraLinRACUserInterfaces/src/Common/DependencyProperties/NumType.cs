/*
 * Three number kinds; Any is 0 and so the default.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.UserInterfaces.Common.DependencyProperties
{
	public enum NumType
	{
		Any,
		Int,
		Double
	}
}
