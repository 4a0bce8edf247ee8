/*
 * Holds an XDocument and calls OnDocChanged with the new value every time doc is assigned,
 * including assignments of null or of the same document. Reading doc raises nothing.
 */
using System;
using System.Xml.Linq;

namespace ElogSupport.Services.Utility
{
    public class DocChangeHelper
    {
        private XDocument _doc;

        /// <summary>
        /// A public delegate field, so assigning it with = replaces any earlier handler.
        /// </summary>
        public Action<XDocument> OnDocChanged;

        public XDocument doc
        {
            get
            {
                return _doc;
            }
            set
            {
                _doc = value;

                OnDocChanged?.Invoke(_doc);
            }
        }
    }
}
