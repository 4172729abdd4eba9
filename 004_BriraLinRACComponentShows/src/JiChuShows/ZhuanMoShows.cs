using BriraLin.RAC.ComponentShows.JiChuShows.ToolHelper;
using BriraLin.RAC.ComponentShows.ShowFactories;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Modeling.Core.ComponentShows.Core;
using BriraLin.RvtWrapper.Core.CoreApplication;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ComponentShows.JiChuShows
{
	[ComponentShowExport(typeof(IComponentShow), ComponentType.Spe_TransRevit)]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class ZhuanMoShows : BaseComponentShow
	{        
        public IDocument Document
        {
            get { return DocumentService.Instance.CurrentDocument; }
        }
       
        public override IElement Show(ModelInstance f)
        {
#if Revit2014 || Revit2015 ||Revit2016
			IDocument Document = DocumentService.Instance.CurrentDocument;

            IElement re = null;

            return re;
#else
            return null;
#endif
		}                      
	}
}
