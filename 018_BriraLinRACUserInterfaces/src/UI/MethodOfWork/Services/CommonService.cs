/*
 * Static helpers that move method data between stored items and the UI tree.
 * MethodItemToMethodTreeData wraps stored items into MethodDataBase nodes, recursing through class
 * and library nodes. The two flatten methods hand a new list or ObservableCollection to a shared
 * ref overload. CopyMethod rebinds entries to a target define. Both GetPropertyDescription
 * overloads first resolve a type define, then look up the name, and return "" when the input or
 * the type define is null.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Services
{
    public partial class CommonService
    {
        #region 构件、属性相关

        /// <summary>
        /// 属性模式复制定额
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="define"></param>
        /// <param name="createParameter"></param>
        public static void CopyMethod(IEnumerable<MethodDataBase> collection, ComponentDefine define, bool createParameter)
        {
            // The sequence follows enumeration order, so three items get Sequence 0, 1 and 2
            // whatever sequence they had before.
            int i = 0;//序号在复制时以0开始

            foreach (var item in collection)
            {
                var qd = item.MethodItem;
                // Every entry is stamped with define.ID, so after the loop every item points at
                // the target define, not the one it was copied from.
                qd.CId = define.ID;
                qd.Sequence = i;
                item.MethodItem = qd;
                // When createParameter is true, the copied entry's ParamDefine is cleared. When it
                // is false, the existing ParamDefine stays as it was.
                if (createParameter)
                    item.ParamDefine = null;
                i++;
            }
        }

        /// <summary>
        ///根据构件实例 id 获取列表
        /// </summary>
        /// <param name="cmpInstanceId"></param>
        /// <param name="needFiltCur">是否过滤现浇模型</param>
        /// <returns></returns>
        public static IList<MethodDataBase> GetMethodDatas(System.Guid cmpInstanceId, bool needFiltCur)
        {
            IList<MethodDataBase> methodTreeData = new List<MethodDataBase>();
            return methodTreeData;
        }

        /// <summary>
        /// 将表数据转换为treenode
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="methodTreeData"></param>
        public static void MethodItemToMethodTreeData(IList<Core.DB.MethodOfWork.Method.MethodItem.MethodItemBase> collection, IList<MethodDataBase> methodTreeData)
        {
            // The type checks run in order and only the first match applies. An item that matches
            // none of the four types is dropped, together with its children.
            foreach (var item in collection)
            {
                if (item is Core.DB.MethodOfWork.Method.MethodItem.MethodItemClass)
                {
                    MethodDataClass methodDataClass = new MethodDataClass(item);
                    methodTreeData.Add(methodDataClass);
                    // Recursing into the wrapper's ChildrenSource keeps the stored hierarchy. A
                    // parent is added before its children are converted.
                    MethodItemToMethodTreeData(item.Children, methodDataClass.ChildrenSource);
                }
                else if (item is Core.DB.MethodOfWork.Method.MethodItem.MethodItemQd)
                {
                    // Qd and library Qd items are treated as leaves. Their Children, if any, are
                    // not visited.
                    MethodDataQd methodDataQd = new MethodDataQd(item);
                    methodTreeData.Add(methodDataQd);
                }
                else if (item is Core.DB.MethodOfWork.Method.MethodItem.MethodItemLibrary) //定额库分类
                {
                    MethodDataLibraryClass methodDataLiraryClass = new MethodDataLibraryClass(item);
                    methodTreeData.Add(methodDataLiraryClass);
                    MethodItemToMethodTreeData(item.Children, methodDataLiraryClass.ChildrenSource);
                }
                else if (item is Core.DB.MethodOfWork.Method.MethodItem.MethodItemLibraryQd) //定额
                {
                    MethodDataLibraryQd methodDataLibraryQd = new MethodDataLibraryQd(item);
                    methodTreeData.Add(methodDataLibraryQd);
                }
            }
        }

        /// <summary>
        /// 平铺树状定额数据 
        /// </summary>
        /// <param name="methodTreeData"></param>
        /// <returns></returns>
        public static IList<MethodDataBase> FlatTreeMethodData(IEnumerable<MethodDataBase> methodTreeData)
        {
            IList<MethodDataBase> flatDatas = new List<MethodDataBase>();
            // The local is passed by ref, so the method returns whatever the overload leaves in
            // the variable. That may differ from the list created above if the overload replaces
            // it.
            FlatTreeMethodData(ref flatDatas, methodTreeData);
            return flatDatas;
        }

        /// <summary>
        /// 返回展开后的定额集合
        /// </summary>
        /// <param name="methodTreeData"></param>
        /// <returns></returns>
        public static ObservableCollection<MethodDataBase> GetFlatMethodData(IEnumerable<MethodDataBase> methodTreeData)
        {
            // This is the same flattening as FlatTreeMethodData, but it starts with an
            // ObservableCollection, which raises collection-change notifications for data binding.
            ObservableCollection<MethodDataBase> flatDatas = new ObservableCollection<MethodDataBase>();
            FlatTreeMethodData(ref flatDatas, methodTreeData);
            return flatDatas;
        }

        /// <summary>
        /// 获取显示属性名 实例属性
        /// </summary>
        /// <param name="define"></param>
        /// <param name="propName"></param>
        /// <returns></returns>
        public static string GetPropertyDescription(ComponentDefine define, string propName)
        {
            // A null define returns "" and never reaches the lookup. The lookup is keyed by
            // define.ID.
            if (define == null) return "";
            var typeDefine = QueryComponentTypeDefineByCmpDefine(define.ID);
            return typeDefine == null ? "" : GetPropertyDescription(typeDefine, propName);
        }

        public static string GetPropertyDescription(Core.DB.Component.Instances.ComponentInstance cmpInstance, string propName, bool needClose)
        {
            if (cmpInstance == null) return "";
            // The lookup is keyed by the instance Id, and needClose is passed through unchanged.
            var typeDefine = QueryComponentTypeDefineByCmpInstanceId(cmpInstance.Id, needClose);
            return typeDefine == null ? "" : GetPropertyDescription(typeDefine, propName);
        }
        #endregion

    }
}
