using System;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.Addins.ShowUpdater
{
    /// <summary>
    /// Ids of the show updaters. Revit registers an updater only for the add-in whose AddInId it
    /// carries, so each id pairs the add-in's manifest AddInId (BriraLinRac.cfg) with a Guid of
    /// its own that stays the same across sessions.
    /// </summary>
    internal static class ShowUpdaterIds
    {
        internal static readonly AddInId AddInId = new AddInId(new Guid("5b0d6c8e-3f4a-4e2b-9c71-2a8d4f6e1b93"));
    }

    public static class DiMianUpdaterFun
    {
        public static readonly UpdaterId m_UpdaterId = new UpdaterId(ShowUpdaterIds.AddInId, new Guid("ae941d21-bf60-4cf5-8455-ddda98506d8b"));
    }

    public static class QiangMianUpdaterFun
    {
        public static readonly UpdaterId m_UpdaterId = new UpdaterId(ShowUpdaterIds.AddInId, new Guid("b7d93985-3c31-4481-a1fa-c02d50f39f90"));
    }

    public static class QiangQunUpdaterFun
    {
        public static readonly UpdaterId m_UpdaterId = new UpdaterId(ShowUpdaterIds.AddInId, new Guid("00a6f670-cd20-4d98-b0c8-25ed1e8d8489"));
    }

    public static class QiTaMianUpdaterFun
    {
        public static readonly UpdaterId m_UpdaterId = new UpdaterId(ShowUpdaterIds.AddInId, new Guid("8b366bd7-a627-4ebe-a809-9d36393cf1b5"));
    }

    public static class TianPengUpdaterFun
    {
        public static readonly UpdaterId m_UpdaterId = new UpdaterId(ShowUpdaterIds.AddInId, new Guid("d7272ce4-0c4a-471b-bf35-7206c56e739b"));
    }

    public static class TiJiaoUpdaterFun
    {
        public static readonly UpdaterId m_UpdaterId = new UpdaterId(ShowUpdaterIds.AddInId, new Guid("c0df18b1-1ed2-43bd-b027-664bedbb6de0"));
    }

    public static class ZhuanMoUpdaterFun
    {
        public static readonly UpdaterId m_UpdaterId = new UpdaterId(ShowUpdaterIds.AddInId, new Guid("93bb772a-9e36-4c7e-a4c6-23f9c7606c3f"));
    }
}
