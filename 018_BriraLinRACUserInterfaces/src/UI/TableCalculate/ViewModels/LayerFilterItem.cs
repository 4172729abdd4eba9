namespace BriraLin.RAC.UserInterfaces.UI.TableCalculate.ViewModels
{
    using System;

    /// <summary>
    /// LayerFilterItem
    /// </summary>
    public class LayerFilterItem
    {
        /// <summary>
        /// Plain data holder whose fields are set by property initialisers.
        /// </summary>
        public LayerFilterItem()
        {
        }

        /// <summary>
        /// 层ID
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 层显示名称
        /// </summary>
        public string DisplayName { get; set; }
    }
}
