using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.Core.DB.Property
{
    public partial class InterResult
    {
        /// <summary>The result's named numbers, one prop each.</summary>
        public ResultProps Props
        {
            get
            {
                var props = new ResultProps(this);
                props.AddRange(_values.Where(pair => pair.Value is double).Select(pair => new BaseDoubleProp(this, pair.Key)));
                return props;
            }
        }
    }

    /// <summary>The props of a result.</summary>
    public class ResultProps : List<BaseDoubleProp>
    {
        public ResultProps(InterResult result)
        {
            Result = result;
        }

        public InterResult Result { get; private set; }
    }

    /// <summary>The names of the model properties results are kept under.</summary>
    public static class ModelProperty
    {
        public const string Length = "Length";
        /// <summary>How the model was built (a Build_Type number).</summary>
        public const string Build_Type = "Build_Type";
    }

    /// <summary>A named number of a result.</summary>
    public class BaseDoubleProp
    {
        private readonly InterResult _result;

        public BaseDoubleProp(InterResult result, string propertyId)
        {
            _result = result;
            PropertyId = propertyId;
        }

        /// <summary>A new prop of the props' result (the options are those of the calculation).</summary>
        public BaseDoubleProp(ResultProps props, string propertyId, object options)
            : this(props.Result, propertyId)
        {
            props.Add(this);
        }

        public string PropertyId { get; private set; }

        public void SetValue(double value)
        {
            _result[PropertyId] = value;
        }

        public void AddValue(double value)
        {
            _result[PropertyId] = (_result[PropertyId] as double? ?? 0.0) + value;
        }
    }
}

namespace BriraLin.RAC.Core.DB.Property
{
    public partial class InterResult
    {
        /// <summary>The component's volume left (Volume).</summary>
        public double CompoentVolumn
        {
            get { return Volume; }
            set { Volume = value; }
        }
    }
}
