namespace BriraLin.RAC.V3.UserInterfaces.ModelingUI.Common.ModelPreview
{
    /// <summary>
    /// Makes the model previews the mapping screens show.
    /// </summary>
    public static class ModelPreviewManager
    {
        public static ModelPreview Preview(double width, double height)
        {
            return new ModelPreview { Width = width, Height = height };
        }
    }
}
