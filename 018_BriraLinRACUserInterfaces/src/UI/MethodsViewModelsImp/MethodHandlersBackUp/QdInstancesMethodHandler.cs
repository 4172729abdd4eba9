/*
 * Serves quantity calculation rule data and output rows for a group of model instances, using the
 * component type ID of the first instance as the key for every lookup. The instance list must
 * therefore hold at least one entry. The handle mode decides whether the method manager, component
 * type and definition come from the project-wide sources or from the Self sources. It also picks
 * the conversion each save uses. Output loaders build one-row placeholder lists tinted with the
 * host background colour, or fill them from queries, and cache them in fields that later loaders
 * read back.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodHandlersBackUp
{
    public class QdInstancesMethodHandler : MethodHandlerBase, IMethodHandler
    {
        //清单库
        private readonly string qdLibrary;

        /// <summary>
        /// Every mode-dependent property and SaveMethodDatas test this field. In the properties,
        /// any value other than AllModelInstances takes the Self branch.
        /// </summary>
        private ModelInstancesHandleMode handleMode;

        /// <summary>
        /// 钢筋网片
        /// </summary>
        private List<OutputInfo> meshOutputInfos;

        /// <summary>
        /// 钢筋
        /// </summary>
        private List<OutputInfo> rebarOutputInfos;

        /// <summary>
        /// 材料
        /// </summary>
        private List<OutputInfo> materialOutputInfos;

        /// <summary>
        /// 全部
        /// </summary>
        private List<OutputInfo> allOutputInfos;

        //构件类型
        private readonly List<ModelInstance> modelInstances = new List<ModelInstance>();

        /// <summary>
        /// Builds a new CrdMethodManager on every read. AllModelInstances mode pairs
        /// UM_QD_ProjectItem_R with QD_ProjectItem_R, and every other mode uses the Self variant of
        /// both reads.
        /// </summary>
        public override IMethodManager CurrentMethodManager
        {
            get
            {
                if (handleMode == ModelInstancesHandleMode.AllModelInstances)
                {
                    return new CrdMethodManager(CrdItemDataIO.UM_QD_ProjectItem_R(),
                        CrdItemDataIO.QD_ProjectItem_R(UM_QD_ProjectItem_R));
                }
                else
                    return new CrdMethodManager(CrdItemDataIO.UM_QD_ProjectItemSelf_R(),
                        CrdItemDataIO.QD_ProjectItemSelf_R(UM_QD_ProjectItemSelf_R));
            }
        }


        //获取构件类型
        public override ComponentType ComponentType
        {
            get
            {
                if (handleMode == ModelInstancesHandleMode.AllModelInstances)
                {
                    // FirstOrDefault returns null when no component has the first instance's
                    // Type_ID. An empty instance list throws on the index instead.
                    return ModelDatas.UM_Component_R().FirstOrDefault(x => x.Type_ID == modelInstances[0].Type_ID);
                }
                else
                    return ModelDatas.UM_ComponentSelf_R()
                        .FirstOrDefault(x => x.Type_ID == modelInstances[0].Type_ID);
            }
        }

        public override string Sxlx
        {
            // Read from the first instance only.
            get { return modelInstances[0].Sxlx; }
        }

        public override ComponentDefine ComponentDefine
        {
            get
            {
                if (handleMode == ModelInstancesHandleMode.AllModelInstances)
                {
                    // Same lookup as ComponentType, but over component definitions, so a missing
                    // Type_ID also gives null.
                    return ModelDatas.UM_ComponentDefine_R().FirstOrDefault(xy => xy.Type_ID == modelInstances[0].Type_ID);
                }
                else
                    return ModelDatas.UM_ComponentDefineSelf_R()
                        .FirstOrDefault(xy => xy.Type_ID == modelInstances[0].Type_ID);
            }
        }

        public List<OutputInfo> LoadQdOutputInfos()
        {
            // The background colour decides the row colour. Pure white, with R, G and B all 255,
            // becomes green 0,255,0. Any other colour, alpha included, is copied as is.
            var currentStatus = RevitRelatedConvert.ToWinFormsColor(Util.GetBackgroundColor());
            // Alpha is not checked, so a white with alpha 0 still counts as white and turns green.
            if (currentStatus.R == 255 && currentStatus.G == 255 && currentStatus.B == 255)
            {
                // A single placeholder row with the querying status for the first instance. It is
                // stored in allOutputInfos, which the default branch of LoadDeOutputInfos returns
                // later.
                allOutputInfos = new List<OutputInfo>
                {
                    new OutputInfo
                    {
                        Status = "查询中",
                        TheSoleId = modelInstances[0].Id,
                        Colour = System.Windows.Media.Color.FromRgb(0, 255, 0)
                    }
                };
                return allOutputInfos;
            }
            else
            {
                allOutputInfos = new List<OutputInfo>
                {
                    new OutputInfo
                    {
                        Status = "查询中",
                        TheSoleId = modelInstances[0].Id,
                        Colour = System.Windows.Media.Color.FromArgb(currentStatus.A, currentStatus.R,
                            currentStatus.G, currentStatus.B)
                    }
                };
                return allOutputInfos;
            }
        }

        public List<OutputInfo> LoadAllQdOutputInfos()
        {
            // Replaces any placeholder with the query result. The cached list is also what
            // LoadDeOutputInfos returns for unlisted type IDs.
            allOutputInfos = Select_QD_InstancesModel_Build_QDType();
            return allOutputInfos;
        }

        public List<OutputInfo> LoadDeOutputInfos()
        {
            // Uses the same white-to-green colour rule as LoadQdOutputInfos.
            var currentStatus = RevitRelatedConvert.ToWinFormsColor(Util.GetBackgroundColor());
            if (currentStatus.R == 255 && currentStatus.G == 255 && currentStatus.B == 255)
            {
                // All three lists get an identical unbound-status row for the first instance. They
                // differ only in which type IDs return them. They stay cached, so
                // LoadAllDeOutputInfos can return them later.
                meshOutputInfos = new List<OutputInfo>
                {
                    new OutputInfo
                    {
                        Trycontent = "查询未绑定",
                        TheSoleId = modelInstances[0].Id,
                        Status = "查询未绑定",
                        Colour = System.Windows.Media.Color.FromRgb(0, 255, 0)
                    }
                };
                rebarOutputInfos = new List<OutputInfo>
                {
                    new OutputInfo
                    {
                        Trycontent = "查询未绑定",
                        TheSoleId = modelInstances[0].Id,
                        Status = "查询未绑定",
                        Colour = System.Windows.Media.Color.FromRgb(0, 255, 0)
                    }
                };
                materialOutputInfos = new List<OutputInfo>
                {
                    new OutputInfo
                    {
                        Trycontent = "查询未绑定",
                        TheSoleId = modelInstances[0].Id,
                        Status = "查询未绑定",
                        Colour = System.Windows.Media.Color.FromRgb(0, 255, 0)
                    }
                };
                
            }
            else
            {
                meshOutputInfos = new List<OutputInfo>
                {
                    new OutputInfo
                    {
                        Trycontent = "查询未绑定",
                        TheSoleId = modelInstances[0].Id,
                        Status = "查询未绑定",
                        Colour = System.Windows.Media.Color.FromArgb(currentStatus.A, currentStatus.R,
                            currentStatus.G, currentStatus.B)
                    }
                };
                rebarOutputInfos = new List<OutputInfo>
                {
                    new OutputInfo
                    {
                        Trycontent = "查询未绑定",
                        TheSoleId = modelInstances[0].Id,
                        Status = "查询未绑定",
                        Colour = System.Windows.Media.Color.FromArgb(currentStatus.A, currentStatus.R,
                            currentStatus.G, currentStatus.B)
                    }
                };
                materialOutputInfos = new List<OutputInfo>
                {
                    new OutputInfo
                    {
                        Trycontent = "查询未绑定",
                        TheSoleId = modelInstances[0].Id,
                        Status = "查询未绑定",
                        Colour = System.Windows.Media.Color.FromArgb(currentStatus.A, currentStatus.R,
                            currentStatus.G, currentStatus.B)
                    }
                };
                
            }
            // Type IDs 400203, 400209, 400210 and 400211 return the mesh list, 400204 and 400212
            // the rebar list, and 400206 the material list. Any other ID, for example 400202,
            // returns allOutputInfos as another loader last stored it, or null if none has run.
            switch (modelInstances[0].Type_ID)
            {
                case "400203":
                case "400209":
                case "400210":
                case "400211":
                    return meshOutputInfos;
                case "400204":
                case "400212":
                    return rebarOutputInfos;
                    case "400206":
                    return materialOutputInfos;
                default:
                    return allOutputInfos;
            }
        }

        public List<OutputInfo> LoadAllDeOutputInfos()
        {
            // The query result is cached in allOutputInfos and is returned only for type IDs
            // outside the listed cases.
            allOutputInfos = Select_DE_InstancesModel_Build_QDType();
            // Mesh, rebar and material IDs still get the placeholder lists from the last
            // LoadDeOutputInfos call, or null if that method has not run yet.
            switch (modelInstances[0].Type_ID)
            {
                case "400203":
                case "400209":
                case "400210":
                case "400211":
                    return meshOutputInfos;
                case "400204":
                case "400212":
                    return rebarOutputInfos;
                case "400206":
                    return materialOutputInfos;
                default:
                    return allOutputInfos;
            }
        }

        /// <summary>
        /// 制作工程量计算规则数据集合
        /// </summary>
        /// <returns></returns>
        public List<RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData.MethodDataBase> LoadMethodDatas()
        {
            // Each group of type IDs has its own item builder, and each builder is given the
            // handle mode. Unlike the output loaders, ID 400202 has a case of its own here, using
            // the wall builder.
            switch (modelInstances[0].Type_ID)
            {
                case "400203":
                case "400209":
                case "400210":
                case "400211":
                    var argmethodItemBaseListg = CreateAngMethodItemBase(handleMode);
                    // Keeps only items whose Qdgz_ID has five or more characters. For example, a
                    // four-character ID such as 0101 is dropped and 01010 is kept. A null Qdgz_ID
                    // throws on Length.
                    var argmethodItemBaseListg1 =
                        argmethodItemBaseListg.Where(xq => xq.Qdgz_ID.Length > 4).ToList();
                    var methodData = CreateMethodData(argmethodItemBaseListg1);
                    return methodData;
                case "400202":
                    var argmethodItemBaseListg2 = CreateAngWallMethodItemBase(handleMode);
                    var argmethodItemBaseListg3 =
                        argmethodItemBaseListg2.Where(xq => xq.Qdgz_ID.Length > 4).ToList();
                    var methodData1 = CreateMethodData(argmethodItemBaseListg3);
                    return methodData1;
                case "400204":
                case "400212":
                    var argmethodItemBaseListg4 = CreateDdMethodItemBase(handleMode);
                    var argmethodItemBaseListg5 =
                        argmethodItemBaseListg4.Where(xq => xq.Qdgz_ID.Length > 4).ToList();
                    var methodData2 = CreateMethodData(argmethodItemBaseListg5);
                    return methodData2;
                case "400206":
                    var argmethodItemBaseListg6 = CreateCailMethodItemBase(handleMode);
                    var argmethodItemBaseListg7 =
                        argmethodItemBaseListg6.Where(xq => xq.Qdgz_ID.Length > 4).ToList();
                    var methodData3 = CreateMethodData(argmethodItemBaseListg7);
                    return methodData3;
                default:
                    var argmethodItemBaseListg8 = CreateMethodItemBase(handleMode);
                    var argmethodItemBaseListg9 =
                        argmethodItemBaseListg8.Where(xq => xq.Qdgz_ID.Length > 4).ToList();
                    var methodData4 = CreateMethodData(argmethodItemBaseListg9);
                    return methodData4;
            }
        }

        public void SaveMethodDatas(List<BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData.MethodDataBase> methodDatas)
        {
            // Type IDs only choose the AllModelInstances conversion. The first group uses
            // ConvertMethodItemBaseTq, 400206 uses ConvertMethodItemBaseTcl and all others use
            // ConvertMethodItemBaseT. SelfModelInstances always uses ConvertMethodItemBase.
            switch (modelInstances[0].Type_ID)
            {
                case "400203":
                case "400209":
                case "400210":
                case "400211":
                case "400202":
                case "400204":
                case "400212":
                    // Same length filter as LoadMethodDatas, so items dropped on load are also
                    // left out of the save. Only the MethodItem of each entry goes on.
                    var methodItemBaseList = (from xw in methodDatas where xw.Qdgz_ID.Length > 4 select xw.MethodItem).ToList();
                    switch (handleMode)
                    {
                        case ModelInstancesHandleMode.AllModelInstances:
                        {
                            // The conversion splits the items into two packs. TqQdgzPack is
                            // deleted together with its attachments first, and QdgzPack is
                            // appended to the local database afterwards.
                            var valueTuple = ConvertMethodItemBaseTq(methodItemBaseList);
                            if (valueTuple.TqQdgzPack.Any())
                            {
                                DeleteMethodItemAndAttach(valueTuple.TqQdgzPack);
                            }
                            if (valueTuple.QdgzPack.Any())
                            {
                                MethodItemData.IOHandler.Generic_U(
                                    ModelData.DbModelOperationType.Append, valueTuple.QdgzPack,
                                    ModelData.LocalDBName);
                            }
                            // Runs even when both packs are empty. It receives the pack that was
                            // deleted, together with the mode.
                            HandleModelInstanceIgnoredStatus(valueTuple.TqQdgzPack,ModelInstancesHandleMode.AllModelInstances);
                            break;
                        }
                        case ModelInstancesHandleMode.SelfModelInstances:
                        {
                            // In Self mode, XgQdgzPack is the one deleted with its attachments,
                            // and WxgQdgzPack is appended.
                            var valueTuple = ConvertMethodItemBase(methodItemBaseList);
                            if (valueTuple.XgQdgzPack.Any())
                            {
                                DeleteMethodItemAndAttach(valueTuple.XgQdgzPack);
                            }
                            if (valueTuple.WxgQdgzPack.Any())
                            {
                                MethodItemData.IOHandler.Generic_U(
                                    ModelData.DbModelOperationType.Append, valueTuple.WxgQdgzPack,
                                    ModelData.LocalDBName);
                            }
                            // As in All mode, the deleted pack is what the ignored-status update
                            // receives.
                            HandleModelInstanceIgnoredStatus(valueTuple.XgQdgzPack,
                                ModelInstancesHandleMode.SelfModelInstances);
                            break;
                        }
                    }
                    break;
                case "400206":
                    // Reuses the variable declared in the first case, since all sections of a C#
                    // switch share one scope.
                    methodItemBaseList = (from xw in methodDatas where xw.Qdgz_ID.Length > 4 select xw.MethodItem).ToList();
                    switch (handleMode)
                    {
                        case ModelInstancesHandleMode.AllModelInstances:
                        {
                            // Only the All-mode conversion differs for this ID. The delete, append
                            // and status steps match the first group.
                            var valueTuple = ConvertMethodItemBaseTcl(methodItemBaseList);
                            if (valueTuple.TqQdgzPack.Any())
                            {
                                DeleteMethodItemAndAttach(valueTuple.TqQdgzPack);
                            }
                            if (valueTuple.QdgzPack.Any())
                            {
                                MethodItemData.IOHandler.Generic_U(
                                    ModelData.DbModelOperationType.Append, valueTuple.QdgzPack,
                                    ModelData.LocalDBName);
                            }
                            HandleModelInstanceIgnoredStatus(valueTuple.TqQdgzPack,
                                ModelInstancesHandleMode.AllModelInstances);
                            break;
                        }
                        case ModelInstancesHandleMode.SelfModelInstances:
                        {
                            var valueTuple = ConvertMethodItemBase(methodItemBaseList);
                            if (valueTuple.XgQdgzPack.Any())
                            {
                                DeleteMethodItemAndAttach(valueTuple.XgQdgzPack);
                            }
                            if (valueTuple.WxgQdgzPack.Any())
                            {
                                MethodItemData.IOHandler.Generic_U(
                                    ModelData.DbModelOperationType.Append, valueTuple.WxgQdgzPack,
                                    ModelData.LocalDBName);
                            }
                            HandleModelInstanceIgnoredStatus(valueTuple.XgQdgzPack,
                                ModelInstancesHandleMode.SelfModelInstances);
                            break;
                        }
                    }
                    break;
                default:
                    methodItemBaseList = (from xw in methodDatas where xw.Qdgz_ID.Length > 4 select xw.MethodItem).ToList();
                    switch (handleMode)
                    {
                        case ModelInstancesHandleMode.AllModelInstances:
                        {
                            // Unlisted IDs use ConvertMethodItemBaseT. Otherwise the flow is the
                            // same as in the cases above.
                            var valueTuple = ConvertMethodItemBaseT(methodItemBaseList);
                            if (valueTuple.TqQdgzPack.Any())
                            {
                                DeleteMethodItemAndAttach(valueTuple.TqQdgzPack);
                            }
                            if (valueTuple.QdgzPack.Any())
                            {
                                MethodItemData.IOHandler.Generic_U(
                                    ModelData.DbModelOperationType.Append, valueTuple.QdgzPack,
                                    ModelData.LocalDBName);
                            }
                            HandleModelInstanceIgnoredStatus(valueTuple.TqQdgzPack,
                                ModelInstancesHandleMode.AllModelInstances);
                            break;
                        }
                        case ModelInstancesHandleMode.SelfModelInstances:
                        {
                            var valueTuple = ConvertMethodItemBase(methodItemBaseList);
                            if (valueTuple.XgQdgzPack.Any())
                            {
                                DeleteMethodItemAndAttach(valueTuple.XgQdgzPack);
                            }
                            if (valueTuple.WxgQdgzPack.Any())
                            {
                                MethodItemData.IOHandler.Generic_U(
                                    ModelData.DbModelOperationType.Append, valueTuple.WxgQdgzPack,
                                    ModelData.LocalDBName);
                            }
                            HandleModelInstanceIgnoredStatus(valueTuple.XgQdgzPack,
                                ModelInstancesHandleMode.SelfModelInstances);
                            break;
                        }
                    }
                    break;
            }
           
        }

        public void SaveMethodDatas(IMethodTemplateManager methodTemplateManager, MethodTemplateBase methodTemplate)
        {
            var allDb =
                BriraLin.RAC.Core.Core.MethodOfWork.Method.MethodManager
                    .PossibleQuantityCalculationRuleDataBaseModels;
            //此处获取的是工程量的方法名
            var methodTemplateNames = methodTemplateManager.GetMethodTemplateNames();
            // Returns without saving when the manager already has a method template with this
            // name, so an existing template is never overwritten here.
            if (methodTemplateNames.Contains(methodTemplate.MethodTemplateName)) return;
            // First throws if PossibleQuantityCalculationRuleDataBaseModels is empty. The first
            // entry is the target passed to TempSaveDefineMethod.
            var dbpathDir = allDb.First();
            var rootTemplateNames = methodTemplateManager.GetRootMethodTemplateNames();
            // Looks up rule database information for the current project type. Item1 is passed on
            // unchanged. Item2 is combined with the template name to give the default name and
            // remarks pair.
            var valueTuple =
                MethodDataBaseInforFinder.ByProjectType_GetQuantityCalculationRuleDataBaseInformation(
                    ModelData.ModelProject.Project_Type);
            var yanSuo = valueTuple.Item1;
            var bgNameAndInforValue = MethodTemplateBase.DefaultProjectBgNameAndRemarks(
                valueTuple.Item2, methodTemplate.MethodTemplateName);
            // A name found among the root template names is saved as EngineeringQuantityRule, and
            // any other name as Define.
            var bgType = rootTemplateNames.Contains(methodTemplate.MethodTemplateName)
                ? MethodTemplateType.EngineeringQuantityRule
                : MethodTemplateType.Define;
            MethodsHandle.TempSaveDefineMethod(methodTemplate, bgNameAndInforValue.Item1, bgNameAndInforValue.Item2,
                yanSuo, dbpathDir, bgType);
        }

        //构件实例
        public ModelInstance ModelInstance
        {
            // Exposes only the first instance of the group.
            get { return modelInstances[0]; }
        }

        /// <summary>
        /// The caller's list replaces the field's initial empty list by reference. It must not be
        /// empty before any member that reads index 0 runs.
        /// </summary>
        public QdInstancesMethodHandler(List<ModelInstance> instances, string qdLibraryName)
        {
            modelInstances = instances;
            qdLibrary = qdLibraryName;
        }
    }
}
