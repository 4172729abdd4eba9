/*
 * Declares auto-save settings (path, file count, time span), each read on its own and all saved
 * together.
 */
namespace BriraLin.RAC.Core.Core.RevitModelTimerManager
{
    public interface IAutoSaveServicer
    {
        string GetSavePath();
        int GetMaxFileCount();
        double GetSaveTimeSpan();
        void SaveDataToConfig(string path, int fileCount, double timeSpan);
    }
}
