namespace bc
{
    internal partial interface FeatureJoinIntf_t
    {
        /// <summary>
        /// One feature (a track, for instance) of a join. The join dialog lists the features by
        /// their ToString and hands the chosen one back to the join's reorder, reverse and
        /// highlight methods; a feature needs nothing else.
        /// </summary>
        interface FeatureIntf_t
        {
        }
    }
}
