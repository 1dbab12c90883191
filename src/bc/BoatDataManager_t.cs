/*
 * Stores and reads boats and their fuel entries through one journal page, which is opened when the
 * manager is built and disposed with it. InsertBoats writes each boat first, so that its new id
 * can be stamped on each of its fuel entries before they are written. GetBoats(true) seeds a
 * single default boat when the page holds none, and SaveTestBoats replaces all stored boats with
 * eight generated ones.
 */
using System;
using System.Collections.Generic;
using NativeStd;
using cc;
using Native;

namespace bc
{
    /// <summary>
    /// BoatDataManager_t
    /// Provides all our functionality to store and retrieve boats
    /// </summary>
    internal partial class BoatDataManager_t : IDisposable
    {
        /// <summary>
        /// Owned by this manager; after CloseJournalPage it holds null, and that null is what every
        /// later Module1 call receives.
        /// </summary>
        private readonly JournalPageHandle mDatabaseJournalPage;

        /// <summary>
        /// Opens the journal page that holds the boat tables.
        /// </summary>
        public unsafe BoatDataManager_t()
        {
            mDatabaseJournalPage = new JournalPageHandle(Module1.OpenBoatJournalPage());
        }

        /// <summary>
        /// Every stored boat with its fuel entries, in the order they were stored.
        /// </summary>
        public unsafe BoatTagCollection_t GetBoats()
        {
            BoatTagCollection_t boats = new BoatTagCollection_t();
            boats.AddRange(Module1.SelectJournalBoats(mDatabaseJournalPage.Get()));
            return boats;
        }

        /// <summary>
        /// The first boat: named after the user's boat, at the default cruising speed and fuel
        /// flow, with no fuel entries.
        /// </summary>
        private void SaveFirstBoat()
        {
            BoatTagCollection_t boats = new BoatTagCollection_t();
            boats.Add(new BoatTag_t(Module1.GetResManager2().GetString("My Boat")));
            InsertBoats(boats);
        }

        private unsafe void DeleteAllBoats()
        {
            Module1.DeleteJournalBoats(mDatabaseJournalPage.Get());
        }

        /// <summary>
        /// Stores the boat and gives it the id it was stored under.
        /// </summary>
        private unsafe void InsertBoat(BoatTag_t aBoat)
        {
            aBoat.BoatId = Module1.InsertJournalBoat(mDatabaseJournalPage.Get(), aBoat.Name, aBoat.CruisingSpeed, aBoat.FuelCapacity);
        }

        private unsafe void InsertFuelTag(FuelTag_t aFuel)
        {
            Module1.InsertJournalFuel(mDatabaseJournalPage.Get(), aFuel.BoatId, aFuel.Setting, aFuel.FuelFlow);
        }

        /// <summary>
        /// With aCreateOneIfNoneFound false, an empty result comes back as is; with it true, one
        /// default boat is saved and the page is read again, so the result then holds that boat.
        /// </summary>
        public BoatTagCollection_t GetBoats( bool aCreateOneIfNoneFound )
        {
            BoatTagCollection_t boats = null;

            boats = GetBoats();
            if (boats.Count == 0 && aCreateOneIfNoneFound)
            {
                SaveFirstBoat();
                boats = GetBoats();
            }

            return boats;
        }

        /// <summary>
        /// Deleting first means the stored boats are exactly the eight made here, named "Boat Name
        /// - 0" to "Boat Name - 7", with cruising speed i + 50 and fuel capacity i + 10, so boat 3
        /// gets 53 and 13.
        /// </summary>
        public void SaveTestBoats()
        {
            DeleteAllBoats();
            BoatTagCollection_t boats = new BoatTagCollection_t();

            for (int i = 0; i < 8; i++)
            {
                String name = String.Format("Boat Name - {0}", i);
                BoatTag_t tag = new BoatTag_t(name);
                tag.CruisingSpeed = i + 50;
                tag.FuelCapacity = i + 10;


                for (int j = 0; j < 3; j++)
                {
                    // For boat i = 2, the entry j = 1 gets a first value of 1 + 20 = 21 and a
                    // second of (2 * 3) * 5.4 = 32.4; boat 0 gets first values 0, 1 and 2.
                    FuelTag_t fTag = new FuelTag_t(j + i * 10, ((j + 1) * (i + 1)) * 5.4);
                    tag.FuelSource.Add(fTag);
                }
                boats.Add(tag);
            }
            InsertBoats(boats);
        }

        /// <summary>
        /// Boats go in the collection's order; an exception from a native call stops the loop and
        /// leaves the boats already written in place, while the finally blocks still dispose both
        /// enumerators.
        /// </summary>
        public void InsertBoats(BoatTagCollection_t aBoatCollection)
        {
            IEnumerator<FuelTag_t> fuelEnumerator;
            IEnumerator<BoatTag_t> boatEnumerator = null;
            BoatTag_t boatTag;

            try
            {
                boatEnumerator = aBoatCollection.GetEnumerator();
                while (boatEnumerator.MoveNext())
                {
                    boatTag = boatEnumerator.Current;
                    // This must come before the fuel loop, because InsertBoat is what sets BoatId
                    // from the native insert.
                    InsertBoat(boatTag);
                    fuelEnumerator = boatTag.FuelSource.GetEnumerator();

                    try
                    {
                        while (fuelEnumerator.MoveNext())
                        {
                            FuelTag_t fuel = fuelEnumerator.Current;
                            // Any BoatId the fuel tag already carried is overwritten, so entries
                            // always follow the boat they are listed under.
                            fuel.BoatId = boatTag.BoatId;
                            InsertFuelTag(fuel);
                        }
                    }
                    finally
                    {
                        if (fuelEnumerator != null)
                            fuelEnumerator.Dispose();
                    }
                }
            }
            finally
            {
                if (boatEnumerator != null)
                    boatEnumerator.Dispose();
            }
        }

        /// <summary>
        /// Deletes the journal page and leaves the handle empty.
        /// </summary>
        unsafe public void CloseJournalPage()
        {
            // Close up our database connection
            if (mDatabaseJournalPage.Get() != null)
            {
                // Reset deletes the held page; a later Dispose then finds the handle empty and
                // deletes nothing more.
                mDatabaseJournalPage.Reset(null);
            }
        }

        public void ReleaseBoatResources()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the explicit path releases anything; with false the method does nothing.
        /// </summary>
        protected virtual void Dispose(bool aBoolean)
        {
            if (aBoolean)
            {
                try
                {
                    ReleaseBoatResources();
                }
                finally
                {
                    // In a finally block so the journal page is released even if
                    // ReleaseBoatResources throws.
                    mDatabaseJournalPage.Dispose();
                }
            }
        }
    }
}
