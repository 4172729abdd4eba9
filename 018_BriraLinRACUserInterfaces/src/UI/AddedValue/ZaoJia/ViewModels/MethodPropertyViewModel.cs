/*
 * Wraps one method-of-work item as a row in the cost property tree, so the grid can show its name,
 * feature text, unit, quantity, unit price and price. Each getter tests the item against a fixed
 * series of item types in order and reads from the first type that matches. If none matches, it
 * returns an empty string or 0. The Feature and Value setters never write to the item directly:
 * they package the old and new input into a MethodChangeModel, run MethodChange behind a busy
 * screen, and then publish Prism events so other views refresh. The constructor sets the row's
 * initial visibility.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Autodesk.Revit.DB;
using BriraLin.Framework.Services;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Entity;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Global;
using BriraLin.RAC.Core.DB.ID;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Property.ZaoJia;
using BriraLin.RAC.Core.DB.Quota;
using BriraLin.RAC.Core.DB.RevitObject;
using BriraLin.RAC.Core.Models.Database.Entity;
using BriraLin.RAC.Core.Models.Database.MethodOfWorks.RevitModel.InterModel;
using BriraLin.RAC.Core.Services;
using BriraLin.RAC.Core.Services.AdvancedFunctions;
using BriraLin.RAC.Core.Services.Global;
using BriraLin.RAC.Core.Services.IServices.Global;
using BriraLin.RAC.Core.Services.MainFlowGenerationServices.AutoGeneration;
using BriraLin.RAC.Core.Services.MainFlowGenerationServices.NewObject.ListItem.ListItem;
using BriraLin.RAC.Core.Services.MainFlowGenerationServices.RequestRvtModelWork.AttributeService;
using BriraLin.RAC.Core.Services.MainFlowGenerationServices.RequestRvtModelWork.CategoryService;
using BriraLin.RAC.Core.Services.MainFlowGenerationServices.RequestRvtModelWork.MethodService;
using BriraLin.RAC.Core.Services.MainFlowGenerationServices.RequestRvtModelWork.NextLevelService;
using BriraLin.RAC.Core.Services.MainFlowGenerationServices.RequestRvtModelWork.CreatingTreeNode;
using BriraLin.RAC.Core.Services.MainFlowGenerationServices.ReviseListItemWork.Common;
using BriraLin.RAC.Core.Services.MainFlowGenerationServices.ReviseListItemWork.EnginQuantity;
using BriraLin.RAC.Core.Services.MainFlowGenerationServices.ReviseListItemWork.Feature;
using BriraLin.RAC.Core.Services.MainFlowGenerationServices.ReviseListItemWork.ItemCode;
using BriraLin.RAC.Core.Services.MainFlowGenerationServices.ReviseListItemWork.ItemName;
using BriraLin.RAC.Core.Services.MainFlowGenerationServices.ReviseListItemWork.Quota;
using BriraLin.RAC.Core.Services.MainFlowGenerationServices.ReviseListItemWork.AmountChange;
using BriraLin.RAC.Core.Services.MainFlowGenerationServices.ReviseListItemWork.ReviseItem;
using BriraLin.RAC.Core.Services.MainFlowGenerationServices.ReviseListItemWork.TotalPrice;
using BriraLin.RAC.Core.Services.MainFlowGenerationServices.ReviseListItemWork.UnitPrice;
using BriraLin.RAC.Core.Services.MainFlowGenerationServices.Task;
using BriraLin.RAC.Core.Services.Pagination;
using BriraLin.RAC.Core.ToolFunctions;
using BriraLin.RAC.Core.ToolFunctions.PublicMethod;
using BriraLin.RAC.Core.ToolFunctions.ScopeOfWork;
using BriraLin.RAC.Core.ToolFunctions.UserControlInfo;
using BriraLin.RAC.Core.ToolFunctions.Userinfo;
using BriraLin.RAC.Modeling.Core.ModelObject.Base;
using BriraLin.RAC.Modeling.Core.ModelObject.ConceptualMaterials;
using BriraLin.RAC.Modeling.Core.ModelObject.Property;
using BriraLin.RAC.Modeling.Core.ModelObject.RevitObject;
using BriraLin.RAC.Modeling.Core.ModelObject.Structures;
using BriraLin.RAC.Modeling.Core.ProjectManagement;
using BriraLin.RAC.Modeling.Core.ToolFunctions.MethodCal;
using BriraLin.RAC.UserInterfaces.UI.BP;
using BriraLin.RAC.UserInterfaces.Views.MethodsOfWork.MethodCommon;
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Events;
using BriraLin.RAC.Modeling.Core.ModelObject.SoilMaterials;
using BriraLin.RAC.Core.DB.Cache;
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.UI.AddedValue.ZaoJia.ViewModels
{
    /// <summary>
    /// Row built on a MethodItemBase. Its number text is always empty and its quantity type is
    /// always the general one, so the base class's HasItems reports Collapsed for every such row.
    /// </summary>
    public class MethodPropertyViewModel : PropertyViewModel
    {

        /// <summary>
        /// The wrapped item. Every getter reads through it on each call, so the row shows the
        /// item's current state rather than a copy taken at construction.
        /// </summary>
        private readonly MethodItemBase methodItem;

        private string strPullTieringType;
        private double dPullTieringDeep;

        public override QuantityType QuantityType
        {
            get { return QuantityType.统称; }
        }

        public override string NumberText
        {
            // Method items carry no number, so this column stays blank for every method row.
            get { return string.Empty; }
        }
        public override string Name
        {
            get { return methodItem.Name; }
        }

        /// <summary>
        /// Sealed, so classes that derive from this one cannot override Feature.
        /// </summary>
        public sealed override string Feature
        {
            get
            {
                // The checks run in order and the first match wins, so an item that fits more than
                // one of these types is read through the earliest check it passes.
                if (methodItem is AbstractMethodForItem)
                {
                    return ((AbstractMethodForItem)methodItem).Feature;
                }
                if (methodItem is AbstractSolutionForItem)
                {
                    return ((AbstractSolutionForItem)methodItem).Feature;
                }
                // Formula here, and Amount in the next two checks, is returned only when its
                // runtime value is a string. Any other value falls through to the empty string, so
                // a numeric Amount shows as blank rather than as its digits.
                if (methodItem is MethodItemFormula && ((MethodItemFormula)methodItem).Formula is String)
                {
                    return ((MethodItemFormula)methodItem).Formula.ToString();
                }
                if (methodItem is MethodItemInputAmount && ((MethodItemInputAmount)methodItem).Amount is String)
                {
                    return ((MethodItemInputAmount)methodItem).Amount.ToString();
                }
                if (methodItem is MethodItemSelectionAmount && ((MethodItemSelectionAmount)methodItem).Amount is String)
                {
                    return ((MethodItemSelectionAmount)methodItem).Amount.ToString();
                }
                // Reached by any item that matches none of the five checks, including a
                // MethodItemSelectionFeature that matches no earlier type.
                return string.Empty;
            }
            // Setting a feature sends it through the change pipeline instead of storing it. The
            // typed text goes into NewValueInfo.FeatureValue with QuantityValue 0, and the getter
            // then shows whatever the recalculated item reports.
            set
            {
                // Starts as success. MethodChange.Run receives it by ref and may replace or modify
                // it.
                Result result = new Result()
                {
                    IsTrue = true
                };
                // A one-item list, because GetProjectSectionOrDocument takes a collection. It is
                // used to find the section or document that owns this item, and it is called twice
                // below, once for the Id and once for the Level.
                List<RevitObjectBase> objectBases = new List<RevitObjectBase>();
                objectBases.Add(this.methodItem);
                // The old and new entries use InputPositionInfo keys built from the same values:
                // the method's reup item type, the item's WorkSolItemId and an empty WorkTypeGWId.
                // Only the View_ModelField differs. The old field always has an empty feature and
                // quantity 0, not the item's present values. Both fields name the item's current
                // quantity-type-item id and its QuantityType.
                MethodChangeModel methodChangeModel = new MethodChangeModel()
                {
                    MethodId = this.methodItem.Method.Id,
                    ProjectSectionId = RevitObjectUtility.GetProjectSectionOrDocument(objectBases).Id,
                    ProjectSectionLevel = (int)RevitObjectUtility.GetProjectSectionOrDocument(objectBases).Level,
                    SpecialtyCode = this.methodItem.Method.SpecialtyFeature.SpecialtyCode,
                    OldValueInfo = new Dictionary<InputPositionInfo, View_ModelField>()
                    {
                        { 
                            new InputPositionInfo()
                            {
                                MethodReupItemType = this.methodItem.Method.MethodReup.MethodReupItemType,
                                WorkSolId = this.methodItem.WorkSolItemId,
                                WorkTypeGWId = string.Empty,

                            },
                            new View_ModelField()
                            {
                                FeatureValue = string.Empty,
                                QuantityValue = 0d,
                                ClassType = "QuantityTypeItem",    
                                ClassName = "QuantityTypeItem",
                                PropertyName = this.methodItem.CurrentQuantityTypeItemId,
                                LabelId = this.methodItem.QuantityType.ToString(),
                            }
                        }
                    },
                    NewValueInfo = new Dictionary<InputPositionInfo, View_ModelField>()
                    { 
                        {                            
                            new InputPositionInfo()
                            {
                                MethodReupItemType = this.methodItem.Method.MethodReup.MethodReupItemType,
                                WorkSolId = this.methodItem.WorkSolItemId,
                                WorkTypeGWId = string.Empty,

                            },
                            new View_ModelField()
                            {
                                FeatureValue = value,
                                QuantityValue = 0d,
                                ClassType = "QuantityTypeItem",    
                                ClassName = "QuantityTypeItem",
                                PropertyName = this.methodItem.CurrentQuantityTypeItemId,
                                LabelId = this.methodItem.QuantityType.ToString(),
                            }
                        }
                    }
                };

                // Shows the busy screen with a calculating message before the recalculation
                // starts.
                ServiceLocator.Current.GetInstance<IEventAggregator>()
                              .GetEvent<FlashScreenEvent>()
                              .Publish(new FlashScreenModel { Description = "正在计算..." });

                // Runs MethodChange on the model built above, with the same message passed to the
                // progress display.
                ProgressExtension.RunSync(delegate
                {
                    new MethodChange().Run(methodChangeModel, ref result);
                }, "正在计算...");

                // A feature change also publishes TaskSummaryEvent, but only for MethodItemA0
                // items. The Value setter makes the same check for MethodItemA1 instead.
                if (this.methodItem is MethodItemA0)
                {
                    var mevent = ServiceLocator.Current.GetInstance<IEventAggregator>()
                    .GetEvent<TaskSummaryEvent>();
                    // Publishes only if the aggregator hands back an event instance.
                    if (mevent != null)
                    {
                        // The node comes from the item's method, so the summary event carries that
                        // method's project section.
                        ProjectSection node = this.methodItem.Method.GetProjectSectionNode();
                        mevent.Publish(node);
                    }
                }
                // The tree refresh runs for every item type and carries a newly constructed
                // ProjectSection, not the node fetched above.
                ProjectSection mProjectSection = new ProjectSection();
                
                ServiceLocator.Current.GetInstance<IEventAggregator>()
                              .GetEvent<TriggerTreeViewRefreshEvent>()
                              .Publish(mProjectSection);
            }
        }

        /// <summary>
        /// Uses the same first-match dispatch as Feature, but MethodItemInputAmount is tested
        /// before AbstractSolutionForItem. A MethodItemSelectionFeature takes its unit from its
        /// _QuantityListItemSetting.
        /// </summary>
        public override string Unit
        {
            get
            {
                if (methodItem is AbstractMethodForItem)
                {
                    return ((AbstractMethodForItem)methodItem).Unit;
                }
                if (methodItem is MethodItemInputAmount)
                {
                    return ((MethodItemInputAmount)methodItem).Unit;
                }
                if (methodItem is AbstractSolutionForItem)
                {
                    return ((AbstractSolutionForItem)methodItem).Unit;
                }
                if (methodItem is MethodItemFormula)
                {
                    return ((MethodItemFormula)methodItem).UnitMeasurement;
                }
                if (methodItem is MethodItemSelectionFeature)
                {
                    return ((MethodItemSelectionFeature)methodItem)._QuantityListItemSetting.Unit;
                }
                if (methodItem is MethodItemSelectionAmount)
                {
                    return ((MethodItemSelectionAmount)methodItem).Unit;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// The quantity comes from GetResult() on the first matching type. An item that matches
        /// none of the six checks shows 0.
        /// </summary>
        public override double Value
        {
            get
            {
                if (methodItem is AbstractMethodForItem)
                {
                    return ((AbstractMethodForItem)methodItem).GetResult();
                }
                if (methodItem is MethodItemInputAmount)
                {
                    return ((MethodItemInputAmount)methodItem).GetResult();
                }
                if (methodItem is AbstractSolutionForItem)
                {
                    return ((AbstractSolutionForItem)methodItem).GetResult();
                }
                if (methodItem is MethodItemFormula)
                {
                    return ((MethodItemFormula)methodItem).GetResult();
                }
                if (methodItem is MethodItemSelectionFeature)
                {
                    return ((MethodItemSelectionFeature)methodItem).GetResult();
                }
                if (methodItem is MethodItemSelectionAmount)
                {
                    return ((MethodItemSelectionAmount)methodItem).GetResult();
                }
                return default(double);
            }
            // Mirrors the Feature setter, with the same keys and the same old field. Here the new
            // field carries the typed number in QuantityValue and an empty FeatureValue. For
            // example, entering 12.5 sends QuantityValue 12.5 while the old field still holds 0.
            set
            {
                Result result = new Result()
                {
                    IsTrue = true
                };
                List<RevitObjectBase> objectBases = new List<RevitObjectBase>();
                objectBases.Add(this.methodItem);
                MethodChangeModel methodChangeModel = new MethodChangeModel()
                {
                    MethodId = this.methodItem.Method.Id,
                    ProjectSectionId = RevitObjectUtility.GetProjectSectionOrDocument(objectBases).Id,
                    ProjectSectionLevel = (int)RevitObjectUtility.GetProjectSectionOrDocument(objectBases).Level,
                    SpecialtyCode = this.methodItem.Method.SpecialtyFeature.SpecialtyCode,
                    OldValueInfo = new Dictionary<InputPositionInfo, View_ModelField>()
                    {
                        { 
                            new InputPositionInfo()
                            {
                                MethodReupItemType = this.methodItem.Method.MethodReup.MethodReupItemType,
                                WorkSolId = this.methodItem.WorkSolItemId,
                                WorkTypeGWId = string.Empty,

                            },
                            new View_ModelField()
                            {
                                FeatureValue = string.Empty,
                                QuantityValue = 0d,
                                ClassType = "QuantityTypeItem",    
                                ClassName = "QuantityTypeItem",
                                PropertyName = this.methodItem.CurrentQuantityTypeItemId,
                                LabelId = this.methodItem.QuantityType.ToString(),
                            }
                        }
                    },
                    NewValueInfo = new Dictionary<InputPositionInfo, View_ModelField>()
                    { 
                        {                            
                            new InputPositionInfo()
                            {
                                MethodReupItemType = this.methodItem.Method.MethodReup.MethodReupItemType,
                                WorkSolId = this.methodItem.WorkSolItemId,
                                WorkTypeGWId = string.Empty,

                            },
                            new View_ModelField()
                            {
                                FeatureValue = string.Empty,
                                QuantityValue = value,
                                ClassType = "QuantityTypeItem",    
                                ClassName = "QuantityTypeItem",
                                PropertyName = this.methodItem.CurrentQuantityTypeItemId,
                                LabelId = this.methodItem.QuantityType.ToString(),
                            }
                        }
                    }
                };

                ServiceLocator.Current.GetInstance<IEventAggregator>()
                              .GetEvent<FlashScreenEvent>()
                              .Publish(new FlashScreenModel { Description = "正在计算..." });

                // The same progress-wrapped MethodChange run as in the Feature setter, now
                // applying the quantity change.
                ProgressExtension.RunSync(delegate
                {
                    new MethodChange().Run(methodChangeModel, ref result);
                }, "正在计算...");

                // In this setter the task summary is published only for MethodItemA1 items.
                if (this.methodItem is MethodItemA1)
                {
                    var mevent = ServiceLocator.Current.GetInstance<IEventAggregator>()
                    .GetEvent<TaskSummaryEvent>();
                    if (mevent != null)
                    {
                        ProjectSection node = this.methodItem.Method.GetProjectSectionNode();
                        mevent.Publish(node);
                    }
                }

                ProjectSection mProjectSection = new ProjectSection();

                // As in the Feature setter, the tree refresh is published for every item type
                // after the recalculation.
                ServiceLocator.Current.GetInstance<IEventAggregator>()
                              .GetEvent<TriggerTreeViewRefreshEvent>()
                              .Publish(mProjectSection);
            }
        }

        /// <summary>
        /// Only five types are tested here. Unlike Unit and Value, there is no
        /// MethodItemInputAmount branch, so such an item gets 0 unless it also matches one of the
        /// listed types.
        /// </summary>
        public override double UnitPrice
        {
            get
            {
                if (methodItem is AbstractMethodForItem)
                {
                    return ((AbstractMethodForItem)methodItem).GetUnitPrice();
                }
                if (methodItem is AbstractSolutionForItem)
                {
                    return ((AbstractSolutionForItem)methodItem).GetUnitPrice();
                }
                if (methodItem is MethodItemFormula)
                {
                    return ((MethodItemFormula)methodItem).GetUnitPrice();
                }
                if (methodItem is MethodItemSelectionFeature)
                {
                    return ((MethodItemSelectionFeature)methodItem).GetUnitPrice();
                }
                if (methodItem is MethodItemSelectionAmount)
                {
                    return ((MethodItemSelectionAmount)methodItem).GetUnitPrice();
                }
                return default(double);
            }
        }

        /// <summary>
        /// Uses the same five-type dispatch as UnitPrice but calls GetPrice(). Any other item
        /// yields 0.
        /// </summary>
        public override double Price
        {
            get
            {
                if (methodItem is AbstractMethodForItem)
                {
                    return ((AbstractMethodForItem)methodItem).GetPrice();
                }
                if (methodItem is AbstractSolutionForItem)
                {
                    return ((AbstractSolutionForItem)methodItem).GetPrice();
                }
                if (methodItem is MethodItemFormula)
                {
                    return ((MethodItemFormula)methodItem).GetPrice();
                }
                if (methodItem is MethodItemSelectionFeature)
                {
                    return ((MethodItemSelectionFeature)methodItem).GetPrice();
                }
                if (methodItem is MethodItemSelectionAmount)
                {
                    return ((MethodItemSelectionAmount)methodItem).GetPrice();
                }
                return default(double);
            }
        }

        /// <summary>
        /// Visibility is decided once, here. A later change to the method's reup settings takes
        /// effect only when a new row is built.
        /// </summary>
        public MethodPropertyViewModel(MethodItemBase methodItem)
        {
            this.methodItem = methodItem;
            // A MethodItemA0 row is hidden when its reup is a series average product with exactly
            // one series and an item type other than Unqualified. For example, SeriesCount 1 with
            // type Unqualified stays visible, and SeriesCount 2 is always visible. Because the
            // backing field starts false, setting false returns early with no notification, while
            // setting true raises one. Either way the cascade reaches nothing yet, since the base
            // constructor left Children empty.
            if (this.methodItem is MethodItemA0)
            {
                if (this.methodItem.Method.MethodReup.IsSeriesAveProduct && this.methodItem.Method.MethodReup.SeriesCount == 1
                                && this.methodItem.Method.MethodReup.MethodReupItemType != MethodReupItemType.Unqualified)
                    this.IsVisable = false;
                else
                    this.IsVisable = true;
            }
            else
            {
                this.IsVisable = true;
            }
        }
    }
}
