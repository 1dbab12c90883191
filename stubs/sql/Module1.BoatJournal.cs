// Stands in for the boat tables of the native journal database (the boats the user plans marine
// routes with, and each boat's fuel flow per engine setting), whose code these sources don't hold.
// It keeps the boats and fuel rows the program stores, for the session, and gives them back; rows
// get their ids in the order they are stored, from 1.

using System.Collections.Generic;

unsafe internal partial class Module1
{
    sealed class JournalBoatRow_t
    {
        public int mBoatId;
        public string mName;
        public double mCruisingSpeed;
        public double mFuelCapacity;
    }

    sealed class JournalFuelRow_t
    {
        public int mBoatId;
        public int mSetting;
        public double mFuelFlow;
    }

    static readonly List<JournalBoatRow_t> sJournalBoats = new List<JournalBoatRow_t>();
    static readonly List<JournalFuelRow_t> sJournalFuel = new List<JournalFuelRow_t>();
    static int sJournalLastBoatId;

    /// <summary>
    /// A page of the journal for the boat tables; its owner deletes it (DeleteJournalPage).
    /// </summary>
    internal static sql.JournalPage_t* OpenBoatJournalPage()
    {
        return (sql.JournalPage_t*)NewZeroedBlock(8u);
    }

    /// <summary>
    /// The stored boats, in the order they were stored, each with its fuel rows.
    /// </summary>
    internal static List<bc.BoatTag_t> SelectJournalBoats(sql.JournalPage_t* aPage)
    {
        List<bc.BoatTag_t> lBoats = new List<bc.BoatTag_t>();
        lock (sJournalBoats)
        {
            foreach (JournalBoatRow_t lRow in sJournalBoats)
            {
                bc.BoatTag_t lBoat = new bc.BoatTag_t(lRow.mName);
                lBoat.BoatId = lRow.mBoatId;
                lBoat.CruisingSpeed = lRow.mCruisingSpeed;
                lBoat.FuelCapacity = lRow.mFuelCapacity;
                foreach (JournalFuelRow_t lFuel in sJournalFuel)
                {
                    if (lFuel.mBoatId == lRow.mBoatId)
                    {
                        bc.FuelTag_t lTag = new bc.FuelTag_t(lFuel.mSetting, lFuel.mFuelFlow);
                        lTag.BoatId = lFuel.mBoatId;
                        lBoat.FuelSource.Add(lTag);
                    }
                }
                lBoats.Add(lBoat);
            }
        }
        return lBoats;
    }

    /// <summary>
    /// Stores a boat and answers its new id.
    /// </summary>
    internal static int InsertJournalBoat(sql.JournalPage_t* aPage, string aName, double aCruisingSpeed, double aFuelCapacity)
    {
        lock (sJournalBoats)
        {
            JournalBoatRow_t lRow = new JournalBoatRow_t();
            lRow.mBoatId = ++sJournalLastBoatId;
            lRow.mName = aName;
            lRow.mCruisingSpeed = aCruisingSpeed;
            lRow.mFuelCapacity = aFuelCapacity;
            sJournalBoats.Add(lRow);
            return lRow.mBoatId;
        }
    }

    internal static void InsertJournalFuel(sql.JournalPage_t* aPage, int aBoatId, int aSetting, double aFuelFlow)
    {
        lock (sJournalBoats)
        {
            JournalFuelRow_t lRow = new JournalFuelRow_t();
            lRow.mBoatId = aBoatId;
            lRow.mSetting = aSetting;
            lRow.mFuelFlow = aFuelFlow;
            sJournalFuel.Add(lRow);
        }
    }

    /// <summary>
    /// Deletes every boat and its fuel rows.
    /// </summary>
    internal static void DeleteJournalBoats(sql.JournalPage_t* aPage)
    {
        lock (sJournalBoats)
        {
            sJournalBoats.Clear();
            sJournalFuel.Clear();
        }
    }
}
