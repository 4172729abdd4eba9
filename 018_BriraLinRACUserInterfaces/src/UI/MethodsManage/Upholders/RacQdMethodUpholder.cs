/*
 * Loads and saves method templates for the model that is current when the instance is built. The
 * constructor takes the model manager from the composition container and records its current model
 * and that model's template manager. GetComponentTreeNodes builds the root tree nodes from the
 * model and its column component. The model and parameter load methods share LoadTemplates, which
 * picks the matching query and rebuilds each result through GetTemplateType and
 * GetDataFromTemplate. The save methods write through MethodTemplateDetailManager under the id of
 * RacGlobalContext.CurrentQdMethodBook.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.ChildViews;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.QdDeViewModel;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.Upholders
{
    /// <summary>
    /// Exported as IMethodUpholder with non-shared creation, so each import gets its own instance
    /// tied to the model that was current when it was built.
    /// </summary>
    [Export(typeof(IMethodUpholder))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class RacQdMethodUpholder : MethodUpholderBase,IMethodUpholder
    {
        /// <summary>
        /// Upholds the bill methods of the current model.
        /// </summary>
        [ImportingConstructor]
        public RacQdMethodUpholder(IRevitModelManager revitModelManager)
        {
            RevitModelManager = revitModelManager;
            RevitModel = revitModelManager.CurrentModel;
            // The model and template manager are captured once. A later change of the current
            // model is not seen by this instance, and with no current model the template manager
            // is null.
            MethodTemplateManager = RevitModel == null ? null : RevitModel.MethodTemplateManager;
        }
   
        #region 私有方法

         /// <summary>
        /// 获取当前Model的工具箱
        /// </summary>
        public IRevitModelManager RevitModelManager {get; private set; }

        /// <summary>
        /// 逆向引用到当前Model
        /// </summary>
        public IRevitModel RevitModel {get; private set; }

      /// <summary>
      /// 模板管理组件
      /// </summary>
      public IMethodTemplateManager MethodTemplateManager
        {
          // Set only in the constructor.
          get; private set;
      }
     


        /// <summary>
        /// 获取并初始化TreeNode根节点
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<SelectableTreeNode> GetComponentTreeNodes()
        {


            // Stays null when the model is not loaded. The two column tree nodes below are then
            // built from that null value.
            ComponentNode tempComponent1 = null;
            if (this.RevitModel.IsLoaded)
            {
                // Fetches the column component node and works on the result of its Clone rather
                // than on the node the model returns.
                tempComponent1 = this.RevitModel.GetComponentNodeById(ComponentType.Column).Clone();
                 // Only when the column component exists in the structure are Children replaced,
                 // using the DeepClone of those children flagged IsCommonComponent. Otherwise
                 // Children is whatever Clone produced.
                 if (this.RevitModel.CheckExistsStrucComponet(tempComponent1.Id))
                {
                    tempComponent1.Children =
                             this.RevitModel.GetComponentNodeById(tempComponent1.Id)
                                 .Children.Where(o => o.IsCommonComponent == true)
                                 .ToList()
                                 .DeepClone();
                } 
            }
         

            // The result holds three root nodes in order: the model node showing the model's name,
            // then a checkable node and a construct node that both wrap the same column component.
            return new ObservableCollection<SelectableTreeNode>
                   {
                       new CheckableComponentTreeNode(this.RevitModel.DbModelCategoryId,
                           ComponentType.Model)
                       {
                           DisplayName = this.RevitModel.Name,
                       },
                        new CheckableComponentTreeNode(tempComponent1),
                          new ConstructComponentTreeNode(tempComponent1),

                   };


        }



      /// <summary>
        /// 加载模板方法
        /// </summary>
        /// <param name="aModelType"></param>
        /// <returns></returns>
        public ObservableCollection<TemplateBase> LoadModelTemplateMethods(ComponentType aModelType, string aModelQdId)
        {
          // Passing true makes LoadTemplates query model templates.
          return LoadTemplates(aModelType, aModelQdId, true);
        }


        public void SaveModelTemplateMethods(ComponentType aModelType, string aModelQdId, IList<TemplateBase> models) 
        {
            foreach (TemplateBase tempTemplate in models) 
            {
                // Every saved template is flagged IsUsed before it is written.
                tempTemplate.IsUsed = true;
            }

            // The model QD id fills both id arguments here. SaveParamTemplateMethods passes
            // Method.ProjectMethod in the first of those positions instead.
            MethodTemplateDetailManager.UpdateMethodTemplateDetails(RacGlobalContext.CurrentQdMethodBook.Id, (int)aModelType, aModelQdId, aModelQdId, models);
        }
        /// <summary>
        /// 加载参数丶工程量方法
        /// </summary>
        /// <param name="aModelType"></param>
        /// <returns></returns>
        public ObservableCollection<TemplateBase> LoadParamTemplateMethods(ComponentType aModelType, string aModelQdId)
        {
       // Passing false makes LoadTemplates query parameter templates.
       return  LoadTemplates(aModelType, aModelQdId, false);  
             

         
  }

        public void SaveParamTemplateMethods(ComponentType aModelType, string aModelQdId, IList<TemplateBase> models) 
        {
            // Unlike the model save, this does not set IsUsed, and it uses Method.ProjectMethod in
            // place of the first id.
            MethodTemplateDetailManager.UpdateMethodTemplateDetails(RacGlobalContext.CurrentQdMethodBook.Id, (int)aModelType,Method.ProjectMethod, aModelQdId, models);
        }

      private ObservableCollection<TemplateBase> LoadTemplates(ComponentType aModelType, string aModelQdId, bool isModel)
      {
          // isModel chooses between the model and parameter template queries, both made with the
          // same component type and id.
          var collection = isModel ? this.MethodTemplateManager.GetModelMethodTemplates<TemplateBase>(aModelType,aModelQdId ) :
                 this.MethodTemplateManager.GetParamMethodTemplates<TemplateBase>(aModelType,aModelQdId );
          var templates = new ObservableCollection<TemplateBase>();
          // A null or empty query result gives an empty collection, so callers never receive null.
          if (collection == null || collection.Count == 0) return templates;
        foreach (var tempTemp in collection)
          {
              // GetTemplateType builds a template object from each stored template's TemplateType
              // and However.BillsMethod, and GetDataFromTemplate fills it from the stored
              // template. The new object is added to the result, not the stored one.
              var tempType = GetTemplateType(tempTemp.TemplateType,However.BillsMethod);
              GetDataFromTemplate(tempType, tempTemp);
              templates.Add(tempType);
          }
  
        return templates;
      
        }


   
        /// <summary>
        /// 导出模板方法集
        /// </summary>
    
        public void Export()
        {
        }
        /// <summary>
        /// 导入当前构件类型的钢筋下料规则集
        /// </summary>
         public void ImportCurrent(ComponentItemNode aItem)
        {
        }



        /// <summary>
        /// 导入全部
        /// </summary>
        public void ImportAll()
        {
        }
        /// <summary>
        /// 导入全部的更新
        /// </summary>
        public void ImportAllAfterClear()
        {
        }

        public void Reset() 
        {
        }

        /// <summary>
        /// 定额数据反数为工程数据
        /// </summary>
        public void SaveQdToDe() 
        {
        }

        /// <summary>
        /// 获取当前规则库
        /// </summary>
        /// <returns></returns>
        public string GetActiveQdName() 
        {
            // Returns the name of RacGlobalContext.CurrentQdMethodBook.
            return RacGlobalContext.CurrentQdMethodBook.Name;
        }

        /// <summary>
        /// 获取工程名字
        /// </summary>
        /// <returns></returns>
        public string GetActiveDeName()
        {
            // Returns the name of RacGlobalContext.ActiveProject.
            return RacGlobalContext.ActiveProject.Name;
        }

      #endregion




   
   
   
    }
}
