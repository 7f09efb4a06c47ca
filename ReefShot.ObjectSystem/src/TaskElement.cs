namespace ReefShot.ObjectSystem
{
    public enum TaskElement
    {
        /// <summary>
        /// Rating icons one to five follow each other, so a rating can be added to TaskRatingIcon1
        /// to pick its icon.
        /// </summary>
        TaskRatingIcon1,
        TaskRatingIcon2,
        TaskRatingIcon3,
        TaskRatingIcon4,
        TaskRatingIcon5,

        /// <summary>
        /// Question mark on frame of secret photo task.
        /// </summary>
        SecretTaskIcon,

        /// <summary>
        /// Icon of face of sunken I.C.E.
        /// </summary>
        TaskPieceIcon,

        /// <summary>
        /// Icon of face of sunken I.C.E. archieved in warehouse.
        /// </summary>
        GlobalTaskPieceIcon,

        NoStar,
        OneStar,
        TwoStars,
        ThreeStars,
        FourStars,
        Pointer,
        TaskPiece,
        TaskUnknown
    }
}
