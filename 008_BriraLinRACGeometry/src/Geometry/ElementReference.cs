/*
 * Pairs a document with an element Id so the element can be fetched again later; AsElement asks
 * the document on every call instead of keeping the element.
 */
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry
{
    /// <summary>
    /// 图元引用：文档和图元Id，用于在文档中重新取得图元。
    /// </summary>
    public sealed class ElementReference
    {
        private readonly IDocument m_document;
        private readonly IElementId m_elementId;

        public ElementReference(IDocument document, IElementId elementId)
        {
            m_document = document;
            m_elementId = elementId;
        }

        public IElementId ElementId
        {
            get { return m_elementId; }
        }

        /// <summary>
        /// 引用本身（图元Id的引用）。
        /// </summary>
        public ElementReference AsElementId()
        {
            // Returns the same object, not a new one.
            return this;
        }

        /// <summary>
        /// 文档中的图元；文档或Id缺失时为null。
        /// </summary>
        public IElement AsElement()
        {
            // Null when either part is missing; otherwise it is whatever the document returns for
            // the Id at the time of the call.
            return m_document == null || m_elementId == null ? null : m_document.GetElement(m_elementId);
        }
    }
}
