using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Reflection;
using System.Xml;
using BriraLin.Framework;
using BriraLin.GclZaojiaAPI.Gcl;
using BriraLin.GclZaojiaAPI.Zaojia;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.GclAddIn;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.Impl.DataManager.GclAddIn
{
    /// <summary>
    /// Joins the take-off (Gcl, 工程量) to the cost program (ZaoJia, 造价) through GclZaojiaAPI. The cost program
    /// is found by the setting ZaoJia.config (looked up as every config is, beside the add-in first): the assembly
    /// holding its IGclApplication and that class. Started, it gets this take-off's session and answers with its own.
    /// </summary>
    [Export(typeof(IAddInAppManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class AddInAppManager : IAddInAppManager
    {
        public const string ZaoJiaConfigFileName = "ZaoJia.config";

        private readonly GclSession _gclSession;
        private IGclApplication _zaoJiaApplication;

        [ImportingConstructor]
        public AddInAppManager(IRevitModelManager revitModelManager, IComponentGroupManager componentGroupManager)
        {
            _gclSession = new GclSession(revitModelManager, componentGroupManager);
        }

        public IGclSession GclSession
        {
            get { return _gclSession; }
        }

        /// <summary>
        /// The cost program's session since the last start; null before.
        /// </summary>
        public IZaojiaSession ZaoJiaSession { get; private set; }

        /// <summary>
        /// The setting is there and the assembly it names is.
        /// </summary>
        public bool ZaoJiaIsInstalled
        {
            get
            {
                var setting = ReadSetting();
                return setting != null && File.Exists(setting.Item1);
            }
        }

        /// <summary>
        /// Installed, and the cost program answers a test session.
        /// </summary>
        public bool ZaoJiaCanBeConnected
        {
            get
            {
                if (!ZaoJiaIsInstalled)
                {
                    return false;
                }
                try
                {
                    var session = GetZaoJiaApplication().TestZaojiaSession();
                    return session != null && session.TestConnect();
                }
                catch (Exception ex)
                {
                    FrameworkSetting.Logger.Error("造价程序无法连接", ex);
                    return false;
                }
            }
        }

        public bool ZaoJiaIsConnected
        {
            get { return ZaoJiaSession != null && ZaoJiaSession.TestConnect(); }
        }

        /// <summary>
        /// Starts the cost program with the take-off session unless it is connected already; true when its session
        /// answers.
        /// </summary>
        public bool StartupZaoJia()
        {
            if (ZaoJiaIsConnected)
            {
                return true;
            }
            if (!ZaoJiaIsInstalled)
            {
                return false;
            }
            try
            {
                ZaoJiaSession = GetZaoJiaApplication().OnStartup(_gclSession);
            }
            catch (Exception ex)
            {
                FrameworkSetting.Logger.Error("造价程序启动失败", ex);
                ZaoJiaSession = null;
            }
            return ZaoJiaIsConnected;
        }

        public void ShutdownZaoJia()
        {
            if (ZaoJiaSession != null)
            {
                ZaoJiaSession.OnShutdown();
                ZaoJiaSession = null;
            }
            if (_zaoJiaApplication != null)
            {
                _zaoJiaApplication.OnShutdown();
                _zaoJiaApplication = null;
            }
        }

        /// <summary>
        /// The cost program's IGclApplication, created once from the assembly and class the setting names.
        /// </summary>
        private IGclApplication GetZaoJiaApplication()
        {
            if (_zaoJiaApplication == null)
            {
                var setting = ReadSetting();
                var assembly = Assembly.LoadFrom(setting.Item1);
                _zaoJiaApplication = (IGclApplication)Activator.CreateInstance(assembly.GetType(setting.Item2, true));
            }
            return _zaoJiaApplication;
        }

        /// <summary>
        /// The setting's assembly path (relative to the setting's folder, or full) and class name; null without the
        /// setting.
        /// </summary>
        private static Tuple<string, string> ReadSetting()
        {
            var path = CoreSetting.GetConfigPath(ZaoJiaConfigFileName);
            if (!File.Exists(path))
            {
                return null;
            }
            var document = new XmlDocument();
            document.Load(path);
            var root = document.DocumentElement;
            return Tuple.Create(Path.Combine(Path.GetDirectoryName(path), root.GetAttribute("Assembly")), root.GetAttribute("Application"));
        }
    }
}
