/*
 * Holds a combo-box text value and two lists for binding, one of z.ke entries and one of
 * MethodItemModel entries. Each property only stores or returns its field. None of the setters
 * raises a change notification, even though the class derives from ObservableObject. The lists are
 * swapped as whole references, and null is kept as given.
 */
namespace BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork
{
    using System.Collections.Generic;
    using BriraLin.RAC.Core.Support;
    using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Models;

    internal class CalculationAllSetting : ObservableObject
    {
        #region Fields (3) 

        private string comboxValue;

        /// <summary>
        /// These two fields have no access modifier, so they are private by default; only the
        /// properties below expose them.
        /// </summary>
        IList<z.ke> equipmentTypeListComponentSource;
        IList<MethodItemModel> methodItemModelListComponentSource;

        #endregion Fields 

        #region Properties (3) 

        public string ComboxValue
        {
            get
            {
                return this.comboxValue;
            }

            set
            {
                this.comboxValue = value;
            }
        }

        /// <summary>
        /// 组成内容选中状态
        /// </summary>
        public IList<z.ke> EquipmentTypeListComponentSource
        {
            get
            {
                return this.equipmentTypeListComponentSource;
            }

            set
            {
                this.equipmentTypeListComponentSource = value;
            }
        }

        public IList<MethodItemModel> MethodItemModelListComponentSource
        {
            get
            {
                return this.methodItemModelListComponentSource;
            }

            set
            {
                this.methodItemModelListComponentSource = value;
            }
        }

        #endregion Properties 
    }

}
