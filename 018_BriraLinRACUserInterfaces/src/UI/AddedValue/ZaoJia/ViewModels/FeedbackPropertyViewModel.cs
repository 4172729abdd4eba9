using BriraLin.RAC.Core.DB.Property.ZaoJia;
using BriraLin.GclZaojiaAPI.DB.Enum;

namespace BriraLin.RAC.UserInterfaces.UI.AddedValue.ZaoJia.ViewModels
{
    /// <summary>
    /// Row for a feedback item: the columns are those of the cost property the cost program fed
    /// back (number, name, spec, unit, quantity, unit price, price); edits to Feature or Value are
    /// ignored.
    /// </summary>
    public class FeedbackPropertyViewModel : PropertyViewModel
    {
        private readonly ZaoJiaProperty zaoJiaProperty;

        public override QuantityType QuantityType
        {
            // Always 统称, so the base class reports HasItems as Collapsed for this row.
            get { return QuantityType.统称; }
        }
        public override string NumberText
        {
            get { return zaoJiaProperty.NumberText ?? string.Empty; }
        }

        public override string Name
        {
            get
            {
                return zaoJiaProperty.Name;
            }
        }
        public override string Feature
        {
            get
            {
                return zaoJiaProperty.Feature ?? string.Empty;
            }
            set { }
        }

        public override string Unit
        {
            get
            {
                return zaoJiaProperty.Unit ?? string.Empty;
            }
        }

        public override double Value
        {
            get
            {
                return zaoJiaProperty.Value;
            }
            set
            {
            }
        }

        public override double UnitPrice
        {
            get { return zaoJiaProperty.UnitPrice; }
        }

        public override double Price
        {
            get { return zaoJiaProperty.Price; }
        }


        public FeedbackPropertyViewModel(ZaoJiaProperty zaoJiaProperty)
        {
            this.zaoJiaProperty = zaoJiaProperty;
        }


    }
}
