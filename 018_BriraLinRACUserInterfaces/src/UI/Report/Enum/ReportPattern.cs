/*
 * Three report patterns; Shared, value 0, is the default.
 */
using System;

namespace BriraLin.RAC.UserInterfaces.UI.Report.Enum
{
    public enum ReportPattern
    {
        /*系统默认*/
        Shared,
        /*清单数据库*/
        QdOwned,
        /*措施项目数据库*/
        DeOwned
    }
}
