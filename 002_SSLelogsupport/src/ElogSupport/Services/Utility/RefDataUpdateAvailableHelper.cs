/*
 * Holds an XDocument and calls OnRefDataUpdateAvailable with it each time doc is set, null
 * included. A get raises nothing.
 */
using System;
using System.Xml.Linq;

namespace ElogSupport.Services.Utility
{
    public class RefDataUpdateAvailableHelper
    {
        private XDocument _doc;

        /// <summary>
        /// A public delegate field; assigning with = drops any earlier handler.
        /// </summary>
        public Action<XDocument> OnRefDataUpdateAvailable;

        public XDocument doc
        {
            get
            {
                return _doc;
            }
            set
            {
                _doc = value;

                OnRefDataUpdateAvailable?.Invoke(_doc);
            }
        }
    }
}
