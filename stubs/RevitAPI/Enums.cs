// A stand-in for the Revit API: enumerations (members the code names, plus those the stand-in uses) and unit conversion.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum BuiltInCategory
    {
        INVALID = -1,
        OST_AdaptivePointTags = -2100001, OST_AnalyticalLinks = -2100002, OST_AnalyticalNodes = -2009645, OST_AnalyticalPipeConnections = -2000983,
        OST_AreaRein = -2009003, OST_AreaRein_Tags = -2100003, OST_AreaSchemeLines = -2000079, OST_AreaSchemes = -2003201, OST_AreaTags = -2005020,
        OST_AreaTagsAlwaysVertical = -2100004, OST_AreaTagsRotated = -2100005, OST_Areas = -2003200, OST_AssemblyTags = -2000268, OST_BarExcavationAnnotation = -2100006,
        OST_BarLengthAnnotation = -2100007, OST_BarLengthAnnotationBox = -2100008, OST_BarLengthAnnotationRows = -2100009, OST_BarListLabel = -2100010,
        OST_BarPositionLabel = -2100011, OST_BarRemovalAnnotation = -2100012, OST_BarRemovalIndicator = -2100013, OST_BarRemovalIndicatorAdaptive = -2100014,
        OST_BarShapeLabel = -2100015, OST_BarTagComments = -2100016, OST_BarTagCommentsAdaptive = -2100017, OST_BarTagDefault = -2100018,
        OST_BarTagDefaultAdaptive = -2100019, OST_CableTray = -2008130, OST_CableTrayFitting = -2008126, OST_Ceilings = -2000038, OST_Columns = -2000100,
        OST_Conduit = -2008132, OST_ConduitFitting = -2008128, OST_ConduitSystemTags = -2100020, OST_Constraints = -2000262, OST_ContextualTags = -2100021,
        OST_CurtainWallMullions = -2000171, OST_CurtainWallPanels = -2000170, OST_DemoDuct = -2100022, OST_DetailComponentTags = -2005028,
        OST_DetailComponentTags_Adaptive = -2100023, OST_DoorTags = -2000460, OST_Doors = -2000023, OST_DuctCurves = -2008000, OST_DuctFitting = -2008010,
        OST_DuctSystemTags = -2100024, OST_EdgeTags = -2100025, OST_ElectricalCircuitRaceway = -2100026, OST_ElectricalEquipment = -2001040,
        OST_ElectricalFixtures = -2001060, OST_Entourage = -2001370, OST_FabricAreaTags = -2009023, OST_FabricAreas = -2009017, OST_FabricReinforcement = -2009016,
        OST_FabricReinforcementTags = -2009022, OST_FabricationDuctwork = -2008193, OST_FabricationHangerTags = -2008204, OST_FabricationHangers = -2008203,
        OST_FabricationPartTags = -2100027, OST_FabricationPipework = -2008208, OST_FlexDuctCurves = -2008020, OST_FlexPipeCurves = -2008050, OST_Floors = -2000032,
        OST_GenericAnnotation = -2000150, OST_GenericModel = -2000151, OST_GenericModelTags = -2005013, OST_GridTags = -2100028, OST_Grids = -2000220,
        OST_IOSAttachedDetailGroups = -2000097, OST_IOSDetailGroups = -2000096, OST_IOSModelGroupTags = -2100029, OST_IOSModelGroups = -2000095,
        OST_KeynoteTags = -2005029, OST_Levels = -2000240, OST_Lines = -2000051, OST_MEPSpaceTags = -2000485, OST_MEPSpaces = -2003600, OST_Mass = -2003400,
        OST_MassFaceTags = -2100030, OST_MassTags = -2003405, OST_Materials = -2000700, OST_MechanicalEquipment = -2001140, OST_ModelText = -2000195,
        OST_MultiCategoryTags = -2005022, OST_Parts = -2000269, OST_PathRein = -2009009, OST_PipeCurves = -2008044, OST_PipeFitting = -2008049,
        OST_PipingSystemTags = -2100031, OST_PlumbingFixtures = -2001160, OST_ProjectInformation = -2000090, OST_RailingHandRail = -2000947,
        OST_RailingRailPathExtension = -2100032, OST_RailingSupport = -2000948, OST_RailingTags = -2100033, OST_RailingTopRail = -2000946,
        OST_RailingTopRailTags = -2100034, OST_Ramps = -2000180, OST_Rebar = -2009000, OST_RebarTags = -2009020, OST_RevisionCloudTags = -2006080,
        OST_RoofTags = -2000266, OST_Roofs = -2000035, OST_RoomTags = -2000480, OST_RoomTagsAlwaysHorizontal = -2100035, OST_RoomTagsRotated = -2100036,
        OST_Rooms = -2000160, OST_RoomSeparationLines = -2000066, OST_RvtLinks = -2001352, OST_SWallRectOpening = -2000997, OST_SheetTags = -2100037, OST_SketchLines = -2000045, OST_Sketches = -2100038,
        OST_SpecialityEquipment = -2001350, OST_Stairs = -2000120, OST_StairsLandingSubComponent = -2100039, OST_StairsLandings = -2000920,
        OST_StairsRailBaluster = -2100040, OST_StairsRailing = -2000126, OST_StairsRailingBaluster = -2000127, OST_StairsRisers = -2100041, OST_StairsRuns = -2000919,
        OST_StairsSupports = -2000952, OST_StairsTags = -2005023, OST_StairsTread = -2100042, OST_StructConnectionTags = -2009040, OST_StructuralColumnTags = -2005018,
        OST_StructuralColumns = -2001330, OST_StructuralFraming = -2001320, OST_StructuralFoundation = -2001300, OST_StructuralFramingTags = -2005015, OST_TextNotes = -2000300, OST_TitleBlockTags = -2100043,
        OST_TopographyTags = -2100044, OST_TrussTags = -2005030, OST_Viewers = -2000278, OST_Views = -2000279, OST_VitalSignsTags = -2100045, OST_WallTags = -2005011,
        OST_Walls = -2000011, OST_WindowTags = -2000450, OST_Windows = -2000014, OST_CLines = -2000140, OST_DisplacementElements = -2000141,
        OST_DetailComponents = -2000142, OST_ImportObjectStyles = -2000143, OST_EdgeSlab = -2000144, OST_Gutter = -2000145, OST_Topography = -2000146,
        OST_PipeInsulations = -2000147, OST_PipingSystem = -2000148, OST_Wire = -2000149, OST_ElectricalCircuit = -2100046,
        OST_Furniture = -2000080, OST_DuctSystem = -2000152,
    }

    public enum BuiltInParameter
    {
        INVALID = -1,
        ALL_MODEL_FAMILY_NAME = -1900001, ALL_MODEL_INSTANCE_COMMENTS = -1000001, ALL_MODEL_MARK = -1000002, CURVE_ELEM_LENGTH = -1900002, ELEM_CATEGORY_PARAM = -1000004,
        ELEM_CATEGORY_PARAM_MT = -1900003, FAMILY_BASE_LEVEL_OFFSET_PARAM = -1000006, FAMILY_BASE_LEVEL_PARAM = -1000007, FAMILY_HEIGHT_PARAM = -1000008,
        FAMILY_LEVEL_PARAM = -1900004, FAMILY_THICKNESS_PROPERTY = -1900005, FAMILY_TOP_LEVEL_OFFSET_PARAM = -1000011, FAMILY_TOP_LEVEL_PARAM = -1000012,
        FAMILY_WIDTH_PARAM = -1000013, FLOOR_ATTR_THICKNESS_PARAM = -1000014, FLOOR_DEFAULT_THICKNESS_PARAM = -1900008, FLOOR_HEIGHTABOVELEVEL_PARAM = -1000016,
        HOST_AREA_COMPUTED = -1000017, HOST_PERIMETER_COMPUTED = -1000018, HOST_VOLUME_COMPUTED = -1000019, INSTANCE_REFERENCE_LEVEL_PARAM = -1000020,
        INSTANCE_SILL_HEIGHT_PARAM = -1000021, LEVEL_ELEV = -1000022, LEVEL_OFFSET_PARAM = -1900009, LEVEL_PARAM = -1900010, REBAR_ELEM_BAR_DIAMETER = -1900013,
        REBAR_ELEM_BAR_SPACING = -1900014, REST_SPACING_ARRAY_NUMBER = -1900015, ROOM_AREA = -1000028, ROOM_LEVEL_ID = -1000029, ROOM_NAME = -1000030,
        ROOM_NUMBER = -1000031, ROOM_PERIMETER = -1000032, ROOM_UPPER_OFFSET = -1000033, ROOM_VOLUME = -1000034, STRUCTURAL_COMMENTS = -1900016,
        STRUCTURAL_ELEVATION_AT_TOP = -1900017, STRUCTURAL_SECTION_SHAPE = -1900018, SYMBOL_DEPTH_PARAM = -1900019, SYMBOL_FAMILY_NAME_PARAM = -1900020,
        SYMBOL_NAME_PARAM = -1900021, TOP_CURVE_IS_REFLINE_DONTCARE = -1900022, UNIFORMAT_CODE = -1900023, WALL_ATTR_WIDTH_PARAM = -1900024,
        WALL_BASE_CONSTRAINT = -1000044, WALL_BASE_OFFSET = -1900025, WALL_HEIGHT_TYPE = -1900026, WALL_TOP_EXT_OFFSET_PARAM = -1900027, WALL_TOP_OFFSET = -1000048,
        WALL_TOP_OFFSET_PARAM = -1900028, WALL_USER_HEIGHT_PARAM = -1000050, WIDTH = -1900029, WINDOW_WIDTH = -1900030,
        FLIP_FACING = -1900006, FLIP_HAND = -1900007, PHASE_CREATED = -1900011, PHASE_DEMOLISHED = -1900012,
    }

    public enum BuiltInParameterGroup { INVALID = -1, PG_DATA = -5000002, PG_GEOMETRY = -5000003, PG_CONSTRAINTS = -5000000, PG_IDENTITY_DATA = -5000004, PG_TEXT = -5000006, PG_CONSTRUCTION = -5000001, PG_MATERIALS = -5000005 }
    public enum StorageType { None = 0, Integer = 1, Double = 2, String = 3, ElementId = 4 }
    public enum ParameterType { Invalid = 0, Text = 1, Integer = 2, Number = 3, Length = 4, Area = 5, Volume = 6, Angle = 7, URL = 8, Material = 9, YesNo = 10 }
    public enum UnitType { UT_Undefined = -2, UT_Custom = -1, UT_Length = 0, UT_Area = 1, UT_Volume = 2, UT_Angle = 3, UT_Number = 4, UT_SlopeRatio = 26, UT_HVAC_Airflow = 15, UT_HVAC_AirflowDensity = 27, UT_HVAC_Velocity = 14, UT_Electrical_Power = 24 }
    public enum DisplayUnitType
    {
        DUT_UNDEFINED = -2, DUT_CUSTOM = -1, DUT_METERS = 0, DUT_CENTIMETERS = 1, DUT_MILLIMETERS = 2, DUT_DECIMAL_FEET = 3, DUT_DECIMAL_INCHES = 6,
        DUT_SQUARE_FEET = 11, DUT_SQUARE_METERS = 12, DUT_SQUARE_MILLIMETERS = 22, DUT_CUBIC_FEET = 13, DUT_CUBIC_METERS = 14, DUT_LITERS = 26,
        DUT_DECIMAL_DEGREES = 15, DUT_GENERAL = 17, DUT_FIXED = 18, DUT_PERCENTAGE = 19
    }

    /// <summary>Converts between the internal units (feet, square and cubic feet, radians) and display units.</summary>
    public static class UnitUtils
    {
        private static readonly Dictionary<DisplayUnitType, double> PerInternal = new Dictionary<DisplayUnitType, double>
        {
            { DisplayUnitType.DUT_METERS, 0.3048 }, { DisplayUnitType.DUT_CENTIMETERS, 30.48 }, { DisplayUnitType.DUT_MILLIMETERS, 304.8 },
            { DisplayUnitType.DUT_DECIMAL_FEET, 1 }, { DisplayUnitType.DUT_DECIMAL_INCHES, 12 }, { DisplayUnitType.DUT_SQUARE_FEET, 1 },
            { DisplayUnitType.DUT_SQUARE_METERS, 0.3048 * 0.3048 }, { DisplayUnitType.DUT_SQUARE_MILLIMETERS, 304.8 * 304.8 }, { DisplayUnitType.DUT_CUBIC_FEET, 1 },
            { DisplayUnitType.DUT_CUBIC_METERS, 0.3048 * 0.3048 * 0.3048 }, { DisplayUnitType.DUT_LITERS, 0.3048 * 0.3048 * 0.3048 * 1000 },
            { DisplayUnitType.DUT_DECIMAL_DEGREES, 180 / Math.PI }, { DisplayUnitType.DUT_GENERAL, 1 }, { DisplayUnitType.DUT_FIXED, 1 }, { DisplayUnitType.DUT_PERCENTAGE, 100 },
        };
        private static double F(DisplayUnitType u) => PerInternal.TryGetValue(u, out var f) ? f : throw new Exceptions.ArgumentException("Unsupported display unit " + u + ".");
        public static double ConvertFromInternalUnits(double value, DisplayUnitType displayUnit) => value * F(displayUnit);
        public static double ConvertToInternalUnits(double value, DisplayUnitType displayUnit) => value / F(displayUnit);
        /// <summary>
        /// Unlike Revit, which throws an ArgumentException when the two units measure different
        /// kinds of quantity, this stub does not check that they match. For example, converting 1
        /// from DUT_METERS to DUT_SQUARE_FEET gives 1 / 0.3048 * 1, about 3.28.
        /// </summary>
        public static double Convert(double value, DisplayUnitType currentDisplayUnit, DisplayUnitType desiredDisplayUnit) => value / F(currentDisplayUnit) * F(desiredDisplayUnit);
    }
}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType { NonStructural = 0, Beam = 1, Brace = 2, Column = 3, Footing = 4, UnknownFraming = 5 }
    public enum StructuralWallUsage { NonBearing = 0, Bearing = 1, Shear = 2, Combined = 3 }
    public enum StructuralInstanceUsage { Undefined = 0, Wall = 1, Column = 2, Girder = 3, Joist = 4, Purlin = 5, Other = 6, Brace = 7, HorizontalBracing = 8, KickerBracing = 9, Automatic = 10, TrussChord = 11, TrussWeb = 12 }
}
