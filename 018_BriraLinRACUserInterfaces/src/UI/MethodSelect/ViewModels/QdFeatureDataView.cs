/*
 * Wraps one bill-of-quantities method feature for display, copying its Feature, Variable and
 * MergeCondition into settable properties.
 */
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;

namespace BriraLin.RAC.UserInterfaces.UI.MethodSelect.ViewModels
{
    public class QdFeatureDataView
    {

        #region fields
        private BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd.QdMethodFeature _QdMethodFeature;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public QdFeatureDataView(QdMethodFeature qdMethodFeature)
        {
            // Values are copied once; setting the properties later does not write back to the
            // wrapped feature.
            _QdMethodFeature = qdMethodFeature;
            Feature = _QdMethodFeature.Feature;
            FeatureValue = _QdMethodFeature.Variable;
            MergeCondition = _QdMethodFeature.MergeCondition;
        }

        #endregion
        #region properties

        public string Feature { get; set; }
        public string FeatureValue { get; set; }
        public string MergeCondition { get; set; }
        #endregion
    }
}
