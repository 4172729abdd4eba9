using System;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Controllers
{
    /// <summary>
    /// A grid row the basic conversion grid edits: its key, its text and the output it gives, and its tick.
    /// </summary>
    public class GridData : NotificationObject
    {
        public string GUID { get; set; } = Guid.NewGuid().ToString();

        public string Text { get; set; }

        public string ProjOutput { get; set; }

        public bool IsCheckRow { get; set; }
    }
}
