/*
 * A named quantity with an expression, unit, property expression and numeric value, all settable.
 */
namespace BriraLin.RAC.Core.DB.MethodOfWork.Method
{
    public interface IQuantity
    {
        string Name { get; set; }

        string Expression { get; set; }

        string Unit { get; set; }

        string PropExpression { get; set; }

        double Value { get; set; }
    }
}
