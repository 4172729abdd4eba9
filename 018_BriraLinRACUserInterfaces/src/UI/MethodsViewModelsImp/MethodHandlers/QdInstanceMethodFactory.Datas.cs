using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodHandlers
{
    public partial class QdInstanceMethodFactory
    {
        /// <summary>
        /// A new own (not automatic) method of the instance.
        /// </summary>
        public Core.DB.MethodOfWork.Method.MethodInstance NewOwnMethod(ModelInstance instance)
        {
            return NewMethod(instance);
        }

        /// <summary>
        /// The bill methods one may give an instance: the bill method templates, by name.
        /// </summary>
        public IList<MethodDeclare> MethodDeclares
        {
            get { return TemplateManager.GetAllQdMethodTemplates().Select(t => new MethodDeclare { Name = t.Name, Method = t }).ToList(); }
        }

        /// <summary>
        /// The rows of the instance's method: a row per bill item with its quota items; null without a method.
        /// </summary>
        public List<MethodDataBase> LoadMethodDatas(ModelInstance instance)
        {
            var method = GetMethod(instance);
            if (method == null)
            {
                return null;
            }
            var rows = new List<MethodDataBase>();
            foreach (var item in method.GetAllUsedMethodItems().OfType<MethodItemQd>())
            {
                var row = new MethodDataQd(item, Methods);
                row.InitCompParams(item);
                row.MethodDatas.AddRange(item.DeItems.Select(de => (MethodDataBase)new MethodDataDe(de, Methods)));
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>
        /// Makes the instance's own method of the rows shown: their bill items, or a template row's items.
        /// </summary>
        public void SaveMethodDatas(ModelInstance instance, List<MethodDataBase> methodDatas)
        {
            var method = Methods.GetMethodInstance(instance.Guid, false);
            if (method == null)
            {
                method = NewMethod(instance);
                Methods.AddMethodInstance(method, false);
            }
            method.Clear();
            foreach (var row in methodDatas.Where(data => data.IsVisible()))
            {
                var declared = row as DeclaredMethodData;
                if (declared != null)
                {
                    foreach (var item in CreateMethodInstance(declared.Template, instance).GetAllUsedMethodItems())
                    {
                        method.AddMethodItem(item);
                    }
                }
                else if (row is MethodDataQd && ((MethodDataQd)row).MethodItem != null)
                {
                    method.AddMethodItem(((MethodDataQd)row).MethodItem);
                }
            }
        }
    }
}
