/*
 * Schema contract with identity, documentation, read and write access levels with matching granted
 * checks, and field lookup by name or as a list.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB.ExtensibleStorage {

	/// <summary>
	/// Numbering starts at 1, so default(AccessLevel), which is 0, names no level.
	/// </summary>
	public enum AccessLevel
	{
		Public = 1,
		Vendor = 2,
		Application = 3,
	}

    public interface ISchema
    {
		string Documentation {
			get; }
		Guid GUID {
			get; }
		AccessLevel ReadAccessLevel {
			get; }
		string SchemaName {
			get; }
		string VendorId {
			get; }
		AccessLevel WriteAccessLevel {
			get; }
		IField GetField(string name);
		IList<IField> ListFields();
		bool ReadAccessGranted();
		bool WriteAccessGranted();
	}
}
