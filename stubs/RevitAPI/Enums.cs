// A stand-in for the Revit API: enumerations (members the code names, plus those the stand-in uses) and unit conversion.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum BuiltInCategory
    {
        INVALID = -1,
        OST_AdaptivePointTags = -2000000, OST_AnalyticalLinks = -2000001, OST_AnalyticalNodes = -2000002, OST_AnalyticalPipeConnections = -2000003,
        OST_AreaRein = -2000004, OST_AreaRein_Tags = -2000005, OST_AreaSchemeLines = -2000006, OST_AreaSchemes = -2000007, OST_AreaTags = -2000008,
        OST_AreaTagsAlwaysVertical = -2000009, OST_AreaTagsRotated = -2000010, OST_Areas = -2000011, OST_AssemblyTags = -2000012, OST_BarExcavationAnnotation = -2000013,
        OST_BarLengthAnnotation = -2000014, OST_BarLengthAnnotationBox = -2000015, OST_BarLengthAnnotationRows = -2000016, OST_BarListLabel = -2000017,
        OST_BarPositionLabel = -2000018, OST_BarRemovalAnnotation = -2000019, OST_BarRemovalIndicator = -2000020, OST_BarRemovalIndicatorAdaptive = -2000021,
        OST_BarShapeLabel = -2000022, OST_BarTagComments = -2000023, OST_BarTagCommentsAdaptive = -2000024, OST_BarTagDefault = -2000025,
        OST_BarTagDefaultAdaptive = -2000026, OST_CableTray = -2000027, OST_CableTrayFitting = -2000028, OST_Ceilings = -2000029, OST_Columns = -2000030,
        OST_Conduit = -2000031, OST_ConduitFitting = -2000032, OST_ConduitSystemTags = -2000033, OST_Constraints = -2000034, OST_ContextualTags = -2000035,
        OST_CurtainWallMullions = -2000036, OST_CurtainWallPanels = -2000037, OST_DemoDuct = -2000038, OST_DetailComponentTags = -2000039,
        OST_DetailComponentTags_Adaptive = -2000040, OST_DoorTags = -2000041, OST_Doors = -2000042, OST_DuctCurves = -2000043, OST_DuctFitting = -2000044,
        OST_DuctSystemTags = -2000045, OST_EdgeTags = -2000046, OST_ElectricalCircuitRaceway = -2000047, OST_ElectricalEquipment = -2000048,
        OST_ElectricalFixtures = -2000049, OST_Entourage = -2000050, OST_FabricAreaTags = -2000051, OST_FabricAreas = -2000052, OST_FabricReinforcement = -2000053,
        OST_FabricReinforcementTags = -2000054, OST_FabricationDuctwork = -2000055, OST_FabricationHangerTags = -2000056, OST_FabricationHangers = -2000057,
        OST_FabricationPartTags = -2000058, OST_FabricationPipework = -2000059, OST_FlexDuctCurves = -2000060, OST_FlexPipeCurves = -2000061, OST_Floors = -2000062,
        OST_GenericAnnotation = -2000063, OST_GenericModel = -2000064, OST_GenericModelTags = -2000065, OST_GridTags = -2000066, OST_Grids = -2000067,
        OST_IOSAttachedDetailGroups = -2000068, OST_IOSDetailGroups = -2000069, OST_IOSModelGroupTags = -2000070, OST_IOSModelGroups = -2000071,
        OST_KeynoteTags = -2000072, OST_Levels = -2000073, OST_Lines = -2000074, OST_MEPSpaceTags = -2000075, OST_MEPSpaces = -2000076, OST_Mass = -2000077,
        OST_MassFaceTags = -2000078, OST_MassTags = -2000079, OST_Materials = -2000080, OST_MechanicalEquipment = -2000081, OST_ModelText = -2000082,
        OST_MultiCategoryTags = -2000083, OST_Parts = -2000084, OST_PathRein = -2000085, OST_PipeCurves = -2000086, OST_PipeFitting = -2000087,
        OST_PipingSystemTags = -2000088, OST_PlumbingFixtures = -2000089, OST_ProjectInformation = -2000090, OST_RailingHandRail = -2000091,
        OST_RailingRailPathExtension = -2000092, OST_RailingSupport = -2000093, OST_RailingTags = -2000094, OST_RailingTopRail = -2000095,
        OST_RailingTopRailTags = -2000096, OST_Ramps = -2000097, OST_Rebar = -2000098, OST_RebarTags = -2000099, OST_RevisionCloudTags = -2000100,
        OST_RoofTags = -2000101, OST_Roofs = -2000102, OST_RoomTags = -2000103, OST_RoomTagsAlwaysHorizontal = -2000104, OST_RoomTagsRotated = -2000105,
        OST_Rooms = -2000106, OST_RvtLinks = -2000107, OST_SWallRectOpening = -2000108, OST_SheetTags = -2000109, OST_SketchLines = -2000110, OST_Sketches = -2000111,
        OST_SpecialityEquipment = -2000112, OST_Stairs = -2000113, OST_StairsLandingSubComponent = -2000114, OST_StairsLandings = -2000115,
        OST_StairsRailBaluster = -2000116, OST_StairsRailing = -2000117, OST_StairsRailingBaluster = -2000118, OST_StairsRisers = -2000119, OST_StairsRuns = -2000120,
        OST_StairsSupports = -2000121, OST_StairsTags = -2000122, OST_StairsTread = -2000123, OST_StructConnectionTags = -2000124, OST_StructuralColumnTags = -2000125,
        OST_StructuralColumns = -2000126, OST_StructuralFraming = -2000127, OST_StructuralFramingTags = -2000128, OST_TextNotes = -2000129, OST_TitleBlockTags = -2000130,
        OST_TopographyTags = -2000131, OST_TrussTags = -2000132, OST_Viewers = -2000133, OST_Views = -2000134, OST_VitalSignsTags = -2000135, OST_WallTags = -2000136,
        OST_Walls = -2000137, OST_WindowTags = -2000138, OST_Windows = -2000139, OST_CLines = -2000140, OST_DisplacementElements = -2000141,
        OST_DetailComponents = -2000142, OST_ImportObjectStyles = -2000143, OST_EdgeSlab = -2000144, OST_Gutter = -2000145, OST_Topography = -2000146,
        OST_PipeInsulations = -2000147, OST_PipingSystem = -2000148, OST_Wire = -2000149, OST_ElectricalCircuit = -2000150,
    }

    public enum BuiltInParameter
    {
        INVALID = -1,
        ALL_MODEL_FAMILY_NAME = -1000000, ALL_MODEL_INSTANCE_COMMENTS = -1000001, ALL_MODEL_MARK = -1000002, CURVE_ELEM_LENGTH = -1000003, ELEM_CATEGORY_PARAM = -1000004,
        ELEM_CATEGORY_PARAM_MT = -1000005, FAMILY_BASE_LEVEL_OFFSET_PARAM = -1000006, FAMILY_BASE_LEVEL_PARAM = -1000007, FAMILY_HEIGHT_PARAM = -1000008,
        FAMILY_LEVEL_PARAM = -1000009, FAMILY_THICKNESS_PROPERTY = -1000010, FAMILY_TOP_LEVEL_OFFSET_PARAM = -1000011, FAMILY_TOP_LEVEL_PARAM = -1000012,
        FAMILY_WIDTH_PARAM = -1000013, FLOOR_ATTR_THICKNESS_PARAM = -1000014, FLOOR_DEFAULT_THICKNESS_PARAM = -1000015, FLOOR_HEIGHTABOVELEVEL_PARAM = -1000016,
        HOST_AREA_COMPUTED = -1000017, HOST_PERIMETER_COMPUTED = -1000018, HOST_VOLUME_COMPUTED = -1000019, INSTANCE_REFERENCE_LEVEL_PARAM = -1000020,
        INSTANCE_SILL_HEIGHT_PARAM = -1000021, LEVEL_ELEV = -1000022, LEVEL_OFFSET_PARAM = -1000023, LEVEL_PARAM = -1000024, REBAR_ELEM_BAR_DIAMETER = -1000025,
        REBAR_ELEM_BAR_SPACING = -1000026, REST_SPACING_ARRAY_NUMBER = -1000027, ROOM_AREA = -1000028, ROOM_LEVEL_ID = -1000029, ROOM_NAME = -1000030,
        ROOM_NUMBER = -1000031, ROOM_PERIMETER = -1000032, ROOM_UPPER_OFFSET = -1000033, ROOM_VOLUME = -1000034, STRUCTURAL_COMMENTS = -1000035,
        STRUCTURAL_ELEVATION_AT_TOP = -1000036, STRUCTURAL_SECTION_SHAPE = -1000037, SYMBOL_DEPTH_PARAM = -1000038, SYMBOL_FAMILY_NAME_PARAM = -1000039,
        SYMBOL_NAME_PARAM = -1000040, TOP_CURVE_IS_REFLINE_DONTCARE = -1000041, UNIFORMAT_CODE = -1000042, WALL_ATTR_WIDTH_PARAM = -1000043,
        WALL_BASE_CONSTRAINT = -1000044, WALL_BASE_OFFSET = -1000045, WALL_HEIGHT_TYPE = -1000046, WALL_TOP_EXT_OFFSET_PARAM = -1000047, WALL_TOP_OFFSET = -1000048,
        WALL_TOP_OFFSET_PARAM = -1000049, WALL_USER_HEIGHT_PARAM = -1000050, WIDTH = -1000051, WINDOW_WIDTH = -1000052,
    }

    public enum BuiltInParameterGroup { INVALID = -1, PG_DATA = -5000100, PG_GEOMETRY = -5000101, PG_CONSTRAINTS = -5000102, PG_IDENTITY_DATA = -5000103, PG_TEXT = -5000104 }
    public enum StorageType { None = 0, Integer = 1, Double = 2, String = 3, ElementId = 4 }
    public enum ParameterType { Invalid = 0, Text = 1, Integer = 2, Number = 3, Length = 4, Area = 5, Volume = 6, Angle = 7, URL = 8, Material = 9, YesNo = 10 }
    public enum UnitType { UT_Undefined = -2, UT_Custom = -1, UT_Length = 0, UT_Area = 1, UT_Volume = 2, UT_Angle = 3, UT_Number = 4, UT_SlopeRatio = 5, UT_HVAC_Airflow = 6, UT_HVAC_AirflowDensity = 7, UT_HVAC_Velocity = 8, UT_Electrical_Power = 9 }
    public enum DisplayUnitType
    {
        DUT_UNDEFINED = -2, DUT_CUSTOM = -1, DUT_METERS = 0, DUT_CENTIMETERS = 1, DUT_MILLIMETERS = 2, DUT_DECIMAL_FEET = 3, DUT_DECIMAL_INCHES = 4,
        DUT_SQUARE_FEET = 5, DUT_SQUARE_METERS = 6, DUT_SQUARE_MILLIMETERS = 7, DUT_CUBIC_FEET = 8, DUT_CUBIC_METERS = 9, DUT_LITERS = 10,
        DUT_DECIMAL_DEGREES = 11, DUT_GENERAL = 12, DUT_FIXED = 13, DUT_PERCENTAGE = 14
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
        public static double Convert(double value, DisplayUnitType currentDisplayUnit, DisplayUnitType desiredDisplayUnit) => value / F(currentDisplayUnit) * F(desiredDisplayUnit);
    }
}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType { NonStructural = 0, Beam = 1, Brace = 2, Column = 3, Footing = 4, UnknownFraming = 5 }
    public enum StructuralWallUsage { NonBearing = 0, Bearing = 1, Shear = 2, Combined = 3 }
}
