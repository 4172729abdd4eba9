/*
 * Extension methods that turn double values into display strings through a UnitDisplayConverter.
 * Each call builds a fresh converter from the active Revit model, using the model manager resolved
 * from the MEF container, so formatting follows whichever model is active at call time. The
 * Default variants pass a fixed unit type from the string table, and the nullable variants return
 * an empty string when there is no value.
 */
using System.Runtime.CompilerServices;
using StringResources;
using BriraLin.RAC.UserInterfaces.Common.Converters;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.Framework;
using MefContainer = BriraLin.Framework.MefContainer;

namespace UnitDisplay
{
	internal static class UnitDisplayExtensions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static UnitDisplayConverter CreateUnitDisplayConverter()
		{
			IRevitModelManager exportedValue = MefContainer.Container.GetExportedValue<IRevitModelManager>();
			return new UnitDisplayConverter(exportedValue.ActiveRevitModel);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string FormatUnit(this double value, string unitType)
		{
			return CreateUnitDisplayConverter().ValueToDisplayValue(unitType, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string FormatDefaultUnit(this double value)
		{
			return value.FormatUnit(StringTable.Get(46538));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string FormatNullableUnit(this double? value, string unitType)
		{
			// Checks HasValue first, so a null input neither resolves the model manager nor builds
			// a converter.
			if (!value.HasValue)
			{
				return string.Empty;
			}
			return CreateUnitDisplayConverter().ValueToDisplayValue(unitType, value.Value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string FormatNullableDefaultUnit(this double? value)
		{
			return value.FormatNullableUnit(StringTable.Get(46538));
		}
	}
}
