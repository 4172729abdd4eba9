/*
 * Maps host Revit API types to this assembly's wrapper classes and the Core assembly's neutral
 * interfaces, and converts values between the two sides. The static constructor fills two
 * dictionaries once, first from TypeMatcher attributes and then from a naming rule, and every
 * later lookup reads them. NewElement, the other New* methods and NewObject resolve a host
 * object's runtime type through GetBimInstanceType and build the matching wrapper. GetRevitObject
 * goes the other way: it reads the host object out of the wrapper's fields, which HoldersOf finds
 * and caches per wrapper type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Linq;
using BriraLin.RvtWrapper.Core.Exceptions;
using BriraLin.RvtWrapper.DB;
using ApplicationException = BriraLin.RvtWrapper.Core.Exceptions.ApplicationException;

namespace BriraLin.RvtWrapper
{
    internal static class BimTypesAndRevitTypesMatcher
    {
        /// <summary>
        /// Keyed by host type. Each value is the single attribute naming that host type, so one
        /// lookup gives both the wrapper class and the interface.
        /// </summary>
        private static readonly IDictionary<Type, TypeMatcherAttribute> RevitIndexes;
        /// <summary>
        /// Keyed by neutral interface. It holds the same attribute objects as RevitIndexes, so the
        /// two dictionaries stay one-to-one.
        /// </summary>
        private static readonly IDictionary<Type, TypeMatcherAttribute> BimInterfaceIndexes;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static BimTypesAndRevitTypesMatcher()
        {
            // RevitAssembly, BimAssembly and Holders are declared lower down with initializers.
            // They are still set before this body runs, because C# runs static field initializers
            // ahead of the static constructor, so Load can use them.
            RevitIndexes = new Dictionary<Type, TypeMatcherAttribute>();
            BimInterfaceIndexes = new Dictionary<Type, TypeMatcherAttribute>();
            // If Load throws, the type initializer fails and every later use of this class raises
            // TypeInitializationException.
            Load();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Load()
        {
            // Types that cannot be loaded here (those naming WPF where it is missing) are skipped; the
            // registry is built from the others.
            Type[] types;
            try
            {
                // GetTypes on the wrapper assembly lists all its types, including non-public and
                // nested ones.
                types = Assembly.GetExecutingAssembly().GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // ex.Types holds null for each type that failed to load, so only the loaded ones
                // are kept.
                types = ex.Types.Where(t => t != null).ToArray();
            }

            foreach (var type in types)
            {
                var attr = Attribute.GetCustomAttribute(type, typeof(TypeMatcherAttribute)) as TypeMatcherAttribute;

                if (attr != null)
                {
                    // A host type or an interface claimed by two attributes stops loading with an
                    // ApplicationException, so each side maps to exactly one wrapper.
                    if (RevitIndexes.ContainsKey(attr.RevitType))
                    {
                        // The FunctionId given to the exception is built from the current stack
                        // frame: the source file, the line and Load's method name.
                        var functionId = new StackTrace(new StackFrame(true)).GetFrame(0);

                        throw new ApplicationException(new FunctionId(functionId.GetFileName(), functionId.GetFileLineNumber(), functionId.GetMethod().Name), "отсутствует TypeMatcher для " + attr.RevitType.FullName);
                    }

                    if (BimInterfaceIndexes.ContainsKey(attr.BimInterfaceType))
                    {
                        var functionId = new StackTrace(new StackFrame(true)).GetFrame(0);

                        throw new ApplicationException(new FunctionId(functionId.GetFileName(), functionId.GetFileLineNumber(), functionId.GetMethod().Name), "отсутствует TypeMatcher для " + attr.BimInterfaceType.FullName);
                    }

                    // Both dictionaries receive the same attribute object, so a pair registered
                    // here is found from either side.
                    RevitIndexes[attr.RevitType] = attr;
                    BimInterfaceIndexes[attr.BimInterfaceType] = attr;
                }
            }

            // A wrapper without a TypeMatcher is matched by its name: BriraLin.RvtWrapper.DB.Wall
            // wraps Autodesk.Revit.DB.Wall as BriraLin.RvtWrapper.Core.DB.IWall, where it
            // implements that interface and no TypeMatcher claims either side.
            foreach (var type in types)
            {
                // Only concrete, non-generic classes under the BriraLin.RvtWrapper. namespace that
                // carry no TypeMatcher are tried by name.
                if (!type.IsClass || type.IsAbstract || type.IsGenericTypeDefinition || !type.FullName.StartsWith("BriraLin.RvtWrapper.") || Attribute.GetCustomAttribute(type, typeof(TypeMatcherAttribute)) != null)
                {
                    continue;
                }
                var name = type.FullName.Substring("BriraLin.RvtWrapper.".Length);
                var rvtType = RevitAssembly.GetType("Autodesk.Revit." + name);
                var bimInterfaceType = rvtType == null ? null : BimAssembly.GetType("BriraLin.RvtWrapper.Core." + name.Substring(0, name.LastIndexOf('.') + 1) + "I" + type.Name);
                // A pair is added only if the class implements that interface and neither side is
                // already taken. An attribute from the first pass therefore always wins, and a
                // clash here is skipped rather than thrown.
                if (bimInterfaceType != null && bimInterfaceType.IsAssignableFrom(type) && !RevitIndexes.ContainsKey(rvtType) && !BimInterfaceIndexes.ContainsKey(bimInterfaceType))
                {
                    var attr = new TypeMatcherAttribute(rvtType, bimInterfaceType, type);
                    RevitIndexes[rvtType] = attr;
                    BimInterfaceIndexes[bimInterfaceType] = attr;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Type GetRevitType(Type bimType)
        {
            // Only the exact interface type matches, not a derived interface or a wrapper class. A
            // null argument makes the dictionary throw ArgumentNullException.
            if (!BimInterfaceIndexes.ContainsKey(bimType))
            {
                var functionId = new StackTrace(new StackFrame(true)).GetFrame(0);

                throw new ApplicationException(new FunctionId(functionId.GetFileName(), functionId.GetFileLineNumber(), functionId.GetMethod().Name), string.Format("Отсутствует соответствие для {0}", bimType.FullName));
            }
            return BimInterfaceIndexes[bimType].RevitType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Type GetBimInterfaceType(Type revitType)
        {
            // Only the exact host type matches. GetBimInstanceType is the lookup that falls back
            // along base types for unregistered subclasses.
            if (!RevitIndexes.ContainsKey(revitType))
            {
                var functionId = new StackTrace(new StackFrame(true)).GetFrame(0);

                throw new ApplicationException(new FunctionId(functionId.GetFileName(), functionId.GetFileLineNumber(), functionId.GetMethod().Name), string.Format("Отсутствует соответствие для {0}", revitType.FullName));
            }
            return RevitIndexes[revitType].BimInterfaceType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetBimInstanceType(Type revitType)
        {
            // An exact registration wins. Otherwise a fallback wrapper is chosen and the choice is
            // logged through Trace.
            if (RevitIndexes.ContainsKey(revitType))             
            {
                return RevitIndexes[revitType].BimInstanceType;
            }

            // The order matters. ElementType derives from Element, and Curve and Face derive from
            // GeometryObject, so the narrower checks must come first. Because these fixed checks
            // run before the base-type walk below, an unregistered Element subclass gets the plain
            // Element wrapper even when a nearer base class is registered.
            if (revitType.IsSubclassOf(typeof(Autodesk.Revit.DB.ElementType)))
            {
                Trace.WriteLine(string.Format("Отсутствует TypeMatcher для {0} (определен как ElementType) ", revitType.Name));

                return typeof(BriraLin.RvtWrapper.DB.ElementType);
            }

            if (revitType.IsSubclassOf(typeof(Autodesk.Revit.DB.Element)))
            {
                Trace.WriteLine(string.Format("Отсутствует TypeMatcher для {0} (определен как Element) ", revitType.Name));

                return typeof(BriraLin.RvtWrapper.DB.Element);
            }

            if (revitType.IsSubclassOf(typeof(Autodesk.Revit.DB.Location)))
            {
                Trace.WriteLine(string.Format("Отсутствует TypeMatcher для {0} (определен как Location) ", revitType.Name));

                return typeof(BriraLin.RvtWrapper.DB.Location);
            }

            if (revitType.IsSubclassOf(typeof(Autodesk.Revit.DB.Curve)))
            {
                Trace.WriteLine(string.Format("Отсутствует TypeMatcher для {0} (определен как Curve) ", revitType.Name));

                return typeof(BriraLin.RvtWrapper.DB.Curve);
            }

            if (revitType.IsSubclassOf(typeof(Autodesk.Revit.DB.Face)))
            {
                Trace.WriteLine(string.Format("Отсутствует TypeMatcher для {0} (определен как Face) ", revitType.Name));

                return typeof(BriraLin.RvtWrapper.DB.Face);
            }

            if (revitType.IsSubclassOf(typeof(Autodesk.Revit.DB.GeometryObject)))
            {
                Trace.WriteLine(string.Format("Отсутствует TypeMatcher для {0} (определен как GeometryObject) ", revitType.Name));

                return typeof(BriraLin.RvtWrapper.DB.GeometryObject);
            }

            // Any other host type takes the wrapper of its nearest registered base type.
            for (var baseType = revitType.BaseType; baseType != null; baseType = baseType.BaseType)
            {
                if (RevitIndexes.ContainsKey(baseType))
                {
                    Trace.WriteLine(string.Format("Отсутствует TypeMatcher для {0} (определен как {1}) ", revitType.Name, baseType.Name));

                    return RevitIndexes[baseType].BimInstanceType;
                }
            }

            // When no base type is registered either, the lookup ends in an ApplicationException.
            var functionId = new StackTrace(new StackFrame(true)).GetFrame(0);

            throw new ApplicationException(new FunctionId(functionId.GetFileName(), functionId.GetFileLineNumber(), functionId.GetMethod().Name), string.Format("Отсутствует соответствие для {0}", revitType.FullName));

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static BriraLin.RvtWrapper.Core.DB.IElement NewElement(Autodesk.Revit.DB.Element element)
        {
            if (element == null)
            {
                return null;
            }

            // The runtime type is used, so an element passed in as Element still gets the wrapper
            // of its most specific matched class.
            Type bimType = GetBimInstanceType(element.GetType());

            if (bimType == null)
            {
                return null;
            }

            // ActivatorUtils.GetInstance receives the wrapper type and the host object. The cast
            // throws InvalidCastException if the resolved wrapper does not implement IElement.
            return (BriraLin.RvtWrapper.Core.DB.IElement)ActivatorUtils.GetInstance(bimType, element);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static BriraLin.RvtWrapper.Core.DB.IFamilySymbol NewFamilySymbol(Autodesk.Revit.DB.FamilySymbol familySymbol)
        {
            if (familySymbol == null)
            {
                return null;
            }

            // This follows the same path as NewElement. A FamilySymbol subclass resolves through
            // its own runtime type before falling back to the ElementType wrapper.
            Type bimType = GetBimInstanceType(familySymbol.GetType());

            if (bimType == null)
            {
                return null;
            }

            return (BriraLin.RvtWrapper.Core.DB.IFamilySymbol)ActivatorUtils.GetInstance(bimType, familySymbol);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static BriraLin.RvtWrapper.Core.DB.ILocation NewLocation(Autodesk.Revit.DB.Location location)
        {
            if (location == null)
            {
                return null;
            }

            // An unregistered Location subclass falls back to the Location wrapper in
            // GetBimInstanceType.
            Type bimType = GetBimInstanceType(location.GetType());

            if (bimType == null)
            {
                return null;
            }

            return (BriraLin.RvtWrapper.Core.DB.ILocation)ActivatorUtils.GetInstance(bimType, location);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static BriraLin.RvtWrapper.Core.DB.IGeometryObject NewGeometryObject(Autodesk.Revit.DB.GeometryObject geometryObject)
        {
            if (geometryObject == null)
            {
                return null;
            }

            // Unregistered curve or face types fall back to the Curve or Face wrapper before the
            // general GeometryObject one.
            Type bimType = GetBimInstanceType(geometryObject.GetType());

            if (bimType == null)
            {
                return null;
            }

            return (BriraLin.RvtWrapper.Core.DB.IGeometryObject)ActivatorUtils.GetInstance(bimType, geometryObject);  
        }                

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static BriraLin.RvtWrapper.Core.DB.IFilterRule NewFilterRule(Autodesk.Revit.DB.FilterRule filterRule)
        {
            if (filterRule == null)
            {
                return null;
            }

            // FilterRule is not among the fixed fallback families, so an unregistered rule type
            // resolves only through a registered base type and otherwise throws.
            Type bimType = GetBimInstanceType(filterRule.GetType());

            if (bimType == null)
            {
                return null;
            }

            return (BriraLin.RvtWrapper.Core.DB.IFilterRule)ActivatorUtils.GetInstance(bimType, filterRule);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static BriraLin.RvtWrapper.Core.DB.IFilterNumericRuleEvaluator NewFilterNumericRuleEvaluator(Autodesk.Revit.DB.FilterNumericRuleEvaluator filterNumericRuleEvaluator)
        {
            if (filterNumericRuleEvaluator == null)
            {
                return null;
            }

            // The runtime evaluator type must be registered itself or have a registered base,
            // otherwise GetBimInstanceType throws.
            Type bimType = GetBimInstanceType(filterNumericRuleEvaluator.GetType());

            if (bimType == null)
            {
                return null;
            }

            return (BriraLin.RvtWrapper.Core.DB.IFilterNumericRuleEvaluator)ActivatorUtils.GetInstance(bimType, filterNumericRuleEvaluator);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static BriraLin.RvtWrapper.Core.DB.IFilterStringRuleEvaluator NewFilterStringRuleEvaluator(Autodesk.Revit.DB.FilterStringRuleEvaluator filterStringRuleEvaluator)
        {
            if (filterStringRuleEvaluator == null)
            {
                return null;
            }

            // The resolution rules are the same as for the numeric evaluator above.
            Type bimType = GetBimInstanceType(filterStringRuleEvaluator.GetType());

            if (bimType == null)
            {
                return null;
            }

            return (BriraLin.RvtWrapper.Core.DB.IFilterStringRuleEvaluator)ActivatorUtils.GetInstance(bimType, filterStringRuleEvaluator);
        }

        /// <summary>
        /// Each assembly is identified by one known type from it. IsRevitType and MirrorType
        /// compare against these two.
        /// </summary>
        private static readonly Assembly RevitAssembly = typeof(Autodesk.Revit.DB.Element).Assembly;
        private static readonly Assembly BimAssembly = typeof(BriraLin.RvtWrapper.Core.DB.IElement).Assembly;
        /// <summary>
        /// Caches HoldersOf results per wrapper type. It is guarded by a lock on the dictionary
        /// itself.
        /// </summary>
        private static readonly IDictionary<Type, FieldInfo[]> Holders = new Dictionary<Type, FieldInfo[]>();

        internal static bool IsRevitType(Type type)
        {
            // Only types defined in the same assembly as Autodesk.Revit.DB.Element count as host
            // types.
            return type.Assembly == RevitAssembly;
        }

        /// <summary>
        /// The wrapper of any host value: host XYZ as the neutral XYZ, a host enum as the neutral
        /// enum of the same name (cast by value), a host object as its registered wrapper; other
        /// values (numbers, strings, neutral objects) as they are.
        /// </summary>
        internal static object NewObject(object rvtObject)
        {
            if (rvtObject == null)
            {
                return null;
            }
            // XYZ is tested before IsRevitType because it is a host type that is converted by
            // value, not wrapped.
            var xyz = rvtObject as Autodesk.Revit.DB.XYZ;
            if (xyz != null)
            {
                return xyz.ToXYZ();
            }
            var type = rvtObject.GetType();
            if (!IsRevitType(type))
            {
                // Values of any other assembly's types, such as numbers, strings and neutral
                // objects, pass through unchanged.
                return rvtObject;
            }
            if (type.IsEnum)
            {
                // MirrorType swaps the namespace prefix, so Autodesk.Revit.DB.X becomes
                // BriraLin.RvtWrapper.Core.DB.X. If no such enum exists, the host value is
                // returned as is. Members are matched by numeric value, not by name.
                var bimEnum = MirrorType(type, BimAssembly, "Autodesk.Revit", "BriraLin.RvtWrapper.Core");
                return bimEnum == null ? rvtObject : Enum.ToObject(bimEnum, System.Convert.ToInt64(rvtObject));
            }
            // Any other host object must resolve through GetBimInstanceType, which throws for a
            // type with no match.
            return ActivatorUtils.GetInstance(GetBimInstanceType(type), rvtObject);
        }

        /// <summary>
        /// The host value of a wrapper: the reverse of NewObject. A wrapper gives the host object
        /// it holds.
        /// </summary>
        internal static object GetRevitObject(object bimObject)
        {
            if (bimObject == null)
            {
                return null;
            }
            var xyz = bimObject as BriraLin.RvtWrapper.Core.DB.XYZ;
            if (xyz != null)
            {
                return xyz.ToRevitXYZ();
            }
            var type = bimObject.GetType();
            if (type.IsEnum)
            {
                // Only enums from the Core assembly are mirrored back. Host enums and enums from
                // other assemblies pass through.
                var rvtEnum = type.Assembly == BimAssembly ? MirrorType(type, RevitAssembly, "BriraLin.RvtWrapper.Core", "Autodesk.Revit") : null;
                return rvtEnum == null ? bimObject : Enum.ToObject(rvtEnum, System.Convert.ToInt64(bimObject));
            }
            // Only objects of classes from this wrapper assembly are unwrapped. Host objects and
            // types from every other assembly, the Core assembly included, are returned unchanged.
            if (IsRevitType(type) || type.Assembly != Assembly.GetExecutingAssembly())
            {
                return bimObject;
            }
            // The first holder field with a non-null value is the result. A wrapper with no holder
            // field, or with every one null, gives null.
            foreach (var field in HoldersOf(type))
            {
                var value = field.GetValue(bimObject);
                if (value != null)
                {
                    return value;
                }
            }
            return null;
        }

        private static Type MirrorType(Type type, Assembly assembly, string from, string to)
        {
            // Returns null when the full name lacks the given prefix or the target assembly has no
            // type of the mapped name.
            return type.FullName.StartsWith(from) ? assembly.GetType(to + type.FullName.Substring(from.Length)) : null;
        }

        /// <summary>
        /// The fields of a wrapper that hold its host object, the wrapper's own class first: those
        /// typed for the host type its TypeMatcher names, else any typed for a host object.
        /// </summary>
        private static FieldInfo[] HoldersOf(Type type)
        {
            lock (Holders)
            {
                FieldInfo[] holders;
                if (!Holders.TryGetValue(type, out holders))
                {
                    Type rvtType = null;
                    // The nearest TypeMatcher up the class chain gives the host type the wrapper
                    // is meant to hold. With none, rvtType stays null.
                    for (var t = type; t != null && rvtType == null; t = t.BaseType)
                    {
                        var attr = Attribute.GetCustomAttribute(t, typeof(TypeMatcherAttribute)) as TypeMatcherAttribute;
                        rvtType = attr == null ? null : attr.RevitType;
                    }
                    var fields = new List<FieldInfo>();
                    // Fields are gathered class by class, from the wrapper itself up to but not
                    // including object. DeclaredOnly lists each class's own fields once. Enum
                    // fields are left out because they hold plain values, not host objects.
                    for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                    {
                        fields.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => IsRevitType(f.FieldType) && !f.FieldType.IsEnum));
                    }
                    // Fields typed in either direction relative to the matched host type are
                    // preferred. For a wrapper matched to StairsRun, a field typed Element or
                    // StairsRun qualifies, while one typed for an unrelated host class does not.
                    // When none qualify, or no TypeMatcher was found, every collected host field
                    // is used.
                    var typed = fields.Where(f => rvtType != null && (f.FieldType.IsAssignableFrom(rvtType) || rvtType.IsAssignableFrom(f.FieldType))).ToArray();
                    // The result is stored even when empty, so the reflection runs only once per
                    // wrapper type.
                    Holders[type] = holders = typed.Length > 0 ? typed : fields.ToArray();
                }
                return holders;
            }
        }
    }
}
