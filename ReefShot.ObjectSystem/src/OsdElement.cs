/*
 * Names the on-screen display items: a pointer and arrow for each target kind, a throbber per
 * pointer, oxygen meter, photo counter, rating, frames and text such as episode name and score.
 */
namespace ReefShot.ObjectSystem
{
    public enum OsdElement
    {
        /// <summary>
        /// Values count up from zero in declaration order, so inserting members shifts later ones.
        /// </summary>
        PoiPointer,
        PoiArrow,
        SecretPointer,
        SecretArrow,
        FishPointer,
        FishArrow,
        ArtifactPointer,
        ArtifactArrow,
        WaypointPointer,
        WaypointArrow,
        SideQuestPointer,
        SideQuestArrow,
        FinishPointer,
        FinishArrow,
        OxygenMeterBarForeground,
        OxygenMeterScale,
        PhotoCounterIcon,
        RatingIcon,
        PhotoFrame,
        PoiFrame,
        SecretIcon,
        PoiMarker,
        PoiMarkerThrobber,
        SecretPointerThrobber,
        FishPointerThrobber,
        ArtifactPointerThrobber,
        WaypointPointerThrobber,
        SideQuestPointerThrobber,
        FinishPointerThrobber,
        EpisodeName,
        PoiName,
        OxygenMeterColor,
        PhotoCounter,
        Score,
    }
}
