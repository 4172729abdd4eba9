using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.Models;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Structure;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.QuanLiangCommands
{
    /// <summary>
    /// What a ring beam's layout covers: one of its walls and the wall's box.
    /// </summary>
    public interface IBoundedObject
    {
        IElement Element { get; }

        IBoundingBoxXYZ Bounds { get; }
    }

    /// <summary>
    /// Makes the ring beams (圈梁) of the layouts queued to it: each becomes a beam of the model
    /// (a structural framing instance of its size's type, under the layout's curve, on the wall's
    /// level; the type is made from the model's beam family when it lacks one) and a ring-beam
    /// component of the project, a child of its wall, named by the layout's mark on the wall's
    /// layer. The layout the screen shows (QuanLiangInfos) is made again when the screen changes
    /// it, in place of what it made before.
    /// </summary>
    public class QuanLiangLayoutThreadService
    {
        private const string BeamWidthParameter = "b";
        private const string BeamHeightParameter = "h";

        private static readonly QuanLiangLayoutThreadService instance = new QuanLiangLayoutThreadService();

        private readonly List<QuanLiangLayoutInfo> _queue = new List<QuanLiangLayoutInfo>();
        private readonly List<ModelInstance> _created = new List<ModelInstance>();
        private IList<QuanLiangLayoutInfo> _quanLiangInfos;
        private bool _infosChanged;
        private IModelComponentManager _modelComponentManager;
        private IFeetUtils _feetUtils;
        private ICreationApplication _creationApplication;

        public static QuanLiangLayoutThreadService GetInstence()
        {
            return instance;
        }

        /// <summary>
        /// The layout the screen shows; setting it makes the next start lay it out again.
        /// </summary>
        public IList<QuanLiangLayoutInfo> QuanLiangInfos
        {
            get { return _quanLiangInfos; }
            set
            {
                _quanLiangInfos = value;
                _infosChanged = true;
            }
        }

        /// <summary>
        /// Whether the types the beams need are made when the model lacks them.
        /// </summary>
        public bool CreatesFamilyTypes { get; private set; }

        /// <summary>
        /// Whether a start runs.
        /// </summary>
        public bool IsProgressing { get; private set; }

        /// <summary>
        /// The ring-beam components made since the last ClearCreated.
        /// </summary>
        public IList<ModelInstance> CreatedInstances
        {
            get { return _created.ToList(); }
        }

        /// <summary>
        /// Why the last start left layouts unmade; null when it made them all.
        /// </summary>
        public string LastError { get; private set; }

        public IModelComponentManager ModelComponentManager
        {
            get
            {
                if (_modelComponentManager != null)
                {
                    return _modelComponentManager;
                }
                IRevitModelManager manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
                return manager == null || manager.ActiveRevitModel == null ? null : manager.ActiveRevitModel.ModelComponentManager;
            }
            set { _modelComponentManager = value; }
        }

        public IFeetUtils FeetUtils
        {
            get { return _feetUtils ?? (MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IFeetUtils>()); }
            set { _feetUtils = value; }
        }

        public ICreationApplication CreationApplication
        {
            get { return _creationApplication ?? (MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<ICreationApplication>()); }
            set { _creationApplication = value; }
        }

        /// <summary>
        /// Queues the layout; coverableBoundedObjects are its walls.
        /// </summary>
        public void QueueWall(QuanLiangLayoutInfo layoutInfo, out HashSet<IBoundedObject> coverableBoundedObjects)
        {
            _queue.Add(layoutInfo);
            coverableBoundedObjects = new HashSet<IBoundedObject>(layoutInfo.WallsInfo.Select(w => (IBoundedObject)new BoundedWall(w)));
        }

        /// <summary>
        /// The next start makes the types the beams need when the model lacks them.
        /// </summary>
        public void ShouldCreateFamilyTypes()
        {
            CreatesFamilyTypes = true;
        }

        /// <summary>
        /// Makes the beams of the queued layouts; without any, makes the screen's layout again when
        /// it changed (removing what the last such start made).
        /// </summary>
        public void TriggerStartEvent()
        {
            var work = _queue.ToList();
            _queue.Clear();
            if (work.Count == 0 && _infosChanged && _quanLiangInfos != null)
            {
                DeleteCreated();
                work = _quanLiangInfos.ToList();
            }
            _infosChanged = false;
            if (work.Count == 0)
            {
                return;
            }
            IsProgressing = true;
            LastError = null;
            try
            {
                foreach (var byDocument in work.Where(i => i.Parent != null && i.Parent.Instance != null).GroupBy(i => i.Parent.Instance.Document.PathName))
                {
                    IDocument document = byDocument.First().Parent.Instance.Document;
                    ITransaction transaction = IsModifiable(document) ? null : CreationApplication.NewTransaction(document, "布置圈梁");
                    if (transaction != null)
                    {
                        transaction.Start();
                    }
                    foreach (QuanLiangLayoutInfo info in byDocument)
                    {
                        ModelInstance beam = Create(document, info);
                        if (beam != null)
                        {
                            _created.Add(beam);
                        }
                    }
                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
            }
            finally
            {
                IsProgressing = false;
            }
        }

        /// <summary>
        /// Deletes the ring beams made since the last ClearCreated (their elements and components).
        /// </summary>
        public void DeleteCreated()
        {
            var made = _created.ToList();
            _created.Clear();
            foreach (var byDocument in made.Where(m => m.Instance != null && m.Instance.IsValidObject).GroupBy(m => m.Instance.Document.PathName))
            {
                IDocument document = byDocument.First().Instance.Document;
                ITransaction transaction = IsModifiable(document) ? null : CreationApplication.NewTransaction(document, "删除圈梁");
                if (transaction != null)
                {
                    transaction.Start();
                }
                document.Delete(byDocument.Select(m => m.Instance.Id).ToList());
                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            foreach (ModelInstance beam in made)
            {
                Remove(beam);
            }
        }

        /// <summary>
        /// Keeps what was made (a later DeleteCreated leaves it).
        /// </summary>
        public void ClearCreated()
        {
            _created.Clear();
            CreatesFamilyTypes = false;
        }

        /// <summary>
        /// Removes the ring-beam component (and its place among its wall's children).
        /// </summary>
        public void Remove(ModelInstance beam)
        {
            IModelComponentManager components = ModelComponentManager;
            if (components == null)
            {
                return;
            }
            ModelInstance wall = beam.ParentId == Guid.Empty ? null : components.GetComponentInstance(beam.ParentId);
            if (wall != null && wall.ChildrenIds != null)
            {
                wall.ChildrenIds.Remove(beam.Id);
            }
            components.RemoveComponentInstance(beam);
        }

        private ModelInstance Create(IDocument document, QuanLiangLayoutInfo info)
        {
            if (info.ExecutableQuanLiang == null || info.ExecutableQuanLiang.BaseSymbol == null || info.LayoutCurve == null)
            {
                LastError = "圈梁没有可用的梁族, 未布置.";
                return null;
            }
            IFamilySymbol symbol = SymbolOf(document, info.ExecutableQuanLiang);
            if (symbol == null)
            {
                LastError = "模型中没有" + info.ExecutableQuanLiang.TypeName + "类型, 未布置.";
                return null;
            }
            if (!symbol.IsActive)
            {
                symbol.Activate();
            }
            var level = document.GetElement(info.Parent.Instance.LevelId) as ILevel;
            IFamilyInstance beam = document.Create.NewFamilyInstance(info.LayoutCurve, symbol, level, StructuralType.Beam);
            IModelComponentManager components = ModelComponentManager;
            if (components == null)
            {
                return new ModelInstance { Instance = beam, RvtId = beam.UniqueId };
            }
            ModelInstance wall = info.Parent;
            Guid layerId = wall.ComponentDef == null ? Guid.Empty : wall.ComponentDef.LayerId;
            string name = string.IsNullOrEmpty(info.BianHao) ? info.ExecutableQuanLiang.TypeName : info.BianHao;
            ModelDefine define = components.GetComponentDefine(layerId, name);
            if (define == null || define.TypeId != ComponentType.QuanLiang)
            {
                define = components.CreateComponentDefine(name, layerId, ComponentType.QuanLiang, info.Material ?? string.Empty);
                components.AddComponentDefine(define);
            }
            ModelInstance component = components.CreateComponentInstance(beam.UniqueId, define);
            component.Instance = beam;
            component.Name = name;
            component.SetParent(wall);
            if (wall.ChildrenIds == null)
            {
                wall.ChildrenIds = new List<Guid>();
            }
            wall.AddChild(component);
            components.AddComponentInstance(component);
            return component;
        }

        /// <summary>
        /// The model's type of the layout's size: found by its name, else (when types may be made)
        /// made from the beam family with the size's b and h.
        /// </summary>
        private IFamilySymbol SymbolOf(IDocument document, QuanLiangFamilyType type)
        {
            IFamilySymbol existing = CreationApplication.NewCollector(document).OfCategory(BuiltInCategory.OST_StructuralFraming)
                .WhereElementIsElementType().ToElements().OfType<IFamilySymbol>().FirstOrDefault(s => s.Name == type.TypeName);
            if (existing != null || !CreatesFamilyTypes)
            {
                return existing;
            }
            var made = type.BaseSymbol.Duplicate(type.TypeName) as IFamilySymbol;
            if (made == null)
            {
                return null;
            }
            SetLength(made, BeamWidthParameter, type.Width);
            SetLength(made, BeamHeightParameter, type.Height);
            return made;
        }

        private void SetLength(IElement element, string parameterName, string mm)
        {
            IParameter parameter = element.LookupParameter(parameterName);
            double value;
            if (parameter != null && !IsReadOnly(parameter) && double.TryParse(mm, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                parameter.Set(FeetUtils == null ? value / 304.8 : FeetUtils.MmTo(value));
            }
        }

        /// <summary>
        /// Whether the host document has a transaction open.
        /// </summary>
        private static bool IsModifiable(IDocument document)
        {
            var wrapper = document as BriraLin.RvtWrapper.DB.Document;
            return wrapper != null && wrapper.RvtDocument.IsModifiable;
        }

        private static bool IsReadOnly(IParameter parameter)
        {
            var wrapper = parameter as BriraLin.RvtWrapper.DB.Parameter;
            return wrapper != null && wrapper.RvtParameter.IsReadOnly;
        }

        private class BoundedWall : IBoundedObject
        {
            public BoundedWall(IWall wall)
            {
                Element = wall;
            }

            public IElement Element { get; private set; }

            public IBoundingBoxXYZ Bounds
            {
                get { return Element.get_BoundingBox(null); }
            }

            public override bool Equals(object obj)
            {
                var other = obj as BoundedWall;
                return other != null && other.Element.UniqueId == Element.UniqueId;
            }

            public override int GetHashCode()
            {
                return Element.UniqueId.GetHashCode();
            }
        }
    }
}
