using System.Collections.Generic;

using BriraLin.RvtWrapper.Core.DB;

using JetBrains.Annotations;

namespace BriraLin.RvtWrapper.Core.Utilities
{
	/// <summary>
	/// A single solid may hold several separate volumes; this interface separates them.
	/// </summary>
	[PublicAPI]
	public interface ISolidUtils
	{
		/// <summary>
		/// Splits a volume solid into multiple solids of volume.
		/// </summary>
		IList<ISolid> SplitVolumes ( ISolid solid );

		/// <summary>
		/// A copy of the solid moved (and turned) by the transform.
		/// </summary>
		ISolid CreateTransformed ( ISolid solid, ITransform transform );
	}
}
