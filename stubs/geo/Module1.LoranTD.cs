// Stands in for the geodesy engine's Loran time difference settings (geo.LoranTD_t): the chain,
// the two secondary stations and their offsets that a LoranTD_t holds, and the engine's table of
// chains and their stations. The engine and its tables are not in these sources: no chain or
// station is known, and what the program sets on a LoranTD_t is only kept, copied to another
// LoranTD_t and given back.

using System;
using System.Collections.Generic;

unsafe internal partial class Module1
{
    /// <summary>
    /// What one LoranTD_t holds.
    /// </summary>
    private class LoranTdValues_t
    {
        public geo.LoranChainType_t Chain;
        public geo.LoranStationType_t[] Stations = new geo.LoranStationType_t[2];
        public double[] Offsets = new double[2];
    }

    static readonly Dictionary<IntPtr, LoranTdValues_t> sLoranTds = new Dictionary<IntPtr, LoranTdValues_t>();

    private static LoranTdValues_t LoranTdValues(geo.LoranTD_t* aLoranTd)
    {
        LoranTdValues_t lValues;
        if (!sLoranTds.TryGetValue((IntPtr)aLoranTd, out lValues))
        {
            lValues = new LoranTdValues_t();
            sLoranTds[(IntPtr)aLoranTd] = lValues;
        }
        return lValues;
    }

    /// <summary>
    /// The offset of station aStation (1 or 2), in microseconds.
    /// </summary>
    internal static double GetLoranTdOffset(geo.LoranTD_t* aLoranTd, int aStation)
    {
        return LoranTdValues(aLoranTd).Offsets[aStation - 1];
    }

    internal static void SetLoranTdOffset(geo.LoranTD_t* aLoranTd, int aStation, double aOffset)
    {
        LoranTdValues(aLoranTd).Offsets[aStation - 1] = aOffset;
    }

    internal static geo.LoranChainType_t GetLoranTdChain(geo.LoranTD_t* aLoranTd)
    {
        return LoranTdValues(aLoranTd).Chain;
    }

    internal static void SetLoranTdChain(geo.LoranTD_t* aLoranTd, geo.LoranChainType_t aChain)
    {
        LoranTdValues(aLoranTd).Chain = aChain;
    }

    /// <summary>
    /// The secondary station aStation (1 or 2) of the chain.
    /// </summary>
    internal static geo.LoranStationType_t GetLoranTdStation(geo.LoranTD_t* aLoranTd, int aStation)
    {
        return LoranTdValues(aLoranTd).Stations[aStation - 1];
    }

    internal static void SetLoranTdStation(geo.LoranTD_t* aLoranTd, int aStation, geo.LoranStationType_t aStationType)
    {
        LoranTdValues(aLoranTd).Stations[aStation - 1] = aStationType;
    }

    /// <summary>
    /// Gives aTarget the chain, stations and offsets of aSource.
    /// </summary>
    internal static void AssignLoranTd(geo.LoranTD_t* aTarget, geo.LoranTD_t* aSource)
    {
        LoranTdValues_t lSource = LoranTdValues(aSource);
        LoranTdValues_t lTarget = LoranTdValues(aTarget);
        lTarget.Chain = lSource.Chain;
        lTarget.Stations = (geo.LoranStationType_t[])lSource.Stations.Clone();
        lTarget.Offsets = (double[])lSource.Offsets.Clone();
    }

    /// <summary>
    /// The chains the engine knows, by name: none here.
    /// </summary>
    internal static List<Native.ChainEntry> GetLoranChains()
    {
        return new List<Native.ChainEntry>();
    }

    /// <summary>
    /// The secondary stations of aChain, by name: none here.
    /// </summary>
    internal static List<Native.StationEntry> GetLoranChainStations(geo.LoranChainType_t aChain)
    {
        return new List<Native.StationEntry>();
    }
}
