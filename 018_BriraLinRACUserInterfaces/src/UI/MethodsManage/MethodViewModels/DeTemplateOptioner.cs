namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels
{
    /// <summary>
    /// A quota template's optioner: its task items, and their valuation (every numbered item of the template marked
    /// to be written out again).
    /// </summary>
    public class DeTemplateOptioner : IDeTemplateOptioner, IEleTemplateOptioner
    {
        private readonly TemplateBase template;

        public DeTemplateOptioner(TemplateBase template)
        {
            this.template = template;
        }

        public DeTaskItems DeTaskItems { get; } = new DeTaskItems();

        public void DoValuation()
        {
            template.SetDefault(true);
        }
    }
}
