/*
 * Provides, for each component type and optional construct type, the list of particular-type
 * choices. It does this through a fixed in-memory table and a lookup that falls back from an exact
 * match to a component-only match. ParticularComponentType is one table row, and
 * ParticularTypeXMLConfig wraps a list of rows in a shape XmlSerializer can read or write.
 * ParticularTypeXMLService hands out such a wrapper, but it only ever builds an empty one. The
 * static table in ParticularTypeUtils is separate from it and is what GetParticularTypes searches.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.Common.Utils
{
	/// <summary>
	/// One row of the lookup table: a component type and construct type pair, with the
	/// particular-type choices offered for that pair.
	/// </summary>
	public class ParticularComponentType
	{
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to create instances while reading
		/// XML.
		/// </summary>
		public ParticularComponentType()
		{
		}

		/// <summary>
		/// As an XML attribute, the enum is written by member name on the row element rather than
		/// as a child element.
		/// </summary>
		[XmlAttribute]
		public ComponentType ComponentType { get; set; }

		[XmlAttribute]
		public ConstructTypeID ConstructTypeID { get; set; }

		/// <summary>
		/// No XmlAttribute here, because a list cannot be an attribute, so it is serialized as a
		/// nested element holding one item per choice.
		/// </summary>
		public List<ParticularType> ParticularTypes { get; set; }
	}

	/// <summary>
	/// Root object for a serialized list of rows, so a whole table can be read or written as one
	/// document.
	/// </summary>
	public class ParticularTypeXMLConfig
	{
		public List<ParticularComponentType> ParticularComponentTypes { get; set;	
		}
	}

	/// <summary>
	/// Exported to MEF with NonShared creation, so each import or GetExport call receives its own
	/// new service instance rather than a shared one.
	/// </summary>
	[Export]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class ParticularTypeXMLService
	{
		/// <summary>
		/// Builds a fresh config whose row list is empty but not null, so callers can enumerate or
		/// add to it without a null check. It never reads the static table in ParticularTypeUtils.
		/// </summary>
		public ParticularTypeXMLConfig GetParticularComponentTypes()
		{
			ParticularTypeXMLConfig defaultConfig = new ParticularTypeXMLConfig()
            { ParticularComponentTypes = new List<ParticularComponentType>() };

			return defaultConfig;
		}
	}



	/// <summary>
	/// Static lookup over a table fixed at type initialization, with no locking or mutation in this
	/// class.
	/// </summary>
	public static class ParticularTypeUtils
	{
		/// <summary>
		/// Rows are searched in list order and the first match wins. Rebar appears once for each of
		/// its construct types, while Layer, Shaft, Beam, Opening and Truss have only an Unknown
		/// row. That Unknown row lets them match any construct type through the fallback. Every row
		/// currently offers HasParticularType followed by NoParticularType.
		/// </summary>
		private static readonly List<ParticularComponentType> particularTypeXMLConfig = new List<ParticularComponentType>()
        {
            new ParticularComponentType()
            {
                // Because this row uses ConstructTypeID.Unknown, it also serves as the fallback
                // for Layer whatever construct type the caller passes.
                ComponentType = ComponentType.Layer,
                ConstructTypeID = ConstructTypeID.Unknown,
                ParticularTypes = new List<ParticularType>()
                {
                    ParticularType.HasParticularType,
                    ParticularType.NoParticularType
               }
            },
            new ParticularComponentType()
            {
                ComponentType = ComponentType.Shaft,
                ConstructTypeID = ConstructTypeID.Unknown,
                ParticularTypes = new List<ParticularType>()
                {
                    ParticularType.HasParticularType,
                    ParticularType.NoParticularType
               }
            },
            new  ParticularComponentType()
            {
                ComponentType = ComponentType.Beam,
                ConstructTypeID = ConstructTypeID.Unknown,
                ParticularTypes = new List<ParticularType>()
                {
                    ParticularType.HasParticularType,
                    ParticularType.NoParticularType
               }
            },
            new  ParticularComponentType()
            {
                ComponentType = ComponentType.Opening,
                ConstructTypeID = ConstructTypeID.Unknown,
                ParticularTypes = new List<ParticularType>()
                {
                    ParticularType.HasParticularType,
                    ParticularType.NoParticularType
               }
            },
            new  ParticularComponentType()
            {
                ComponentType = ComponentType.Truss,
                ConstructTypeID = ConstructTypeID.Unknown,
                ParticularTypes = new List<ParticularType>()
                {
                    ParticularType.HasParticularType,
                    ParticularType.NoParticularType
               }
            },
            new  ParticularComponentType()
            {
                ComponentType = ComponentType.ReinforcingRebar,
                ConstructTypeID = ConstructTypeID.Rebar_Bar,
                ParticularTypes = new List<ParticularType>()
                {
                    ParticularType.HasParticularType,
                    ParticularType.NoParticularType
               }
            },
            new  ParticularComponentType()
            {
                ComponentType = ComponentType.ReinforcingPath,
                ConstructTypeID = ConstructTypeID.Rebar_Path,
                ParticularTypes = new List<ParticularType>()
                {
                    ParticularType.HasParticularType,
                    ParticularType.NoParticularType
               }
            },
            new  ParticularComponentType()
            {
                ComponentType = ComponentType.Rebar,
                ConstructTypeID = ConstructTypeID.PF_TieBar,
                ParticularTypes = new List<ParticularType>()
                {
                    ParticularType.HasParticularType,
                    ParticularType.NoParticularType
               }
            },
            new  ParticularComponentType()
            {
                    ComponentType = ComponentType.Rebar,
                    ConstructTypeID = ConstructTypeID.PF_SpiralBar,
                    ParticularTypes = new List<ParticularType>()
                    {
                        ParticularType.HasParticularType,
                        ParticularType.NoParticularType
                   }
            },
            new  ParticularComponentType()
            {
                    ComponentType = ComponentType.Rebar,
                    ConstructTypeID = ConstructTypeID.PF_VerticalRebar,
                    ParticularTypes = new List<ParticularType>()
                    {
                        ParticularType.HasParticularType,
                        ParticularType.NoParticularType
                   }
            }, new  ParticularComponentType()
            {
                ComponentType = ComponentType.Rebar,
                ConstructTypeID = ConstructTypeID.PF_SteelTube,
                ParticularTypes = new List<ParticularType>()
                {
                    ParticularType.HasParticularType,
                    ParticularType.NoParticularType
               }
            },
            new  ParticularComponentType()
            {
                ComponentType = ComponentType.Rebar,
                ConstructTypeID = ConstructTypeID.L_RebarL,
                ParticularTypes = new List<ParticularType>()
                {
                    ParticularType.HasParticularType,
                    ParticularType.NoParticularType
               }
            },
            new  ParticularComponentType()
            {
                ComponentType = ComponentType.Rebar,
                ConstructTypeID = ConstructTypeID.RectangleColumn_TieBar,
                ParticularTypes = new List<ParticularType>()
                {
                    ParticularType.HasParticularType,
                    ParticularType.NoParticularType
               }
            },
            new  ParticularComponentType()
            {
                ComponentType = ComponentType.Rebar,
                ConstructTypeID = ConstructTypeID.RectangleColumn_RectangleBar,
                ParticularTypes = new List<ParticularType>()
                {
                    ParticularType.HasParticularType,
                    ParticularType.NoParticularType
               }
            },
            new  ParticularComponentType()
            {
                ComponentType = ComponentType.Rebar,
                ConstructTypeID = ConstructTypeID.RectangleColumn_StrapBar,
                ParticularTypes = new List<ParticularType>()
                {
                    ParticularType.HasParticularType,
                    ParticularType.NoParticularType
               }
            },
            new  ParticularComponentType()
            {
                    ComponentType = ComponentType.Rebar,
                    ConstructTypeID = ConstructTypeID.RectangleColumn_VerticalRebar,
                    ParticularTypes = new List<ParticularType>()
                    {
                        ParticularType.HasParticularType,
                        ParticularType.NoParticularType
                   }
            },
            new  ParticularComponentType()
            {
                ComponentType = ComponentType.Rebar,
                ConstructTypeID = ConstructTypeID.RectangleColumn_SteelTube,
                ParticularTypes = new List<ParticularType>()
                {
                    ParticularType.HasParticularType,
                    ParticularType.NoParticularType
               }
            },
            new  ParticularComponentType()
            {
                ComponentType = ComponentType.Rebar,
                ConstructTypeID = ConstructTypeID.PileBearingPile_VerticalBar,
                ParticularTypes = new List<ParticularType>()
                {
                    ParticularType.HasParticularType,
                    ParticularType.NoParticularType
               }
            },
            new  ParticularComponentType()
            {
                ComponentType = ComponentType.Rebar,
                ConstructTypeID = ConstructTypeID.PileBearingPile_TieBar,
                ParticularTypes = new List<ParticularType>()
                {
                    ParticularType.HasParticularType,
                    ParticularType.NoParticularType
               }
            }

        };

		/// <summary>
		/// Omitting constructTypeID passes the enum's default value, which matches only rows whose
		/// ConstructTypeID equals that value.
		/// </summary>
		public static IList<ParticularType> GetParticularTypes(ComponentType componentType, ConstructTypeID constructTypeID = default(ConstructTypeID))
		{
			// The exact pass requires both keys to match. For example, (Rebar, PF_SpiralBar) finds
			// the PF_SpiralBar row directly.
			var pct = particularTypeXMLConfig.Find(s => s.ComponentType == componentType && s.ConstructTypeID == constructTypeID);
			// Second pass for when no exact row exists: it keeps the component type and looks for
			// its Unknown row. For example, (Beam, Rebar_Bar) has no exact row, so it falls back
			// to the Beam/Unknown row.
			if (pct == null)
				pct = particularTypeXMLConfig.Find(s => s.ComponentType == componentType && s.ConstructTypeID == ConstructTypeID.Unknown);
			// When neither pass matches, an empty list is returned instead of null. For example,
			// (ReinforcingRebar, Unknown) fails both passes, since that component only has a
			// Rebar_Bar row. On a match, the row's own list object is returned, so changes a
			// caller makes to it alter the table for every later lookup.
			return pct == null ? new List<ParticularType>() : pct.ParticularTypes;
		}
	}
}
