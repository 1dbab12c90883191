namespace bc
{
    internal partial class MapView2d_t
    {
        /// <summary>
        /// The ruler's line and the drawing tools' bands on this view, drawn through its projection.
        /// </summary>
        public override unsafe Native.RubberBandIntf_t CreateRubberBand(geo.Position_t* aStartPos, int aLineWidth)
        {
            return new MapRubberBand_t(this, this.Projector(), aStartPos, aLineWidth, false);
        }

        /// <summary>
        /// The band that also shows the distance and bearing of its last leg beside its loose end.
        /// </summary>
        public override unsafe Native.RubberBandIntf_t CreateAnnotatedRubberBand(geo.Position_t* aStartPos, int aLineWidth)
        {
            return new MapRubberBand_t(this, this.Projector(), aStartPos, aLineWidth, true);
        }

        /// <summary>
        /// The BirdsEye tool's marquee: it keeps the area from its start to its end point (the
        /// colours are for drawing it, which this view does not).
        /// </summary>
        public override unsafe Native.PersistentMarqueeIntf_t CreatePersistentMarquee(geo.Position_t* aStartPos, geo.Position_t* aEndPos, gdi.Color_t* aOutlineColor, gdi.Color_t* aHighlightColor)
        {
            return new PersistentMarquee_t(this, aStartPos, aEndPos);
        }

        public override unsafe Native.PersistentMarqueeIntf_t CreatePersistentMarquee(geo.Position_t* aStartPos, gdi.Color_t* aOutlineColor, gdi.Color_t* aHighlightColor)
        {
            return new PersistentMarquee_t(this, aStartPos, aStartPos);
        }
    }
}
