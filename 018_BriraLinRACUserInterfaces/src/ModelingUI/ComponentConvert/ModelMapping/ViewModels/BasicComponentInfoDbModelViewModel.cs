namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels
{
    /// <summary>
    /// What the combine-mapping rows and the tree's component classes share: a basic component
    /// (a component class) under a node of the modelling tree.
    /// </summary>
    public interface BasicComponentInfoDbModelViewModel
    {
        string Name { get; }

        ModelingViewModel Parent { get; }
    }
}
