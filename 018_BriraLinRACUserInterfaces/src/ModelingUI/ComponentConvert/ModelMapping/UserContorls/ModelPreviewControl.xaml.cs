/*
 * Shows a fixed-size model preview in the modelPreview content slot. The preview is built when the
 * host asks for it, repositioned to an element's bounding box, and released when the host asks.
 */
using BriraLin.RAC.V3.UserInterfaces.ModelingUI.Common.ModelPreview;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.UserContorls
{
	public partial class ModelPreviewControl : UserControl
	{
        public ModelPreviewControl()
		{
            this.InitializeComponent();
		}

        public void InitializePreview()
        {
            // Releases any preview already shown before a new one takes its place.
            this.Dispose(); 
            this.modelPreview.Content = ModelPreviewManager.Preview(500, 380);
        }

        /// <summary>
        /// InitializePreview must have run first, because the content is cast to ModelPreview
        /// without a check.
        /// </summary>
        public void SetPreviewPosition(Autodesk.Revit.DB.BoundingBoxXYZ elebox)
        {
            ((ModelPreview)this.modelPreview.Content).SetPosition(elebox);
        }
        public void Dispose()
        {
            if (this.modelPreview.Content != null && this.modelPreview.Content is ModelPreview)
                ((ModelPreview)this.modelPreview.Content).Dispose();
        }
    }
}
