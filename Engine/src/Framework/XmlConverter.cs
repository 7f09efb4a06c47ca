/*
 * Static helpers that store typed values as named child elements of an XmlNode and read them back.
 * SetNamedElementValue replaces any same-named child with a fresh element and picks an encoding
 * from the value's type: plain text for strings, semicolon-joined text for simple string arrays, a
 * count attribute with Item children for other arrays, invariant text via StringParser or a
 * TypeConverter, or else a Serializer whose root takes the element name. GetNamedElementValue
 * reads the first matching child through the matching branches.
 */
using System;
using System.Xml;
using System.Globalization;
using System.ComponentModel;
using System.Threading;
using Engine.Framework;

namespace Engine.Framework
{
	/// <summary>
	/// Provides methods for working with xml nodes.
	/// </summary>
	static class XmlConverter
	{
		/// <summary>
		/// This method checks, if a xml node contains any xml element.
		/// </summary>
		public static bool ContainsAnyElement(XmlNode xmlNode)
		{
			if (xmlNode != null)
			{
				// Only direct children are scanned; text, comment and deeper descendant nodes
				// never match.
				foreach (XmlNode node in xmlNode.ChildNodes)
				{
					if (node is XmlElement)
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// This method checks, if a xml node contains a named xml element.
		/// </summary>
		public static bool ContainsNamedElement(XmlNode xmlNode, string name)
		{
			if (xmlNode != null)
			{
				foreach (XmlNode node in xmlNode.ChildNodes)
				{
					// The name comparison is exact and case-sensitive, including any prefix.
					if ((node is XmlElement) && (node.Name == name))
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// This method returns the named xml element of a xml node.
		/// </summary>
		public static XmlElement GetNamedElement(XmlNode xmlNode, string name)
		{
			if (xmlNode != null)
			{
				foreach (XmlNode node in xmlNode.ChildNodes)
				{
					if ((node is XmlElement) && (node.Name == name))
						return (XmlElement)node;
				}
			}
			return null;
		}

		/// <summary>
		/// This method reads the value of a named xml element of a xml node.
		/// </summary>
		public static object GetNamedElementValue(XmlNode xmlNode, string name, Type type)
		{
			if (xmlNode == null)
				return null;

			foreach (XmlNode node in xmlNode.ChildNodes)
			{
				// Every branch below returns, so only the first child with this name is ever
				// decoded.
				if (!(node is XmlElement) || (node.Name != name))
					continue;

				var element = (XmlElement)node;

				if (type == typeof(string))
				{
					// A self-closing element such as <Name/> reads as null, while <Name></Name>
					// reads as an empty string.
					return element.IsEmpty ? null : node.InnerText;
				}
				else if ((type == typeof(string[])) && (node.Attributes[@"count"] == null))
				{
					// Without a count attribute the value is in joined form, e.g. "a;b" becomes
					// {"a","b"}.
					return element.IsEmpty ? null : node.InnerText.Split(';');
				}
				else if (type.IsArray)
				{
					if (element.IsEmpty)
						return null;

					var count = node.Attributes[@"count"];
					// A missing or blank count yields null.
					if (count != null && count.Value.Length != 0)
					{
						var instanceType = type.GetElementType();
						var instanceCount = int.Parse(count.Value);

						// Slots without an Item keep their default; more Item elements than count
						// makes SetValue throw.
						Array array = Array.CreateInstance(instanceType, instanceCount);
						var index = 0;

						foreach (XmlNode itemNode in node.ChildNodes)
						{
							if (!(itemNode is XmlElement) || (itemNode.Name != @"Item"))
								continue;
							// An empty Item stands for a null item written by
							// SetNamedElementValue; skipping it while advancing index keeps later
							// items in their slots.
							if (((XmlElement)itemNode).IsEmpty)
							{
								index++;
								continue;
							}

							var value = StringParser.Parse(itemNode.InnerText, instanceType, CultureInfo.InvariantCulture);
							if (value == null)
								value = TypeDescriptor.GetConverter(instanceType).ConvertFromInvariantString(itemNode.InnerText);
							array.SetValue(value, index++);
						}

						return array;
					}

					return null;
				}
				else
				{
					// An empty element gives null for classes and the default for value types,
					// e.g. 0 for int.
					if (element.IsEmpty)
						return type.IsClass ? null : Activator.CreateInstance(type);

					var value = StringParser.Parse(node.InnerText, type, CultureInfo.InvariantCulture);
					if (value != null)
						return value;

					var converter = TypeDescriptor.GetConverter(type);
					// Requiring both directions matches the writer's test, so a type takes the
					// same path when written and read.
					if (converter.CanConvertFrom(typeof(string)) && converter.CanConvertTo(typeof(string)))
					{
						return converter.ConvertFromInvariantString(node.InnerText);
					}

					// The element itself is the serialized root, since the writer gives that root
					// this same name.
					var serializer = new Serializer(type);
					serializer.RootName = name;
					using (var reader = new XmlNodeReader(node))
					{
						return serializer.Deserialize(reader);
					}
				}
			}

			return null;
		}

		/// <summary>
		/// This method sets an xml element to a node.
		/// </summary>
		public static void SetElement(XmlNode xmlNode, XmlElement element)
		{
			// The new element is appended last, so it does not take the removed element's place.
			RemoveNamedElement(xmlNode, element.Name);
			xmlNode.AppendChild(element);
		}

		/// <summary>
		/// This method writes a named value to an xml node.
		/// </summary>
		public static void SetNamedElementValue(XmlNode xmlNode, string name, object value)
		{
			RemoveNamedElement(xmlNode, name);

			// The element is appended before the value is examined, so a null value leaves
			// <name/>, which reads back as null or a default.
			var element = xmlNode.OwnerDocument.CreateElement(name);
			xmlNode.AppendChild(element);

			if (value != null)
			{
				var culture = Thread.CurrentThread.CurrentCulture;
				// Invariant culture makes ToString match the reader's invariant parsing, e.g. 1.5
				// stays "1.5" rather than "1,5"; finally restores the caller's culture even on
				// exceptions.
				Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
				try
				{
					if (value is string)
					{
						element.AppendChild(xmlNode.OwnerDocument.CreateTextNode((string)value));
					}
					else if ((value is string[]) && (((string[])value).Length != 0) && (Array.IndexOf((string[])value, null) < 0) && !AnyItemContains((string[])value, ';'))
					{
						element.AppendChild(xmlNode.OwnerDocument.CreateTextNode(string.Join(@";", (string[])value)));
					}
					else if (value.GetType().IsArray)
					{
						// Every array that fails the joined-form test gets here, so nulls and
						// semicolons survive the round trip.
						var count = xmlNode.OwnerDocument.CreateAttribute(@"count");
						count.Value = ((Array)value).Length.ToString();
						element.Attributes.Append(count);

						foreach (var item in (Array)value)
						{
							var itemNode = xmlNode.OwnerDocument.CreateElement(@"Item");
							element.AppendChild(itemNode);

							// A null item leaves an empty Item element.
							if (item != null)
							{
								if (StringParser.CanParse(item.GetType()))
								{
									itemNode.AppendChild(xmlNode.OwnerDocument.CreateTextNode(item.ToString()));
								}
								else
								{
									itemNode.AppendChild(xmlNode.OwnerDocument.CreateTextNode(TypeDescriptor.GetConverter(item.GetType()).ConvertToInvariantString(item)));
								}
							}
						}

						// Without this an empty array would be written as <Name count="0" />,
						// which the reader returns as null instead of a zero-length array.
						element.IsEmpty = false;
					}
					else if (StringParser.CanParse(value.GetType()))
					{
						element.AppendChild(xmlNode.OwnerDocument.CreateTextNode(value.ToString()));
					}
					else
					{
						var converter = TypeDescriptor.GetConverter(value.GetType());
						if (converter.CanConvertTo(typeof(string)) && converter.CanConvertFrom(typeof(string)))
						{
							element.AppendChild(xmlNode.OwnerDocument.CreateTextNode(converter.ConvertToInvariantString(value)));
						}
						else
						{
							var serializer = new Serializer(value.GetType());
							serializer.RootName = name;

							var xml = serializer.SerializeToString(value);

							// The serialized text is parsed into a separate document and imported,
							// replacing the placeholder element at the end of the node.
							var temp = new XmlDocument();
							temp.LoadXml(xml);
							xmlNode.RemoveChild(element);
							xmlNode.AppendChild(xmlNode.OwnerDocument.ImportNode(temp.DocumentElement, true));
						}
					}
				}
				finally
				{
					Thread.CurrentThread.CurrentCulture = culture;
				}
			}
		}

		/// <summary>
		/// This method removes a named xml element from a xml node if it exists.
		/// </summary>
		public static void RemoveNamedElement(XmlNode xmlNode, string name)
		{
			// Removal breaks out at once, because the ChildNodes collection changes; only the
			// first match is removed.
			foreach (XmlNode node in xmlNode.ChildNodes)
			{
				if ((node is XmlElement) && (node.Name == name))
				{
					xmlNode.RemoveChild(node);
					break;
				}
			}
		}

		static bool AnyItemContains(string[] table, char c)
		{
			if (table != null)
			{
				foreach (var s in table)
				{
					// Callers exclude null items before calling, since IndexOf on a null string
					// would throw.
					if (s.IndexOf(c) >= 0)
						return true;
				}
			}
			return false;
		}
	}
}
