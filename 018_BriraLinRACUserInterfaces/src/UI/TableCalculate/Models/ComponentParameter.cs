/*
 * One modeling parameter of a component, holding its name, a stable code, a default value kept as
 * text and an optional unit.
 */
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.UI.TableCalculate.Models
{
    /// <summary>
    /// 构件图元建模参数
    /// </summary>
    public class ComponentParameter
    {
        public ComponentParameter()
        {
        }

        /// <summary>
        /// This constructor leaves Unit null, while callers that pass an empty unit string get an
        /// empty Unit instead.
        /// </summary>
        public ComponentParameter(string name, string code, string defaultValue)
        {
            this.Name = name;
            this.ParameterCode = code;
            this.DefaultValue = defaultValue;
        }

        public ComponentParameter(string name, string code, string defaultValue, string unit)
        {
            this.Name = name;
            this.ParameterCode = code;
            this.DefaultValue = defaultValue;
            this.Unit = unit;
        }

        public string Name { get; set; }
        /// <summary>
        /// 参数对应的code,防止属性修改
        /// </summary>
        public string ParameterCode { get; set; }
        /// <summary>
        /// Defaults are kept as strings, for example "1200" for a length, so callers must parse
        /// numeric values themselves.
        /// </summary>
        public string DefaultValue { get; set; }
        public string Unit { get; set; }
    }
}
