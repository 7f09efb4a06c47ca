namespace ReefShot.ObjectSystem
{
    /// <summary>
    /// Enumerator of all possible Perk menu elements. Must match the indices in .ZIP file of
    /// local graphics.
    /// </summary>
    public enum PerkMenuElement
    {
        /// <summary>
        /// Small '/\' symbol used on perk icons in right-upper corner.
        /// </summary>
        ArrowTop,

        /// <summary>
        /// '/\' symbol used after number on perk icons instead of 'C'.
        /// </summary>
        PerkPriceIcon,

        /// <summary>
        /// Each perk icon has three states in the order Unknown, Normal, Hover. Since the values
        /// must match the indices of the local graphics file, insert or reorder only together with
        /// that file.
        /// </summary>
        AutofocusIconUnknown,
        AutofocusIconNormal,
        AutofocusIconHover,

        FishIconUnknown,
        FishIconNormal,
        FishIconHover,

        ArtifactIconUnknown,
        ArtifactIconNormal,
        ArtifactIconHover,

        SecretIconUnknown,
        SecretIconNormal,
        SecretIconHover,

        ExtraPhotosIconUnknown,
        ExtraPhotosIconNormal,
        ExtraPhotosIconHover,

        ExtraAirIconUnknown,
        ExtraAirIconNormal,
        ExtraAirIconHover,

        Frame,
        PriceFrame,

        AutofocusUnavailable,
        AutofocusAvailable,
        AutofocusHighlighted,
        FindFishUnavailable,
        FindFishAvailable,
        FindFishHighlighted,
        FindArtifactUnavailable,
        FindArtifactAvailable,
        FindArtifactHighlighted,
        FindSecretUnavailable,
        FindSecretAvailable,
        FindSecretHighlighted,
        ExtraPhotosUnavailable,
        ExtraPhotosAvailable,
        ExtraPhotosHighlighted,
        ExtraAirUnavailable,
        ExtraAirAvailable,
        ExtraAirHighlighted,
    }
}
