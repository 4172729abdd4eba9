/*
 * Configuration that names the Revit products and versions an add-in targets, the manifest
 * template and assembly it uses, and the add-in folders that receive it. Only the string list of
 * versions is stored; Versions is computed from it on every read, and the other properties are
 * plain fields.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BriraLin.RAC.StartBriraLin.AddIns
{
	[XmlType]
	public class AddInData
	{
		private List<ProductType> _products;

		private List<string> _stringVersions;

		private FolderFlag _folder;

		private string _assembly;

		private string _addinPath;

		private bool _update;

		private bool _uninstall;

		private bool _uninstallIsDelete;

		private string _vendorId;

		public List<ProductType> Products
		{
			get
			{
				return this._products;
			}
			set
			{
				this._products = value;
			}
		}

		/// <summary>
		/// Rebuilt on each access, so adding to the returned list does not change StringVersions.
		/// </summary>
		public List<RevitVersion> Versions
		{
			get
			{
				return this.InitVersions();
			}
		}

		public List<string> StringVersions
		{
			get
			{
				return this._stringVersions;
			}
			set
			{
				this._stringVersions = value;
			}
		}

		public FolderFlag Folder
		{
			get
			{
				return this._folder;
			}
			set
			{
				this._folder = value;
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

		public string AddinPath
		{
			get
			{
				return this._addinPath;
			}
			set
			{
				this._addinPath = value;
			}
		}

		public bool Update
		{
			get
			{
				return this._update;
			}
			set
			{
				this._update = value;
			}
		}

		public bool Uninstall
		{
			get
			{
				return this._uninstall;
			}
			set
			{
				this._uninstall = value;
			}
		}

		public bool UninstallIsDelete
		{
			get
			{
				return this._uninstallIsDelete;
			}
			set
			{
				this._uninstallIsDelete = value;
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

		public AddInData()
		{
		}

		/// <summary>
		/// Each string is parsed with the case-sensitive Enum.TryParse, and any string that fails
		/// is skipped without error; for example, three strings with one that does not parse yield
		/// a two-item list, and a null StringVersions yields an empty list rather than null.
		/// </summary>
		private List<RevitVersion> InitVersions()
		{
			RevitVersion revitVersion;
			List<RevitVersion> revitVersions = new List<RevitVersion>();
			if (this.StringVersions != null)
			{
				foreach (string stringVersion in this.StringVersions)
				{
					if (!Enum.TryParse<RevitVersion>(stringVersion, out revitVersion))
					{
						continue;
					}
					revitVersions.Add(revitVersion);
				}
			}
			return revitVersions;
		}
	}
}
