// Stands in for the native plotting library's profile plots: the series types shown on the two
// y axes and the plot's data series. It keeps the types the program selects and gives them back;
// the library plots no data here, so a plot's data series are empty.

using System;
using System.Collections.Generic;

unsafe internal partial class Module1
{
    sealed class ProfilePlotState
    {
        public bc.ProfilePlotBase_t.YSeriesType_t mYSeriesType1;
        public bc.ProfilePlotBase_t.YSeriesType_t mYSeriesType2;
        public NativeStd.DataSeriesVector* mDataSeries;
    }

    static readonly Dictionary<IntPtr, ProfilePlotState> sProfilePlots = new Dictionary<IntPtr, ProfilePlotState>();

    static ProfilePlotState ProfilePlotStateOf(bc.ProfilePlotBase_t* aPlot)
    {
        ProfilePlotState lState;
        if (!sProfilePlots.TryGetValue((IntPtr)aPlot, out lState))
        {
            lState = new ProfilePlotState();
            // An empty vector: begin, end and capacity (offsets 12, 16 and 20) are null.
            lState.mDataSeries = (NativeStd.DataSeriesVector*)NewZeroedBlock((uint)Math.Max(sizeof(NativeStd.DataSeriesVector), 24));
            sProfilePlots.Add((IntPtr)aPlot, lState);
        }
        return lState;
    }

    internal static bc.ProfilePlotBase_t.YSeriesType_t GetYSeriesType1(bc.ProfilePlotBase_t* aPlot) => ProfilePlotStateOf(aPlot).mYSeriesType1;

    internal static bc.ProfilePlotBase_t.YSeriesType_t GetYSeriesType2(bc.ProfilePlotBase_t* aPlot) => ProfilePlotStateOf(aPlot).mYSeriesType2;

    internal static void SetYSeriesType1(bc.ProfilePlotBase_t* aPlot, bc.ProfilePlotBase_t.YSeriesType_t aType)
    {
        ProfilePlotStateOf(aPlot).mYSeriesType1 = aType;
    }

    internal static void SetYSeriesType2(bc.ProfilePlotBase_t* aPlot, bc.ProfilePlotBase_t.YSeriesType_t aType)
    {
        ProfilePlotStateOf(aPlot).mYSeriesType2 = aType;
    }

    internal static NativeStd.DataSeriesVector* GetDataSeriesVector(bc.ProfilePlotBase_t* aPlot) => ProfilePlotStateOf(aPlot).mDataSeries;
}
