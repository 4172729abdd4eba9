/*
 * Shared helpers for model checks over Revit-backed component instances. MEF-imported services
 * supply geometry, unit, intersection and model lookups. The protected methods use them to
 * classify location type, compare location curves, find intersecting instances of the same type or
 * layer, and derive elevation offsets. GetModelCheckResult is the entry point: it sets the model
 * manager's check flag, sorts instances by structural format, runs CommonCheck on each enabled
 * group and wraps the findings in an IrregularInformation.
 */
using System.Collections.Generic;

using System.ComponentModel.Composition;

using System.Linq;

using BriraLin.Framework.Utils;

using BriraLin.RAC.Common.RevitUtilities;

using BriraLin.RAC.Core.Core.ComponentManager;

using BriraLin.RAC.Core.Core.RevitModel;

using BriraLin.RAC.Core.DB.BaseComponent;

using BriraLin.RAC.Core.DB.Component.Defines;

using BriraLin.RAC.Core.DB.Component.Instances;

using BriraLin.RAC.Core.DB.Component.Types;

using BriraLin.RAC.Modeling.Core.ModelCheck.Core;

using BriraLin.RvtWrapper.Core.Creation;

using BriraLin.RvtWrapper.Core.DB;

using BriraLin.RvtWrapper.Core.Utilities;



namespace BriraLin.RAC.ModelCheck.Impl

