/*
 * Fills a component's properties from five element parameters: MLMJ, MLCD, DMTDFLCCCD,
 * DMTDMLMJFLCCCD and ZSTYTGKCCD. Each is parsed as a double and most are scaled by constant
 * factors. Every TYTGSF property and DMTDKD gets the literal 0 instead of a parameter value. Each
 * derived value re-reads its raw parameter rather than reusing an earlier result. A missing
 * component or any thrown exception yields null instead of the property collection.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
	/// <summary>
	/// NonShared makes the container build a new instance per import. The export tags this adapter
	/// with IRevitPropertyAdapter, ComponentType.Widget and key SDX.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Widget, "SDX")]
	public class TiaoYanTianGouAdapterSDX : BasePropAdapter, IRevitPropertyAdapter
	{
		public TranslateProperty GetComponentProp(IElement element)
		{
			TranslateProperty result;
			try
			{
				IComponent component = base.GetComponent(element);
				if (component == null)
				{
					result = null;
				}
				else
				{
					// MLMJ is scaled by 0.09290304, so a raw 100 becomes 9.290304. MLWPL on the
					// next line keeps the same raw value unscaled.
					base.SetProp(component, PropConsts.MLMJ, element.ParseDoubleFromParameterAsString("MLMJ") * 0.09290304);
					base.SetProp(component, PropConsts.MLWPL, element.ParseDoubleFromParameterAsString("MLMJ"));
					base.SetProp(component, PropConsts.MLCD, element.ParseDoubleFromParameterAsString("MLCD"));
					// DMTDFLCCCD is divided by 10, and DMTDCD takes 0.8 of that. A raw 50 gives 5
					// and 4.
					base.SetProp(component, PropConsts.DMTDFLCCCD, element.ParseDoubleFromParameterAsString("DMTDFLCCCD") / 10.0);
					base.SetProp(component, PropConsts.DMTDCD, element.ParseDoubleFromParameterAsString("DMTDFLCCCD") * 0.8 / 10.0);
					base.SetProp(component, PropConsts.DMTDKD, 0);
					// DMTDMLMJFLCCCD follows the same pattern. A raw 20 gives 2 here, and 1.6 for
					// each of the next two properties.
					base.SetProp(component, PropConsts.DMTDMLFLFCCD, element.ParseDoubleFromParameterAsString("DMTDMLMJFLCCCD") / 10.0);
					base.SetProp(component, PropConsts.DMTDMLFLCD, element.ParseDoubleFromParameterAsString("DMTDMLMJFLCCCD") * 0.8 / 10.0);
					base.SetProp(component, PropConsts.DMTDMLFLKD, element.ParseDoubleFromParameterAsString("DMTDMLMJFLCCCD") * 0.8 / 10.0);
					base.SetProp(component, PropConsts.TYTGSFBDMT, 0);
					base.SetProp(component, PropConsts.TYTGDMTWPL, element.ParseDoubleFromParameterAsString("DMTDFLCCCD") / 10.0);
					base.SetProp(component, PropConsts.TYTGSFZSTYTG, 0);
					base.SetProp(component, PropConsts.ZSTYTGDMTWPL, element.ParseDoubleFromParameterAsString("DMTDFLCCCD") / 10.0);
					base.SetProp(component, PropConsts.TYTGSFGLCMJ, 0);
					base.SetProp(component, PropConsts.GLCMJWPL, element.ParseDoubleFromParameterAsString("DMTDMLMJFLCCCD") / 10.0);
					base.SetProp(component, PropConsts.TYTGSFGLC, 0);
					// Applies both 0.9 and 0.8 before dividing by 10, so a raw 20 gives 1.44.
					base.SetProp(component, PropConsts.GLCMJ, element.ParseDoubleFromParameterAsString("DMTDMLMJFLCCCD") * 0.9 * 0.8 / 10.0);
					base.SetProp(component, PropConsts.TYTGSFGLC2, 0);
					base.SetProp(component, PropConsts.GLCMJ2, element.ParseDoubleFromParameterAsString("DMTDMLMJFLCCCD") / 10.0);
					base.SetProp(component, PropConsts.TYTGSFPSQCJ, 0);
					base.SetProp(component, PropConsts.PSQCJWPL, element.ParseDoubleFromParameterAsString("DMTDMLMJFLCCCD") * 0.1 / 10.0);
					base.SetProp(component, PropConsts.TYTGSFZSTYTG, 0);
					// ZSTYTGKCCD times 0.8, divided by 10 and doubled. A raw 30 gives 4.8.
					base.SetProp(component, PropConsts.QAZSTYTGWPL, element.ParseDoubleFromParameterAsString("ZSTYTGKCCD") * 0.8 / 10.0 * 2.0);
					base.SetProp(component, PropConsts.TYTGSFPSQCJ, 0);
					// Uses DMTDFLCCCD instead of DMTDMLMJFLCCCD, so a raw 50 gives 0.5.
					base.SetProp(component, PropConsts.PSQCJWPL, element.ParseDoubleFromParameterAsString("DMTDFLCCCD") * 0.1 / 10.0);
					result = component.PropertyCollection;
				}
			}
			catch (Exception ex)
			{
				// Any exception from the lookup, parsing or the writes returns null, the same as a
				// missing component.
				result = null;
			}
			return result;
		}
	}
}
