/*
 * Turns mapping results from a Revit model into model instances registered in their model defines,
 * then post-processes the instances created during that call. RevitMapping drives a fixed
 * sequence. It first creates instances through CreateModel, which adds them to the shared
 * _createdModelInstances list. Next it attaches levels and hosts and, for existing models, builds
 * connection points and solid geometry. It then links spaces and rooms, sets materials, and fills
 * level, offset and state parameters. The hosting helpers walk every model in AdvancedMappingData,
 * not only the current results. Nearly all Revit-side work is delegated to IRevitModelManager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text.RegularExpressions;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Enums;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Properties;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Massing;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Modeling.Core.RevitModelMapping.Core;
using BriraLin.RAC.Modeling.Core.RevitModelTrans.Core;
using BriraLin.RAC.Wpf.Commands.Access.ThirdPartyApplication.RevitApi;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitModelTrans
{
  #region IRevitMappingManager

  /// <summary>
  /// Shared policy means _createdModelInstances is one list for the whole container; it is
  /// cleared at the start of each RevitMapping call.
  /// </summary>
  [PartCreationPolicy(CreationPolicy.Shared)]
  [Export(typeof(IRevitMappingManager))]
  public class RevitMappingManager : IRevitMappingManager
  {
    #region private fields

    [Import]
    public IComponentGroupManager GroupManager { get; set; }

    private Action<IList<ModelInstance>> _revitMappingCompleted;

    private readonly IRevitDataManager _revitDataManager;

    private readonly IRevitModelManager _revitModelManager;

    /// <summary>
    /// Collects the instances that CreateModel adds during one RevitMapping call. The later steps
    /// of that call read and rewrite it, and removing Level entries shrinks it in place.
    /// </summary>
    private readonly IList<ModelInstance> _createdModelInstances;

    #endregion

    #region public events

    /// <summary>
    /// Handlers are combined into and removed from the private _revitMappingCompleted delegate.
    /// </summary>
    public event Action<IList<ModelInstance>> RevitMappingCompleted
    {
      add { _revitMappingCompleted += value; }
      remove { _revitMappingCompleted -= value; }
    }

    #endregion

    #region constructor

    /// <summary>
    /// Конструктор
    /// </summary>
    [ImportingConstructor]
    public RevitMappingManager(
      IRevitDataManager revitDataManager,
      IRevitModelManager revitModelManager
      )
    {
      _revitDataManager = revitDataManager;
      _revitModelManager = revitModelManager;
      _createdModelInstances = new List<ModelInstance>();
    }

    #endregion

    #region private methods

    /// <summary>
    /// Only the additional BIM components of each result get a material. The main ModelInstance is
    /// not passed to SetMaterial here.
    /// </summary>
    private void MaterialCreator(IEnumerable<ElementMappingResult> createdMappingResults)
    {
      foreach (ElementMappingResult result in createdMappingResults)
      {
        foreach (ModelInstanceBase instanceBase in result.AdditionalBIMComponents)
        {
          SetMaterial(instanceBase);
        }
      }
    }
    
    //посадка элементов на план если у них нет родительского элемента (стены, колонны)
    private void AttachLevelToMembers(List<ElementMappingResult> mappingResults)
    {
        foreach (ElementMappingResult result in mappingResults)
        {
            foreach (IElement element in result.MappingElements)
            {
                if ((!_revitModelManager.IsWall(element)) && (!_revitModelManager.IsColumn(element)))
                    continue;

                if (_revitModelManager.ParentElement(element) != 0)
                    continue;

                foreach (ModelInstanceBase instanceBase in result.AdditionalBIMComponents)
                {
                    _revitModelManager.SetLevel(element, instanceBase);
                }
            }
        }
    }

    #endregion

    #region public methods
    
    /// <summary>
    /// Later steps depend on earlier ones. Hosting, levels, geometry and materials all act on
    /// instances that the CreateModel calls registered, and the final loops read
    /// _createdModelInstances as it stands after creation.
    /// </summary>
    public void RevitMapping(IList<ElementMappingResult> revitMappingResults, IList<CombineMappingResult> combineMappingResults)
    {
      // The instance is shared, so instances from a previous call would otherwise stay in the
      // list.
      _createdModelInstances.Clear();
      foreach (CombineMappingResult combineMapping in combineMappingResults)
      {
        ElementMappingResult mainMapping = combineMapping.RevitMappingResult;
        List<ElementMappingResult> otherMapping = combineMapping.RevitCombineMappingResults;
        ComponentType type = mainMapping.ModelInstance.ComponentType;
        // Floor values are stripped from the define's parameter value before any instance of this
        // combination is created.
        if (type == ComponentType.Floor)
        {
          GetFloorRidOfValuesConstDefines(mainMapping);
          otherMapping.ForEach(GetFloorRidOfValuesConstDefines);
        }
        // The main mapping and every combined mapping are created under the combination's ModelUid
        // and ModelDefine. Only the main instance is then marked Imported.
        CreateModel(new KeyValuePair<string, ModelDefine>(combineMapping.ModelUid, combineMapping.ModelDefine), mainMapping.ModelInstance, mainMapping.MappingElements, mainMapping.StatesParameters);
        foreach (ElementMappingResult combine in otherMapping)
        {
          CreateModel(new KeyValuePair<string, ModelDefine>(combineMapping.ModelUid, combineMapping.ModelDefine), combine.ModelInstance, combine.MappingElements, combine.StatesParameters);
        }
        mainMapping.ModelInstance.State = InstanceState.Imported;
      }

      // Results without a define or an instance are skipped here and in ConnectionOfInstances.
      var createdMappingResults = revitMappingResults.Where(result =>
        result.ModelDefine != null && result.ModelInstance != null).ToList();

      foreach (ElementMappingResult result in createdMappingResults)
      {
        // The main instance is created first, and then each additional component is created under
        // the same uid and define.
        CreateModel(new KeyValuePair<string, ModelDefine>(result.ModelUid, result.ModelDefine), result.ModelInstance, result.MappingElements, result.StatesParameters);
        result.ModelInstance.State = InstanceState.Imported;
        foreach (ModelInstanceBase instance in result.AdditionalBIMComponents)
        {
          CreateModel(new KeyValuePair<string, ModelDefine>(result.ModelUid, result.ModelDefine), instance, result.MappingElements, result.StatesParameters);
        }
      }

      // This runs after all instances exist, because SetLevel receives the created component
      // objects.
      AttachLevelToMembers(createdMappingResults);

      // This walks every model define in AdvancedMappingData, so it can also touch instances
      // created by earlier calls.
      SetHostToInstance();

      // Connection points and solid geometry are built only when an existing model is being
      // imported.
      if (_revitModelManager.ImportExistingModel)
      {
        ConnectionPointManager(createdMappingResults);
        SolidGeometryCreator(createdMappingResults);
      }

      _revitModelManager.SetSpacesToRooms(createdMappingResults);

      // This must follow SetHostToInstance and the space and room step, because it relies on room
      // host ids already being resolvable.
      ConnectionOfInstances(createdMappingResults);

      MaterialCreator(createdMappingResults);

      _revitModelManager.FindInstanceLocationForUpdate(_createdModelInstances);

      _revitModelManager.FindInstanceHosted(_createdModelInstances);

      // Every created instance gets a zero horizontal offset, and its level is re-read from its
      // element id.
      var offset = new Vector {X = 0, Y = 0, Z = 0 };
      foreach (var modelInstance in _createdModelInstances)
      {
        modelInstance.Level = _revitModelManager.GetInstanceLevel(modelInstance.ElementId);
        modelInstance.HOffsetRC = offset;
      }

      //заполнение параметра ModelInstance Версии
	    _revitModelManager.SetSelectQueryElementIntParam(ComponentStateParameterType.ComponentVersion, "Версия", null, _createdModelInstances);

      //заполнение параметра ModelInstance Вид параметрами
      _revitModelManager.SetSelectQueryElementEnumParam(ComponentStateParameterType.Local3DState, "Вид 3D", typeof(Local3DState), _createdModelInstances);
      _revitModelManager.SetSelectQueryElementEnumParam(ComponentStateParameterType.Local2DState, "Вид 2D", typeof(Local2DState), _createdModelInstances);
      _revitModelManager.SetSelectQueryElementEnumParam(ComponentStateParameterType.Local3DVisibility, "Видимость 3D", typeof(Local3DVisibility), _createdModelInstances);

      //заполнение параметра ModelInstance - имя вида пользователем при первоначальном импорте
      int countOfChildren = _createdModelInstances.Count;
      // Level instances are removed in place. Stepping i and the count back keeps the next item
      // from being skipped. For [A, Level, B], i=1 removes the Level, the count drops from 3 to 2,
      // and i returns to 0, so the loop visits B at index 1.
      for (int i = 0; i < countOfChildren; i++)
      {
        ModelInstance child = _createdModelInstances[i];
        if (child.ComponentType == ComponentType.Level)
        {
          _createdModelInstances.RemoveAt(i);
          countOfChildren--;
          i--;
          continue;
        }

        // SingleOrDefault throws if more than one parameter matches both the name and the type.
        // With no match, the instance is skipped.
        EntityStateParameter p = child.StateParameters.SingleOrDefault(values => values.Name == "Вид %Все виды" && values.ParameterType == ComponentStateParameterType.Local2DState);
        if (p == null)
          continue;

        // The new local parameter copies the state parameter's codes and GUIDs, but its value is
        // the instance's own name.
        LocalPropertyParameter l = new LocalPropertyParameter
        {
          EntityParameterCode = p.EntityParameterCode,
          CodeParameterGroup = p.CodeParameterGroup,
          CodeParameter = p.CodeParameter,
          GuidParameterGroup = p.GuidParameterGroup,
          GuidParameter = p.GuidParameter,
          ParameterValue = child.Name
        };

        child.LocalPropertiesParameters.Add(l);
      }

      //заполнение параметра ModelInstance - TargetComponentId
      foreach (ModelInstance child in _createdModelInstances)
      {
        // Only the values "1" and "2" pick a target type name. For example, a Fond instance with
        // "1" looks for type "Фонд_Плита", and with "2" it looks for "Фонд_Колонна".
        EntityStateParameter p = child.StateParameters.SingleOrDefault(values => values.ParameterCode == "ИмпортНастройки_Тип");
        if (p == null)
          continue;
        if (p.ParameterValue.ToString() == "1" || p.ParameterValue.ToString() == "2")
        {
          string reqType = "";
          switch (child.ComponentType)
          {
            case ComponentType.Level:
              if (child.Name.Contains("Fond_"))
                reqType = p.ParameterValue.ToString() == "1" ? "Фонд_Вид %План" : "Фонд_Вид %Разрез/фасад";
              else if (child.Name.Contains("Generic_"))
                reqType = p.ParameterValue.ToString() == "1" ? "Generic_Вид %План" : "Generic_Вид %Разрез/фасад";
              break;
            case ComponentType.Fond:
              reqType = p.ParameterValue.ToString() == "1" ? "Фонд_Плита" : "Фонд_Колонна";
              break;
            case ComponentType.Generic:
              reqType = p.ParameterValue.ToString() == "1" ? "Generic_Изделие" : "Generic_...";
              break;
          }

          // The first created instance whose type name matches is used. With no match,
          // TargetComponentId keeps its current value.
          ModelInstance target = _createdModelInstances.FirstOrDefault(values => values.Type.Name == reqType);
          if (target != null)
            child.TargetComponentId = target.Id;
        }
      }
    }

    /// <summary>
    /// For each Plan, Projection or Intermediate additional component, the result's mapping
    /// elements are grouped, one geometry element is created per group, and each non-zero id is
    /// added as a Geometry child of the main instance. Other component types are skipped.
    /// </summary>
    private void SolidGeometryCreator(IList<ElementMappingResult> createdMappingResults)
    {
        //положение -> проекция -> общее
        foreach (var result in createdMappingResults)
        {
            var group = new List<IElement>();
            group.AddRange(result.MappingElements);
            foreach (var additionalBIMComponent in result.AdditionalBIMComponents)
            {
                if (additionalBIMComponent.ComponentType != ComponentType.Plan &&
                    additionalBIMComponent.ComponentType != ComponentType.Projection &&
                    additionalBIMComponent.ComponentType != ComponentType.Intermediate)
                    continue;

                var geometryGroups = new List<List<IElement>>();

                switch (additionalBIMComponent.ComponentType)
                {
                    case ComponentType.Plan:
                        {
                            // План: все элементы в один вольфрам
                            geometryGroups.Add(group);
                            break;
                        }
                    case ComponentType.Projection:
                        {
                            // Проекция: каждый слой в свой вольфрам
                            var gr = new List<IElement>();
                            // Wall elements are gathered into gr, and each other element gets its
                            // own group. The gr group is always appended. For example, a non-wall
                            // result with 3 elements produces 4 groups: three single-element
                            // groups and the empty gr.
                            foreach (var element in group)
                            {
                                if (result.Category.CategoryId == (int)DBCategory.Wall)
                                    gr.Add(element);
                                else
                                    geometryGroups.Add(new List<IElement>(1) { element });
					        }

                            geometryGroups.Add(gr);
                            break;
                        }
                    case ComponentType.Intermediate:
                        {
                            // Промежуточный: все элементы в один вольфрам
                            geometryGroups.Add(group);
                            break;
                        }
                    default:
                        break;
                }

                foreach (var geometryGroup in geometryGroups)
                {
                    // The last argument is true only when the shared creation mode is Special.
                    var geometryElementId = _revitModelManager.CreateGeometryElement(
                        geometryGroup,
                        additionalBIMComponent,
                        result.TransformationMatrix,
                        AdvancedMappingData.CreationMode == ComponentCreateMode.Special);
                    // A returned id of 0 means no geometry element was made, so no Geometry child
                    // is added.
                    if (geometryElementId == 0)
                        continue;

                    // The Geometry child gets a const "Solid" geometry type, a SubType set to the
                    // component type name, and the main instance's name, while its ModelUid comes
                    // from the additional component.
                    var geometryInstance = new Geometry
                    {
                        ElementId = geometryElementId,
                        Type = new ComponentType
                        {
                            Name = "Solid",
                            ComponentCategory = (int)TypeCategory.Geometry,
                            LayerOwnerMode = LayerOwnerMode.Const,
                            TypeParameter = ConstDefines.INSTANCE_CATEGORY_GEOMETRY
                        },
                        SubType = additionalBIMComponent.ComponentType.Name,
                        Model = null,
                        ModelUid = additionalBIMComponent.ModelUid,
                        Name = result.ModelInstance.Name,
                        Parent = result.ModelInstance,
                        ParentUid = result.ModelInstance.Uid,
                    };
                    result.ModelInstance.Children.Add(geometryInstance);
                }
            }
        }
      
    }

    /// <summary>
    /// Если элемент - пространство, то присваиваем ему имя и номер из параметров стен.
    /// А также связываем с комнатами
    /// </summary>
    /// <param name="element"></param>
    /// <param name="modelInstance"></param>
    private void SetSpaceParams(IElement element, ModelInstance modelInstance)
    {
        _revitModelManager.SetSpaceParams(element, modelInstance);
    }

    private void ConnectionPointManager(IList<ElementMappingResult> createdMappingResults)
    {
        _revitModelManager.CorrectConnectionPoint(createdMappingResults);
    }

    /// <summary>
    /// Only room results are processed. A room whose host id is 0 is skipped. Single throws unless
    /// exactly one host container in the room's model has that ComponentId. JoinRoom runs only when
    /// that container's NestingFlag is 0.
    /// </summary>
    private void ConnectionOfInstances(IEnumerable<ElementMappingResult> mappingResults)
    {
      foreach (ElementMappingResult mappingResult in mappingResults)
      {
        if (mappingResult.Category.CategoryId != (int)DBCategory.Room)
          continue;

        int hostId = _revitModelManager.GetRoomHostId(mappingResult.ModelUid);
        if (hostId == 0)
          continue;

        NestixxHostContainerRC hostRC = AdvancedMappingData.Model[mappingResult.ModelUid].NestixxHostContainer.Single(value => value.ComponentId == hostId);
        if (hostRC.NestingFlag == 0)
          _revitModelManager.JoinRoom(hostId, mappingResult.ModelInstance.ElementId);
      }
    }

    #region Вольфрамы

    //Создание модели

    private void CreateModel(KeyValuePair<string, ModelDefine> modelUid_ModelDefine, ModelInstanceBase instance, IEnumerable<IElement> mappingElements, ICollection<StatesParameter> statesParameters)
    {
        if (instance.Category.CategoryId == (int)DBCategory.Topography)
            return;

        ModelDefine modelDefine = modelUid_ModelDefine.Value;
        if (modelDefine == null)
            return;
        
        // An instance that already has a Revit GUID is registered directly in both the define and
        // the created list.
        if (instance.GuidInRevit != null)
        {
            modelDefine.ModelInstances.Add(instance);
            _createdModelInstances.Add(instance as ModelInstance);
        }
        else
        {
            // Otherwise the group parent is registered instead, and only when it has neither a
            // type id nor a parent id. That parent becomes a plan subtype, and a plan-subtype
            // instance is attached to it. The instance itself is not added in this branch.
            ModelInstance parent = _revitModelManager.GetGroupInstanceParent(instance as ModelInstance);
            if (parent.TypeId == 0 && parent.ParentId == 0)
            {
              parent.SubType = ConstDefines.PLAN_SUBTYPE;

              modelDefine.ModelInstances.Add(parent);
              _createdModelInstances.Add(parent);
              if (instance.SubType == ConstDefines.PLAN_SUBTYPE)
                instance.Parent = parent;
            }
        }

        //Если элемент - пространство, то присваиваем ему имя и номер из параметров стен
        if (instance.Category.CategoryId == (int)DBCategory.MEP_Space)
        {
            // The space element is looked up by uid in the current document. When no element is
            // found, space parameters are not set.
            IElement element = _revitModelManager.GetElementByUid(AdvancedMappingData.Document as IRevitDocument,
               instance.GetUid());
            if (element != null)
                SetSpaceParams(element, instance as ModelInstance);
        }
    }

    private void SetMaterial(ModelInstanceBase instance)
    {
      // The const define for the instance's category decides the material. With no define, nothing
      // is set.
      var type = _revitModelManager.GetCategoryConstDefine(instance.Category.CategoryId);
      if (type == null)
        return;
      const string materialPName = ConstDefines.ALERT_MATERIAL_NAME;
      // The alert material is looked up by name only when the define's value equals the alert
      // value. If it is found, it is set as a parameter.
      var material = type.ParameterValue == ConstDefines.ALERT_MATERIAL_VALUE
        ? _revitModelManager.GetElementByName<IMaterialElement>(
          AdvancedMappingData.Document as IRevitDocument, materialPName)
        : null;
      if (material != null) 
      { 
        _revitModelManager.SetMaterialAsParam(instance.ElementId, material.Id); 
      } 
      else 
      { 
        // In every other case the define's value is used as the default material name, with "0"
        // passed as null.
        var materialName = type.ParameterValue == "0" ? null : type.ParameterValue;
        _revitModelManager.SetDefaultMaterial(instance.ElementId, materialName);
      } 
    }

    //Привязывание instance'ов к хосту
    private void SetHostToInstance()
    {
        // Each instance whose TypeId matches a host container gets a host. A root instance of that
        // kind becomes its own Parent. A RoomBasePoint under a Room host gets the host directly
        // and nothing is propagated from it. Any other instance passes its host down to its
        // children and dependents.
        NestixxHostContainerRC hostRc;
      foreach (var model in AdvancedMappingData.Model.Values)
      { 
        foreach (var modelDefine in model.ModelDefines.Values)
        { 
          foreach (var instance in modelDefine.ModelInstances)
          {
              if (instance.ParentId == 0 && model.NestixxHostContainer.Any(values => values.ComponentId == instance.TypeId))
                  instance.Parent = instance;

              // Instances with no matching host container are skipped after the self-parent step.
              hostRc = model.NestixxHostContainer.FirstOrDefault(values => values.ComponentId == instance.TypeId);
              if (hostRc == null)
                  continue;

              NestixxHost host = new ComponentRcToComponentConverter().ConvertRCHost(hostRc, model);
              if (host.Type.Name == "Room"
                  && instance.ComponentType == ComponentType.RoomBasePoint)
              {
                  instance.Host = host;
                  continue;
              }

              SetHostToChildren(instance, host, model);
              SetHostToInstanceWithDependentInstances(instance, host, model);
          }
        } 
      }
    }

    /// <summary>
    /// Recurses depth first through ChildrenId, looking each child up in the define stored under
    /// the current node's Uid. A child whose current host is a "Scope box" keeps that host, but
    /// recursion still continues below it. ToArray iterates over a snapshot of the ids.
    /// </summary>
    private void SetHostToChildren(ComponentBaseGroup child, NestixxHost host, ComponentDefine model)
    {
        ModelDefine itemModelDefine;
      foreach (var childrenId in child.ChildrenId.ToArray())
      {
        ComponentBaseGroup children = model.ModelDefines.TryGetValue(child.Uid, out itemModelDefine)
          ? itemModelDefine.ModelInstances.FirstOrDefault(value => value.Id == childrenId)
          : null;
        if (children == null) 
          continue; 
        if (children.Host == null || children.Host.Type.Name != "Scope box") 
          children.Host = host; 

        SetHostToChildren(children, host, model); 
      }
    }

    /// <summary>
    /// Only direct dependents are visited, and each found dependent has its host overwritten
    /// without any check.
    /// </summary>
    private void SetHostToInstanceWithDependentInstances(ComponentBaseGroup instance, NestixxHost host, ComponentDefine model)
    {
        ModelDefine itemModelDefine;
      foreach (var dependentInstanceId in instance.DependentInstancesId)
      { 
        var dependentInstance = model.ModelDefines.TryGetValue(instance.Uid, out itemModelDefine)
          ? itemModelDefine.ModelInstances.FirstOrDefault(value => value.Id == dependentInstanceId)
          : null;
        if (dependentInstance == null)
          continue; 
        dependentInstance.Host = host; 
      }
    }

    #endregion

    #region Этажи

      /// <summary>
      /// Expects at least one mapping element, because the first element's LevelId is read. When
      /// the out flag capping is true, the define's value is left unchanged.
      /// </summary>
      private void GetFloorRidOfValuesConstDefines(ElementMappingResult result)
      {
          var type = _revitModelManager.GetCategoryConstDefine((int)DBCategory.Floor);
          if (type == null)
              return;

          bool capping;
          double thick;
          RevitDataConverter dataConverter = new RevitDataConverter();
          _revitModelManager.SetFloorAdditionalParameters(result.MappingElements.FirstOrDefault(),
              dataConverter.DefineLevel(result.MappingElements.FirstOrDefault().LevelId),
              result.Category, out capping, out thick);
          if (capping)
              return;

          // Every match such as "12.5 M " is removed, so "12.5 M Concrete" becomes "Concrete".
          const string rFind = @"\d+\.\d+ M ";
          string newValue = Regex.Replace(type.ParameterValue, rFind, string.Empty);
          // The value is written back only when the regex actually removed something.
          if (type.ParameterValue != newValue)
              type.ParameterValue = newValue;
      }

    #endregion

    #endregion
  }

  #endregion
}
