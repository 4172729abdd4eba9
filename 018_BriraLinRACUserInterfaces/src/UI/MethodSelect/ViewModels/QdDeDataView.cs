/*
 * Wraps a Qd method item as a view model for method selection by copying its fields once, at
 * construction. Later changes to the item are not reflected, and the auto-properties raise no
 * change notifications.
 */
namespace BriraLin.RAC.UserInterfaces.UI.MethodSelect.ViewModels
{
    using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
    using BriraLin.RAC.UserInterfaces.UI.MethodSelect.Interfaces;

    public class QdDeDataView : Microsoft.Practices.Prism.ViewModel.NotificationObject, IMethodDataView
    {
        private QdMethodDeItem deItem;

        public int Id { get; set; }
        public string NumberText { get; set; }
        public string TypeInfo { get; set; }
        public string ProjName { get; set; }
        public string Unit { get; set; }
        public string Expression { get; set; }
        public string DeConversion { get; set; }
        public string AssignConversion { get; set; }


        /// <summary>
        /// Copies each value from item as it stands. A null item throws NullReferenceException at
        /// the first read.
        /// </summary>
        public QdDeDataView(QdMethodDeItem item)
        {
            this.Id = item.Id;
            this.NumberText = item.NumberText;
            this.TypeInfo = item.TypeInfo;
            this.ProjName = item.ProjName;
            this.Unit = item.Unit;
            this.Expression = item.Expression;
            this.DeConversion = item.DeConversion;
            this.AssignConversion = item.AssignConversion;
        }
    }
}
