/*
 * Joins a source size value and a target size value into one "source,target" string. When each
 * value can be split into two pieces on a separator listed for its component type, both are
 * rewritten as "a x b". Only Convert does work: it reads the fixed separator table, and types
 * outside its switch get a plain join. The class is one shared exported instance, built with a
 * component group manager.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Text.RegularExpressions;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Types;
using System;

namespace BriraLin.RAC.UserInterfaces.UI.AutoMethod
{
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class PropertyValueConverter
    {
        /// <summary>
        /// Every type handled by Convert's switch has an entry here, so the indexer lookups in
        /// those branches always find their key.
        /// </summary>
        private readonly IDictionary<ComponentType, List<string>> _gatewayOptions = new Dictionary<ComponentType, List<string>>
        {
            { ComponentType.Door, new List<string> { "x", "X", "/" } },
            { ComponentType.Window, new List<string> { "x", "X", "/" } },
            { ComponentType.Cabinet, new  List<string> { "中«" } },
            { ComponentType.SupplyDuctFitting, new List<string> { "x "} }
        };
        private readonly IComponentGroupManager _componentGroupManager;
        public string Convert(ComponentType componentType, string source, string target)
        {
            switch (componentType)
            {
                case ComponentType.Door:
                case ComponentType.Window:
                case ComponentType.SupplyDuctFitting:
                    // This literal, compared ignoring case, is passed through unchanged.
                    if (source.Equals("Length × Width", StringComparison.OrdinalIgnoreCase))
                    {
                        var result = $"{source},{target}";
                        return result;
                    }
                    else
                     {
                        var curSource = _gatewayOptions[componentType];
                        var curTarget = _gatewayOptions[componentType];
                        var result = $"{source},{target}";
                        //存在目标的高宽格式,则使用目标的格式,而非日程表的格式
                        foreach (var s in curSource)
                        {
                            // Each source separator is paired with each target separator in list
                            // order, and the first pair that splits both values into two or more
                            // pieces wins; only the first two pieces are kept. Door example with
                            // source "900X2100" and target "900/2100": "x" leaves the source
                            // whole, "X" yields 900 and 2100, then "/" splits the target, giving
                            // "900 x 2100,900 x 2100".
                            string[] arr = source.Split(new string[] { s }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (var t in curTarget)
                            {
                                // RemoveEmptyEntries drops empty pieces, so a value such as "x900"
                                // gives one piece and cannot match.
                                string[] arrT = target.Split(new string[] { t }, StringSplitOptions.RemoveEmptyEntries);
                                if (arr != null && arrT != null && arr.Length > 1 && arrT.Length > 1)
                                {
                                    return $"{arr[0].Trim()} x {arr[1].Trim()},{arrT[0].Trim()} x {arrT[1].Trim()}";
                                }
                            }
                        }
                        return result;
                    }
                case ComponentType.Cabinet:
                    {
                        var curSource = _gatewayOptions[componentType];
                        var curTarget = _gatewayOptions[componentType];
                        var result = $"{source},{target}";
                        //存在目标的高宽格式,则使用目标的格式,而非日程表的格式
                        foreach (var s in curSource)
                        {
                            string[] arr = source.Split(new string[] { s }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (var t in curTarget)
                            {
                                string[] arrT = target.Split(new string[] { t }, StringSplitOptions.RemoveEmptyEntries);
                                if (arr != null && arrT != null && arr.Length > 1 && arrT.Length > 1)
                                {
                                    // Here the first piece of both halves comes from the target,
                                    // and the source supplies only its second piece.
                                    return $"{arrT[0].Trim()} x {arr[1].Trim()},{arrT[0].Trim()} x {arrT[1].Trim()}";
                                }
                            }
                        }
                        return result;
                    }
                default:
                    return $"{source},{target}";
            }
        }

        private bool IsMatch(string s1, string s2)
        {
            var regex = Regex.Match($"{s1}{s2}", "[高宽Height]+");
            return string.IsNullOrWhiteSpace(regex.Value);
        }

        [ImportingConstructor]
        public PropertyValueConverter(IComponentGroupManager componentGroupManager)
        {
            _componentGroupManager = componentGroupManager;
        }
    }
}
