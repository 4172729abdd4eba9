/*
 * Pairs a string key with an element unique id as a plain mutable record; both start null, and
 * nothing here checks or links them.
 */
namespace BriraLin.RAC.Core.DB.ModelCheck
{
    public class RelatedElementData
    {
        public RelatedElementData ()
        {
        }
        private string m_key;
        public string Key {
			get {
				return m_key;
			}
			set {
				m_key = value;
			}
        }
        private string m_uniqueid;
        public string UniqueId {
			get {
				return m_uniqueid;
			}
			set {
				m_uniqueid = value;
			}
        }
    }
}
