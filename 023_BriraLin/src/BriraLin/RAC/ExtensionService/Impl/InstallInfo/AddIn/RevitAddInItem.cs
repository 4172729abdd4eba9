/*
 * Describes one installed add-in entry: where its assembly sits, which class to load, vendor and
 * product text, load options and a suppressed warning. Most properties are bare read/write
 * wrappers over private fields. The one coupling is that setting AddInId also rewrites the string
 * client id, while ClientIdString can still be set on its own afterwards. Callers that want both
 * values to stay in step must set AddInId last or never assign ClientIdString directly.
 */
namespace BriraLin.RAC.ExtensionService.Impl.InstallInfo.AddIn
{
    using System;
    using System.Runtime.CompilerServices;

    public class RevitAddInItem
    {
        private Guid _AddInId;
        /// <summary>
        /// Text form of the add-in id, exposed through ClientIdString; it is null until either
        /// AddInId or ClientIdString is assigned, so a fresh item has a null client id even though
        /// AddInId already reads as Guid.Empty.
        /// </summary>
        private string _clientId;
        private string _AbsoluteAssemblyPath;
        private bool _AllowLoadIntoExistingSession;
        private string _Assembly;
        private string _FullClassName;
        private bool _IsInternalAddIn;
        private string _ProductDescription;
        private string _ProductImage;
        private string _ProductVersion;
        private WarningType _SuppressedWarning;
        private string _VendorDescription;
        private string _VendorId;
        private AddInType _Type;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RevitAddInItem()
        {
            // Explicitly sets the flag to false, which matches the bool default, so a new item
            // counts as non-internal; all other fields keep their defaults (null strings,
            // Guid.Empty, false and default enum values).
            this.IsInternalAddIn = false;
        }

        /// <summary>
        /// Full path to the add-in assembly, stored separately from Assembly; neither property is
        /// derived from the other.
        /// </summary>
        public string AbsoluteAssemblyPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._AbsoluteAssemblyPath;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._AbsoluteAssemblyPath = value;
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
                // Keeps the client id derived from the Guid. Guid.Empty gives string.Empty, and
                // any other Guid gives its ToString() text, the 36-character hyphenated form.
                // Either way this replaces any value stored earlier through ClientIdString.
                this._clientId = (this._AddInId == Guid.Empty) ? string.Empty : this._AddInId.ToString();
            }
        }

        /// <summary>
        /// Stored only; nothing in this class reads or acts on the flag.
        /// </summary>
        public bool AllowLoadIntoExistingSession
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._AllowLoadIntoExistingSession;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._AllowLoadIntoExistingSession = value;
            }
        }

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

        public string ClientIdString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._clientId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Writes the id string directly, without parsing it or touching AddInId, so the
                // two can disagree. A later AddInId assignment overwrites whatever was stored
                // here.
                this._clientId = value;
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

        public bool IsInternalAddIn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._IsInternalAddIn;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._IsInternalAddIn = value;
            }
        }

        public string ProductDescription
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ProductDescription;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ProductDescription = value;
            }
        }

        public string ProductImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ProductImage;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ProductImage = value;
            }
        }

        public string ProductVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ProductVersion;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ProductVersion = value;
            }
        }

        public WarningType SuppressedWarning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._SuppressedWarning;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._SuppressedWarning = value;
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

        /// <summary>
        /// Uses the same AddInType enum as AddIn.Type, so a value can be copied between the two
        /// types unchanged.
        /// </summary>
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
    }
}
