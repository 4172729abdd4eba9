/*
 * Holds version details that XmlSerializer writes and reads through the public fields and
 * read/write properties. VersionName, PatchName and PatchNumber are kept as Base64 TripleDES
 * ciphertext (CBC mode, PKCS7 padding). The key comes from Consts.GetHashKey(Consts.ProductName),
 * and the IV comes from GetHashKey of the raw _productCode field. So _productCode must be set
 * before these properties are written or read. Changing it later leaves the earlier ciphertext
 * undecryptable, and the getters then return "".
 */
namespace BriraLin.RAC.Core
{
	using BriraLin.RvtWrapper.Core.DB;
	using System;
	using System.Linq;
	using System.Security.Cryptography;
	using System.Xml.Serialization;
	using System.Text;

	[XmlType]
	public class ProjectVersion
	{
		public string Version;
		public string Date;
		/// <summary>
		/// Base64 ciphertext; it is only readable through VersionName.
		/// </summary>
		private string _versionName;
		private int _year;
		private string _patchName;
		private string _patchNumber;
		/// <summary>
		/// Stored exactly as given to ProductCode. Its raw string seeds the IV for the three
		/// encrypted properties, while ProductCode's getter treats it as ciphertext.
		/// </summary>
		private string _productCode;

		public string VersionName
		{
			get
			{
				try
				{
					var decyptor = new TripleDESCryptoServiceProvider
					{
						Key = Consts.GetHashKey(Consts.ProductName),
						Mode = CipherMode.CBC,
						Padding = PaddingMode.PKCS7,
						IV = Consts.GetHashKey(_productCode),
					};

					// A null field or invalid Base64 throws here. The catch below turns that, or a
					// wrong key, IV or padding, into "".
					var bytes = Convert.FromBase64CharArray(_versionName.ToArray(), 0, _versionName.Length);

					return new UTF8Encoding().GetString(decyptor.CreateDecryptor().TransformFinalBlock(bytes, 0, bytes.Length));
				}
				catch
				{
					return "";
				}
			}

			set
			{
				var encryptor = new TripleDESCryptoServiceProvider
				{
					Key = Consts.GetHashKey(Consts.ProductName),
					Mode = CipherMode.CBC,
					Padding = PaddingMode.PKCS7,
					IV = Consts.GetHashKey(_productCode),
				};

				// With PKCS7 padding, a 3-byte value such as "2.1" fills one 8-byte block, giving
				// 12 Base64 characters. A null value throws here, and nothing catches it in the
				// setter.
				var bytes = new UTF8Encoding().GetBytes(value);
				var encrypted = encryptor.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length);

				_versionName = Convert.ToBase64String(encrypted);
			}
		}

		public int Year {
			get {
				return _year;
			}

			set
			{
				_year = value;
			}
		}

		public string PatchName {
			get {
				try
				{
					var decyptor = new TripleDESCryptoServiceProvider
					{
						Key = Consts.GetHashKey(Consts.ProductName),
						Mode = CipherMode.CBC,
						Padding = PaddingMode.PKCS7,
						IV = Consts.GetHashKey(_productCode),
					}.CreateDecryptor();

					// The same failure cases as VersionName apply: a null or invalid field, or a
					// changed _productCode, yields "".
					var bytes = Convert.FromBase64CharArray(_patchName.ToArray(), 0, _patchName.Length);

					return new UTF8Encoding().GetString(decyptor.TransformFinalBlock(bytes, 0, bytes.Length));
				}
				catch
				{
					return "";
				}
			}

			set
			{
				var encryptor = new TripleDESCryptoServiceProvider
				{
					Key = Consts.GetHashKey(Consts.ProductName),
					Mode = CipherMode.CBC,
					Padding = PaddingMode.PKCS7,
					IV = Consts.GetHashKey(_productCode),
				}.CreateEncryptor();

				var bytes = new UTF8Encoding().GetBytes(value);
				// Each call builds a fresh encryptor, so no cipher state carries over between
				// values.
				var encrypted = encryptor.TransformFinalBlock(bytes, 0, bytes.Length);

				_patchName = Convert.ToBase64String(encrypted);
			}
		}

		public string PatchNumber {
			get
			{
				try
				{
					var decyptor = new TripleDESCryptoServiceProvider
					{
						Key = Consts.GetHashKey(Consts.ProductName),
						Mode = CipherMode.CBC,
						Padding = PaddingMode.PKCS7,
						IV = Consts.GetHashKey(_productCode),
					}.CreateDecryptor();

					var bytes = Convert.FromBase64CharArray(_patchNumber.ToArray(), 0, _patchNumber.Length);

					return new UTF8Encoding().GetString(decyptor.TransformFinalBlock(bytes, 0, bytes.Length));
				}
				catch
				{
					return "";
				}
			}

			set
			{
				var encryptor = new TripleDESCryptoServiceProvider
				{
					Key = Consts.GetHashKey(Consts.ProductName),
					Mode = CipherMode.CBC,
					Padding = PaddingMode.PKCS7,
					IV = Consts.GetHashKey(_productCode),
				}.CreateEncryptor();

				var bytes = new UTF8Encoding().GetBytes(value);
				var encrypted = encryptor.TransformFinalBlock(bytes, 0, bytes.Length);

				_patchNumber = Convert.ToBase64String(encrypted);
			}
		}

		public string ProductCode {
			get
			{
				try
				{
					var decyptor = new TripleDESCryptoServiceProvider
					{
						Key = Consts.GetHashKey(Consts.ProductName),
						Mode = CipherMode.CBC,
						Padding = PaddingMode.PKCS7,
						IV = Consts.GetHashKey(Consts.ProductName),
					};

					var bytes = Convert.FromBase64CharArray(_productCode.ToArray(), 0, _productCode.Length);

					return new UTF8Encoding().GetString(decyptor.CreateDecryptor().TransformFinalBlock(bytes, 0, bytes.Length));
				}
				catch
				{
					return "";
				}
			}

			set
			{
				// The value is stored without encryption. The getter returns text only if the
				// value was encrypted beforehand with the product-name key and IV; otherwise the
				// getter returns "".
				_productCode = value;
			}
		}
	}
}
