/*
 * Lets callers ask a document view to locate an instance by element Guid.
 */
using System;

namespace BriraLin.GclZaojiaAPI.Gcl
{
    /// <summary>
    /// 操作工程量文档的视图
    /// </summary>
    public interface IView
    {
        void LocateGjInstance(Guid elemId);
    }
}
