/*
 * Lists the filter kinds that IFilter and IFilterStatus report as their FilterType.
 */
namespace BriraLin.GclZaojiaAPI.DB.Enum
{
    public enum FilterType
    {
        TreeFilter,
        ListFilter,
        SpecialtyType,
        Level,
        Workset,
        Custom,
        Abandoned,
        OrderId,
    }
}
