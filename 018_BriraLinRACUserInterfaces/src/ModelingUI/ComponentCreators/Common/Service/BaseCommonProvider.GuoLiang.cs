/*
 * Extends the shared provider with helper services and UI hooks. The updater, modeling service,
 * document context and rule provider are created on first access, each given this provider, and
 * then reused. The scene, window and progress helpers are new on every read. A shared list holds
 * messages waiting for the user, and a setter-only property holds the geometry helper.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Models;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Services;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.ViewModels;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service
{
    public partial class BaseCommonProvider
    {
        /// <summary>
        /// These caches stay null until their property is first read, so each service is built at
        /// most once per provider.
        /// </summary>
        private ArchitectureUpdater _architectureUpdater;
        private ModelingService _modelingService;
        private DocumentContext _activeDocument;
        private AutoLayoutRuleProvider _autoLayoutRuleProvider;
        private readonly List<BeginInputMessage> _inputMessages = new List<BeginInputMessage>();

        public ArchitectureUpdater ArchitectureUpdater
        {
            get { return _architectureUpdater ?? (_architectureUpdater = new ArchitectureUpdater(this)); }
        }

        public ModelingService ModelingService
        {
            get { return _modelingService ?? (_modelingService = new ModelingService(this)); }
        }

        public DocumentContext ActiveDocument
        {
            get { return _activeDocument ?? (_activeDocument = new DocumentContext(this)); }
        }

        /// <summary>
        /// A fresh instance on each read, so state set on one is not seen through the next.
        /// </summary>
        public SceneInteractor SceneInteractor
        {
            get { return new SceneInteractor(); }
        }

        public WpfWindowHelper WpfWindowHelper
        {
            get { return new WpfWindowHelper(); }
        }

        public ProgressHelper ProgressHelper
        {
            get { return new ProgressHelper(); }
        }

        /// <summary>
        /// Tells the user what a layout made.
        /// </summary>
        public Action<int, int, string> LayoutResultShow
        {
            // Both counts are ignored; only the message is shown.
            get { return (made, of, message) => BriraLin.RAC.UserInterfaces.Common.MessageWindow.ShowMessage(message); }
        }

        /// <summary>
        /// The messages waiting for the user (a screen's prompt to begin an input).
        /// </summary>
        public IList<BeginInputMessage> InputMessages
        {
            // Returns the live list, so callers add to and read the shared queue directly.
            get { return _inputMessages; }
        }

        public void RemoveInputMessage(BeginInputMessage message)
        {
            // Matches by Kind, so every waiting message of that kind goes, not only the one
            // passed; a null message throws.
            _inputMessages.RemoveAll(m => m.Kind == message.Kind);
        }

        /// <summary>
        /// There is no default; this stays null until something sets it.
        /// </summary>
        public GeometricComputation GeometricComputation { get; set; }

        public AutoLayoutRuleProvider AutoLayoutRuleProvider
        {
            get { return _autoLayoutRuleProvider ?? (_autoLayoutRuleProvider = new AutoLayoutRuleProvider(this)); }
        }
    }
}
