namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.EnumType
{
    /// <summary>
    /// The keys of the texts the method item controls show.
    /// </summary>
    public enum LanguageKeyEnum
    {
        hint,
        del_method_tips
    }
}
