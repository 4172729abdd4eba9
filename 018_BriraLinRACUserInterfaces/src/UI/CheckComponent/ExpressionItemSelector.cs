/*
 * Chooses the item template for an expression parameter from the container's Tag and the item's
 * left or right selection. A selection of zero maps to the Revit-menu template, and any other
 * value maps to the model template.
 */
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.UI.CheckComponent.ViewModels;
using BriraLin.RAC.Modeling.Core;


namespace BriraLin.RAC.UserInterfaces.UI.CheckComponent
{
	public class ExpressionItemSelector : DataTemplateSelector
	{
		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			FrameworkElement element = container as FrameworkElement;
			var templatee = item as CalculateRuleParameterTypeModel;

			DataTemplate result;


			// Any Tag other than "LeftExpressionShow" falls to the right-side templates; for
			// example, RightSelected 2 picks RightWindowModel.
			if (element.Tag.Equals("LeftExpressionShow"))
			{
				result = templatee.LeftSelected == 0
				   ? element.FindResource("LeftWindowRevitMenu") as DataTemplate
				   : element.FindResource("LeftWindowModel") as DataTemplate;
			}
			else
			{
				result = templatee.RightSelected == 0
				   ? element.FindResource("RightWindowRevitMenu") as DataTemplate
				   : element.FindResource("RightWindowModel") as DataTemplate;
			}
			return result;
		}
	}
}
