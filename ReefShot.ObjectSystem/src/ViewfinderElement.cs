using System.Collections.Generic;

namespace ReefShot.ObjectSystem
{
    /// <summary>
    /// List of all Viewfinder elements as can be passed to .ZIP files of local graphics.
    /// </summary>
    public enum ViewfinderElement
    {
        /// <summary>
        /// The values are the indices used in the local graphics files, so keep their order stable
        /// when adding entries.
        /// </summary>
        Viewfinder,

        FocusBar,

        /// <summary>
        /// Small yellow line over focus scale on Viewfinder's screen. It's adjusted by player.
        /// </summary>
        FocusIndicator,

        ZoomScale,

        /// <summary>
        /// Small yellow line over level bar on top of Viewfinder. It's adjusted by player.
        /// </summary>
        ZoomIndicator,
        Flash,

        /// <summary>
        /// Radius steps run from 0 to 100 in steps of 25 and must stay in this order.
        /// </summary>
        Radius0,
        Radius25,
        Radius50,
        Radius75,
        Radius100,

        /// <summary>
        /// Yellowish cross showing place of perfect focus.
        /// </summary> 
        AutoFocus,

        /// <summary>
        /// Red viewfinder's symbol.
        /// </summary>
        Record,

        ShotRatingIcon,

        PerfectFocusIcon,

        Focus,
        NoStar,
        OneStar,
        TwoStars,
        ThreeStars,
        FourStars,
        Stars,
        PerfectFocus,
        RecordOn,
        ZoomControl
    }
}
