using System;
using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Core.RevitModel
{
    /// <summary>
    /// The unit systems a project shows its values in.
    /// </summary>
    public enum Units
    {
        Metric,
        USCustomary
    }

    /// <summary>
    /// A project's unit system: the display format of each unit kind, the host's default in that
    /// system (the kinds the add-in reads).
    /// </summary>
    public class ProjectUnitSystem
    {
        /// <summary>
        /// Unit kind → its symbol in the metric system and in the US customary one.
        /// </summary>
        private static readonly IDictionary<UnitType, string[]> Symbols = new Dictionary<UnitType, string[]>
        {
            { UnitType.UT_HVAC_Velocity, new[] { "m/s", "FPM" } },
            { UnitType.UT_HVAC_Airflow, new[] { "L/s", "CFM" } },
            { UnitType.UT_HVAC_AirflowDensity, new[] { "L/(s·m²)", "CFM/SF" } },
            { UnitType.UT_Electrical_Power, new[] { "W", "W" } }
        };

        private readonly Units units;

        public ProjectUnitSystem(Units units)
        {
            this.units = units;
        }

        public UnitFormatOptions GetFormatOptions(UnitType unitType)
        {
            string[] symbols;
            if (!Symbols.TryGetValue(unitType, out symbols))
            {
                throw new ArgumentException("No display format for " + unitType + ".");
            }
            return new UnitFormatOptions(symbols[units == Units.Metric ? 0 : 1]);
        }
    }

    /// <summary>
    /// How values of a unit kind are shown: the symbol after them.
    /// </summary>
    public class UnitFormatOptions
    {
        public UnitFormatOptions(string unitSymbol)
        {
            UnitSymbol = unitSymbol;
        }

        public string UnitSymbol { get; private set; }
    }
}
