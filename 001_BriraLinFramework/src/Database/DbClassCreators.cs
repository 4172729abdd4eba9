using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;

namespace BriraLin.Framework.Database
{
    /// <summary>
    /// 数据库处理程序注册表
    /// The IDbClassCreator exports of this assembly (one per DbCategory, exported under the
    /// category's name), composed once and shared by every DbOperator.
    /// </summary>
    public static class DbClassCreators
    {
        private static readonly List<IDbClassCreator> _creators = new List<IDbClassCreator>();

        public static List<IDbClassCreator> Creators
        {
            get { return _creators; }
        }

        public static int Count
        {
            get { return _creators.Count; }
        }

        public static void Compose()
        {
            var container = new CompositionContainer(new AssemblyCatalog(typeof(DbClassCreators).Assembly));
            foreach (string category in Enum.GetNames(typeof(DbCategory)))
            {
                _creators.AddRange(container.GetExportedValues<IDbClassCreator>(category));
            }
        }
    }
}
