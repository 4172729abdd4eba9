/*
 * Plain data holder for one add-in entry, with a public parameterless constructor and settable
 * properties so XmlSerializer can round-trip it; no property validates or derives anything.
 */
using System;
using System.Xml.Serialization;

namespace BriraLin.RAC.StartBriraLin.AddIns
{
	public class AddIn
	{
		private AddInType _type;

		private string _name;

		private string _assembly;

		private Guid _addInId;

		private string _fullClassName;

		private string _vendorId;

		private string _vendorDescription;

		/// <summary>
		/// Marked as an attribute, so XmlSerializer writes Type on the element itself while the
		/// other public properties become child elements by default.
		/// </summary>
		[XmlAttribute]
		public AddInType Type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		public string Assembly
		{
			get
			{
				return this._assembly;
			}
			set
			{
				this._assembly = value;
			}
		}

		public Guid AddInId
		{
			get
			{
				return this._addInId;
			}
			set
			{
				this._addInId = value;
			}
		}

		public string FullClassName
		{
			get
			{
				return this._fullClassName;
			}
			set
			{
				this._fullClassName = value;
			}
		}

		public string VendorId
		{
			get
			{
				return this._vendorId;
			}
			set
			{
				this._vendorId = value;
			}
		}

		public string VendorDescription
		{
			get
			{
				return this._vendorDescription;
			}
			set
			{
				this._vendorDescription = value;
			}
		}

		public AddIn()
		{
		}
	}
}
