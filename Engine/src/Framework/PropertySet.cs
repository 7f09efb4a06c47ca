using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;

namespace Engine.Framework
{
    /// <summary>
    /// Objects commonly get stored and communicated in XML but are represented
    /// internally as strongly typed objects (that is, objects with specific
    /// fields and methods). This class provides a way to abstract this
    /// relationship by providing a bridge between XML and strongly typed
    /// objects.
    /// A property set defines a strongly typed object. An instance of a
    /// property set presents itself as an object with specific properties and
    /// methods, and change notifications. Applications can use these
    /// properties to store, retrieve and generate XML.
    /// </summary>
    public class PropertySet : INotifyPropertyChanged
    {
        #region Variables

        private PropertySetCollection parent_;
        private string key_;
        /// <summary>
        /// Cached element for this set; the XmlElement getter checks it again on every read,
        /// because the document can change underneath it.
        /// </summary>
        private XmlElement node_;

        #endregion

        #region Events

        /// <summary>
        /// See <see cref="INotifyPropertyChanged.PropertyChanged"/>.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertySet"/>
        /// class with the specified name and parent container.
        /// </summary>
        /// <param name="key">Identifies this properties in the parent
        /// collection.</param>
        /// <param name="parent">Specifies the property set collection the new
        /// object is to belong to.</param>
        public PropertySet(string key, PropertySetCollection parent)
        {
            // The parent may be null. Reads then return null or default values, while SetValue and
            // Remove throw InvalidOperationException.
            parent_ = parent;
            key_ = key;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the parent collection containing this properties.
        /// </summary>
        [Browsable(false)]
        public PropertySetCollection Parent
        {
            get { return parent_; }
        }

        /// <summary>
        /// Name of this set's element in the parent collection. A null or empty key marks the root
        /// set, which never gets an element of its own.
        /// </summary>
        [Browsable(false)]
        public string Key
        {
            get { return key_; }
        }

        /// <summary>
        /// Gets a reference to the underlying XML document.
        /// </summary>
        [Browsable(false)]
        public XmlDocument XmlDocument
        {
            get
            {
                if (parent_ == null)
                    return null;
                return parent_.XmlDocument;
            }
        }

        /// <summary>
        /// Gets a reference to the XML element representing this properties
        /// object.
        /// </summary>
        [Browsable(false)]
        public XmlElement XmlElement
        {
            // The cached element counts only while its parent is the document root. Once it has
            // been removed from the tree or the document has been replaced, ParentNode no longer
            // matches, and the element is looked up again by key. Without a parent or a key, the
            // cache is cleared and null is returned.
            get
            {
                // Cached node is still valid?
                if (node_ != null && parent_ != null &&
                    node_.ParentNode == parent_.XmlDocument.DocumentElement)
                {
                    return node_;
                }

                // Find node using name.
                node_ = parent_ != null && !string.IsNullOrEmpty(key_) ?
                    parent_.GetElement(key_) : null;
                return node_;
            }
        }

        /// <summary>
        /// Gets a collection of the child elements.
        /// </summary>
        [Browsable(false)]
        public IEnumerable<XmlElement> ChildElements
        {
            // This is a lazy iterator: XmlElement is resolved when enumeration starts, not when
            // the property is read. Text, comment and whitespace nodes are skipped.
            get
            {
                XmlElement node = XmlElement;
                if (node != null)
                {
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        XmlElement childElement = childNode as XmlElement;
                        if (childElement != null)
                            yield return childElement;
                    }
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not the properties are empty
        /// (are not expected to export any XML state).
        /// </summary>
        /// <remarks>
        /// This is used for example when deciding whether or not to include
        /// the properties in the XML export.
        /// </remarks>
        [Browsable(false)]
        public bool IsEmpty
        {
            // No element, or an element without child elements, counts as empty.
            get
            {
                // Get XML element.
                XmlElement node = XmlElement;

                // No properties yet?
                return node == null || !XmlConverter.ContainsAnyElement(node);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Checks whether the properties contains a property with a given
        /// name.
        /// </summary>
        public bool Contains(string name)
        {
            // Get XML element.
            XmlElement node = XmlElement;

            // No properties yet?
            if (node == null)
                return false;

            // Return requested property.
            return XmlConverter.ContainsNamedElement(node, name);
        }

        /// <summary>
        /// Returns the property with the specified name.
        /// </summary>
        /// <returns>The value represented by the name if found.
        /// Otherwise, returns the type's default value.</returns>
        /// <remarks>
        /// This can be used for example to retrieve custom values stored in
        /// the properties using names known only to the application utilizing
        /// the properties.
        /// </remarks>
        public T GetValue<T>(string name)
        {
            // Get XML element.
            XmlElement node = XmlElement;

            // No properties yet?
            if (node == null)
                return default(T);

            // Return requested property.
            return (T)XmlConverter.GetNamedElementValue(node, name, typeof(T));
        }

        /// <summary>
        /// Returns the property with the specified name.
        /// </summary>
        /// <returns>The value represented by the name if found.
        /// Otherwise, returns the specified default value.</returns>
        /// <remarks>
        /// This can be used for example to retrieve custom values stored in
        /// the properties using names known only to the application utilizing
        /// the properties.
        /// </remarks>
        public T GetValueOrDefault<T>(string name, T defaultValue)
        {
            // Get XML element.
            XmlElement node = XmlElement;

            // No properties yet?
            object value = node != null ?
                XmlConverter.GetNamedElementValue(node, name, typeof(T)) : null;
            // A null lookup result, from a missing name or a missing element, selects the default.
            // A non-null value of another type makes the cast below throw InvalidCastException.
            if (value == null)
                return defaultValue;

            // Return requested value.
            return (T)value;
        }

        /// <summary>
        /// Sets the the property with the specified name.
        /// </summary>
        /// <param name="name">The name of the property to set.</param>
        /// <param name="value">The new value of the property.</param>
        /// <remarks>
        /// This can be used for example to attach custom values to properties
        /// using names known only to the application utilizing the properties.
        /// </remarks>
        public void SetValue<T>(string name, T value)
        {
            // Parent unavailable?
            if (parent_ == null)
                throw new InvalidOperationException();

            // Get XML element. If there is none, create one if this properties
            // is assigned a name (if it's not the root properties).
            XmlElement node = XmlElement;
            // Keyed sets create their element on the first write, so reads before any write see no
            // element. The root set has no key and no element, so the value is dropped but the
            // change event still fires.
            if (node == null && parent_ != null && !string.IsNullOrEmpty(key_))
                node = parent_.Add(key_);

            // Set propery.
            if (node != null)
                XmlConverter.SetNamedElementValue(node, name, value);

            // Raise change event.
            RaisePropertyChangedEvent(name);
        }

        /// <summary>
        /// Remove a property with a given name.
        /// </summary>
        /// <param name="name">The name of the property to remove.</param>
        /// <exception cref="InvalidOperationException">The properties have
        /// no parent collection.</exception>
        public void Remove(string name)
        {
            // Parent unavailable?
            if (parent_ == null)
                throw new InvalidOperationException();

            // Remove property.
            XmlElement node = XmlElement;
            // The change event below fires even when there was nothing to remove.
            if (node != null)
                XmlConverter.RemoveNamedElement(node, name);

            // Raise change event.
            RaisePropertyChangedEvent(name);
        }

        /// <summary>
        /// Exports this property set as an XML document.
        /// </summary>
        public string ExportToString()
        {
            // Stays null when this set has no element yet.
            string xml = null;
            XmlDocument document = ExportToXmlDocument();
            if (document != null)
            {
                using (StringWriter writer = new StringWriter())
                {
                    using (XmlTextWriter xmlWriter = new XmlTextWriter(writer))
                    {
                        // Formatting.None writes no indentation or line breaks between elements.
                        xmlWriter.Formatting = Formatting.None;
                        document.Save(xmlWriter);
                    }
                    // The XmlTextWriter is disposed first so that its buffered output is flushed
                    // into the StringWriter before ToString reads it.
                    xml = writer.ToString();
                }
            }
            return xml;
        }

        /// <summary>
        /// Exports this property set as an XML document.
        /// </summary>
        public XmlDocument ExportToXmlDocument()
        {
            // Get XML element.
            XmlElement node = XmlElement;
            if (node == null)
                return null;

            // Create XML document.
            XmlDocument document = new XmlDocument();
            document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8",
                null));
            // ImportNode with deep set to true makes a detached copy, so edits to the exported
            // document never reach the stored properties.
            document.AppendChild(document.ImportNode(node, true));
            return document;
        }

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="e">A PropertyChangedEventArgs that contains the
        /// event data.</param>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Raise event.
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="name">The name of the property that changed or null if
        /// this is a broad change affecting multiple properties.</param>
        protected void RaisePropertyChangedEvent(string name)
        {
            // Raise event.
            OnPropertyChanged(new PropertyChangedEventArgs(name));
        }

        #endregion
    }
}
