/*
 * An application entry in a manifest: the shared item fields plus Name.
 */
using System.Xml.Serialization;

namespace BriraLin.RAC.StartBriraLin.AddIns
{
    public class RevitAddInApplication : RevitAddInItem
    {
        public string Name { get; set; }
        public RevitAddInApplication()
        {
        }
    }
}
