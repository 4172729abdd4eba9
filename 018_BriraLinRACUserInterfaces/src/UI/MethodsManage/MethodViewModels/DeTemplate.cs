/*
 * Holds a quota template's main material, reference and note as plain strings alongside what
 * TemplateBase carries. It also attaches a DeTemplateOptioner to itself when constructed.
 */
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels
{
    public class DeTemplate : TemplateBase, IEleTemplate, IVolumeViewModel
    {
        public DeTemplate()
        {
            // Passing this ties the optioner to this very instance, so the optioner exists as soon
            // as the template does.
            TemplateOptioner = new DeTemplateOptioner(this);
        }

        public TemplateBase Model
        {
            // Returns the same object typed as its base, not a copy.
            get { return this; }
        }

        private string _materials;
        private string _reference;
        private string _note;
        /// <summary>
        /// 主材
        /// </summary>
        public string Materials
        {
            get { return _materials; }
            set { _materials = value; }
        }
        /// <summary>
        /// 参考资料
        /// </summary>
        public string Reference
        {
            get { return _reference; }
            set { _reference = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Note
        {
            get { return _note; }
            set { _note = value; }
        }        
    }
}
