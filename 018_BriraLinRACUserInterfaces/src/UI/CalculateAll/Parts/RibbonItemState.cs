namespace BriraLin.RAC.Core.Utilititys
{
    /// <summary>
    /// Which of the shell's screens the ribbon's items serve.
    /// </summary>
    public enum RibbonItemState
    {
        ShowngInstanceAttribute
    }
}
