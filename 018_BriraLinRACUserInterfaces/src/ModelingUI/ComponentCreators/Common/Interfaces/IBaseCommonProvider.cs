using System.Collections.Generic;
using RevitDB = Autodesk.Revit.DB;
using BriraLin.RvtWrapper;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Models;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Services;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.ViewModels;
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Interfaces
{
    /// <summary>
    /// Shared queries for the component creators: layers, walls, openings, columns and curve
    /// geometry.
    /// </summary>
    public interface IBaseCommonProvider
    {
        IModelComponentManager ModelComponentManager { get; }
        IRevitModelManager RevitModelMgr { get; }
        IPropertyManager PropertyMgr { get; }
        ICreationApplication CreationApplication { get; }
        IFeetUtils FeetUtils { get; }

        /// <summary>
        /// The project's layers by major (the ring-beam screen's layer list).
        /// </summary>
        CommonQueryRpcService CommonQueryRpcService { get; }
        /// <summary>
        /// The ring-beam layout rules of the project.
        /// </summary>
        QuanLiangRuleDatasProvider QuanLiangRuleDatasProvider { get; }
        /// <summary>
        /// What a layout can choose from: materials, wall thicknesses, sizes, beam types.
        /// </summary>
        LocalLayoutResourceProvider LocalLayoutResourceProvider { get; }
        /// <summary>
        /// Files installed with the add-in.
        /// </summary>
        FileProvider FileProvider { get; }
        /// <summary>
        /// Lays ring beams out on the walls by the rules.
        /// </summary>
        QuanLiangLayoutInfosProvider QuanLiangLayoutInfosProvider { get; }
        /// <summary>
        /// The ring beams the walls carry.
        /// </summary>
        WallQuanLiangTraversalProvider WallQuanLiangTraversalProvider { get; }
        /// <summary>
        /// The lengths of the last ring-beam layout.
        /// </summary>
        QuanLiangLayoutProvider QuanLiangLayoutProvider { get; }
        /// <summary>
        /// What the lintel and sill screens choose from in the project.
        /// </summary>
        ArchitectureUpdater ArchitectureUpdater { get; }
        /// <summary>
        /// The lintel and sill layout.
        /// </summary>
        ModelingService ModelingService { get; }
        /// <summary>
        /// The active document as the lintel and sill screens read it.
        /// </summary>
        DocumentContext ActiveDocument { get; }
        SceneInteractor SceneInteractor { get; }
        WpfWindowHelper WpfWindowHelper { get; }
        ProgressHelper ProgressHelper { get; }
        /// <summary>
        /// Shows the result of a layout (how many made of how many, and a message).
        /// </summary>
        System.Action<int, int, string> LayoutResultShow { get; }
        /// <summary>
        /// Drops a pending message of a screen to the user.
        /// </summary>
        void RemoveInputMessage(BeginInputMessage message);
        /// <summary>
        /// The geometry the size screens compute with.
        /// </summary>
        GeometricComputation GeometricComputation { get; set; }
        /// <summary>
        /// The lintel and sill rules by code.
        /// </summary>
        AutoLayoutRuleProvider AutoLayoutRuleProvider { get; }

        IList<Layer> GetAllLayers();
        /// <summary>
        /// The project's storeys as the layout screens read them.
        /// </summary>
        LayerData LayerData { get; }
        IList<string> GetFamilySymbolNames(string fatherLayerName);
        string GetCurrentLayer();
        IList<ModelInstance> GetAllQiTiWallsInLayer(Layer layer);
        /// <summary>
        /// Counts layout walls whose type is in the given list; an empty list gives no types to
        /// match.
        /// </summary>
        int GetCountOfLayoutWall(IList<string> types);
        double GetWallWidth(ModelInstance wallInstance);
        /// <summary>
        /// The point is optional; when null, the height is not tied to a given location.
        /// </summary>
        double GetWallHeight(ModelInstance wallInstance, XYZ point = null);
        IList<ModelInstance> GetIntersectWalls(ModelInstance wallInstance);
        ICurve GetWallLocation(ModelInstance wallInstance);
        /// <summary>
        /// isDuanTouLayout defaults to false; the end layout (DuanTou) may give different opening
        /// data.
        /// </summary>
        IList<ModelInstanceWithOpeningInfo> GetDoorOrWindowWithInfoInWall(ModelInstance wallInstance, bool isDuanTouLayout = false);
        IList<ModelInstance> GetAllColumns(ModelInstance wallInstance);
        /// <summary>
        /// Overloads with the same name, one for plain instances and one for opening info, ordered
        /// along the given curve.
        /// </summary>
        IList<ModelInstance> SortInstancesInCurve(IList<ModelInstance> instances, ICurve curve);
        IList<ModelInstanceWithOpeningInfo> SortInstancesInCurve(IList<ModelInstanceWithOpeningInfo> instances, ICurve curve);
        /// <summary>
        /// Pass the same isDuanTouLayout value used when getting the opening info so the two calls
        /// agree.
        /// </summary>
        XYZ GetDoorWindowOpeningLocation(ModelInstanceWithOpeningInfo instanceInfo, bool isDuanTouLayout = false); 
        double GetWallButtomHeight(ModelInstance wallInstance);
        double GetWallTopHeight(ModelInstance wall);
        /// <summary>
        /// 获取所有点根据位置在弧上偏移点的数集，由近至远(注：直线或弧形偏移点的数量应一样)
        /// </summary>
        /// <param name="arc"></param>
        /// <param name="basePoint"></param>
        /// <param name="offsetValue"></param>
        /// <returns></returns>
        IList<XYZ> GetPointOffsetLocationInArc(IArc arc, XYZ basePoint, double offsetValue);
        /// <summary>
        /// 获取所有点根据位置在直线上偏移点的数集，由远至近(注：直线或弧形偏移点的数量应一样)
        /// </summary>
        /// <param name="line"></param>
        /// <param name="basePoint"></param>
        /// <param name="offsetValue"></param>
        /// <returns></returns>
        IList<XYZ> GetPointOffsetLocationInLine(ILine line, XYZ basePoint, double offsetValue);
    }
}