{

public partial class BaseImport

{

/// <summary>
/// These services are filled by MEF composition; the methods below that use them assume composition
/// has completed before they are called.
/// </summary>
[Import]

internal IBooleanOperationsUtils BooleanOperationsUtils { get; set; }

[Import]

internal ISolidUtils SolidUtils { get; set; }

[Import]

internal  IRevitModelManager RevitModelManager { get; set; }   

[Import]

internal IIntersect Intersect { get; set; }

[Import]

internal  ICreationApplication CreationApplication { get; set; }

[Import]

internal IUnitUtils UnitUtils { get; set; }

[Import]

internal IWallUtils WallUtils { get; set; }

[Import]

internal IGeometryCreationUtilities GeometryCreationUtils { get; set; }


[Import]

internal IComponentGroupManager ComponentGroupManager { get; set; }


public enum LocationInfor

{

Point,

Line,

Other

}



/// <summary>
/// Returns Point when the component define is point-based and Line otherwise; Other is not produced
/// here.
/// </summary>
protected LocationInfor GetLocationInfor(ModelInstance instance)

{

var componentDefine = instance.ComponentDefine;



return componentDefine.IsPointBased() ? LocationInfor.Point : LocationInfor.Line;

}



/// <summary>
/// Parallelism is judged on the longest location curve of each instance; if either instance has no
/// curve, the result is false rather than an error.
/// </summary>
protected bool IsParallel(ModelInstance first, ModelInstance second)

{

var firstLocationCurve = this.GetLocationCurve(first);

var secondLocationCurve = this.GetLocationCurve(second);



if (firstLocationCurve == null || secondLocationCurve == null)

{

return false;

}



return CommmonLib.IsParallel(firstLocationCurve, secondLocationCurve);



}



/// <summary>
/// Walks the define's import/export mappings and skips roles that have no Revit element. A mapping
/// not flagged ComponentImport makes the whole call return null. A curve is appended only when its
/// length in metres is at least the longest seen so far, so the last entry is the longest, and a
/// tie goes to the later curve. For example, lengths 3, 5 and 4 append 3 and 5, and the 5 m curve
/// is returned.
/// </summary>
private ICurve GetLocationCurve(ModelInstance instance)

{

var curves = new List<ICurve>();

var componentDefine = instance.ComponentDefine;



var importExportMappingInfos = this.RevitModelManager.GetComponentImportExportMapping(componentDefine, false);



var length = 0.0;



foreach (var mappingInfo in importExportMappingInfos)

{

var revitElement = this.RevitModelManager.GetElement(instance, mappingInfo.ParameterRoleId);

if (revitElement == null)

{

continue;

}



if (!mappingInfo.ComponentImport)

{

return null; //非结构化的组件不做求交分析

}



var curve = mappingInfo.BaseAuditFunctionHandle.GetLocationCurve(revitElement);



var curveLength = UnitUtils.ConvertFromInternalUnits(curve.Length, DisplayUnitType.DUT_METERS);

if (curveLength < length)

{

continue;

}



length = curveLength;



curves.Add(curve);

}



return curves.Count == 0 ? null : curves[curves.Count - 1];



}



protected bool IsNotIntersectedOnPlane(ModelInstance first, ModelInstance second)

{

return !this.Intersect.IsIntersect(first, second);

}



/// <summary>
/// Precondition: the Revit id lookup must return at least one element, because the first one is
/// used unconditionally.
/// </summary>
protected IList<ModelInstance> GetSameTypeIntersectedComponents(IDocument document, ModelInstance instance)

{

var docRevitInstance = this.RevitModelManager.GetRevitModel(document);



//BriraLin的模型文档标题可能不是docRevitInstance.FilePath，其文件路径可能是网络路径，而RAC使用的是本地硬盘存放，需要先整理一下

//所以不能用FilePath获取链接模型文档的具体模型构件

var elements = this.RevitModelManager.GetElementByRevitId(document, instance.ElementId);



var elem = elements[0];



// The instance solid is mapped through the inverse of its element's transform before it is
// intersected with each candidate solid.
var quarterSolid = this.SolidUtils.CreateTransformed(instance.Solid, elem.GetTransform().Inverse);



var components = this.RevitModelManager.GetModelInstances(docRevitInstance);

// Same type means the same name: the group template's name when the define's type id has a
// template, otherwise the define's own name.
var intersectedInstances = components.Where(o => this.GetComponentDefineNameId(o.ComponentDefine) == this.GetComponentDefineNameId(instance.ComponentDefine)).ToList();



//计算穿过组件体的体积 > 0

return (from component in intersectedInstances

let solid = BooleanOperationsUtils.ExecuteBooleanOperation(component.Solid, quarterSolid, BooleanOperationsType.Intersect)

where solid != null && solid.Volume != 0

select component).ToList();



}



/// <summary>

/// 组件顶部标高和底部标高

/// </summary>

protected void GetTopAndBottomElevation(out double topOffset, out double bottomOffset, IElement elem)

{

// Offsets are in metres, taken from the location parameter, or zero when it is absent. A negative
// offset takes the first branch: -0.5 gives bottom -0.5 and top -0.15, or, for the base-cylinder
// group, top -0.5 and bottom -1.9. Otherwise bottom is the offset minus 0.1 (minus 1.4 for the
// slab group) and top adds 0.35, so 2.0 gives bottom 1.9 and top 2.25.
var parameter = this.RevitModelManager.GetLocationParameter(elem);



var document = elem.Document;

var structure = false;

const double bm = 1.4;

const double tm = 0.35;



var groupManager = document.GetIGroupManager();

var symbol = document.GetElement(elem.GetTypeId()) as IElementType;



var groupName = string.Empty;



// The group name is read from the type only inside this branch; otherwise it stays empty and the
// default formulas below apply.
if (structure)

{

groupName = groupManager.GetValue(symbol, "ID_PARAM_IFC_GROUP_NAME");

}

var offset = 0.0;



if (parameter != null)

{

var value = parameter.AsDouble();

offset = UnitUtils.ConvertFromInternalUnits(value, DisplayUnitType.DUT_METERS);

}



//这里需要区分某些特殊的组件，例如：墙



if (offset < 0)

{

if (groupName == "ID_IFCGROUP_BASECYLINDER")

{

topOffset = offset;

bottomOffset = topOffset - bm;

}

else

{

bottomOffset = offset;

topOffset = bottomOffset + tm;

}



return;

}



//处理一些特殊的情况

bottomOffset = groupName == "ID_IFCGROUP_SLAB" ? offset - bm : offset - 0.1;



topOffset = bottomOffset + tm;



}



protected bool IsSameLayer(ModelInstance first, ModelInstance second, IDocument doc)

{



var elements = doc.GetAllElements();

// True when some element has the first instance's id and its layer parameter does not reference
// the second instance's element id.
return elements.Any(o =>

{

if (o.Id.IntegerValue != first.ElementId)

{

return false;

}

var id = ConfigInfo.COMPONENTLAYERPARAID;

var parameter = o.GetParameter(id);



return parameter.AsElementId().IntegerValue != second.ElementId;

});

}



/// <summary>
/// Reads the predefined-type value from the define's metadata through the group manager of the
/// first matching element. When ishas is true the read uses fromType false; when it is false the
/// value is read from the type.
/// </summary>
protected string GetModelInstanceNameId(ModelInstance instance, IDocument document, bool ishas = true)

{

var elements = this.RevitModelManager.GetElementByRevitId(instance.Document, instance.ElementId);



var fromType = true;

if (ishas)

{

fromType = false;

}

return elements[0].GetIGroupManager().GetValue(instance.ComponentDefine.GetMetaData(), "ID_PARAM_IFC_PREDEFINETYPE", fromType);



}



private string GetComponentDefineNameId(ComponentDefine componentDefine)

{

var template = this.ComponentGroupManager.GetComponent(componentDefine.TypeId);

return template == null ? componentDefine.Name : template.Name;



}



protected IList<ModelInstance> GetSameTypeAndLayerIntersectInstance(ModelInstance instance)

{

var typeGUid = instance.ComponentDefine.Id;



// Keeps intersecting components that share both the define Id and the layer Id; an instance
// without a layer yields an empty list.
return this.RevitModelManager.GetIntersectComponent(instance).Where(

o => o.ComponentDefine.Id == typeGUid && instance.Layer != null && o.Layer.Id == instance.Layer.Id).ToList();



}



protected IFace GetBottomFace(ISolid solid)

{

var faces = solid.Faces.ToList();

// Picks the first face whose area IsEqual to the largest area, judged by area alone and not by
// orientation.
var baseArea = faces.Max(o => o.Area);



return faces.FirstOrDefault(o => o.Area.IsEqual(baseArea));

}



protected IList<ICurveLoop> GetCurveLoops(IFace face)

{

return face.GetEdgesAsCurveLoops();

}



protected IList<ICurve> GetFaceCurves(IFace face)

{

return this.GeometryCreationUtils.CreateCurveLoopInFilterPlane(face.GetEdgesAsCurveLoops());

}



public IrregularInformation GetModelCheckResult(IList<ModelInstance> instances, IModelCheckOption option, string checkDocument)

{

// The manager's check flag is set for this run and is not reset here.
this.RevitModelManager.IsCheckModel = true;



var strModelList = new List<ModelInstance>();

var secondaryMemberModelList = new List<ModelInstance>();

var otherModelList = new List<ModelInstance>();



// An instance whose format is none of the three handled values goes into no list and is not
// checked.
foreach (var modelInstance in instances)

{

var componentDefine = modelInstance.ComponentDefine;

var format = this.RevitModelManager.CheckIsStructurate(componentDefine);



if (format == StructurateFormat.StrModel)

{

strModelList.Add(modelInstance);

}

else if (format == StructurateFormat.SecondaryMemberModel)

{

secondaryMemberModelList.Add(modelInstance);

}

else if (format == StructurateFormat.NonStrModel)

{

otherModelList.Add(modelInstance);

}

}



var informationList = new List<Information>();





if (option.StrAndStrCheck == CheckOption.Check)

{

informationList.AddRange(CommonCheck.Process(strModelList, false));

}



if (option.StrAndSecondaryMemberModelCheck == CheckOption.Check)

{

informationList.AddRange(CommonCheck.Process(secondaryMemberModelList, false));

}



if (option.OtherStrCheck == CheckOption.Check)

{

// Only the non-structural group is processed with the flag set to true.
informationList.AddRange(CommonCheck.Process(otherModelList, true));

}



var irregularInformation = new IrregularInformation();



// The result carries a fixed MaxCount of 500 and the caller's document name.
irregularInformation.MaxCount = 500;

irregularInformation.InformationList = informationList;

irregularInformation.CheckDocument = checkDocument;



return irregularInformation;



}



}

}
