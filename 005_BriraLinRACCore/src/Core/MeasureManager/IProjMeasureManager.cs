/*
 * Exposes the project's ProjectMeasure, adds or deletes by int key with a bool result for each,
 * and offers Clear.
 */
using BriraLin.RAC.Core.DB.Measure;

namespace BriraLin.RAC.Core.Core.MeasureManager
{
    public interface IProjMeasureManager
    {
        #region properties
        ProjectMeasure Measure { get; }
        #endregion

        #region methods
        bool Add(int key);
        bool Delete(int key);
        void Clear();
        #endregion
    }
}
