namespace ReefShot.ObjectSystem
{
    /// <summary>
    /// The perks of the on-screen perk menu, in the order of their layers in PerkMenuElement.
    /// </summary>
    public enum PerkMenuItem
    {
        Autofocus,
        FindFish,
        FindArtifact,
        FindSecret,
        ExtraPhotos,
        ExtraAir,
    }
}
