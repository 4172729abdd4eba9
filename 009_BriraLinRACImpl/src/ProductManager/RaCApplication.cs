using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Core.ProductManager
{
    /// <summary>
    /// What a model reads of the add-in when it is made: the document a new model is being made for
    /// (RevitModel starts that model afresh) and whether the models are being restored. No command of
    /// this product makes a new model, so nothing sets the document and each model is made from the
    /// data stored for it.
    /// </summary>
    public static class RaCApplication
    {
        public static IDocument RvtDocument { get; set; }

        public static bool IsRestore { get; set; }
    }
}
