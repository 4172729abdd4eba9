/*
 * Three result keys whose strings repeat their constant names, so results are written and read
 * back under the same constants.
 */
namespace BriraLin.RAC.Core.DB.Property.Types
{
    /// <summary>
    /// 墙面拉剪孔洞挖补（MNWLJYJ）的结果项名：扣减前的量、扣减后的量、合并后的量。
    /// </summary>
    public static class EmnjzhipeiResult
    {
        public const string PreMNWLJYJ = "PreMNWLJYJ";
        public const string AfterMNWLJYJ = "AfterMNWLJYJ";
        public const string MNWLJYJ = "MNWLJYJ";
    }
}
