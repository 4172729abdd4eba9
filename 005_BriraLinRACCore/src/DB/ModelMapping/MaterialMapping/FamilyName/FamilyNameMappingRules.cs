/*
 * Holds the family-name material rule and the name formats it accepts. Each format keeps its parts
 * as keys and the characters that split a name, and gets a fresh Guid when it is built. OptionCode
 * joins that Guid with the position and code of each part that can be identified.
 */
using System.Collections.Generic;

namespace BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.FamilyName
{
	public class FamilyNameMappingRule : IMaterialMappingRule
	{
		#region 表名与列名

		public const string COLUMN_TYPE = "TYPE";
		public const string COLUMN_EXAMPLENAME = "EXAMPLENAME";
		public const string COLUMN_SPILTCHAR = "SPILTCHAR";

		#endregion

		public MaterialSourceType SourceType { get { return MaterialSourceType.Family; } }
		public IList<FamilyNameOption> FamilyNameOptions { get; private set; }
		public int Level { get; set; }
		public bool IsInUse { get; set; }

		/// <summary>
		/// The rule as its description shows it.
		/// </summary>
		public string FamilyName { get; set; }

		public FamilyNameMappingRule()
		{
			FamilyNameOptions = new List<FamilyNameOption>();
		}
	}

	public class FamilyNameOption
	{
		public System.Guid Guid { get; private set; }
		public string ApplyComponentNames { get; set; }
		public IList<FamilyNameClass> OptionKeys { get; set; }
		public string ExampleName { get; set; }
		public IList<char> SplitChars { get; set; }
		public string OptionCode
		{
			get
			{
				string optionCode = Guid.ToString();
				int i = 0;
				// i counts every key, identifiable or not, so positions stay fixed: keys coded A
				// (identifiable), B (not) and C (identifiable) give the Guid followed by &0=A&2=C.
				foreach (var key in OptionKeys)
				{
					if (key.CanIdentify)
					{
						optionCode += "&" + i + "=" + key.Code;
					}
					i++;
				}
				return optionCode;
			}
		}

		public FamilyNameOption()
		{
			Guid = System.Guid.NewGuid();
			OptionKeys = new List<FamilyNameClass>();
			SplitChars = new List<char>();
		}
	}
}
