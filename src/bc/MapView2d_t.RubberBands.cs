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
    }
}
