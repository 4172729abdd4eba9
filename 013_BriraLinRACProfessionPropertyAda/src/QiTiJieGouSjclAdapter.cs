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
    /// 砌体结构砂浆适配器
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QTFZGJ, "SJCL")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTiJieGouSjclAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
        /// <summary>
        /// 砌体结构中取属性适配器
        /// </summary>
        /// <param name="define"></param>
        /// <returns></returns>
        public override ProfessionProperty GetComponentProp(ComponentDefine define)
        {
            ProfessionProperty prop = base.GetComponentProp(define);
            if (prop == null)
            {
                return null;
            }

            // An empty ConstructType is used when the above/below-ground key is absent, so the
            // default then comes from that empty object.
            ConstructType constructType = new ConstructType();

            //区分地上地下的特殊处理
            if (RevitModelManager.ModelParams.ContainsKey("DIFFER_DSDX_KEY".ToLower()))
                constructType = RevitModelManager.ModelParams["DIFFER_DSDX_KEY".ToLower()] as ConstructType;

            // The property code is the key. If the model parameter is not a ConstructType, the
            // "as" cast yields null and this line throws.
            prop.Text = constructType.ParameterExpr[prop.Code] == null ? null : constructType.ParameterExpr[prop.Code];


            return prop;

        }
    }
}
