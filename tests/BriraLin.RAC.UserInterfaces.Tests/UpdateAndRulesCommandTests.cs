/*
 * Checks that BindingRulesCommand returns Cancelled when no licence is present. The constructor
 * writes a model with one level to a temp file and opens it. It then wraps the same Application in
 * the ExternalCommandData the command receives. Dispose deletes the file.
 */
using System;
using System.IO;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Tests
{
    /// <summary>
    /// The rule binding, which rests on an outside service: no licence here.
    /// </summary>
    public class UpdateAndRulesCommandTests : IDisposable
    {
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        private readonly ExternalCommandData data;

        public UpdateAndRulesCommandTests()
        {
            File.WriteAllText(path, "<model title='Rules' units='mm'><level id='L1' name='1F' elevation='0'/></model>");
            var application = new Application();
            application.OpenDocumentFile(path);
            data = new ExternalCommandData(new UIApplication(application));
        }

        public void Dispose()
        {
            File.Delete(path);
        }

        [Fact]
        public void WithoutALicenceTheRulesAreNotBound()
        {
            string message = null;
            // The message starts as null and the element set is passed as null; only the Result is
            // checked.
            Assert.Equal(Result.Cancelled, new BindingRulesCommand().Execute(data, ref message, null));
        }
    }
}
