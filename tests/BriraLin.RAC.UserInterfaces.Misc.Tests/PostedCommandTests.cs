/*
 * Posts a Revit command with a wall filter and a callback, then makes edits in a transaction and
 * runs two idle ticks to check that the callback fires once with only the changed wall. UIHost is
 * static, so it is reset before the test and again in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Common.RevitCommandHelper;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Misc.Tests
{
    /// <summary>
    /// A posted Revit command: once it ran (the next idle tick), the callback gets the elements it added or changed
    /// that pass the filter, once.
    /// </summary>
    public class PostedCommandTests : IDisposable
    {
        private readonly string path = Path.Combine(Path.GetTempPath(), "posted-" + Guid.NewGuid().ToString("N") + ".xml");

        [Fact]
        public void CallbackGetsTheChangedWallsOnceAfterTheCommand()
        {
            File.WriteAllText(path, @"<model title='Posted' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <wall id='W1' type='WT' level='L1' start='0,0' end='6000,0'/>
</model>");
            UIHost.Reset();
            var uiApp = new UIApplication(new Autodesk.Revit.ApplicationServices.Application());
            var doc = uiApp.OpenAndActivateDocument(path).Document;
            var calls = new List<IList<ElementId>>();

            // Posting only queues the command, and the callback does not run until an idle tick.
            ModelWithRevitCommand.PostModelCommand(PostableCommand.FloorByFaceModeling, uiApp, (ids, app) => calls.Add(ids), new ElementClassFilter(typeof(Wall)));
            Assert.Single(UIHost.PostedCommands);

            var wall = new FilteredElementCollector(doc).OfClass(typeof(Wall)).First();
            var level = new FilteredElementCollector(doc).OfClass(typeof(Level)).First();
            // Changes a wall and a level in one transaction; the level fails the wall filter and
            // must not reach the callback.
            using (var t = new Transaction(doc, "command"))
            {
                t.Start();
                wall.Location.Move(new XYZ(1, 0, 0));
                level.Name = "一层";
                t.Commit();
            }
            // Two idle ticks show the callback runs on one tick only, so calls stays at a single
            // entry.
            UIHost.DoIdle();
            UIHost.DoIdle();

            Assert.Single(calls);
            // Distinct lets repeated entries of the same id pass, but the wall's id must be the
            // only one.
            Assert.Equal(new[] { wall.Id.IntegerValue }, calls[0].Select(id => id.IntegerValue).Distinct());
        }

        public void Dispose()
        {
            UIHost.Reset();
            File.Delete(path);
        }
    }
}
