/*
 * Holds one model-check finding as a plain mutable record. It stores the erring element's unique
 * id, the check item code, the element, layer and category names, two levels of error type, a
 * description and basis, two status flags and a list of related element ids. It has no logic or
 * validation, so callers fill and read the properties directly.
 */
using System.Collections.Generic;

namespace BriraLin.RAC.Core.DB.ModelCheck
{
    public class CheckResultData
    {
        /// <summary>
        /// Sets nothing, so every string and the related-id list start as null and both flags start
        /// false until a caller assigns them.
        /// </summary>
        public CheckResultData ()
        {
        }
        private string m_errorelementuniqueid;
        public string ErrorEleUniqueId {
			get {
				return m_errorelementuniqueid;
			}
			set {
				m_errorelementuniqueid = value;
			}
        }
        private string m_checkitemcode;
        public string CheckItemCode {
			get {
				return m_checkitemcode;
			}
			set {
				m_checkitemcode = value;
			}
        }
        private string m_elementname;
        public string ElementName {
			get {
				return m_elementname;
			}
			set {
				m_elementname = value;
			}
        }
        private string m_layername;
        public string LayerName {
			get {
				return m_layername;
			}
			set {
				m_layername = value;
			}
        }
        private string m_elementcategory;
        public string ElementCategory {
			get {
				return m_elementcategory;
			}
			set {
				m_elementcategory = value;
			}
        }
        private string m_errorlittletype;
        public string ErrorLittleType {
			get {
				return m_errorlittletype;
			}
			set {
				m_errorlittletype = value;
			}
        }
        private string m_errorbigtype;
        public string ErrorBigType {
			get {
				return m_errorbigtype;
			}
			set {
				m_errorbigtype = value;
			}
        }
        private string m_errordescription;
        public string ErrorDescription {
			get {
				return m_errordescription;
			}
			set {
				m_errordescription = value;
			}
        }
        private string m_errorbasis;
        public string ErrorBasis {
			get {
				return m_errorbasis;
			}
			set {
				m_errorbasis = value;
			}
        }
        private bool m_isrepaired;
        /// <summary>
        /// Stored apart from IsIgnored, and no code here ties the two flags together, so either,
        /// both or neither can be true.
        /// </summary>
        public bool IsRepaired {
			get {
				return m_isrepaired;
			}
			set {
				m_isrepaired = value;
			}
        }
        private bool m_isignored;
        public bool IsIgnored {
			get {
				return m_isignored;
			}
			set {
				m_isignored = value;
			}
        }
        private IList<string> m_relatedeleuniqueids;
        /// <summary>
        /// The setter stores the given list reference itself, so later changes the caller makes to
        /// that list show up here, and an unassigned list stays null.
        /// </summary>
        public IList<string> RelatedEleUniqueIds {
			get {
				return m_relatedeleuniqueids;
			}
			set {
				m_relatedeleuniqueids = value;
			}
        }
    }
}
