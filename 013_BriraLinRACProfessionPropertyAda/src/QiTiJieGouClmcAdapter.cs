/*
 * Sets the text of the CLMC property for QTFZGJ components from the model's construct-type
 * parameters. The base class supplies the property from its definition. The text is then replaced
 * by the entry for the property's code in the ConstructType stored under the model parameter
 * "differ_dsdx_key", or in a new ConstructType when that parameter is absent.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.ProfessionPropertyAdapter
{
    /// <summary>
    /// base.GetComponentProp reads these two attribute values to find the property, and NonShared
    /// makes MEF create a new adapter for each import.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QTFZGJ, "CLMC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTiJieGouClmcAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
        public override ProfessionProperty GetComponentProp(ComponentDefine define)
        {
            ProfessionProperty prop = base.GetComponentProp(define);
            if (prop == null)
            {
                return null;
            }

            // This fresh instance is used only when the model parameters lack the lower-cased key,
            // since the lookup below lower-cases "DIFFER_DSDX_KEY" first.
            ConstructType constructType = new ConstructType();

            //区分地上地下的特殊处理
            if (RevitModelManager.ModelParams.ContainsKey("DIFFER_DSDX_KEY".ToLower()))
                constructType = RevitModelManager.ModelParams["DIFFER_DSDX_KEY".ToLower()] as ConstructType;

            // The default is looked up by the property code; a null value in the model
            // parameter makes the cast produce null and this line throws.
            prop.Text = constructType.ParameterExpr[prop.Code] == null ? null : constructType.ParameterExpr[prop.Code];


            return prop;

        }
    }
}
