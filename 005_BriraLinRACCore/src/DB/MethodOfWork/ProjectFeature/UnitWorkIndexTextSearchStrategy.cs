using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd;

namespace BriraLin.RAC.Core.DB.MethodOfWork.ProjectFeature
{
    /// <summary>
    /// How a feature list is searched by a text.
    /// </summary>
    public interface ITextSearchStrategy
    {
        /// <summary>
        /// The features the text finds, or null when it finds none.
        /// </summary>
        IList<ItemFeature> SearchTextByUnitWork(string text, IList<ItemFeature> features);
    }

    /// <summary>
    /// Finds the features whose text holds the search text, in their order.
    /// </summary>
    public class UnitWorkIndexTextSearchStrategy : ITextSearchStrategy
    {
        public IList<ItemFeature> SearchTextByUnitWork(string text, IList<ItemFeature> features)
        {
            var found = (features ?? new List<ItemFeature>()).Where(f => f.Feature != null && f.Feature.Contains(text)).ToList();
            return found.Count == 0 ? null : found;
        }
    }
}
