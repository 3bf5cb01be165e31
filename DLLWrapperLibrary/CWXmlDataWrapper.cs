using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using DLLWrapperLibrary;

namespace CWXmlStack
{
    /// <summary>
    /// One message taken over from a native message stack: its XML text and the address of the
    /// peer that sent it. The stack is released as soon as both are copied.
    /// </summary>
    public class CWXmlDataWrapper
    {
        private string xml;
        private string serverIPAddress;
        private string docType = "";

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="stack">native message stack, released here</param>
        public CWXmlDataWrapper(IntPtr stack)
        {
            xml = Marshal.PtrToStringAnsi(DLLWrapper.getMessageXml(stack)) ?? "";
            serverIPAddress = Marshal.PtrToStringAnsi(DLLWrapper.getMessageIPAddress(stack)) ?? "";
            DLLWrapper.DestroyMessageStack(stack);
        }

        /// <summary>
        /// Gets the XML text of the message.
        /// </summary>
        public string toXmlString()
        {
            return xml;
        }

        /// <summary>
        /// Reads the document type, the name in &lt;!DOCTYPE ...&gt;, and keeps it for
        /// getDocTypeString. A message without one, or one that does not parse, gives "".
        /// </summary>
        public void getDocTypeStringParam()
        {
            XmlDocument doc = load();
            docType = (doc != null && doc.DocumentType != null) ? doc.DocumentType.Name : "";
        }

        /// <summary>
        /// Gets the document type read by getDocTypeStringParam.
        /// </summary>
        public string getDocTypeString()
        {
            return docType;
        }

        /// <summary>
        /// Gets the value of the root element's name attribute, "" if there is none.
        /// </summary>
        public string getAttributeNameParam()
        {
            XmlDocument doc = load();
            return (doc != null && doc.DocumentElement != null) ? doc.DocumentElement.GetAttribute("name") : "";
        }

        /// <summary>
        /// Tells whether the message holds an element called name; null stands for "Flipper".
        /// </summary>
        public bool getTestMessageElement(string name)
        {
            XmlDocument doc = load();
            return doc != null && doc.GetElementsByTagName(name ?? "Flipper").Count > 0;
        }

        /// <summary>
        /// Gets the address of the peer that sent the message.
        /// </summary>
        public string getServerIPAddress()
        {
            return serverIPAddress;
        }

        /// <summary>
        /// Parses the text. A DTD named in the document is not fetched.
        /// </summary>
        private XmlDocument load()
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Parse;
            settings.XmlResolver = null;
            XmlDocument doc = new XmlDocument();
            try
            {
                using (XmlReader reader = XmlReader.Create(new StringReader(xml), settings))
                {
                    doc.Load(reader);
                }
                return doc;
            }
            catch (XmlException)
            {
                return null;
            }
        }
    }
}
