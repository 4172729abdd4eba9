/*
 * Compares Qd and De method templates by their numeric template id alone. Equals and GetHashCode
 * both read that same id, so two templates that compare equal always produce the same hash, as
 * sets, dictionaries and Distinct require.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.Utils
{
    public class MethodQdTemplateComparer : IEqualityComparer<QdMethodTemplate>
    {
        #region IEqualityComparer<QdMethodTemplate> 成员

        /// <summary>
        /// Every other field is ignored, so any two templates whose id is 0 count as the same
        /// template.
        /// </summary>
        public bool Equals(QdMethodTemplate a, QdMethodTemplate b)
        {
            return a.QdTplId == b.QdTplId;
        }

        public int GetHashCode(QdMethodTemplate p)
        {
            return p.QdTplId;
        }

        #endregion
    }

    public class MethodDeTemplateComparer : IEqualityComparer<DeMethodTemplate>
    {
        #region IEqualityComparer<DeMethodTemplate> 成员

        public bool Equals(DeMethodTemplate a, DeMethodTemplate b)
        {
            return a.DeTplId == b.DeTplId;
        }

        public int GetHashCode(DeMethodTemplate p)
        {
            return p.DeTplId;
        }

        #endregion
    }
}
