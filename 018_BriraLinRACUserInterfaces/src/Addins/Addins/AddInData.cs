/*
 * Holds the XML-serializable description of one add-in: the products and version strings it
 * targets, its folder flag, assembly and add-in paths, vendor id, and flags for overwriting and
 * uninstalling. Products and StringVersions are created when first read, so their getters never
 * return null. Versions is computed again on each read from StringVersions. It drops entries
 * beginning with "database", converts each remaining string to a RevitVersion, and removes
 * duplicates.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

namespace BriraLin.RAC.UserInterfaces.Addins.Addins
{
    [XmlType]
    public class AddInData
    {
        /// <summary>
        /// Read through Products; a null value means the default list applies.
        /// </summary>
        private List<ProductType> _products;
        private List<string> _versions;
        private FolderFlag _folderFlag;
        private string _assembly;
        private string _addinPath;
        private bool _update = false;
        private bool _uninstall = false;
        private bool _uninstallIsDelete = false;
        private string _vendorId;

        public List<ProductType> Products
        {
            get
            {
                if (_products == null)
                {
                    // Setting Products to null makes the next read return a new list holding only
                    // ProductType.Any.
                    _products = new List<ProductType>() { ProductType.Any };
                }
                return _products;
            }
            set { _products = value; }
        }

        /// <summary>
        /// Has no setter and no stored field; every read parses StringVersions again.
        /// </summary>
        public List<RevitVersion> Versions
        {
            get
            {
                return GetRevitVersions();
            }
        }

        public List<string> StringVersions
        {
            get
            {
                if (_versions == null)
                {
                    // A null list, including one assigned through the setter, becomes an empty
                    // list that is stored and reused.
                    _versions = new List<string>();
                }
                return _versions;
            }
            set { _versions = value; }
        }

        public FolderFlag Folder
        {
            get { return _folderFlag; }
            set { _folderFlag = value; }
        }

        public string Assembly
        {
            get { return _assembly; }
            set { _assembly = value; }
        }

        public string AddinPath
        {
            get { return _addinPath; }
            set { _addinPath = value; }
        }

        /// <summary>
        /// 是否允许覆盖相同文件名的文件
        /// </summary>
        public bool Update
        {
            get
            { return _update; }
            set { _update = value; }
        }

        /// <summary>
        /// 是否需要执行Uninstall方法
        /// </summary>
        public bool Uninstall
        {
            get { return _uninstall; }
            set { _uninstall = value; }
        }

        /// <summary>
        /// 是否直接删除
        /// </summary>
        public bool UninstallIsDelete
        {
            get { return _uninstallIsDelete; }
            set { _uninstallIsDelete = value; }
        }

        public string VendorId
        {
            get { return _vendorId; }
            set { _vendorId = value; }
        }

        
        private List<RevitVersion> GetRevitVersions()
        {
            /* Revit2015和Revit2014支持的标签不一样，这里需要将不支持的标签过滤掉。
             * 但是加载器Core6.5可以ServiceHelper读取到版本为database开头的，这个需要被忽略。
             */
            StringVersions.RemoveAll(o => o.StartsWith("database"));
            // The RemoveAll above edits the stored list itself, so reading Versions also removes
            // those entries from StringVersions.
            List<RevitVersion> versions = new List<RevitVersion>();
            // One try wraps the whole loop, so an entry that fails to convert ends it: versions
            // already parsed are returned and later entries are skipped.
            try
            {
                foreach (string strver in StringVersions)
                {
                    CultureInfo ci;
                    string enumReady = revitEnum.BasicVersionFormat(strver,out ci);
                    // The "AUTOCAD_M_" prefix is matched after upper-casing and then stripped, so
                    // a formatted value such as "autocad_m_abc" is converted as "ABC".
                    RevitVersion ver = enumReady.ToUpper().StartsWith("AUTOCAD_M_", StringComparison.Ordinal) ? Addin.StringToRevitVersion(enumReady.ToUpper().Substring("AUTOCAD_M_".Length), ci) : Addin.StringToRevitVersion(enumReady.ToUpper(), ci);
                    versions.Add(ver);
                }
            }
            catch (Exception ex)
            {
                ApplicationLog.ApplicationLog.WriteException(ex);
            }
            // Distinct collapses strings that convert to the same RevitVersion.
            return versions.Distinct().ToList();
        }        
    }
}
