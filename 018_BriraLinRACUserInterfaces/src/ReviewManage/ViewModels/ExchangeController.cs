using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.ReviewManage.ViewModels
{
    /// <summary>
    /// The exchange of components with a collaboration platform: its window of components and its window
    /// of rooms to and from Excel.
    /// </summary>
    public class ExchangeController
    {
        private static ExchangeController instance;
        private BimWindowBase exchangeComponentForm;
        private BimWindowBase roomExcelIoComponentForm;

        public static ExchangeController Instance
        {
            get { return instance ?? (instance = new ExchangeController()); }
        }

        public BimWindowBase ExchangeComponentForm
        {
            get { return exchangeComponentForm ?? (exchangeComponentForm = new BimWindowBase { Title = "构件交换" }); }
        }

        public BimWindowBase RoomExcelIoComponentForm
        {
            get { return roomExcelIoComponentForm ?? (roomExcelIoComponentForm = new BimWindowBase { Title = "房间导入导出" }); }
        }
    }
}
