/*
 * Stores and reads an integer RacComponentFlag on a Revit element through extensible storage. Both
 * methods use the same schema GUID and the field name RacRacRacDataScheFlag, so a value written by
 * SetRacExtendData is what GetRacExtendData reads back. An element without a valid entity reads as
 * RacComponentFlag.None.
 */
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.ExtensibleStorage;
using System;
using BriraLin.Framework;
using BriraLin.RvtWrapper.Core.Creation;

namespace BriraLin.RAC.Core.RevitUtilities
{
    public static class RevitExtendDataUtils
    {
        private static readonly Guid RacScheduleDataGuid = Guid.ParseExact("B295C570-B090-4BAF-86B0-A5B167872E20", "D");
        private static readonly Guid RacScheduleDataGuidForInstaance = Guid.ParseExact("B295C570-B090-4BAF-86B0-A5B167872E21", "D");
        /// <summary>
        /// 设置Rvt扩展属性
        /// </summary>
        /// <param name="rvtElem">元素</param>
        /// <param name="racFlag">是否忽略转换</param>
        public static void SetRacExtendData(IElement rvtElem,RacComponentFlag racFlag= RacComponentFlag.BimcComponentIgnoreConver)
        {
            // The entity is created through the ICreationApplication exported by the MEF
            // container. If no flag argument is given, BimcComponentIgnoreConver is stored.
            var entity = MefContainer.Container.GetExportedValue<ICreationApplication>().NewEntity(RacScheduleDataGuidForInstaance);
            var f = entity.Schema.GetField("RacRacRacDataScheFlag");
            // The enum is stored as its int value and is cast back to the enum when read.
            entity.Set<int>(f, (int)racFlag);
            rvtElem.SetEntity(entity);

        }
        /// <summary>
        /// 获取Rvt扩展属性
        /// </summary>
        /// <param name="rvtElem">元素</param>
        /// <returns></returns>
        public static RacComponentFlag GetRacExtendData(this IElement rvtElem)
        {
            // The entity is read through the schema of its GUID; before any is written there is none.
            var schema = MefContainer.Container.GetExportedValue<ICreationApplication>().Lookup(RacScheduleDataGuidForInstaance);
            var entity = schema == null ? null : rvtElem.GetEntity(schema);
            // A missing schema, a missing entity and an invalid entity all fall back to None.
            if (entity != null && entity.IsValid())
            {
                var f = entity.Schema.GetField("RacRacRacDataScheFlag");
                var data = entity.Get<int>(f);
                return (RacComponentFlag)data;
            }
            else
                return RacComponentFlag.None;
        }
    }
}
