/*
 * Checks three parts of the framework. The first is BaseCommandManager's undo/redo, driven by
 * commands that append to a shared list. The second is a MEF factory that picks an exported IShape
 * by its string key and priority. The third is BMath's tolerant comparisons and rounding.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using BriraLin.Framework.Factories;
using BriraLin.Framework.UndoRedo;
using BriraLin.Framework.Utils;
using Xunit;

namespace BriraLin.Framework.Tests
{
    public class UndoRedoTests
    {
        /// <summary>
        /// BaseCommandManager leaves the next-command names to subclasses. This one reads them from
        /// the tops of its undo and redo stacks, giving null when a stack is empty.
        /// </summary>
        private class Manager : BaseCommandManager
        {
            public override string NextUndoCommandName => UndoStack.Count > 0 ? UndoStack.Peek().CommandName : null;
            public override string NextRedoCommandName => RedoStack.Count > 0 ? RedoStack.Peek().CommandName : null;
        }

        private class Append : ICommand
        {
            private readonly List<string> _list; private readonly string _item;
            public Append(List<string> list, string item) { _list = list; _item = item; }
            public string CommandName => _item;
            public void Do() => _list.Add(_item);
            /// <summary>
            /// List.Remove drops the first match, so undo is exact only while each item appears
            /// once, as in this test.
            /// </summary>
            public void UnDo() => _list.Remove(_item);
            public void ReDo() => _list.Add(_item);
        }

        [Fact]
        public void UndoRedoAndANewCommandDropsTheRedoHistory()
        {
            var list = new List<string>();
            var manager = new Manager();
            manager.Do(new Append(list, "a"));
            manager.Do(new Append(list, "b"));

            Assert.True(manager.UnDo());
            Assert.Equal(new[] { "a" }, list);
            Assert.Equal("b", manager.NextRedoCommandName);
            Assert.True(manager.ReDo());
            Assert.Equal(new[] { "a", "b" }, list);

            // After this undo, b sits on the redo stack. Doing c must clear that stack, so ReDo
            // then returns false and b never comes back.
            manager.UnDo();
            manager.Do(new Append(list, "c"));
            Assert.False(manager.CanRedo);
            Assert.False(manager.ReDo());
            Assert.Equal(new[] { "a", "c" }, list);
        }
    }

    public interface IShape { string Name { get; } }

    [MetadataAttribute]
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false)]
    public class ShapeExportAttribute : ExportAttribute, IMetadataAttributeWithOneKey<string>
    {
        /// <summary>
        /// Exports each marked class under the IShape contract. As a MetadataAttribute, it also
        /// carries Key and Priority as the export's metadata.
        /// </summary>
        public ShapeExportAttribute(string key, int priority) : base(typeof(IShape)) { Key = key; Priority = priority; }
        public string Key { get; private set; }
        public int Priority { get; private set; }
    }

    [ShapeExport("wall", 5)] public class HighWall : IShape { public string Name => "high"; }
    [ShapeExport("wall", 1)] public class LowWall : IShape { public string Name => "low"; }
    [ShapeExport("slab", 0)] public class Slab : IShape { public string Name => "slab"; }

    [Export]
    public class ShapeFactory : FactoryWithOneKey<IShape, string> { }

    public class FactoryTests
    {
        [Fact]
        public void PicksTheProductByKeyAndTheHigherPriorityWins()
        {
            // The catalog scans this test assembly, so it finds the three shapes and the exported
            // ShapeFactory.
            var container = new CompositionContainer(new AssemblyCatalog(typeof(FactoryTests).Assembly));
            var factory = container.GetExportedValue<ShapeFactory>();

            // HighWall (priority 5) and LowWall (1) share the key wall, and the one with the
            // higher priority is returned.
            Assert.Equal("high", factory.GetProduct("wall").Name);
            Assert.Equal("slab", factory.GetProduct("slab").Name);
            Assert.Throws<KeyNotFoundException>(() => factory.GetProduct("roof"));
        }
    }

    public class BMathTests
    {
        [Fact]
        public void ComparesWithinTolerance()
        {
            Assert.True(1.0.IsEqual(1.0 + BMath.EpsilonLength / 2));
            Assert.False(1.0.IsEqual(1.0 + BMath.EpsilonLength * 2));
            Assert.False(1.0.IsGreater(1.0 + 1e-9));
            // IsGreaterEqual passes although 1.0 is strictly smaller, so a 1e-9 gap falls inside
            // the tolerance.
            Assert.True(1.0.IsGreaterEqual(1.0 + 1e-9));
            // Here 2.3456 rounds to three decimals, giving 2.346.
            Assert.Equal(2.346, 2.3456.BRound());
        }
    }
}
