using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// What the wall-finish and room-grade deductions read on the options: the components selected
    /// for the deduction, the room's finish grade, the kind of deduction and whose log it writes.
    /// </summary>
    public partial class CalculatorOptions
    {
        /// <summary>
        /// The components selected for this deduction: those it deducts (DeductComponents), else
        /// every component meeting the base component.
        /// </summary>
        public List<ModelInstance> SelectModels
        {
            get
            {
                var listed = DeductComponents;
                if (listed.Count > 0)
                {
                    return listed.ToList();
                }
                return CurrentModel.GetIntersectComponents(BaseComponent).ToList();
            }
        }

        /// <summary>
        /// The finish grade of the room the base component is in: the room's named value
        /// ZhuangShiGrade (0, the default grade, without a room or a value).
        /// </summary>
        public int RoomZhuangShiGradeIndexInDb
        {
            get
            {
                var room = BaseComponent == null || BaseComponent.ComponentType == DB.Component.Types.ComponentType.FangJian
                    ? BaseComponent
                    : CurrentModel.GetIntersectComponents(BaseComponent).FirstOrDefault(c => c.ComponentType == DB.Component.Types.ComponentType.FangJian);
                return room == null ? 0 : (int)room.GetNamedNumber("ZhuangShiGrade");
            }
        }

        /// <summary>How the deduction changes the quantity (the options' deduct mode).</summary>
        public DeductMode DedcutType
        {
            get { return DeductMode; }
        }

        /// <summary>The component whose log the deduction writes (the base component).</summary>
        public ModelInstance LogOpObject
        {
            get { return BaseComponent; }
        }
    }
}
