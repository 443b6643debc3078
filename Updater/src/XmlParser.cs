/*
 * Reads an update manifest from a stream. Each child element of the root becomes an UpdateObject
 * built from its Name, Hash and Directory attributes, and GetDictonary gathers the root element's
 * own attributes into a dictionary.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace Updater
{
    class XmlParser
    {
        private Stream stream =null;
        private Dictionary<string,string> dictonary=null;
        public XmlParser(Stream str)
        {
            dictonary = new Dictionary<string, string>();
            stream=str;
        }

        /// <summary>
        /// The stream is loaded only when enumeration starts, not when this method is called;
        /// missing attributes stay empty strings, and child element names are not checked.
        /// </summary>
        public IEnumerable<UpdateObject> GetIterator()
        {

            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            XmlNode node = doc.DocumentElement;
            foreach (XmlElement n in node.SelectNodes("*"))
            {
                string name = "";
                string hash = "";
                string directory="";
                foreach (XmlAttribute attr in n.Attributes)
                {
                    // Attribute names match case-sensitively; any other attribute is ignored.
                    if (attr.Name == "Name")
                    {
                        name =attr.Value;
                    }

                   if (attr.Name == "Hash")
                    {
                        hash =attr.Value;
                    }
                   if (attr.Name == "Directory")
                   {
                       directory = attr.Value;
                   }

                }

                UpdateObject obj = new UpdateObject();
                obj.name = name;
                obj.hash = hash;
                obj.directory = directory;
                yield return obj;
            } 
       
        }

        /// <summary>
        /// Each call loads the stream from its current position, so it needs a stream that
        /// GetIterator has not already consumed; entries accumulate in the same dictionary across
        /// calls.
        /// </summary>
        public Dictionary<string,string> GetDictonary()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            foreach (XmlAttribute attr in doc.DocumentElement.Attributes)
            {
                dictonary[attr.Name] = attr.Value;
            }
            return dictonary;
        }
      
    }
}
