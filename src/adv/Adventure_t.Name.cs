namespace adv
{
    internal unsafe partial struct Adventure_t
    {
        /// <summary>
        /// The adventure's name, a wide string the adventure store keeps (Module1.GetAdventureName).
        /// </summary>
        public bk.WString_t* GetName()
        {
            fixed (Adventure_t* lThis = &this)
            {
                return Module1.GetAdventureName(lThis);
            }
        }
    }
}
