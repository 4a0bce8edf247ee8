/*
 * Holds an XDocument, and on every assignment through doc, passes the new value to OnDocChanged if
 * a handler is attached.
 */
using System.Xml.Linq;

namespace Elog.Integrations.Services
{
    public class DocChangeHelper
    {
        private XDocument _doc;

        public XDocument doc
        {
            get { return _doc; }
            set
            {
                _doc = value;
                if (OnDocChanged == null) return;
                OnDocChanged(_doc);
            }
        }
        public Action<XDocument> OnDocChanged;
    }
}
