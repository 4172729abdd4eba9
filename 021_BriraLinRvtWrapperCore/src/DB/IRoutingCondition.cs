/*
 * Declares one routing condition, given by a diameter and a validity flag.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
		public interface IRoutingCondition : IDisposable
		{
			double Diameter { get; }
			bool IsValidObject { get; }
		}
}
