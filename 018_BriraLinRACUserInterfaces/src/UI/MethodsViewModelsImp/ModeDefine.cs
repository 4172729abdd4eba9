namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp
{
    public enum ModeDefine
    {
        /// <summary>
        /// This selects bill or quota, combined with define, instance, or parameter.
        /// </summary>
        QdDefine,
        QdInstance,
        QdParam,
        DeDefine,
        DeInstance,
        DeParam,

        /// <summary>
        /// The method panel's editing of the methods shown (the instance method window leaves it so).
        /// </summary>
        EditModel,

        /// <summary>
        /// The method import/export windows over a method database file (file); the measure plug-in and the MEP
        /// measure types (plugin, pipe, cable, aperture) are another product's: nothing here opens them so.
        /// </summary>
        file,
        plugin,
        pipe,
        cable,
        aperture
    }
}
