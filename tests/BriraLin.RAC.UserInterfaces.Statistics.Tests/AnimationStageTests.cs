/*
 * Runs the animation service the way the 4D window does: the constructor writes the model XML to a
 * temp file, opens it through a Revit Application, and gives the service a UIApplication over that
 * same Application. Each test calls StartAnimation with a list of stages and then stops MTimer at
 * once, so the service only advances when the test itself calls Idle. This keeps every step in a
 * fixed order. xUnit makes a new instance per test, so each test has its own document and service,
 * and Dispose deletes that test's file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow;
using BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.DateViewModel;
using BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.DateViewModel.Enums;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Statistics.Tests
{
    /// <summary>
    /// The 4D window's stage-by-stage animation on a stand-in model, driven as its view model drives it: the
    /// requests are handed to the service and carried out in Revit's idle handler.
    /// </summary>
    public class AnimationStageTests : IDisposable
    {
        /// <summary>
        /// Two 6000 mm walls on 1F, at y = 0 and y = 4000, so the first test can give each wall its
        /// own stage.
        /// </summary>
        private const string Model = @"<model title='Animation' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <wall id='W1' type='WT' level='L1' height='3000' start='0,0' end='6000,0'/>
  <wall id='W2' type='WT' level='L1' height='3000' start='0,4000' end='6000,4000'/>
</model>";

        /// <summary>
        /// A Guid file name gives every test instance its own file, and Dispose deletes it.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        private readonly Document document;
        private readonly AnimationService service;

        public AnimationStageTests()
        {
            // The XML must be on disk before OpenDocumentFile reads it from path.
            File.WriteAllText(path, Model);
            var application = new Application();
            document = application.OpenDocumentFile(path);
            service = new AnimationService { UiApp = new UIApplication(application) };
        }

        public void Dispose()
        {
            // The null-conditional call means Dispose doesn't throw when MTimer is null.
            service.MTimer?.Stop();
            File.Delete(path);
        }

        /// <summary>
        /// A stage bound to one component. Its constructors' date checks name WPF's message box, which Mono
        /// can't load, so the stage is made without them: the animation reads only its component list.
        /// </summary>
        private static TimeManagerDataViewModel Stage(string rvtId)
        {
            // GetUninitializedObject runs no constructor at all, so every field keeps its default
            // value and only ComponentList is set here.
            var stage = (TimeManagerDataViewModel)FormatterServices.GetUninitializedObject(typeof(TimeManagerDataViewModel));
            // One instance per stage, and its id is the value the animation looks up in the model.
            stage.ComponentList = new ObservableCollection<ModelInstance>
            {
                new ModelInstance(rvtId, new ModelDefine("w", Guid.Empty, ComponentType.Qiang))
            };
            return stage;
        }

        private void Idle()
        {
            // Calls the idle handler directly with a null sender and fresh arguments, doing one
            // step of whatever request is pending.
            service.IdlingResponse(null, new IdlingEventArgs());
        }

        [Fact]
        public void NextStepAfterTheSliderIsSetToTheEndFinishesTheAnimation()
        {
            // One stage per wall, keyed by the wall's UniqueId.
            var walls = new FilteredElementCollector(document).OfClass(typeof(Wall)).ToElements().ToList();
            service.StartAnimation(new List<TimeManagerDataViewModel> { Stage(walls[0].UniqueId), Stage(walls[1].UniqueId) });
            // Stopping the timer straight after the start leaves each later step to an explicit
            // Idle call.
            service.MTimer.Stop();
            // This first idle carries out the start.
            Idle();

            // The slider goes to the end before the NextStage request, and the request is handled
            // on the following idle.
            service.ChangeAnimationByParcent(100);
            service.AnimationStageEnum = AnimationStageEnum.NextStage;
            Idle();

            Assert.True(service.AllFinished);
            // When the animation has finished, the document must hold no DisplacementElement.
            Assert.Empty(new FilteredElementCollector(document).OfClass(typeof(DisplacementElement)).ToElementIds());
        }

        [Fact]
        public void ProgressOfStagesWhoseComponentsAreGoneFromTheModelIsZero()
        {
            // The id matches no element in the document.
            service.StartAnimation(new List<TimeManagerDataViewModel> { Stage("deleted-element") });
            service.MTimer.Stop();
            Idle();

            bool isChange;
            // With no component found, the reported progress is 0, and isChange is not checked.
            Assert.Equal(0, service.ReportParcent(out isChange));
        }
    }
}
