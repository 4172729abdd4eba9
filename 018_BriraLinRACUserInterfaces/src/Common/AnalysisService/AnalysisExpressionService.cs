/*
 * Evaluates expression templates by replacing each recognised token with text read from a
 * component instance. Tokens are {id} properties, [code]{...} lookups among child or sibling
 * components, the keywords LENGTH, AREA, VOLUME, width and depth, and unit(...) placeholders. Both
 * public methods use the same pattern and token handling. AnalysisStatisticsExpression differs
 * only in passing dimension keywords through UnitDisplayConverter.Convert when ShowWithUnit is on.
 * Tokens that read values keep one running number, passed by ref to GetResultValue or set
 * directly, and its final state is returned through the out parameter.
 */
using System;
using System.Linq;
using System.Text;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.Common.Converters;
using System.Text.RegularExpressions;
using BriraLin.RAC.Core.DB.Component.Provider;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.UserInterfaces.Common.AnalysisService
{
    public partial class AnalysisExpressionService
    {
        /// <summary>
        /// Instance whose properties the tokens read. A call may evaluate its linked component
        /// instead, but this field is never reassigned.
        /// </summary>
        private readonly ComponentInstance _providedInstance;
        /// <summary>
        /// Supplies unit text for unit(...) tokens and, in the statistics variant, unit-aware
        /// formatting of dimension values.
        /// </summary>
        private readonly UnitDisplayConverter _unitDisplayConverter;
        public AnalysisExpressionService(ComponentInstance providedInstance, UnitDisplayConverter unitDisplayConverter)
        {
            _unitDisplayConverter = unitDisplayConverter;
            _providedInstance = providedInstance;
        }
        /// <summary>
        /// Text outside tokens is kept as is. For example, "{H}*2" has only "{H}" replaced by the
        /// formatted value of property H, and "*2" stays. roundFormat is handed to ToString for
        /// every number, and resultValue receives the number left by the last value token.
        /// </summary>
        public string AnalysisExpression(string expression, bool isItemLink, string roundFormat, out double resultValue)
        {
            // When the instance is a ModelInstance with a linked ComponentInstance, that component
            // is evaluated instead. Otherwise the instance itself is used.
            var providedInstance = _providedInstance;
            var vm = providedInstance as ModelInstance;
            if (vm != null)
            {
                var tmpBac = vm.GetModel<ComponentInstance>();
                if (tmpBac != null)
                {
                    providedInstance = tmpBac;
                }
            }

            // The brace alternative reads an optional [id1], an optional #provider#, then {id2
            // with optional :propertyset:ps: and :name, an optional ", ByType" and a type word}.
            // For example, "[A1]{X:Area}" gives id1 "A1", id2 "X" and name "Area". Keywords carry
            // no word boundaries, so with IgnoreCase any occurrence such as "Width" in plain text
            // is also replaced.
            const string pattern = @"(((\[(?<id1>[^\]]+)\])?(?<provider>#[^#]+#)?\{(?<id2>[^\}:]+)(:(propertyset:(?<ps>[^\:]+):)?(?<name>[^ }]+))?(\s*,\s*(?<settype>ByType)?\s*)?(?<bytype>\w+)?\}|(?<length>LENGTH)|(?<area>AREA)|(?<volume>VOLUME)|(?<width>width)|(?<depth>depth)|unit\((?<lengthUnit25>length)\)|unit\((?<unit>area)\)|unit\((?<volumeUnit>volume)\))";
            double doubleResult = default(double);
            string result = Regex.Replace(expression, pattern, match =>
            {
                // The provider between # signs is used only by the type-filtered lookup below;
                // without one, the library provider is used.
                string needProvider;
                if (match.Groups["provider"].Success)
                    needProvider = match.Groups["provider"].Value.Trim(new[] { '#' });
                else
                    needProvider = ComponentInstanceProviderItem.PROVIDER_LIBRARY;

                var component = providedInstance;
                // id2 succeeds for every brace token, so the id1 form must be tested first to be
                // told apart.
                if (match.Groups["id1"].Success)
                {
                    //找到符合条件的子对象
                    var mode = match.Groups["bytype"];
                    var setType = match.Groups["settype"];
                    // With a type word, the named property is summed over the matching components,
                    // and missing values count as zero. If the word is not a ComponentType name,
                    // ignoring case, control leaves this block and the token becomes an empty
                    // string.
                    if (mode.Success)     //表示本级符合条件的对象
                    {
                        ComponentType type;
                        if (Enum.TryParse(mode.Value, true, out type))
                        {
                            object value = null;
                            // With ByType, the instance's own children are searched. Otherwise the
                            // siblings are searched through ParentComponent, and with no parent
                            // the value stays null.
                            if (setType.Success)
                            {
                                value = providedInstance.ComponentSets.FindChildrenByCode(needProvider,
                                    match.Groups["id1"].Value, type, false)
                                         .Sum(child => child.GetProperty(match.Groups["name"].Value) ?? default(double));
                            }
                            else
                            {
                                if (component.ParentComponent != null)
                                    value =
                                        component.ParentComponent.ComponentSets.FindChildrenByCode(needProvider,
                                                                                                   match.Groups["id1"].
                                                                                                       Value, type)
                                            .Sum(
                                                child =>
                                                child.GetProperty(match.Groups["name"].Value) ??
                                                default(double));
                            }
                            // The label joins provider and type word, for example provider "P"
                            // with "Wall" gives "PWall".
                            return GetResultValue(ref doubleResult, value, roundFormat, string.Format("{0}{1}", needProvider, mode.Value));
                        }
                    }
                    else
                    {
                        // Without a type word, the code names one descendant of the instance. If
                        // none is found, the token shows "--". If it lacks the property, the value
                        // is 0.
                        var id = match.Groups["id1"].Value;
                        var propertyName = match.Groups["name"].Value;
                        var objFinded = providedInstance.ComponentSets.FindDescendantByCode(match.Groups["id1"].Value, false);
                        if (objFinded != null)
                            return GetResultValue(ref doubleResult, objFinded.GetProperty(propertyName) ?? default(double), roundFormat, id);
                        return "--";
                    }

                }
                else if (match.Groups["id2"].Success)
                {
                    // For the propertyset form, only the presence of the segment matters, and the
                    // value is read by the name segment through GetPropertySetValue.
                    var isPropertySet = match.Groups["ps"].Success;
                    var id = match.Groups["id2"].Value;
                    var propertyName = match.Groups["name"].Value;
                    if (isPropertySet)
                        return GetResultValue(ref doubleResult, providedInstance.GetPropertySetValue(propertyName), roundFormat, id);
                    // When the instance is still a ModelInstance and item links are requested, the
                    // property named by id2 is read from its linked component, and null is passed
                    // when there is none.
                    if (providedInstance is ModelInstance && isItemLink)
                    {
                        var comp = ((ModelInstance)providedInstance).GetModel<ComponentInstance>();
                        return GetResultValue(ref doubleResult, comp != null ? comp.GetProperty(id) : null, roundFormat, id);
                    }
                    // In the plain form, for example "{H}", id2 is the property key, and any :name
                    // segment is not used.
                    return GetResultValue(ref doubleResult, component.GetProperty(id), roundFormat, id);
                }
                else if (match.Groups["length"].Success)
                {
                    // Reset first, so a missing dimension leaves 0 rather than the previous
                    // token's number.
                    doubleResult = default(double);
                    // LENGTH is preferred and height is the fallback. If neither property exists,
                    // the token shows "--".
                    if (component.GetProperty("LENGTH") != null)
                    {
                        doubleResult = component.GetLength(); ;
                        return component.GetLength().ToString(roundFormat);
                    }
                    if (component.GetProperty("height") != null)
                    {
                        doubleResult = component.GetHeight();
                        return component.GetHeight().ToString(roundFormat);
                    }
                    return "--";
                }
                else if (match.Groups["area"].Success)
                {
                    doubleResult = default(double);

                    // Area comes from the "area" property or, failing that, from GetArea as a
                    // string, and is parsed with ConvertStringToDouble before formatting.
                    string validatedArea = component.GetProperty("area") ?? component.GetArea() as string;
                    if (!string.IsNullOrEmpty(validatedArea))
                    {
                        var valArea = validatedArea.ConvertStringToDouble();
                        doubleResult = valArea;
                        return valArea.ToString(roundFormat);
                    }
                    return "--";
                }
                else if (match.Groups["volume"].Success)
                {
                    doubleResult = default(double);
                    if (component.GetProperty("VOLUME") != null)
                    {
                        // Volume is read only when a VOLUME property exists, and its string form
                        // is parsed before formatting.
                        var valvol = (component.GetVolume() as string).ConvertStringToDouble();
                        doubleResult = valvol;
                        return valvol.ToString(roundFormat);
                    }
                    return "--";
                }
                else if (match.Groups["width"].Success)
                {
                    doubleResult = default(double);
                    // Width is found by a property whose PropertyCollection is named "width", not
                    // by a property key as the other dimensions are.
                    if (component.GetProperty(item => item.PropertyCollection != null && (item.PropertyCollection.Name == "width")) != null)
                    {
                        doubleResult = component.GetWidth();
                        return component.GetWidth().ToString(roundFormat);
                    }
                    return "--";
                }
                else if (match.Groups["depth"].Success)
                {
                    doubleResult = default(double);
                    if (component.GetProperty("depth") != null)
                    {
                        doubleResult = component.GetDepth();
                        return component.GetDepth().ToString(roundFormat);
                    }
                    return "--";
                }
                else if (match.Groups["unit"].Success)
                {
                    // unit(area) and unit(length) both yield DisplayUnitText, while unit(volume)
                    // below uses the volume text from ConvertToStringByType.
                    return _unitDisplayConverter.DisplayUnitText;
                }
                else if (match.Groups["lengthUnit25"].Success)
                {
                    return _unitDisplayConverter.DisplayUnitText;
                }
                else if (match.Groups["volumeUnit"].Success)
                {
                    return _unitDisplayConverter.ConvertToStringByType(BriraLin.RAC.UserInterfaces.Common.Converters.ConvertType.Volume).Item1;
                }
                // Reached only when no branch returned, such as an unparsed type word, and the
                // token is then removed.
                return "";
            },
            RegexOptions.Singleline | RegexOptions.IgnoreCase);

            // Unit tokens and "--" results do not change the number, so the out value comes from
            // the last token that wrote one.
            resultValue = doubleResult;
            return result;
        }

        /// <summary>
        /// This method follows AnalysisExpression step for step. The difference is that with
        /// ShowWithUnit on, LENGTH, AREA, VOLUME, width and depth pass their formatted text through
        /// UnitDisplayConverter.Convert with the matching ConvertType.
        /// </summary>
        public string AnalysisStatisticsExpression(string expression, bool isItemLink, string roundFormat, out double resultValue)
        {
            var providedInstance = _providedInstance;
            var vm = providedInstance as ModelInstance;
            if (vm != null)
            {
                var tmpBac = vm.GetModel<ComponentInstance>();
                if (tmpBac != null)
                {
                    providedInstance = tmpBac;
                }
            }

            // Identical to the pattern in AnalysisExpression, so both methods accept the same
            // token syntax.
            const string pattern = @"(((\[(?<id1>[^\]]+)\])?(?<provider>#[^#]+#)?\{(?<id2>[^\}:]+)(:(propertyset:(?<ps>[^\:]+):)?(?<name>[^ }]+))?(\s*,\s*(?<settype>ByType)?\s*)?(?<bytype>\w+)?\}|(?<length>LENGTH)|(?<area>AREA)|(?<volume>VOLUME)|(?<width>width)|(?<depth>depth)|unit\((?<lengthUnit25>length)\)|unit\((?<unit>area)\)|unit\((?<volumeUnit>volume)\))";
            double doubleResult = default(double);
            string result = Regex.Replace(expression, pattern, match =>
            {
                string needProvider;
                if (match.Groups["provider"].Success)
                    needProvider = match.Groups["provider"].Value.Trim(new[] { '#' });
                else
                    needProvider = ComponentInstanceProviderItem.PROVIDER_LIBRARY;

                var component = providedInstance;
                if (match.Groups["id1"].Success)
                {
                    //找到符合条件的子对象
                    var mode = match.Groups["bytype"];
                    var setType = match.Groups["settype"];
                    if (mode.Success)     //表示本级符合条件的对象
                    {
                        ComponentType type;
                        if (Enum.TryParse(mode.Value, true, out type))
                        {
                            object value = null;
                            if (setType.Success)
                            {
                                value = providedInstance.ComponentSets.FindChildrenByCode(needProvider,
                                    match.Groups["id1"].Value, type, false)
                                         .Sum(child => child.GetProperty(match.Groups["name"].Value) ?? default(double));
                            }
                            else
                            {
                                if (component.ParentComponent != null)
                                    value =
                                        component.ParentComponent.ComponentSets.FindChildrenByCode(needProvider,
                                                                                                   match.Groups["id1"].
                                                                                                       Value, type)
                                            .Sum(
                                                child =>
                                                child.GetProperty(match.Groups["name"].Value) ??
                                                default(double));
                            }
                            return GetResultValue(ref doubleResult, value, roundFormat, string.Format("{0}{1}", needProvider, mode.Value));
                        }
                    }
                    else
                    {
                        var id = match.Groups["id1"].Value;
                        var propertyName = match.Groups["name"].Value;
                        var objFinded = providedInstance.ComponentSets.FindDescendantByCode(match.Groups["id1"].Value, false);
                        if (objFinded != null)
                            return GetResultValue(ref doubleResult, objFinded.GetProperty(propertyName) ?? default(double), roundFormat, id);
                        return "--";
                    }

                }
                else if (match.Groups["id2"].Success)
                {
                    var isPropertySet = match.Groups["ps"].Success;
                    var id = match.Groups["id2"].Value;
                    var propertyName = match.Groups["name"].Value;
                    if (isPropertySet)
                        return GetResultValue(ref doubleResult, providedInstance.GetPropertySetValue(propertyName), roundFormat, id);
                    if (providedInstance is ModelInstance && isItemLink)
                    {
                        var comp = ((ModelInstance)providedInstance).GetModel<ComponentInstance>();
                        return GetResultValue(ref doubleResult, comp != null ? comp.GetProperty(id) : null, roundFormat, id);
                    }
                    return GetResultValue(ref doubleResult, component.GetProperty(id), roundFormat, id);
                }
                else if (match.Groups["length"].Success)
                {
                    // In both branches the out number holds the raw length or height; only the
                    // returned text differs. The unit-aware branch hands Convert the already
                    // formatted string.
                    if (_unitDisplayConverter.ShowWithUnit)
                    {
                        doubleResult = default(double);
                        if (component.GetProperty("LENGTH") != null)
                        {
                            doubleResult = component.GetLength();
                            return _unitDisplayConverter.Convert(component.GetLength().ToString(roundFormat), ConvertType.Length);
                        }
                        if (component.GetProperty("height") != null)
                        {
                            doubleResult = component.GetHeight();
                            return _unitDisplayConverter.Convert(component.GetHeight().ToString(roundFormat), ConvertType.Length);
                        }
                        return "--";
                    }
                    else
                    {
                        doubleResult = default(double);
                        if (component.GetProperty("LENGTH") != null)
                        {
                            doubleResult = component.GetLength(); ;
                            return component.GetLength().ToString(roundFormat);
                        }
                        if (component.GetProperty("height") != null)
                        {
                            doubleResult = component.GetHeight();
                            return component.GetHeight().ToString(roundFormat);
                        }
                        return "--";
                    }

                }
                else if (match.Groups["area"].Success)
                {
                    // The area is parsed from text as in the plain branch, and only the returned
                    // string goes through Convert with ConvertType.Area.
                    if (_unitDisplayConverter.ShowWithUnit)
                    {
                        doubleResult = default(double);

                        string validatedArea = component.GetProperty("area") ?? component.GetArea() as string;
                        if (!string.IsNullOrEmpty(validatedArea))
                        {
                            var valArea = validatedArea.ConvertStringToDouble();
                            doubleResult = valArea;
                            return _unitDisplayConverter.Convert(valArea.ToString(roundFormat), ConvertType.Area);
                        }
                        return "--";
                    }
                    else
                    {
                        doubleResult = default(double);

                        string validatedArea = component.GetProperty("area") ?? component.GetArea() as string;
                        if (!string.IsNullOrEmpty(validatedArea))
                        {
                            var valArea = validatedArea.ConvertStringToDouble();
                            doubleResult = valArea;
                            return valArea.ToString(roundFormat);
                        }
                        return "--";
                    }

                }
                else if (match.Groups["volume"].Success)
                {
                    // A VOLUME property must exist in either branch, otherwise "--" is returned
                    // and the number stays 0.
                    if (_unitDisplayConverter.ShowWithUnit)
                    {
                        doubleResult = default(double);
                        if (component.GetProperty("VOLUME") != null)
                        {
                            var valvol = (component.GetVolume() as string).ConvertStringToDouble();
                            doubleResult = valvol;
                            return _unitDisplayConverter.Convert(valvol.ToString(roundFormat), ConvertType.Volume);
                        }
                        return "--";
                    }
                    else
                    {
                        doubleResult = default(double);
                        if (component.GetProperty("VOLUME") != null)
                        {
                            var valvol = (component.GetVolume() as string).ConvertStringToDouble();
                            doubleResult = valvol;
                            return valvol.ToString(roundFormat);
                        }
                        return "--";
                    }

                }
                else if (match.Groups["width"].Success)
                {
                    // Width is detected by the PropertyCollection name in both branches, and
                    // ConvertType.Width is used for the unit text.
                    if (_unitDisplayConverter.ShowWithUnit)
                    {
                        doubleResult = default(double);
                        if (component.GetProperty(item => item.PropertyCollection != null && (item.PropertyCollection.Name == "width")) != null)
                        {
                            doubleResult = component.GetWidth();
                            return _unitDisplayConverter.Convert(component.GetWidth().ToString(roundFormat), ConvertType.Width);
                        }
                        return "--";
                    }
                    else
                    {
                        doubleResult = default(double);
                        if (component.GetProperty(item => item.PropertyCollection != null && (item.PropertyCollection.Name == "width")) != null)
                        {
                            doubleResult = component.GetWidth();
                            return component.GetWidth().ToString(roundFormat);
                        }
                        return "--";
                    }

                }
                else if (match.Groups["depth"].Success)
                {
                    // Depth is read only when a depth property exists, and ConvertType.Depth
                    // selects its unit text.
                    if (_unitDisplayConverter.ShowWithUnit)
                    {
                        doubleResult = default(double);
                        if (component.GetProperty("depth") != null)
                        {
                            doubleResult = component.GetDepth();
                            return _unitDisplayConverter.Convert(component.GetDepth().ToString(roundFormat), ConvertType.Depth);
                        }
                        return "--";
                    }
                    else
                    {
                        doubleResult = default(double);
                        if (component.GetProperty("depth") != null)
                        {
                            doubleResult = component.GetDepth();
                            return component.GetDepth().ToString(roundFormat);
                        }
                        return "--";
                    }
                }
                else if (match.Groups["unit"].Success)
                {
                    return _unitDisplayConverter.DisplayUnitText;
                }
                else if (match.Groups["lengthUnit25"].Success)
                {
                    return _unitDisplayConverter.DisplayUnitText;
                }
                else if (match.Groups["volumeUnit"].Success)
                {
                    return _unitDisplayConverter.ConvertToStringByType(BriraLin.RAC.UserInterfaces.Common.Converters.ConvertType.Volume).Item1;
                }
                return "";
            },
            RegexOptions.Singleline | RegexOptions.IgnoreCase);

            // As in AnalysisExpression, the out value is the number left by the last value token.
            resultValue = doubleResult;
            return result;
        }
    }
}
