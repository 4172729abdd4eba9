/*
 * Carries two facts about a Revit file, a size kept as text and a floor count, through properties
 * that read and write their fields with no checks.
 */
namespace BriraLin.RAC.UserInterfaces.Addins.Models
{
    public class RvtFileAttribute
    {
        private string fileSize;
        private int floorCount;

        public string FileSize
        {
            get
            {
                return this.fileSize;
            }
            set
            {
                this.fileSize = value;
            }
        }

        public int FloorCount
        {
            get
            {
                return this.floorCount;
            }
            set
            {
                this.floorCount = value;
            }
        }
    }
}
