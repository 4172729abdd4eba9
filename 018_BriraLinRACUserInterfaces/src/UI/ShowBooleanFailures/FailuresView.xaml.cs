/*
 * Shows a window that previews boolean failures in a Revit 3D view. Once MEF has filled the
 * imported properties, Initialize must be called with the view. It binds the window to
 * FailuresViewModel, prepares the failed-solid manager, hosts the view in CtPreview and runs a
 * first refresh. RefreshPreview updates the view model, crops the view around the clip volume of
 * the first visible failed solid, and then redraws the hosted control.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;

using C1.WPF.FlexGrid;

using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ShowBooleanFailures.ViewModels;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.Framework;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.UI.ShowBooleanFailures
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class FailuresView : BimWindowBase
    {
        [Import]
        public FailuresViewModel FailuresViewModel { get; set; }

        [Import]
        public IRevitModelManager RevitModelManager { get; set; }

        [Import]
        public IBooleanFailedSolidManager BooleanFailedSolidManager { get; set; }

        public View3D Preview { get; set; }

        public FailuresView()
        {
            InitializeComponent();
        }

        public void Initialize(View3D view)
        {
            // Overwrites the imported value with the one exported by the shared MEF container.
            RevitModelManager = MefContainer.Container.GetExportedValue<IRevitModelManager>();

            this.DataContext = this.FailuresViewModel;
            // The manager is prepared here, before RefreshPreview reads
            // PrefferedElementSolidFailed from it.
            this.BooleanFailedSolidManager.Initialize();
            this.Preview = view;
            // RefreshPreview casts CtPreview.Content back to ViewControl, so Content must stay a
            // ViewControl.
            this.CtPreview.Content = new ViewControl(this.Preview);

            this.RefreshPreview();
        }

        public void RefreshPreview()
        {
            // The view model's failed solids are refreshed before the crop is worked out.
            this.FailuresViewModel.UpdateFailedSolids();
            // The View held by this setting is the Revit view whose crop box is changed below.
            var importBoolViewSetting = ((ViewControl)CtPreview.Content).ViewSetting;

            if (this.BooleanFailedSolidManager == null)
            {
                ((ViewControl)CtPreview.Content).Update();
            }
            else
            {
                BooleanFailedSolid failedSolid = null;
                ISolid volume = null;
                ISolid clipVolume = null;

                // Only the first pair with IsVisible set decides the crop. If no pair is visible,
                // the crop box is left as it was and the control is only redrawn.
                foreach (WrapperMap pair in BooleanFailedSolidManager.PrefferedElementSolidFailed)
                {
                    if (pair.IsVisible)
                    {
                        failedSolid = pair.BooleanFailedSolid;
                        volume = failedSolid.Volume;
                        clipVolume = failedSolid.ClipVolume;
                        

                        break;
                    }
                }
                
                if (failedSolid != null)
                {
                    CalculateViewFacade view3DApi = new CalculateViewFacade();
                    // Cropping is switched on so that the crop box set below limits what the
                    // preview shows.
                    importBoolViewSetting.View.CropBoxActive = true;
                    double xLength = clipVolume.GetBoundingBox().Max.X - clipVolume.GetBoundingBox().Min.X;
                    double yLength = clipVolume.GetBoundingBox().Max.Y - clipVolume.GetBoundingBox().Min.Y;
                    double zLength = clipVolume.GetBoundingBox().Max.Z - clipVolume.GetBoundingBox().Min.Z;
                    // An axis shorter than Max3DViewLength is widened on each side by
                    // (Max3DViewLength − length) × MultiplierForExtendedView, so the cropped
                    // length becomes length + 2 × (Max3DViewLength − length) × multiplier. With a
                    // multiplier of 0.5 this is exactly Max3DViewLength.
                    double xViewPadding = xLength < CalculateConst.Max3DViewLength ? 
                                            (CalculateConst.Max3DViewLength - xLength) * CalculateConst.MultiplierForExtendedView : 0;
                    double yViewPadding = yLength < CalculateConst.Max3DViewLength ? 
                                            (CalculateConst.Max3DViewLength - yLength) * CalculateConst.MultiplierForExtendedView : 0;
                    double zViewPadding = zLength < CalculateConst.Max3DViewLength ?
                                            (CalculateConst.Max3DViewLength - zLength) * CalculateConst.MultiplierForExtendedView : 0;


                    
                    
                    // Each axis of the clip volume's bounding box is grown by its padding at both
                    // the min and the max end. An axis already at least Max3DViewLength long is
                    // cropped tightly to the box.
                    view3DApi.CropView(importBoolViewSetting.View,
                                          clipVolume.GetBoundingBox().Min.X - xViewPadding,
                                          clipVolume.GetBoundingBox().Min.Y - yViewPadding,
                                          clipVolume.GetBoundingBox().Min.Z - zViewPadding,
                                          clipVolume.GetBoundingBox().Max.X + xViewPadding,
                                          clipVolume.GetBoundingBox().Max.Y + yViewPadding,
                                          clipVolume.GetBoundingBox().Max.Z + zViewPadding);
                    
                }

                ((ViewControl)CtPreview.Content).Update();
            }
        }

        private void FormatRowsMove_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            
        }

    }
}
