/*
 * Finds the family name of a Revit element through the wrapper interfaces and returns an empty
 * string whenever the name cannot be found.
 */
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.RevitElementUtils
{
    public static class RevitElementUtils
    {
        /// <summary>
        /// 根据构件获取构件的族名称
        /// </summary>
        /// <param name="e">构件</param>
        /// <returns></returns>
        public static string GetFamilyName(IElement e)
        {
            string familName = string.Empty;
            var ins = e as IFamilyInstance;
            // A family instance takes the name from its symbol's family; an instance without a
            // symbol falls through to the element type path below.
            if (ins != null && ins.Apply(p=>p.Symbol != null))
            {
                var symbol = ins.Symbol.Apply(p => p.Family);
                // Empty when the symbol has no family.
                familName =  symbol == null ? "" : symbol.Name;
            }
            else
            {
                IDocument doc = e.Apply(p => p.Document);
                // Other elements read the family name parameter of their element type; the type is
                // fetched once for this test and again for the cast.
                if (doc != null && doc.Apply(p=>p.get_Element(e.Apply(a=>a.GetTypeId()))) != null)
                {
                    var etype = doc.Apply(p => p.get_Element(e.Apply(a => a.GetTypeId())).As<IElementType>());
                    var param = etype.Apply(p => p.get_Parameter(BuiltInParameter.SYMBOL_FAMILY_NAME_PARAM));
                    // Also stays empty when the document is missing or the type id finds no
                    // element.
                    familName = param == null ? "" : param.AsString();
                }
            }
            return familName;
        }
    }
}
