using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.UI.CommonControl.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Models;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Utils;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Tests
{
    /// <summary>
    /// The formula editor's middle tree: a picked group stands for its first property, which a double-click
    /// puts in place of the selected property row and into the formula.
    /// </summary>
    public class ExpressionTreeTests
    {
        [Fact]
        public void APickedGroupStandsForItsFirstProperty()
        {
            var editor = new ExpressionViewModel();
            var length = new PropertyData { PropertyName = "长度", PropertyCode = "CD", ParentCode = PublicString.PROPERTY };
            var group = new MiddleTreeNode { NodeName = "尺寸", NodeToItems = new List<PropertyData> { length, new PropertyData { PropertyCode = "KD", ParentCode = PublicString.PROPERTY } } };
            editor.MiddleTreeDatas = new List<MiddleTreeNode> { group };
            editor.PropertyDatas = new List<PropertyData> { new PropertyData { PropertyCode = "MJ", ParentCode = PublicString.PROPERTY } };
            editor.SelectedPropertyIndex = 0;

            editor.SelectedMiddleItem = group;
            editor.MiddleDoubleClickCommand.Execute(null);

            Assert.Same(length, editor.PropertyDatas[0]);
            Assert.Equal("CD", editor.Formual);
        }
    }
}
