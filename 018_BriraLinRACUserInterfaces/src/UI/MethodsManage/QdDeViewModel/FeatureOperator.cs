namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.QdDeViewModel
{
    /// <summary>
    /// Whether a bill panel's features can be added or copied.
    /// </summary>
    public class FeatureOperator
    {
        private readonly QdViewModel viewModel;

        public FeatureOperator(QdViewModel viewModel)
        {
            this.viewModel = viewModel;
        }

        public bool CanAddFeature()
        {
            return viewModel.QdFeatures != null;
        }

        public bool CanCopyFeature()
        {
            return viewModel.QdFeatures != null && viewModel.QdFeature != null;
        }
    }
}
