using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter.LouTiAdapters
{
    /// <summary>
    /// Reads a stair's size by its property code: the element's (or its type's) parameter named by
    /// the code, lengths in millimetres. Null when the stair has no such parameter or it is empty.
    /// </summary>
    public class LouTiTyAdapter : BasePropAdapter
    {
        public TranslateProperty GetProp(IElement f, string code)
        {
            IParameter parameter = FindParameter(f, code);
            if (parameter == null || !parameter.HasValue)
            {
                return null;
            }
            return new TranslateProperty(code) { Name = code, Text = TextOf(parameter), Value = ParameterValue(parameter) };
        }
    }

    /// <summary>
    /// Reads the stair sizes its adapters ask for (PTBBH, PBT, LGBH, LH, FSBH) the same way.
    /// </summary>
    public class LouTiToAdapter : LouTiTyAdapter
    {
    }
}
