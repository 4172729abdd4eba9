/*
 * Carries a client's product, version and patch details as a serializable data contract, with
 * every property marked as a data member.
 */
namespace BriraLin.ExterenalService.Core.DataContract
{
	using System;
	using System.Runtime.Serialization;

	[DataContract]
	public class ClientVersion
	{
		public ClientVersion()
		{
		}

		[DataMember]
		public string ProductName { get; set; }

		[DataMember]
		public string Version { get; set; }

		/// <summary>
		/// Date is free text and Year a separate number; nothing here keeps them consistent.
		/// </summary>
		[DataMember]
		public string Date { get; set; }

		[DataMember]
		public int Year { get; set; }

		[DataMember]
		public string VersionName { get; set; }

		[DataMember]
		public string PatchNumber { get; set; }

		[DataMember]
		public string PatchName { get; set; }

		[DataMember]
		public string ProductCode { get; set; }

		[DataMember]
		public bool IsFree { get; set; }
	}
}
