/*
 * Supplies the drop-down list of image names for an editor. When the edited object is an Emitter
 * whose owner's color map texture is a TextureAtlas, the list is an empty entry followed by each
 * sub-image name in atlas order. In every other case, the list is only the empty entry.
 */
namespace Engine.Graphics
{
    using System.ComponentModel;
    using Engine.Imaging;

    /// <summary>
    /// Provides a list of available images from a <see cref="Emitter"/>s
    /// base <see cref="TextureAtlas"/>, if any.
    /// </summary>
    public class ImageNameConverter : TypeConverter
    {
        /// <summary>
        /// See <see cref="TypeConverter.GetStandardValuesSupported(ITypeDescriptorContext)"/>.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Returning true tells the hosting editor to ask GetStandardValues for a fixed set of
            // choices.
            return true;
        }

        /// <summary>
        /// See <see cref="TypeConverter.GetStandardValues(ITypeDescriptorContext)"/>.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            var o = context.Instance as Emitter;
            if (o != null)
            {
                var ps = o.Owner;
                if (ps != null && ps.ColorMap != null &&
                    ps.ColorMap.TextureImage is Engine.Imaging.TextureAtlas)
                {
                    var ta = (Engine.Imaging.TextureAtlas)ps.ColorMap.TextureImage;
                    // The extra slot holds the empty entry at index 0, so clearing the image is
                    // always one of the choices. For example, an atlas with 3 sub-images gives 4
                    // entries, with the names at indices 1 to 3.
                    var values = new string[1 + ta.SubImages.Count];
                    values[0] = string.Empty;
                    for (int i = 0, c = ta.SubImages.Count; i < c; i++)
                    {
                        values[1 + i] = ta.SubImages[i].Name;
                    }
                    return new StandardValuesCollection(values);
                }
            }

            // Without an atlas there is still one selectable value, the empty string.
            return new StandardValuesCollection(new string[] { string.Empty });
        }

    }
}
