
namespace BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd
{
    /// <summary>
    /// A calculation-rule template that also records which bill database it uses.
    /// </summary>
    public class QdMethodTemplate : MethodTemplateBase
    {
        /// <summary>
        /// 清单数据库路径
        /// </summary>
        public string QdDbName { get; set; }
    }
}
