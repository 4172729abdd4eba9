namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp
{
    /// <summary>
    /// 用这个枚举来确定表达式作用的范围
    /// </summary>
    public enum ModelInstancesHandleMode
    {
        /// <summary>
        /// This is the scope an expression applies to across the selected instances.
        /// </summary>
        AllEmpty,//都是空
        Same,//在同一个清单下
        NotSame,//不在统一单元下面
    }
}
