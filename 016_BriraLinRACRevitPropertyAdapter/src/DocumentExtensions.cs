namespace BriraLin.RvtWrapper.Core.DB
{
    /// <summary>
    /// Another name the adapters use for IDocument.GetElement(IElementId).
    /// </summary>
    public static class DocumentExtensions
    {
        public static IElement GetElementById(this IDocument document, IElementId id)
        {
            return document.GetElement(id);
        }
    }
}
