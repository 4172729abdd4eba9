/*
 * Base class for the profession property adapters. MEF fills in the model manager and the group
 * manager. GetComponentProp then builds a property from the component type and code on the
 * concrete class's ComponentExport attribute. The protected helpers read through the model
 * manager: the selected element's component code, three value lookups that compare an element's
 * value with a project default, and project settings found by name. GetSxlx, GetJglx and GetLcwz
 * each call GetProjSetValue and then GetPropertyDefaultText, so all three need the "结构平法设置" group
 * in the project parameters.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.Solution;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Project;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using FamilySymbol = BriraLin.RvtWrapper.Core.DB.IFamilySymbol;

namespace BriraLin.RAC.ProfessionPropertyAdapter
{
    public abstract partial class BasePropAdapter
    {
        /// <summary>
        /// MEF sets this when the adapter is composed. Every protected helper below reads model or
        /// project data through it, so they only work on an instance built by the container.
        /// </summary>
        [Import]
        public IRevitModelManager RevitModelManager { get; set; }

        /// <summary>
        /// Also set by MEF. GetComponentProp uses it for property definitions by type and code, and
        /// GetCustomAttributeCode uses it to search component keys.
        /// </summary>
        [Import]
        public IComponentGroupManager ComponentGroupManager { get; set; }

        /// <summary>
        /// 取属性适配器
        /// </summary>
        /// <param name="define"></param>
        /// <returns></returns>
        public virtual ProfessionProperty GetComponentProp(ComponentDefine define)
        {
            // Default adapter: the property is passed through as its definition gives it (the
            // definition of this adapter's type and code, with its default text), so subclasses with
            // no override, such as the SZLZ and SGFS adapters, pass properties through as they are.
            ComponentExportAttribute key = (ComponentExportAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ComponentExportAttribute));
            // The attribute is read from GetType(), so the concrete subclass's own attribute is
            // used; for QiTiJieGouClmcAdapter that gives QTFZGJ and "CLMC". The define argument
            // only gates on null, and its contents do not change the result.
            PropertyItem item = define == null || key == null ? null : ComponentGroupManager.GetProperty(key.ComponentType, key.Code);
            // With no definition for that type and code the result is null, and the overriding
            // adapters check for that before touching the property.
            return item == null ? null : new ProfessionProperty(item.Code) { Name = item.Name, Text = item.DefaultValue };
        }

        // The members below come from another version: they read the selected element's parameter-code
        // relations, the rebar flat-method settings ("结构平法设置") and the project parameter lists, none of
        // which this product has. Nothing calls them, so they stay out of the build.

        /// <summary>
        /// 获取选中构件的自定义属性编码
        /// </summary>
        /// <returns></returns>
        protected string GetCustomAttributeCode()
        {
            // Any exception below, such as a bad integer parse or a string missing its expected
            // separators, ends in an empty string, so callers cannot tell a failure from a plain
            // lack of match.
            try
            {
                #region 获取属性
                // Only the first selected element is considered; FirstOrDefault gives null when
                // nothing is selected.
                IElement element = (IElement)RevitModelManager.VCommand.GetSelElements().FirstOrDefault();
                // Elements that fail IsTypeInfluence return empty at the end without any lookup.
                // Elements that pass are cast to a family symbol just below, and if that cast
                // fails the catch returns empty.
                if (Utils.IsTypeInfluence(element))
                {
                    //族名
                    string familytype = ((FamilySymbol)element).Family.Name;
                    //族类型名
                    string type = element.Name;
                    //专业构件类型Id
                    int prcomponettypeid = element.BuildingComponentTypeId();
                    //组构件Code
                    string strCode = string.Empty;
                    // An id of zero skips the component-type route and goes straight to the
                    // map-define route.
                    if (prcomponettypeid != 0)
                    {
                        var comptype = RevitModelManager.GetComponentType(prcomponettypeid);
                        if (comptype != null)
                        {
                            // The text before the first '}' must be an integer: "12}rest" gives
                            // 12. Anything else makes Convert throw, and the method returns empty.
                            int paraCode = Convert.ToInt32(comptype.StrComponentDefineExpr.Split('}')[0]);
                            // The first relation whose ParaCode matches and whose CompTypeCode
                            // equals a component key's type code after trimming ends the search.
                            foreach (var item in RevitModelManager.CompParaCodeRelationStandardList)
                            {
                                if (item.ParaCode == paraCode)
                                {
                                    string standard = item.CompTypeCode;
                                    var componentClass = this.ComponentGroupManager.Components.Keys.Where(x => x.ComponentTypeCode.Trim() == standard.Trim()).FirstOrDefault();
                                    if (componentClass != null)
                                    {
                                        // Remove(2, 3) drops the characters at indexes 2 to 4, so
                                        // "ABCDEFG" becomes "ABFG". A code shorter than five
                                        // characters throws and yields empty.
                                        strCode = componentClass.ComponentTypeCode.Remove(2, 3);
                                        return strCode;
                                    }

                                }
                            }
                        }
                    }
                    // strCode is only ever set just before a return, so whenever control gets here
                    // it is still empty and the map-define route runs.
                    if (strCode == string.Empty)
                    {
                        string mapdefine = RevitElementHelper.GetMap_Define(element);
                        if (!string.IsNullOrEmpty(mapdefine))
                        {
                            // Expects "define:name(code)". For "D1:Wall(Q1)" the ':' split gives
                            // "D1" and "Wall(Q1)", the '(' split gives "Q1)", and TrimEnd leaves
                            // "Q1". A missing ':' or '(' goes out of range and yields empty.
                            string[] mapdefines = mapdefine.Split(':');
                            foreach (var m in RevitModelManager.CompParaCodeRelationDefineList)
                            {
                                // The first relation whose DefineCode equals the part before ':'
                                // decides the result; later relations are not checked.
                                if (mapdefines[0] == m.DefineCode)
                                {
                                    ComponentDefine paramDef = DefineManager.GetDocumentDefine(m.ParaCode);
                                    var nameParts = mapdefines[1].Split('(');
                                    strCode = nameParts[1].TrimEnd(')');
                                    return strCode;

                                }
                            }
                        }

                    }
                    // Neither route matched, so the result is empty.
                    return strCode;
                }
                return string.Empty;
                #endregion 获取属性
            }
            catch (Exception)
            {

                return string.Empty;
            }

        }

        /// <summary>
        /// 获取构件取属性的SxlxCode
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        protected ProfessionProperty GetSxlx(ComponentDefine i)
        {

            // Starts from the define returned for 137 and copies both values from i, so i must not
            // be null.
            ComponentDefine define = ComponentDefine.GetDefine(137);
            define.StrProjectValue = i.StrProjectValue == null ? null : i.StrProjectValue;
            define.StrValue = i.StrValue == null ? null : i.StrValue;
            // A null own value returns null, so the component contributes no property of this
            // kind.
            if (define.StrValue != null)
            {
                // altdefine only carries the project setting text, which becomes the key into the
                // QTFZGJ type's ParameterExpr.
                ComponentDefine altdefine = ComponentDefine.GetDefine(137);
                altdefine.StrValue = GetProjSetValue("SxlxDretion");
                // If the element's value equals the default text stored under that key, the
                // project value is overwritten with it. For example, with setting "K",
                // ParameterExpr["K"] = "A" and value "A", both values end as "A". Otherwise the
                // project value copied from i stays.
                if (define.StrValue == GetPropertyDefaultText(ComponentType.QTFZGJ, altdefine.StrValue))
                {
                    define.StrProjectValue = define.StrValue;
                }
                return define;
            }
            else
            {

                return null;
            }
        }

        /// <summary>
        /// 获取构件取属性的混凝土类别
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        protected ProfessionProperty GetJglx(ComponentDefine i)
        {

            // Same steps as GetSxlx, using define 138 and the JglxDretion setting.
            ComponentDefine define = ComponentDefine.GetDefine(138);
            define.StrProjectValue = i.StrProjectValue == null ? null : i.StrProjectValue;
            define.StrValue = i.StrValue == null ? null : i.StrValue;
            if (define.StrValue != null)
            {
                ComponentDefine altdefine = ComponentDefine.GetDefine(138);
                altdefine.StrValue = GetProjSetValue("JglxDretion");
                if (define.StrValue == GetPropertyDefaultText(ComponentType.QTFZGJ, altdefine.StrValue))
                {
                    define.StrProjectValue = define.StrValue;
                }
                return define;
            }
            else
            {

                return null;
            }
        }

        /// <summary>
        /// 获取构件取属性的楼层位置
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        protected ProfessionProperty GetLcwz(ComponentDefine i)
        {

            // Same steps as GetSxlx, using define 139 and the LcwzDretion setting.
            ComponentDefine define = ComponentDefine.GetDefine(139);
            define.StrProjectValue = i.StrProjectValue == null ? null : i.StrProjectValue;
            define.StrValue = i.StrValue == null ? null : i.StrValue;
            if (define.StrValue != null)
            {
                ComponentDefine altdefine = ComponentDefine.GetDefine(139);
                altdefine.StrValue = GetProjSetValue("LcwzDretion");
                if (define.StrValue == GetPropertyDefaultText(ComponentType.QTFZGJ, altdefine.StrValue))
                {
                    define.StrProjectValue = define.StrValue;
                }
                return define;
            }
            else
            {

                return null;
            }
        }

        /// <summary>
        ///  取各类构件面积设置
        /// </summary>
        /// <param name="i"></param>
        /// <param name="o"></param>
        /// <returns></returns>
        protected string GetPropertyDefaultText(ComponentType i, string o)
        {
            // When the project has no component type for i, the method returns null at the end.
            var comptype = RevitModelManager.FindComponentType(i);
            if (comptype != null)
            {
                // o is used as the key, and the result is whatever expression text the type stores
                // under it.
                return comptype.ParameterExpr[o];
            }
            return null;


        }

        protected ProjectTclSetting GetTclSetting(ComponentDefine define)
        {
            // Project info is fetched again on every call; nothing is cached between calls.
            IProject prj = RevitModelManager.GetProjectInfo();
            // Takes the parameter group named "桩长设置" and returns its Clone() result cast to
            // ProjectTclSetting; the cast throws if that group is of another type.
            return (ProjectTclSetting)prj.ProjectParameters.Find(item => item.Name == "桩长设置").Clone();
        }

        protected ProjectJdffSetting GetJdffSetting(ComponentDefine define)
        {
            IProject prj = RevitModelManager.GetProjectInfo();
            // Same pattern for the "桩计算方法" group.
            return (ProjectJdffSetting)prj.ProjectParameters.Find(item => item.Name == "桩计算方法").Clone();
        }


        protected ProjectKzdjSetting GetKzdjSetting(ComponentDefine define)
        {
            IProject prj = RevitModelManager.GetProjectInfo();
            // Same pattern for the "框支柱带加腋梁设置" group.
            return (ProjectKzdjSetting)prj.ProjectParameters.Find(item => item.Name == "框支柱带加腋梁设置").Clone();
        }

        protected ProjectQtclSetting GetQtclSetting(ComponentDefine define)
        {
            IProject prj = RevitModelManager.GetProjectInfo();
            // Same pattern for the "其他材料设置" group.
            return (ProjectQtclSetting)prj.ProjectParameters.Find(item => item.Name == "其他材料设置").Clone();
        }

        /// <summary>
        /// Each named branch reads the "结构平法设置" group and returns the PropertyValue of the general
        /// setting whose PropertyName matches. Names with no branch return null.
        /// </summary>
        protected string GetProjSetValue(string Name)
        {
            IProject prj = RevitModelManager.GetProjectInfo();
            // Names are compared with string ==, which is exact and case-sensitive, so "pktzdscfs"
            // falls through to null.
            if (Name == "Pktzdscfs")
            {
                ProjectStructureSetting prjset = prj.ProjectParameters.Find(item => item.Name == "结构平法设置");

                ProjectStructureGeneralSetting ggprjpara = (ProjectStructureGeneralSetting)prjset.Find(item => item.PropertyName == "Pktzdscfs");

                return ggprjpara.PropertyValue;
            }
            else if (Name == "BoundaryComponent")
            {
                ProjectStructureSetting prjset = prj.ProjectParameters.Find(item => item.Name == "结构平法设置");

                ProjectStructureGeneralSetting ggprjpara = (ProjectStructureGeneralSetting)prjset.Find(item => item.PropertyName == "BoundaryComponent");

                return ggprjpara.PropertyValue;
            }
            else if (Name == "StirrupWaySet")
            {
                ProjectStructureSetting prjset = prj.ProjectParameters.Find(item => item.Name == "结构平法设置");

                // The one branch whose lookup key differs from its name: "StirrupWaySet" returns
                // the value of the "AdsorbStirrupType" entry.
                ProjectStructureGeneralSetting ggprjpara = (ProjectStructureGeneralSetting)prjset.Find(item => item.PropertyName == "AdsorbStirrupType");

                return ggprjpara.PropertyValue;
            }
            else if (Name == "Pktzgjhsdg")
            {
                ProjectStructureSetting prjset = prj.ProjectParameters.Find(item => item.Name == "结构平法设置");

                ProjectStructureGeneralSetting ggprjpara = (ProjectStructureGeneralSetting)prjset.Find(item => item.PropertyName == "Pktzgjhsdg");

                return ggprjpara.PropertyValue;
            }

            else if (Name == "LbmCsJsfs")
            {
                ProjectStructureSetting prjset = prj.ProjectParameters.Find(item => item.Name == "结构平法设置");

                ProjectStructureGeneralSetting ggprjpara = (ProjectStructureGeneralSetting)prjset.Find(item => item.PropertyName == "LbmCsJsfs");

                return ggprjpara.PropertyValue;
            }
            else if (Name == "JxQdXzcd")
            {
                ProjectStructureSetting prjset = prj.ProjectParameters.Find(item => item.Name == "结构平法设置");

                ProjectStructureGeneralSetting ggprjpara = (ProjectStructureGeneralSetting)prjset.Find(item => item.PropertyName == "JxQdXzcd");

                return ggprjpara.PropertyValue;
            }

            else if (Name == "YjplJsfs")
            {
                ProjectStructureSetting prjset = prj.ProjectParameters.Find(item => item.Name == "结构平法设置");

                ProjectStructureGeneralSetting ggprjpara = (ProjectStructureGeneralSetting)prjset.Find(item => item.PropertyName == "YjplJsfs");

                return ggprjpara.PropertyValue;
            }

            else if (Name == "ZdChamfer")
            {
                ProjectStructureSetting prjset = prj.ProjectParameters.Find(item => item.Name == "结构平法设置");

                ProjectStructureGeneralSetting ggprjpara = (ProjectStructureGeneralSetting)prjset.Find(item => item.PropertyName == "ZdChamfer");

                return ggprjpara.PropertyValue;
            }
            else if (Name == "Zjsf1sxcd3")
            {
                ProjectStructureSetting prjset = prj.ProjectParameters.Find(item => item.Name == "结构平法设置");

                ProjectStructureGeneralSetting ggprjpara = (ProjectStructureGeneralSetting)prjset.Find(item => item.PropertyName == "Zjsf1sxcd3");

                return ggprjpara.PropertyValue;
            }

            else if (Name == "ZjsfGgss")
            {
                ProjectStructureSetting prjset = prj.ProjectParameters.Find(item => item.Name == "结构平法设置");

                ProjectStructureGeneralSetting ggprjpara = (ProjectStructureGeneralSetting)prjset.Find(item => item.PropertyName == "ZjsfGgss");

                return ggprjpara.PropertyValue;
            }
            else if (Name == "SxlxDretion")
            {
                // This and the next two settings supply the lookup keys that GetSxlx, GetJglx and
                // GetLcwz pass to GetPropertyDefaultText.
                ProjectStructureSetting prjset = prj.ProjectParameters.Find(item => item.Name == "结构平法设置");

                ProjectStructureGeneralSetting ggprjpara = (ProjectStructureGeneralSetting)prjset.Find(item => item.PropertyName == "SxlxDretion");

                return ggprjpara.PropertyValue;
            }
            else if (Name == "JglxDretion")
            {
                ProjectStructureSetting prjset = prj.ProjectParameters.Find(item => item.Name == "结构平法设置");

                ProjectStructureGeneralSetting ggprjpara = (ProjectStructureGeneralSetting)prjset.Find(item => item.PropertyName == "JglxDretion");

                return ggprjpara.PropertyValue;
            }
            else if (Name == "LcwzDretion")
            {
                ProjectStructureSetting prjset = prj.ProjectParameters.Find(item => item.Name == "结构平法设置");

                ProjectStructureGeneralSetting ggprjpara = (ProjectStructureGeneralSetting)prjset.Find(item => item.PropertyName == "LcwzDretion");

                return ggprjpara.PropertyValue;
            }
            else
            {
                // Unknown names return null, which a caller such as GetSxlx then passes on as the
                // ParameterExpr key.
                return null;
            }



        }

    }
}
