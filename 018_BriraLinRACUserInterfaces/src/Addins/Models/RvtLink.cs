/*
 * Describes one linked model by file name, full path and product type, and each property reads or
 * writes its field directly, so nothing keeps FileName and FullPath consistent with each other.
 */
using BriraLin.RvtWrapper.Core.ApplicationServices;

namespace BriraLin.RAC.UserInterfaces.Addins.Models
{
    public class RvtLink
    {
        private string fileName;
        private string fullPath;
        private ProductType modelType;

        public string FileName
        {
            get
            {
                return this.fileName;
            }
            set
            {
                this.fileName = value;
            }
        }

        public string FullPath
        {
            get
            {
                return this.fullPath;
            }
            set
            {
                this.fullPath = value;
            }
        }

        public ProductType ModelType
        {
            get
            {
                return this.modelType;
            }
            set
            {
                this.modelType = value;
            }
        }
    }
}
