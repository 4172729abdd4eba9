/*
 * Works out deduction quantities for entities. GetDeductionProperties takes a component id, finds
 * each record naming it as the outer component, loads that record's inner entity through a new
 * DbFasade, and computes one DefineProperty per deducting entity. The two CalcProperties overloads
 * here load or unwrap an Entity and pass it on to other overloads. A static field holds the
 * current opened file name for every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Calculate.DbIO;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB.DataModel;
using BriraLin.Framework.Log;

namespace BriraLin.RAC.DeductionCalculators
{
    /// <summary>
    /// 根据当前构件获取工程量
    /// </summary>
    public partial class BaseDeductionCalculator
    {
        /// <summary>
        /// Static, so all instances and threads share one value; it stays empty until
        /// SetCurrentOpenedFileName is called.
        /// </summary>
        public static string _CurrentOpenedFileName = "";

        #region 扣除物理量计算接口

        /// <summary>
        /// Returns null, not an empty list, when no record names compId as outer component, so
        /// callers must check for null.
        /// </summary>
        public List<DefineProperty> GetDeductionProperties(long compId)
        {
            List<DefineProperty> properties = new List<DefineProperty>();
            DbFasade fasade = new DbFasade();

            List<RComponent> listRs = fasade.GetRComponentsByOutComp(compId);
            if (listRs.Count < 1)
            {
                BSSubmitLog.Write("指定构件没有被扣减。");
                return null;
            }

            foreach (RComponent r in listRs)
            {
                RACObject ract = new RACObject();
                // The inner id is looked up as an ENTITY and wrapped so the RACObject overload can
                // cast it to Entity.
                ract.CompObject = fasade.FindObject(r.InnerCompID, (int)ComponentType.ENTITY);
                properties.Add(this.CalcProperties(ract));
            }
            return properties;
        }

        /// <summary> 扣除量计算 </summary>
        /// <param name="compObject"> 构件对象 </param>
        public DefineProperty CalcProperties(RACObject compObject)
        {
            // A non-Entity object throws InvalidCastException; a null one throws when
            // EntityProperty is read.
            Entity entity = (Entity)compObject.CompObject;
            return this.CalcProperties(compObject, entity.EntityProperty);
        }

        /// <summary> 扣除量计算 </summary>
        /// <param name="compId"> 构件Id </param>
        public DefineProperty CalcProperties(long compId)
        {
            DbFasade fasade = new DbFasade();
            // The direct cast throws if the stored object is not an Entity.
            Entity entity = (Entity)fasade.FindObject(compId, (int)ComponentType.ENTITY);
            return this.CalcProperties(entity);
        }

        #endregion 扣除物理量计算接口

        public static void SetCurrentOpenedFileName(String currentName)
        {
            _CurrentOpenedFileName = currentName;
        }

        public static string GetCurrentOpenedFileName()
        {
            return _CurrentOpenedFileName;
        }
    }
}
