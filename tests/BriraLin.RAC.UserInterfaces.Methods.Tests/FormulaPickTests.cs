/*
 * Checks the formula editor's property double-click: with index 1 selected, the command appends
 * that property's code to the formula, turning 1.05* into 1.05*TJ. It also makes that property
 * SelectedPropertyData, raises DoubleClickEvent with it and resets SelectedPropertyIndex to -1.
 */
using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.UI.CommonControl.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Models;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Methods.Tests
{
    /// <summary>
    /// The formula editor's property list: a property double-clicked goes into the formula and is the one picked.
    /// </summary>
    public class FormulaPickTests
    {
        [Fact]
        public void ADoubleClickedPropertyGoesIntoTheFormula()
        {
            var editor = new ExpressionViewModel();
            var volume = new PropertyData { PropertyName = "体积", PropertyCode = "TJ" };
            editor.PropertyDatas = new List<PropertyData> { new PropertyData { PropertyName = "面积", PropertyCode = "MJ" }, volume };
            editor.Formual = "1.05*";
            PropertyData heard = null;
            editor.DoubleClickEvent += item => heard = item;

            editor.SelectedPropertyIndex = 1;
            editor.PropertyDoubleClickCommand.Execute(null);

            Assert.Equal("1.05*TJ", editor.Formual);
            Assert.Same(volume, editor.SelectedPropertyData);
            Assert.Same(volume, heard);
            Assert.Equal(-1, editor.SelectedPropertyIndex);
        }
    }
}
