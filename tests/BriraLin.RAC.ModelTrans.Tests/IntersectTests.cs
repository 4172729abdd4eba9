/*
 * Tests how IIntersect turns the elements found around a component into component instances.
 * IIntersect is composed by MEF from its own assembly, with the creation application and the Revit
 * model manager supplied as Fake doubles. The helpers record elements, instances and groups in the
 * dictionaries below, and the doubles read those dictionaries when they are called. The collector
 * double ignores the box filter and returns every element not passed to Excluding. What comes back
 * therefore depends only on how Intersect maps elements to instances and groups.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using BriraLin.RAC.Common.RevitUtilities;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using Xunit;
using Members = System.Collections.Generic.Dictionary<string, System.Func<object[], object>>;

namespace BriraLin.RAC.ModelTrans.Tests
{
    /// <summary>
    /// 003's IIntersect export, composed by MEF over doubles of the Revit wrapper: the box search itself is
    /// Revit's (the collector double hands back every element it was not told to exclude); what is tested is
    /// how Intersect turns the elements found into component instances.
    /// </summary>
    public class IntersectTests
    {
        /// <summary>
        /// Elements keyed by their id text; the document's GetElement looks them up here, and Add
        /// throws on a duplicate id.
        /// </summary>
        private readonly Dictionary<string, IElement> _elements = new Dictionary<string, IElement>();
        /// <summary>
        /// Only instances built from an element are entered here, so GetModelInstance answers null
        /// for group members and for elements that have no instance.
        /// </summary>
        private readonly Dictionary<IElement, ModelInstance> _instances = new Dictionary<IElement, ModelInstance>();
        private readonly Dictionary<IElement, GroupInstance> _groups = new Dictionary<IElement, GroupInstance>();
        /// <summary>
        /// Holds every instance, including those without an element, so that GetComponentInstance
        /// can resolve group members by their Id.
        /// </summary>
        private readonly List<ModelInstance> _allInstances = new List<ModelInstance>();
        /// <summary>
        /// Every NewOutLine call is added here, so a test can count how many box searches Intersect
        /// started.
        /// </summary>
        private readonly List<IOutLine> _outlines = new List<IOutLine>();
        private IDocument _doc;

        private IElement AddElement(string id, bool withGeometry = true)
        {
            // The id text is parsed as an integer, so ids must be numeric: "10" gives IntegerValue
            // 10.
            var elementId = Fake<IElementId>.Of(new Members { { "get_IntegerValue", a => int.Parse(id) } });
            // Every element gets the same box, from (0,0,0) to (1,1,3); it has no effect on the
            // result, because the collector ignores the filter.
            var box = Fake<IBoundingBoxXYZ>.Of(new Members
            {
                { "get_Min", a => new XYZ(0, 0, 0) },
                { "get_Max", a => new XYZ(1, 1, 3) }
            });
            var geometry = Fake<IGeometryElement>.Of(new Members { { "GetBoundingBox", a => box } });
            // With withGeometry false, get_Geometry answers null, which covers the
            // element-without-geometry case.
            var element = Fake<IElement>.Of(new Members
            {
                { "get_Id", a => elementId },
                { "get_Geometry", a => withGeometry ? geometry : null }
            });
            _elements.Add(id, element);
            return element;
        }

        private ModelInstance AddInstance(IElement element)
        {
            // An instance without an element gets an empty RvtId and is reachable only through its
            // group; otherwise RvtId is its element's id text, found in _elements by reference.
            var instance = new ModelInstance { RvtId = element == null ? string.Empty : _elements.First(e => e.Value == element).Key };
            if (element != null) _instances.Add(element, instance);
            _allInstances.Add(instance);
            return instance;
        }

        private GroupInstance AddGroup(IElement element, params ModelInstance[] members)
        {
            // Records the member Ids on the group and sets each member's ParentId, so Intersect
            // can climb from a member to its group element.
            var group = new GroupInstance(null) { RvtId = _elements.First(e => e.Value == element).Key, Members = members.Select(m => m.Id).ToList() };
            foreach (var member in members) member.ParentId = group.Id;
            _groups.Add(element, group);
            return group;
        }

        private IIntersect Compose()
        {
            // GetElement casts its argument to string, so Intersect is expected to pass RvtId text
            // rather than an element id.
            _doc = Fake<IDocument>.Of(new Members { { "GetElement", a => _elements[(string)a[0]] } });
            var creation = Fake<ICreationApplication>.Of(new Members
            {
                { "NewOutLine", a => { var o = Fake<IOutLine>.Of(new Members()); _outlines.Add(o); return o; } },
                { "NewBoundingBoxIntersectsFilter", a => Fake<IBoundingBoxIntersectsFilter>.Of(new Members()) },
                { "NewCollector", a => NewCollector() }
            });
            // GetGroupInstance accepts either an element or a Guid; the type test picks which
            // lookup to run.
            var components = Fake<IModelComponentManager>.Of(new Members
            {
                { "GetModelInstance", a => _instances.TryGetValue((IElement)a[0], out var i) ? i : null },
                { "GetGroupInstance", a => a[0] is IElement e
                                            ? (_groups.TryGetValue(e, out var g) ? g : null)
                                            : _groups.Values.FirstOrDefault(g => g.Id == (Guid)a[0]) },
                { "GetComponentInstance", a => _allInstances.FirstOrDefault(i => i.Id == (Guid)a[0]) }
            });
            var model = Fake<IRevitModel>.Of(new Members { { "get_ModelComponentManager", a => components } });
            var models = Fake<IRevitModelManager>.Of(new Members { { "get_ActiveRevitModel", a => model } });

            // Only the two doubles are added as exported values, so composition fails if
            // IIntersect imports anything else that its assembly does not supply.
            var container = new CompositionContainer(new AssemblyCatalog(typeof(IIntersect).Assembly));
            container.ComposeExportedValue(creation);
            container.ComposeExportedValue(models);
            return container.GetExportedValue<IIntersect>();
        }

        private IFilteredElementCollector NewCollector()
        {
            // Each collector keeps its own exclusion list, so one search's exclusions never carry
            // into the next.
            var excluded = new List<IElementId>();
            IFilteredElementCollector collector = null;
            // Declared as null first so that the lambdas can return the collector itself, which
            // lets Excluding and WherePasses chain.
            collector = Fake<IFilteredElementCollector>.Of(new Members
            {
                { "Excluding", a => { excluded.AddRange((ICollection<IElementId>)a[0]); return collector; } },
                { "WherePasses", a => collector },
                { "ToElements", a => (IList<IElement>)_elements.Values.Where(e => !excluded.Contains(e.Id)).ToList() }
            });
            return collector;
        }

        [Fact]
        public void AnInstanceMeetsTheInstancesOfTheOtherElementsFoundAroundItsOwnElement()
        {
            var wallA = AddInstance(AddElement("1"));
            var wallB = AddInstance(AddElement("2"));
            // Element 3 has no instance; the collector still returns it, and it must be left out
            // of the result.
            AddElement("3"); // an element that is no component
            var intersect = Compose();

            var found = intersect.GetIntersects(_doc, wallA);

            // wallA's own element is excluded and element 3 maps to nothing, which leaves wallB; a
            // single outline means a single box search.
            Assert.Equal(new[] { wallB }, found);
            Assert.Single(_outlines);
            Assert.Same(wallB, intersect.GetIntersectOne(_doc, wallA));
        }

        [Fact]
        public void AGroupMemberMeetsWhatMeetsItsGroupAndTheOtherMembers()
        {
            // member and sibling have no element of their own, so they can only be reached through
            // group element 10.
            var member = AddInstance(null);
            var sibling = AddInstance(null);
            AddGroup(AddElement("10"), member, sibling);
            var wall = AddInstance(AddElement("11"));
            var inOtherGroup = AddInstance(null);
            AddGroup(AddElement("12"), inOtherGroup);
            var intersect = Compose();

            var found = intersect.GetIntersects(_doc, member);

            // The order is asserted: wall from element 11, inOtherGroup through group element 12,
            // then sibling from the member's own group.
            Assert.Equal(new[] { wall, inOtherGroup, sibling }, found);
        }

        [Fact]
        public void AnElementWithoutGeometryMeetsNothing()
        {
            var element = AddElement("1", withGeometry: false);
            AddElement("2");
            var intersect = Compose();

            // With no geometry, no outline is built and nothing is returned.
            Assert.Empty(intersect.GetIntersects(_doc, element));
            Assert.Empty(_outlines);
        }
    }
}
