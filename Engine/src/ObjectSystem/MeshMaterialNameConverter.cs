using System;
using System.Collections.Generic;
using System.ComponentModel;
using Engine.Framework;
using Engine.Graphics;

namespace Engine.ObjectSystem
{
    /// <summary>
    /// Value converter for mesh material names.
    /// </summary>
    /// <einheit>Neu erstellt: 1.1.1048.0</einheit>
    public class MeshMaterialNameConverter : StringCollectionConverter
    {
        #region Eigenschaften

        /// <inheritdoc/>
        /// <einheit>Neu erstellt: 1.1.1048.0</einheit>
        public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Returns a list that defines the values of the source that are
        /// valid for this value converter.
        /// </summary>
        /// <param name="context">A formatter context. This object can be used to get additional information
        /// about the environment from which this converter is invoked. This may be a null reference.</param>
        /// <returns>A list that defines a set of valid return values that can be returned
        /// by this value converter. This method may return a null reference.</returns>
        /// <einheit>Neu erstellt: 1.1.1048.0</einheit>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Offers names only when the edited object is a MeshMaterial with a model; otherwise
            // the single choice is the empty string.
            if (context.Instance is MeshMaterial && ((MeshMaterial)context.Instance).Model != null)
            {
                // The dictionary is used as a set: only its keys matter, so a name shared by
                // several materials is listed once.
                var list = new Dictionary<String, Boolean>();
                CollectMaterialNames(((MeshMaterial)context.Instance).Model, list);
                var values = new String[1 + list.Count];
                // The empty string is always offered so a name can be cleared; sorting keeps it
                // first because it sorts before every other string.
                values[0] = String.Empty;
                list.Keys.CopyTo(values, 1);
                // Sorted ignoring case so the list reads in alphabetical order whatever the
                // casing.
                Array.Sort(values, StringComparer.OrdinalIgnoreCase);
                return new StandardValuesCollection(values);
            }
            return new StandardValuesCollection(new String[] { String.Empty });
        }

        #endregion

        #region Implementierung

        /// <summary>
        /// Collects the material names.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="dictionary">The dictionary.</param>
        /// <einheit>Neu erstellt: 1.3.0</einheit>
        private static void CollectMaterialNames(NullObject obj, Dictionary<String, Boolean> dictionary)
        {
            // Walks aggregates recursively and takes names only from geometric objects; other
            // object kinds add nothing.
            if (obj is GeometricObject)
            {
                foreach (var material in ((GeometricObject)obj).Materials)
                {
                    // Unnamed materials are skipped, so the empty string appears only through the
                    // explicit first entry.
                    if (!String.IsNullOrEmpty(material.Name))
                    {
                        dictionary[material.Name] = true;
                    }
                }
            }
            else if (obj is Aggregate)
            {
                foreach (var child in ((Aggregate)obj).Objects)
                {
                    CollectMaterialNames(child, dictionary);
                }
            }
        }

        #endregion
    }
}
