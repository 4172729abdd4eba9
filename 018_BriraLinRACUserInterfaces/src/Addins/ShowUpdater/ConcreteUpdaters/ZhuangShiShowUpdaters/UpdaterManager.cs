/*
 * Six concrete updaters, one per finish category, inherit Execute unchanged from
 * ZhuangShiShowUpdater and differ only in identity. Each one's ID comes from the static
 * m_UpdaterId field of its matching UpdaterFun class, and its name and information strings repeat
 * its own class name.
 */
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using Autodesk.Revit.DB.Structure;
using BriraLin.RAC.Core.RevitUtilities;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;


namespace BriraLin.RAC.UserInterfaces.Addins.ShowUpdater.ConcreteUpdaters.ZhuangShiShowUpdaters
{
    /// <summary>
    /// 由于在项目东西太多，我现在如果要创建太多的updater,所以我在这里使用多个Updater但是里面的方法相同，只有ID垓变了
    /// 
    /// 地面
    /// </summary>
    
    public class DiMianShowUpdater:ZhuangShiShowUpdater
    {
        /// <summary>
        /// Revit tells registered updaters apart by UpdaterId, so the six static fields these
        /// classes read must hold distinct IDs. Two categories sharing a value would collide as one
        /// updater.
        /// </summary>
        public override UpdaterId GetUpdaterId()
        {
            return DiMianUpdaterFun.m_UpdaterId;
        }

        /// <summary>
        /// This is a literal copy of the class name, so renaming the class leaves the reported name
        /// unchanged unless the string is edited too.
        /// </summary>
        public override string GetUpdaterName()
        {
            return "DiMianShowUpdater";
        }

        public override string GetAdditionalInformation()
        {
            return "DiMianShowUpdater Test";
        }

        
    }

    /// <summary>
    /// 墙面
    /// </summary>
    public class QiangMianShowUpdater : ZhuangShiShowUpdater
    {
        /// <summary>
        /// Follows the DiMianShowUpdater pattern, with the ID drawn from QiangMianUpdaterFun
        /// instead.
        /// </summary>
        public override UpdaterId GetUpdaterId()
        {
            return QiangMianUpdaterFun.m_UpdaterId;
        }

        public override string GetUpdaterName()
        {
            return "QiangMianShowUpdater";
        }

        public override string GetAdditionalInformation()
        {
            return "QiangMianShowUpdater Test";
        }
    }

    /// <summary>
    /// 墙裙
    /// </summary>
    public class QiangQunShowUpdater : ZhuangShiShowUpdater
    {
        /// <summary>
        /// No check is made on the field here, so a field that has not been set yet is returned as
        /// it is.
        /// </summary>
        public override UpdaterId GetUpdaterId()
        {
            return QiangQunUpdaterFun.m_UpdaterId;
        }

        public override string GetUpdaterName()
        {
            return "QiangQunShowUpdater";
        }

        public override string GetAdditionalInformation()
        {
            return "QiangQunShowUpdater Test";
        }
    }

    /// <summary>
    /// 其他面
    /// </summary>
    public class QiTaMianShowUpdater : ZhuangShiShowUpdater
    {
        /// <summary>
        /// Same shape as the other subclasses; QiTaMianUpdaterFun is the only link from this class
        /// to its ID.
        /// </summary>
        public override UpdaterId GetUpdaterId()
        {
            return QiTaMianUpdaterFun.m_UpdaterId;
        }

        public override string GetUpdaterName()
        {
            return "QiTaMianShowUpdater";
        }

        public override string GetAdditionalInformation()
        {
            return "QiTaMianShowUpdater Test";
        }

    }
    /// <summary>
    /// 天棚
    /// </summary>
    public class TianPengShowUpdater : ZhuangShiShowUpdater
    {
        /// <summary>
        /// The ID source is TianPengUpdaterFun, and the strings below are fixed to this class's
        /// name.
        /// </summary>
        public override UpdaterId GetUpdaterId()
        {
            return TianPengUpdaterFun.m_UpdaterId;
        }

        public override string GetUpdaterName()
        {
            return "TianPengShowUpdater";
        }

        public override string GetAdditionalInformation()
        {
            return "TianPengShowUpdater Test";
        }

    }
    /// <summary>
    /// 踢脚
    /// </summary>
    public class TiJiaoShowUpdater : ZhuangShiShowUpdater
    {
        /// <summary>
        /// Adding another category means a new subclass in this file, with these three overrides
        /// and an ID field of its own on a matching UpdaterFun class.
        /// </summary>
        public override UpdaterId GetUpdaterId()
        {
            return TiJiaoUpdaterFun.m_UpdaterId;
        }

        public override string GetUpdaterName()
        {
            return "TiJiaoShowUpdater";
        }

        public override string GetAdditionalInformation()
        {
            return "TiJiaoShowUpdater Test";
        }
    }
    

}
