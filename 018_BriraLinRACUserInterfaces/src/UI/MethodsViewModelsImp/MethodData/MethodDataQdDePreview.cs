/*
 * A preview row built on the De row. NumberText, ProjectName and Code are written to both
 * MethodItemDe and MethodItemHa so the two items stay in step. Unit and AssignConversion touch
 * only MethodItemDe, and AssignConversion is stored in its PlanDocument field. The edit control is
 * always hidden, so a preview never reads the static handler for visibility.
 */
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData
{
    public class MethodDataQdDePreview : MethodDataQdDe
    {
        public override string NumberText
        {
            get
            {
                return MethodItemDe.NumberText;
            }
            set
            {
                string val = value;
                if (string.Compare(val, MethodItemDe.NumberText) == 0)
                    return;
                MethodItemDe.NumberText = val;
                // The Ha item is updated in the same step as the De item. When the value is
                // unchanged, both writes are skipped together.
                MethodItemHa.NumberText = val;
                OnPropertyChanged("NumberText");
            }
        }

        public override string ProjectName
        {
            get
            {
                return MethodItemDe.ProjectName;
            }
            set
            {
                string val = value;
                if (string.Compare(val, MethodItemDe.ProjectName) == 0)
                    return;
                MethodItemDe.ProjectName = val;
                // Keeps the Ha item's project name matching the De item's after each real change.
                MethodItemHa.ProjectName = val;
                OnPropertyChanged("ProjectName");
            }
        }

        /// <summary>
        /// Для отображения кода в гриде, туда сырой код не подходит
        /// </summary>
        public override string Code
        {
            get { return MethodItemDe.CodeTemplateField; }
            set
            {
                MethodItemDe.CodeTemplateField = value;
                // No equality check here, so each set writes both items and notifies, even when
                // the value is unchanged.
                MethodItemHa.CodeTemplateField = value;
                OnPropertyChanged("Code");
            }
        }

        public override string Unit
        {
            get { return MethodItemDe.Unit; }
            set
            {
                MethodItemDe.Unit = value;
                OnPropertyChanged("Unit");
            }
        }

        public override string AssignConversion
        {
            get { return MethodItemDe.PlanDocument; }
            set
            {
                MethodItemDe.PlanDocument = value;
                OnPropertyChanged("AssignConversion");
            }
        }

        bool isVisable = false;

        /// <summary>
        /// A plain notifying flag held by the row, not stored on either item.
        /// </summary>
        public bool IsVisable
        {
            get { return isVisable; }
            set
            {
                isVisable = value;
                OnPropertyChanged("IsVisable");
            }
        }

        public override System.Windows.Visibility EditVisibility
        {
            get
            {
                // Fixed at Hidden, unlike the base's admin check.
                return System.Windows.Visibility.Hidden;
            }
        }
        /// <summary>
        /// Chains to the parameterless base, which creates EditCommand but does no item-based
        /// setup; the item is then assigned directly, without OrderInChapter or event wiring.
        /// </summary>
        public MethodDataQdDePreview(MethodItemDe item)
            : base()
        {
            MethodItemDe = item;
        }
    }
}
