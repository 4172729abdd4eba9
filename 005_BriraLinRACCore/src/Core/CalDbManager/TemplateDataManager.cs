/*
 * Joins the method templates of the rule databases given at construction into one sequence.
 */
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.Core.Core.CalDbManager
{
    /// <summary>
    /// The method templates of all loaded rule databases.
    /// </summary>
    public class TemplateDataManager
    {
        private readonly IEnumerable<CalDbData> _dbDatas;

        public TemplateDataManager(IEnumerable<CalDbData> dbDatas)
        {
            _dbDatas = dbDatas;
        }

        public IEnumerable<Template> TemplateCollection
        {
            // Deferred: each enumeration walks the databases again, so later changes to their
            // Templates show up.
            get { return _dbDatas.SelectMany(d => d.Templates); }
        }
    }
}
