/*
 * One part of a family name, with its type, code and whether it can be identified; equality
 * compares Code alone.
 */
using System;

namespace BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.FamilyName
{
	public class FamilyNameClass : IEquatable<FamilyNameClass>
	{
		public FamilyNameType FamilyNameType { get; set; }
		public string Name { get; set; }
		public string ExampleName { get; set; }
		public string Code { get; set; }
		public bool CanIdentify { get; set; }

		// FamilyName 比较相等性的方法实际上只比较了 code 值。
		public bool Equals(FamilyNameClass other)
		{
			// A null other never matches, while two null codes do.
			return other != null && Code == other.Code;
		}
	}
}
