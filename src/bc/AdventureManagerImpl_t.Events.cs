namespace bc
{
    internal unsafe partial struct AdventureManagerImpl_t
    {
        /// <summary>
        /// The manager's notifications of added, deleted, renamed and updated adventures.
        /// </summary>
        public AdventureEvents_t Events()
        {
            fixed (AdventureManagerImpl_t* lThis = &this)
            {
                return Module1.GetAdventureManagerEvents(lThis);
            }
        }

        /// <summary>
        /// The adventure with the id, or null when the manager holds none with it.
        /// </summary>
        public adv.Adventure_t* GetAdventure(Id_t* aId)
        {
            fixed (AdventureManagerImpl_t* lThis = &this)
            {
                return Module1.FindAdventure(lThis, aId);
            }
        }
    }
}
