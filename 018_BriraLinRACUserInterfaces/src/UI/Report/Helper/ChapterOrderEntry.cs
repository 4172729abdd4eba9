/*
 * Pairs a chapter number with a ChapterOrderInfo for ordering report chapters, and raises a
 * property-change notification whenever either one is set so that bound views refresh.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Report.Helper
{
    using BriraLin.RAC.Core.Support;
    using BriraLin.RAC.UserInterfaces.Controllers;

    /// <summary>
    ///     表示定额报表章节信息
    /// </summary>
    internal class ChapterOrderEntry : ObservableObject
    {
        #region Fields

        /// <summary>
        ///     章节的编号
        /// </summary>
        private string number;

        /// <summary>
        ///     章节的顺序
        /// </summary>
        private ChapterOrderInfo orderInfo;

        #endregion

        #region Properties

        /// <summary>
        ///     章节的编号
        /// </summary>
        public string Number
        {
            get { return number; }
            set
            {
                number = value; 
                // The notification comes after the assignment, so handlers that read Number see
                // the new value; it fires even when the value has not changed.
                base.NotifyPropertyChange(UIPropertyChanged.PROPERTY_NUMBER);//编号
            }
        }

        /// <summary>
        ///     章节的顺序
        /// </summary>
        public ChapterOrderInfo OrderInfo
        {
            get { return orderInfo; }
            set
            {
                orderInfo = value;
                // This setter takes its property-name constant from CostBuilderHelper, not from
                // UIPropertyChanged.
                base.NotifyPropertyChange(CostBuilderHelper.OrderInfo);
            }
        }

        #endregion
    }
}
