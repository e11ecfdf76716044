/*
 * Copies an XML or XAML string node by node from an XmlReader into an XmlWriter and returns the
 * result. TransformXaml drives the read loop, and WriteNode re-emits each node. Along the way it
 * drops whitespace, attributes in the Blend namespace and AutomationId on the first element. It
 * puts each element's attributes in this order: default namespace, other declarations, then the
 * rest. It also appends x:Name values to the caller's list.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace __livexaml
{
    internal class XamlTransformer
    {
        /// <summary>
        /// Copy of one attribute's reader properties, so attributes can be written in a new order
        /// after the reader has moved past them.
        /// </summary>
        private struct Attribute
        {
            public string Prefix;
            public string LocalName;
            public string NamespaceURI;
            public string Value;
        }

        private const string BlendUri = "http://schemas.microsoft.com/expression/blend/2008";

        /// <summary>
        /// Appends x:Name values to xnames in document order, keeping duplicates and never clearing
        /// the list first; malformed input makes the reader throw XmlException.
        /// </summary>
        public static string TransformXaml(string xml, List<string> xnames, string targetId = null)
        {
            var fullDoc = new StringReader(xml);

            var strWriter = new StringWriter();
            using (XmlReader reader = XmlReader.Create(fullDoc))
            using (XmlWriter modXaml = XmlWriter.Create(strWriter))
            {
                // Only Element handling reads this flag, so it goes false right after the first
                // element and stays true for any declaration or comment before it.
                bool isRootNode = true;

                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        WriteNode(reader, modXaml, isRootNode, xnames, targetId);
                        isRootNode = false;
                    }
                    else
                        WriteNode(reader, modXaml, isRootNode, xnames, targetId);
                }
            }

            return strWriter.ToString();
        }

        private static bool IsNamespaceDefinition(Attribute attr)
        {
            // Matches both a default declaration (local name xmlns, no prefix) and a prefixed one
            // such as xmlns:x.
            return attr.LocalName == "xmlns" || attr.Prefix == "xmlns";
        }

        private static void WriteNode(XmlReader reader, XmlWriter writer, bool isRootNode, List<string> xnames, string targetId = null)
        {
            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    // The element is opened before any attribute is written because XmlWriter
                    // accepts attributes only directly after a start tag.
                    writer.WriteStartElement(reader.Prefix, reader.LocalName, reader.NamespaceURI);

                    var attributes = new Attribute[reader.AttributeCount];
                    var indexOfXmlns = -1;
                    for (var i = 0; i < reader.AttributeCount; i++)
                    {
                        // MoveToAttribute repositions the reader, so each attribute is copied out
                        // before the output order is chosen.
                        reader.MoveToAttribute(i);
                        attributes[i].Prefix = reader.Prefix;
                        attributes[i].LocalName = reader.LocalName;
                        attributes[i].NamespaceURI = reader.NamespaceURI;
                        attributes[i].Value = reader.Value;

                        if (reader.LocalName == "xmlns")
                            indexOfXmlns = i;
                    }

                    //Write the default XML namespace first
                    if (indexOfXmlns != -1)
                        writer.WriteAttributeString(attributes[indexOfXmlns].Prefix, attributes[indexOfXmlns].LocalName,
                            null, attributes[indexOfXmlns].Value);

                    //Write the rest of the namespace definitions
                    for (var i = 0; i < attributes.Length; i++)
                    {
                        //We already wrote the default one above... we don't need to write it again
                        if (i == indexOfXmlns)
                            continue;

                        // Declarations report the xmlns namespace URI rather than their value, so
                        // this test keeps the declaration of the Blend prefix and drops only
                        // attributes qualified by that prefix.
                        if (attributes[i].NamespaceURI == BlendUri)
                            continue;//Skip Blend namespaces

                        //Write the namespace definitions
                        if (IsNamespaceDefinition(attributes[i]))
                            writer.WriteAttributeString(attributes[i].Prefix, attributes[i].LocalName,
                                null, attributes[i].Value);
                    }

                    //Write all the other attributes
                    for (var i = 0; i < attributes.Length; i++)
                    {
                        //We already wrote the default namespace above... we don't need to write it again
                        if (i == indexOfXmlns)
                            continue;

                        //We wrote all the namespaces above, just need to skip the rest
                        if (IsNamespaceDefinition(attributes[i]))
                            continue;

                        // The x:Name test below compares the prefix text literally, so it depends
                        // on the document using x as that prefix.
                        if (attributes[i].NamespaceURI == BlendUri)
                            continue;//Skip Blend namespaces

                        //Skip AutomationId on the root element
                        if (isRootNode && attributes[i].LocalName == "AutomationId")
                            continue;

                        //Remember any xnames we visit along the way
                        if (attributes[i].LocalName == "Name" && attributes[i].Prefix == "x")
                            xnames.Add(attributes[i].Value);

                        //Write the other attributes
                        writer.WriteAttributeString(attributes[i].Prefix, attributes[i].LocalName,
                            null, attributes[i].Value);
                    }

                    //Cleanup
                    if (reader.AttributeCount > 0)
                        reader.MoveToElement();
                    // Self-closing elements produce no EndElement node, so they are closed here;
                    // for <Grid/>, WriteEndElement emits the short form <Grid />.
                    if (reader.IsEmptyElement)
                        writer.WriteEndElement();

                    break;
                case XmlNodeType.Text:
                    // WriteString escapes markup characters, so a decoded & in the text is written
                    // back as &amp;.
                    writer.WriteString(reader.Value);
                    break;
                // Whitespace nodes are dropped, so the output loses the original indentation and
                // line breaks.
                case XmlNodeType.Whitespace:
                case XmlNodeType.SignificantWhitespace:
                    break;
                case XmlNodeType.CDATA:
                    writer.WriteCData(reader.Value);
                    break;
                case XmlNodeType.EntityReference:
                    writer.WriteEntityRef(reader.Name);
                    break;
                case XmlNodeType.XmlDeclaration:
                case XmlNodeType.ProcessingInstruction:
                    writer.WriteProcessingInstruction(reader.Name, reader.Value);
                    break;
                case XmlNodeType.DocumentType:
                    writer.WriteDocType(reader.Name, reader.GetAttribute("PUBLIC"), reader.GetAttribute("SYSTEM"), reader.Value);
                    break;
                case XmlNodeType.Comment:
                    writer.WriteComment(reader.Value);
                    break;
                case XmlNodeType.EndElement:
                    // Elements that were not self-closing always get a separate end tag, so
                    // <Grid></Grid> stays a pair instead of collapsing to <Grid />.
                    writer.WriteFullEndElement();
                    break;
            }
        }
    }
}
