/*
 * Eleven calculator classes are exported as IInitializationCalculator parts for
 * ComponentType.MenLianChuang, each tagged with its own code string in the ComponentExport
 * attribute. Every class exposes the same Calculate(CalculatorOptions) entry point returning an
 * InterResult. A composition container that imports these parts can therefore choose a calculator
 * by that code. Only the class tagged "U" derives from MenChuangCommonCalculator and hands its
 * options to that shared logic; the other ten derive from BaseCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators
{
	/// <summary>
	/// CreationPolicy.NonShared makes the MEF container build a new instance for each request, so
	/// no instance field, including any inherited from BaseCalculator, is shared between consumers.
	/// The same pair of attributes repeats on every class below.
	/// </summary>
	[ComponentExport(typeof (IInitializationCalculator), ComponentType.MenLianChuang, "HM")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class MenLianChuangHmCalculator : BaseCalculator, IInitializationCalculator
	{
		public InterResult Calculate(CalculatorOptions c)
		{
			return null;
		}
	}

	[ComponentExport(typeof (IInitializationCalculator), ComponentType.MenLianChuang, "HC")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class MenLianChuangHcCalculator : BaseCalculator, IInitializationCalculator
	{
		public InterResult Calculate(CalculatorOptions c)
		{
			return null;
		}
	}

	[ComponentExport(typeof (IInitializationCalculator), ComponentType.MenLianChuang, "RM")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class MenLianChuangRmCalculator : BaseCalculator, IInitializationCalculator
	{
		public InterResult Calculate(CalculatorOptions c)
		{
			return null;
		}
	}

	[ComponentExport(typeof (IInitializationCalculator), ComponentType.MenLianChuang, "HMS")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class MenLianChuangHmsCalculator : BaseCalculator, IInitializationCalculator
	{
		public InterResult Calculate(CalculatorOptions c)
		{
			return null;
		}
	}

	/// <summary>
	/// Deriving from MenChuangCommonCalculator rather than BaseCalculator is what makes the
	/// base.Calculate call below reach the shared door-and-window logic.
	/// </summary>
	[ComponentExport(typeof (IInitializationCalculator), ComponentType.MenLianChuang, "U")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class MenLianChuangUCalculator : MenChuangCommonCalculator, IInitializationCalculator
	{
		public InterResult Calculate(CalculatorOptions c)
		{
			// The options pass through unchanged, so every result for the "U" code comes straight
			// from MenChuangCommonCalculator.Calculate, including a null result or an exception.
			// Any change to that shared method changes this calculator's output too.
			return base.Calculate(c);
		}
	}

	[ComponentExport(typeof (IInitializationCalculator), ComponentType.MenLianChuang, "SMT")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class MenLianChuangSmtCalculator : BaseCalculator, IInitializationCalculator
	{
		public InterResult Calculate(CalculatorOptions c)
		{
			return null;
		}
	}

	[ComponentExport(typeof (IInitializationCalculator), ComponentType.MenLianChuang, "SCT")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class MenLianChuangSctCalculator : BaseCalculator, IInitializationCalculator
	{
		public InterResult Calculate(CalculatorOptions c)
		{
			return null;
		}
	}

	[ComponentExport(typeof (IInitializationCalculator), ComponentType.MenLianChuang, "SM")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class MenLianChuangSmCalculator : BaseCalculator, IInitializationCalculator
	{
		public InterResult Calculate(CalculatorOptions c)
		{
			return null;
		}
	}

	[ComponentExport(typeof (IInitializationCalculator), ComponentType.MenLianChuang, "CD")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class MenLianChuangCdCalculator : BaseCalculator, IInitializationCalculator
	{
		public InterResult Calculate(CalculatorOptions c)
		{
			return null;
		}
	}

	[ComponentExport(typeof (IInitializationCalculator), ComponentType.MenLianChuang, "MD")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class MenLianChuangMdCalculator : BaseCalculator, IInitializationCalculator
	{
		public InterResult Calculate(CalculatorOptions c)
		{
			return null;
		}
	}

	[ComponentExport(typeof (IInitializationCalculator), ComponentType.MenLianChuang, "SSBH")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class MenLianChuangSsbhCalculator : BaseCalculator, IInitializationCalculator
	{
		public InterResult Calculate(CalculatorOptions c)
		{
			return null;
		}
	}
}
