namespace BriraLin.RAC.DeductionCalculators
{
    public abstract partial class AbstractInstanceCalculator
    {
        /// <summary>
        /// 计算器所算的扣减项的说明（如"抗剪拉筋体积"），由计算器在构造时给出。
        /// </summary>
        protected string XuBieInfo { get; set; }
    }
}
