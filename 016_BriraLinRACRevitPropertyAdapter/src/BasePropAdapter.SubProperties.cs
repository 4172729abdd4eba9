/*
 * Reads a balcony, waistline or cornice element's sub-properties from its parameters, one
 * parameter per sub-property code. SubProperty does the work: FindParameter looks on the element
 * and then on its type, and ParameterValue turns the stored number into the property's units. Each
 * set* method only passes a fixed code, and the owner prefix is never passed on, so methods with
 * different owners can read the same parameter. ElementParameterExtensions separately gathers
 * every parameter of a name from an element and, on request, its type.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter
{
    /// <summary>
    /// The sub-properties a balcony, waistline or cornice adapter gathers: each set* reads the
    /// element's parameter named by its sub-property code (the code after the owner's prefix:
    /// setYaoXlh reads XLH, 序列号).
    /// </summary>
    public abstract partial class BasePropAdapter
    {
        /// <summary>
        /// The sub-property under the code, read from the element's (or its type's) parameter of that
        /// name; null when there is no such parameter or it holds no value.
        /// </summary>
        protected static TranslateProperty SubProperty(IElement f, string code)
        {
            // When the element has no parameter of this name, FindParameter falls back to its
            // type, so an instance without its own value reports the type's value.
            IParameter parameter = FindParameter(f, code);
            // A parameter that exists but holds nothing gives null rather than a property with
            // Value 0, so callers can tell "not set" from a real zero.
            if (parameter == null || !parameter.HasValue)
            {
                return null;
            }
            // The code serves as both the property code and its Name. Text is the raw string for
            // text parameters and Revit's formatted display otherwise, while Value is converted: a
            // length stored as 0.5 ft gives 0.5 × 304.8 = 152.4 mm, and the text "C30" gives 30.
            return new TranslateProperty(code)
            {
                Name = code,
                Text = parameter.StorageType == StorageType.String ? parameter.AsString() : parameter.AsValueString(),
                Value = ParameterValue(parameter)
            };
        }

        /// <summary>
        /// Single-letter codes are used as literal parameter names, so the element needs a
        /// parameter named exactly B.
        /// </summary>
        protected TranslateProperty setB(IElement f)
        {
            return SubProperty(f, "B");
        }

        /// <summary>
        /// DGD is also read by setTygDgd, setTygDgdDgd, setTygPbgDgd and setYaoDgd, so all five
        /// return the same element value.
        /// </summary>
        protected TranslateProperty setDgd(IElement f)
        {
            return SubProperty(f, "DGD");
        }

        /// <summary>
        /// GLGJB is shared with setPbgGlgjb, setPmxzGlgjb, setTygGlgjb, setWtGlgjb and setYaoGlgjb,
        /// so an element carries one value for all six.
        /// </summary>
        protected TranslateProperty setDigdGlgjb(IElement f)
        {
            return SubProperty(f, "GLGJB");
        }

        protected TranslateProperty setDigdMjzhd(IElement f)
        {
            return SubProperty(f, "MJZHD");
        }

        protected TranslateProperty setDigdSjzl(IElement f)
        {
            return SubProperty(f, "SJZL");
        }

        protected TranslateProperty setDigdSzcl(IElement f)
        {
            return SubProperty(f, "SZCL");
        }

        protected TranslateProperty setDigdXlh(IElement f)
        {
            return SubProperty(f, "XLH");
        }

        protected TranslateProperty setDigdZgcg(IElement f)
        {
            return SubProperty(f, "ZGCG");
        }

        protected TranslateProperty setDigdZgcy(IElement f)
        {
            return SubProperty(f, "ZGCY");
        }

        /// <summary>
        /// Reads MC, a different parameter from the SZMC read by the Pbg, Pmxz, Tyg, Wt and Yao
        /// methods.
        /// </summary>
        protected TranslateProperty setDigzMc(IElement f)
        {
            return SubProperty(f, "MC");
        }

        protected TranslateProperty setH(IElement f)
        {
            return SubProperty(f, "H");
        }

        protected TranslateProperty setPbgGlgjb(IElement f)
        {
            return SubProperty(f, "GLGJB");
        }

        protected TranslateProperty setPbgMjzhd(IElement f)
        {
            return SubProperty(f, "MJZHD");
        }

        protected TranslateProperty setPbgSjzl(IElement f)
        {
            return SubProperty(f, "SJZL");
        }

        protected TranslateProperty setPbgSzcl(IElement f)
        {
            return SubProperty(f, "SZCL");
        }

        protected TranslateProperty setPbgSzmc(IElement f)
        {
            return SubProperty(f, "SZMC");
        }

        protected TranslateProperty setPbgXlh(IElement f)
        {
            return SubProperty(f, "XLH");
        }

        protected TranslateProperty setPmxzGlgjb(IElement f)
        {
            return SubProperty(f, "GLGJB");
        }

        protected TranslateProperty setPmxzMjzhd(IElement f)
        {
            return SubProperty(f, "MJZHD");
        }

        protected TranslateProperty setPmxzSjzl(IElement f)
        {
            return SubProperty(f, "SJZL");
        }

        protected TranslateProperty setPmxzSzcl(IElement f)
        {
            return SubProperty(f, "SZCL");
        }

        protected TranslateProperty setPmxzSzmc(IElement f)
        {
            return SubProperty(f, "SZMC");
        }

        protected TranslateProperty setSpzdzpbh(IElement f)
        {
            return SubProperty(f, "SPZDZPBH");
        }

        protected TranslateProperty setTygDgd(IElement f)
        {
            return SubProperty(f, "DGD");
        }

        /// <summary>
        /// The repeated Dgd in the name does not change the lookup: this reads DGD like setTygDgd.
        /// </summary>
        protected TranslateProperty setTygDgdDgd(IElement f)
        {
            return SubProperty(f, "DGD");
        }

        /// <summary>
        /// MJZHD is read here and by the Digd, Pbg, Pmxz, Tyg, TygPbg and YaoPan variants alike.
        /// </summary>
        protected TranslateProperty setTygDgdMjzhd(IElement f)
        {
            return SubProperty(f, "MJZHD");
        }

        protected TranslateProperty setTygDgdSzmc(IElement f)
        {
            return SubProperty(f, "SZMC");
        }

        protected TranslateProperty setTygGlgjb(IElement f)
        {
            return SubProperty(f, "GLGJB");
        }

        protected TranslateProperty setTygMjzhd(IElement f)
        {
            return SubProperty(f, "MJZHD");
        }

        protected TranslateProperty setTygPbgDgd(IElement f)
        {
            return SubProperty(f, "DGD");
        }

        protected TranslateProperty setTygPbgMjzhd(IElement f)
        {
            return SubProperty(f, "MJZHD");
        }

        protected TranslateProperty setTygPbgSzmc(IElement f)
        {
            return SubProperty(f, "SZMC");
        }

        protected TranslateProperty setTygSjzl(IElement f)
        {
            return SubProperty(f, "SJZL");
        }

        protected TranslateProperty setTygSzcl(IElement f)
        {
            return SubProperty(f, "SZCL");
        }

        protected TranslateProperty setTygSzmc(IElement f)
        {
            return SubProperty(f, "SZMC");
        }

        protected TranslateProperty setTygXlh(IElement f)
        {
            return SubProperty(f, "XLH");
        }

        protected TranslateProperty setTygZgcg(IElement f)
        {
            return SubProperty(f, "ZGCG");
        }

        protected TranslateProperty setTygZgcy(IElement f)
        {
            return SubProperty(f, "ZGCY");
        }

        protected TranslateProperty setWtGlgjb(IElement f)
        {
            return SubProperty(f, "GLGJB");
        }

        protected TranslateProperty setWtSjzl(IElement f)
        {
            return SubProperty(f, "SJZL");
        }

        protected TranslateProperty setWtSzcl(IElement f)
        {
            return SubProperty(f, "SZCL");
        }

        protected TranslateProperty setWtSzmc(IElement f)
        {
            return SubProperty(f, "SZMC");
        }

        protected TranslateProperty setWtXlh(IElement f)
        {
            return SubProperty(f, "XLH");
        }

        protected TranslateProperty setYaoDgd(IElement f)
        {
            return SubProperty(f, "DGD");
        }

        protected TranslateProperty setYaoGlgjb(IElement f)
        {
            return SubProperty(f, "GLGJB");
        }

        protected TranslateProperty setYaoPanMjzhd(IElement f)
        {
            return SubProperty(f, "MJZHD");
        }

        protected TranslateProperty setYaoSjzl(IElement f)
        {
            return SubProperty(f, "SJZL");
        }

        protected TranslateProperty setYaoSzcl(IElement f)
        {
            return SubProperty(f, "SZCL");
        }

        protected TranslateProperty setYaoSzmc(IElement f)
        {
            return SubProperty(f, "SZMC");
        }

        protected TranslateProperty setYaoXlh(IElement f)
        {
            return SubProperty(f, "XLH");
        }

        protected TranslateProperty setYaoZgcg(IElement f)
        {
            return SubProperty(f, "ZGCG");
        }

        protected TranslateProperty setYaoZgcy(IElement f)
        {
            return SubProperty(f, "ZGCY");
        }
    }

    /// <summary>
    /// The one-argument GetParameters calls inside are a different overload from this two-argument
    /// method, so it does not call itself.
    /// </summary>
    public static class ElementParameterExtensions
    {
        /// <summary>
        /// The element's parameters of the name (with its type's where withType is set); null when
        /// there are none.
        /// </summary>
        public static IList<IParameter> GetParameters(this IElement f, string name, bool withType)
        {
            // A null result from the element becomes an empty list. ToList builds a new list, so
            // the AddRange below never changes the collection the element returned.
            List<IParameter> parameters = (f.GetParameters(name) ?? new List<IParameter>()).ToList();
            // The type is consulted only when withType is set and both a document and a type id
            // are present. Otherwise only the element's own parameters count.
            if (withType && f.Document != null && f.GetTypeId() != null)
            {
                IElement type = f.Document.GetElement(f.GetTypeId());
                // A type that has no parameters of the name returns null, which is skipped instead
                // of passed to AddRange.
                if (type != null && type.GetParameters(name) != null)
                {
                    parameters.AddRange(type.GetParameters(name));
                }
            }
            // An empty result is turned into null, so callers test for null rather than Count.
            // When both the element and its type carry the name, both parameters are returned, the
            // element's first.
            return parameters.Count == 0 ? null : parameters;
        }
    }
}
