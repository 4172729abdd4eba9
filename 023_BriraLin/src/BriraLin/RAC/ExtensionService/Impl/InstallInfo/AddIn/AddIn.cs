/*
 * Holds the descriptive fields of one add-in as a plain data object shaped for XmlSerializer. Each
 * public property is a read/write pair over a private backing field with no validation, so values
 * round-trip exactly as given. Only Type carries an attribute mapping; the other properties use
 * the serializer's default mapping to child elements.
 */
namespace BriraLin.RAC.ExtensionService.Impl.InstallInfo.AddIn
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;

    public class AddIn
    {
        private AddInType _Type;
        private string _Name;
        private string _Assembly;
        /// <summary>
        /// Left unset, this is Guid.Empty, which is what a deserialized add-in without an AddInId
        /// element ends up holding.
        /// </summary>
        private Guid _AddInId;
        private string _FullClassName;
        private string _VendorId;
        private string _VendorDescription;

        /// <summary>
        /// Written as an XML attribute on the add-in element rather than as a child element, so the
        /// enum member name appears inside the start tag.
        /// </summary>
        [XmlAttribute]
        public AddInType Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Type;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._Type = value;
            }
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._Name = value;
            }
        }

        /// <summary>
        /// Assembly and FullClassName are kept as separate strings; nothing here checks that the
        /// class lives in that assembly or that either value is non-empty.
        /// </summary>
        public string Assembly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Assembly;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._Assembly = value;
            }
        }

        public Guid AddInId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._AddInId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._AddInId = value;
            }
        }

        public string FullClassName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._FullClassName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._FullClassName = value;
            }
        }

        public string VendorId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._VendorId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._VendorId = value;
            }
        }

        public string VendorDescription
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._VendorDescription;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._VendorDescription = value;
            }
        }
    }
}
