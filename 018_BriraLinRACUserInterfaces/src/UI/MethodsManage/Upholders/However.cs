namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.Upholders
{
    /// <summary>
    /// Which method a template is for: the bill (清单) method or the quota (定额) method.
    /// </summary>
    public enum However
    {
        BillsMethod,
        QuotaMethod
    }
}
