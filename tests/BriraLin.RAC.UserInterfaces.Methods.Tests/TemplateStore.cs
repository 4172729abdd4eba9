using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;

namespace BriraLin.RAC.UserInterfaces.Methods.Tests
{
    /// <summary>
    /// A plain store of method templates (009's MethodTemplateManager is not in this build): templates are kept
    /// under the component type their component name names, items and features under their bill item's id.
    /// </summary>
    internal class TemplateStore : IMethodTemplateManager
    {
        private readonly Func<string, ComponentType> _typeOf;
        private int _nextQdId = 100, _nextDeId = 100;

        public readonly List<QdMethodTemplate> QdTemplates = new List<QdMethodTemplate>();
        public readonly List<QdMethodQdItem> QdItems = new List<QdMethodQdItem>();
        public readonly List<QdMethodDeItem> QdDeItems = new List<QdMethodDeItem>();
        public readonly List<QdMethodFeature> Features = new List<QdMethodFeature>();
        public readonly List<DeMethodTemplate> DeTemplates = new List<DeMethodTemplate>();
        public readonly List<DeMethodDeItem> DeItems = new List<DeMethodDeItem>();

        public TemplateStore(Func<string, ComponentType> typeOf)
        {
            _typeOf = typeOf;
        }

        public IList<QdMethodTemplate> GetAllQdMethodTemplates() { return QdTemplates.ToList(); }
        public IList<QdMethodTemplate> GetQdMethodTemplate(ComponentType type) { return QdTemplates.Where(t => _typeOf(t.ComponentName) == type).ToList(); }
        public IList<QdMethodTemplate> GetQdMethodTemplate(ComponentType type, string propType) { return GetQdMethodTemplate(type).Where(t => t.PropType == propType).ToList(); }
        public QdMethodQdItem GetQdMethodQdItem(int id) { return QdItems.FirstOrDefault(i => i.MethodItemId == id); }
        public IList<QdMethodDeItem> GetQdMethodDeItem(int id) { return QdDeItems.Where(i => i.MethodItemId == id).ToList(); }
        public IList<QdMethodFeature> GetQdMethodFeature(int id) { return Features.Where(f => f.MethodItemId == id).ToList(); }
        public void AddQdMethodTemplate(QdMethodTemplate qdTemplate) { QdTemplates.Add(qdTemplate); }
        public void AddQdMethodQdItem(QdMethodQdItem qdItem) { QdItems.Add(qdItem); }
        public void AddQdMethodDeItem(QdMethodDeItem deItem) { QdDeItems.Add(deItem); }
        public void AddQdMethodFeature(QdMethodFeature feature) { Features.Add(feature); }
        public void RemoveQdMethodTemplate(QdMethodTemplate qdTemplate) { QdTemplates.Remove(qdTemplate); }
        public void RemoveQdMethodQdItem(QdMethodQdItem qdItem) { QdItems.Remove(qdItem); }
        public void RemoveQdMethodDeItem(QdMethodDeItem deItem) { QdDeItems.Remove(deItem); }
        public void RemoveQdMethodFeature(QdMethodFeature feature) { Features.Remove(feature); }
        public IList<DeMethodTemplate> GetAllDeMethodTemplates() { return DeTemplates.ToList(); }
        public IList<DeMethodTemplate> GetDeMethodTemplate(ComponentType type) { return DeTemplates.Where(t => _typeOf(t.ComponentName) == type).ToList(); }
        public IList<DeMethodTemplate> GetDeMethodTemplate(ComponentType type, string propType) { return GetDeMethodTemplate(type).Where(t => t.PropType == propType).ToList(); }
        public DeMethodDeItem GetDeMethodDeItem(int id) { return DeItems.FirstOrDefault(i => i.MethodItemId == id); }
        public void AddDeMethodTemplate(DeMethodTemplate deTemplate) { DeTemplates.Add(deTemplate); }
        public void AddDeMethodDeItem(DeMethodDeItem deItem) { DeItems.Add(deItem); }
        public void RemoveDeMethodTemplate(DeMethodTemplate deTemplate) { DeTemplates.Remove(deTemplate); }
        public void RemoveDeMethodDeItem(DeMethodDeItem deItem) { DeItems.Remove(deItem); }
        public int GetNextMethodItemId(bool isQd) { return isQd ? ++_nextQdId : ++_nextDeId; }

        public void RemoveQdMethodTemplate(ComponentType type, string qdTemplateId, bool isClearAll) { throw new NotSupportedException(); }
        public void MoveUpQdMethodTemplate(QdMethodTemplate qdTemplate) { throw new NotSupportedException(); }
        public void MoveDownQdMethodTemplate(QdMethodTemplate qdTemplate) { throw new NotSupportedException(); }
        public void RemoveDeMethodTemplate(ComponentType type, string deTemplateId, bool isClearAll) { throw new NotSupportedException(); }
        public void MoveUpDeMethodTemplate(DeMethodTemplate deTemplate) { throw new NotSupportedException(); }
        public void MoveDownDeMethodTemplate(DeMethodTemplate deTemplate) { throw new NotSupportedException(); }
        public int GetNextMethodItemId(Mode workMode) { throw new NotSupportedException(); }
        public int GetNextQdMethodItemId() { throw new NotSupportedException(); }
        public int GetNextDeMethodItemId() { throw new NotSupportedException(); }
        public void Clear(bool isClearAll) { throw new NotSupportedException(); }
        public bool IsEmpty() { throw new NotSupportedException(); }
    }
}
