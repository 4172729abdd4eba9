/*
 * Host languages; Unknown is set to -1, so English_USA is 0 and each later member adds one.
 */
using System.Diagnostics.CodeAnalysis;

namespace BriraLin.RvtWrapper.Core.ApplicationServices
{
	public enum LanguageType
	{
		Unknown = -1,
		English_USA,
		German,
		Spanish,
		French,
		Italian,
		Dutch,
		Chinese_Simplified,
		Chinese_Traditional,
		Japanese,
		Korean,
		Russian,
		Czech,
		Polish,
		Hungarian,
		Brazilian_Portuguese
	}
}
