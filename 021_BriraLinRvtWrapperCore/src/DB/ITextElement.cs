/*
 * Declares a text element with its text, size, directions and alignment, where Align is a combined
 * TextAlignFlags value. Of these members, only Text and HorizontalAlignment are settable.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ITextElement : IElement, IDisposable
	{
		TextAlignFlags Align { get;} 
		XYZ BaseDirection { get;} 
		double Height { get;} 
		double LineWidth { get;}
		String Text { get; set; } 
		XYZ UpDirection { get;}
        HorizontalTextAlignment HorizontalAlignment { get; set; }
        VerticalTextAlignment VerticalAlignment { get; }
	}
}
