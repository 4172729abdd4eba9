/*
 * Declares the calls the quantity side makes on the cost program: activating or minimising it,
 * registering and dropping document ids, saving, testing the connection, and checking for projects
 * already opened there.
 */
using System;
using BriraLin.GclZaojiaAPI.DB;
using BriraLin.GclZaojiaAPI.Gcl;

namespace BriraLin.GclZaojiaAPI.Zaojia
{
    public interface IZaojiaSession
    {
        IWorksetManager WorksetManager { get; }

        /// <summary>
        /// 激活造价程序
        /// </summary>
        void ActivateZaoJia();

        /// <summary>
        /// 最小化造价程序
        /// </summary>
        void MinimizeZaoJia();

        /// <summary>
        /// 打开工程量文件后，上一次打开的Workset才打开
        /// </summary>
        void OpenLastWorkset();

        void RegisterDoc();

        void DestroyDocId(Guid docId);

        /// <summary>
        /// 存储ZaojiaSession
        /// </summary>
        void Save();

        /// <summary>
        /// Area can be both read and written; the interface sets no rule on its value.
        /// </summary>
        String Area
        {
            set;
            get;
        }

        bool TestConnect();

        void OnShutdown();

        /// <summary>
        /// IsProjectOpenedInZaoJia asks by ProjectInfo, while OpenProjectExistedInZaoJia works from
        /// a document Guid; each returns a bool.
        /// </summary>
        bool IsProjectOpenedInZaoJia(ProjectInfo projectInfo);
        bool OpenProjectExistedInZaoJia(Guid docId);
    }
}
