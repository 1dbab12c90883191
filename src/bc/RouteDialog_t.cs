/*
 * Provides small device, display and dialog types that the application connects to one another. A
 * mass-storage adventure device passes its sending and receiving data stores to a native sync
 * transfer, and it frees its native handles in a chained dispose. A failed send goes on to a
 * receive. Several tag and combo box item classes hold a value and use ToString to supply the text
 * a list shows, and a list view comparer orders rows by two columns. A route dialog keeps the
 * waypoint dropped on each of its two panels, asks for a route once both are set, and closes if
 * the route is made.
 */
using System;
using Microsoft.VisualC;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace bc
{
    internal partial class DorlerenMassStorageAdventure_t : bc.DorlerenMassStorage_t
    {
        private readonly clr.GpsDataObserverSmartPtr mDeviceObserver;
        /// <summary>
        /// The same transfer object starts sends and receives, and TransferAlgorithm exposes it to
        /// the base class as a GpsDataTransfer_t pointer.
        /// </summary>
        private readonly clr.ddm mTransferAlgorithm;
        /// <summary>
        /// Every transfer uses this one info object in both directions.
        /// </summary>
        private readonly clr.ddn mTransferAdvInfo;
        /// <summary>
        /// Each direction has its own store. SendData and ReceiveDataImpl check only their own
        /// store for emptiness before they start a transfer.
        /// </summary>
        private readonly clr.DataStoreSmartPtr mReceivingUserData;
        private readonly clr.DataStoreSmartPtr mSendingUserData;
        /// <summary>
        /// This field is read only through AdventureListInfo, which returns whatever Get yields.
        /// </summary>
        private readonly clr.ddn mAdventureListInfo;
        private readonly clr.axy mAdventureDirPath;

        public override bc.DisplayGroup_t CreateChild()
        {
            bc.DisplayGroup_t allocateChild = this.CreateChild(string.Empty);
            return allocateChild;
        }
        public override gdx.DeviceType_t DeviceType()
        {
            gdx.DeviceType_t deviceType = gdx.DeviceType_t.MassStorageAdventure;
            return deviceType;
        }
        public unsafe override void SendData()
        {
            // The base preparation runs on both paths, including the empty one that finishes
            // immediately.
            base.PrepareSyncSending();
            bool flag = Module1.IsDataStoreEmpty(this.mSendingUserData.op_MemberSelection());
            // When there is nothing to send, no transfer starts and FinishedSending runs at once,
            // which also resets mSendingUserData.
            if (flag)
            {
                this.FinishedSending();
            }
            else
            {
                // Sends pass true for the flag that ReceiveDataImpl names aSync, and receives pass
                // false.
                Module1.StartSyncTransfer(this.mTransferAlgorithm.op_MemberSelection(), clr.DataStoreSmartPtr.op_PointerDereference(this.mSendingUserData), clr.ddn.op_PointerDereference(this.mTransferAdvInfo), gdx.XferDirection_t.Send, true);
            }
        }
        public override void FinishedSending()
        {
            // The store is reset before the base handler runs, so anything the base triggers sees
            // it cleared.
            this.mSendingUserData.Reset();
            base.FinishedSending();
        }
        public override void FinishedSendingWithError()
        {
            this.mSendingUserData.Reset();
            base.FinishedSendingWithError();
            // After a failed send, the class goes on to receive with the sending store already
            // reset.
            this.ReceiveData();
        }
        public override void FinishedReceivingWithError()
        {
            // A receive error is treated as a normal end of receiving, with no separate error
            // handling here.
            this.FinishedReceiving();
        }
        public unsafe override gdx.AdventureListInfo_t* AdventureListInfo()
        {
            gdx.AdventureListInfo_t* result = this.mAdventureListInfo.Get();
            return result;
        }
        protected unsafe override bc.GpsDataTransfer_t* TransferAlgorithm()
        {
            // The dereferenced transfer handle is cast to the pointer type that the base class
            // works with.
            bc.GpsDataTransfer_t* result = (bc.GpsDataTransfer_t*)clr.ddm.op_PointerDereference(this.mTransferAlgorithm);
            return result;
        }
        private unsafe void ReceiveDataImpl()
        {
            // When the receiving smart pointer holds nothing, the method returns without starting
            // a transfer and without calling FinishedReceiving.
            bool flag = this.mReceivingUserData.op_LogicalNot();
            if (flag)
            {
                return;
            }
            else
            {
                bool flag2 = Module1.IsDataStoreEmpty(this.mReceivingUserData.op_MemberSelection());
                if (flag2)
                {
                    // An empty store must still signal that receiving is complete, so
                    // FinishedReceiving is handed to the main window's BeginInvoke instead of
                    // being called directly.
                    Module1.GetApplication().MainWindowHandle.BeginInvoke(new bh.FinishedReceiving_t(this.FinishedReceiving));
                }
                else
                {
                    gdx.XferDirection_t aDirection = gdx.XferDirection_t.Receive;
                    bool aSync = false;
                    Module1.StartSyncTransfer(this.mTransferAlgorithm.op_MemberSelection(), clr.DataStoreSmartPtr.op_PointerDereference(this.mReceivingUserData), clr.ddn.op_PointerDereference(this.mTransferAdvInfo), aDirection, aSync);
                }
            }
        }
        /// <summary>
        /// The destructor's step before the handles go: pending transfer tasks are aborted, as the
        /// other device classes do.
        /// </summary>
        private void AbortMassStorageAdventureTasks()
        {
            AbortPendingTasks();
        }

        /// <summary>
        /// Disposes in a fixed order: AbortMassStorageAdventureTasks first, then the base class, then the owned members in
        /// reverse order of declaration, ending with mDeviceObserver. Each step sits in the finally
        /// of the one before, so an exception from one member still lets every later member be
        /// disposed.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing false, only the base is told. The owned fields are managed objects,
            // and they may already have been finalized.
            if (disposing)
            {
                try
                {
                    this.AbortMassStorageAdventureTasks();
                }
                finally
                {
                    try
                    {
                        // The base cleanup runs while every handle this class owns is still alive.
                        base.Dispose(true);
                    }
                    finally
                    {
                        try
                        {
                            ((IDisposable)this.mAdventureDirPath).Dispose();
                        }
                        finally
                        {
                            try
                            {
                                ((IDisposable)this.mAdventureListInfo).Dispose();
                            }
                            finally
                            {
                                try
                                {
                                    ((IDisposable)this.mSendingUserData).Dispose();
                                }
                                finally
                                {
                                    try
                                    {
                                        ((IDisposable)this.mReceivingUserData).Dispose();
                                    }
                                    finally
                                    {
                                        try
                                        {
                                            ((IDisposable)this.mTransferAdvInfo).Dispose();
                                        }
                                        finally
                                        {
                                            try
                                            {
                                                ((IDisposable)this.mTransferAlgorithm).Dispose();
                                            }
                                            finally
                                            {
                                                ((IDisposable)this.mDeviceObserver).Dispose();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
namespace gdx
{
    /// <summary>
    /// The struct declares no managed fields. Its 84 bytes are reached through pointers handed to
    /// native helpers.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 84), UnsafeValueType, NativeCppClass, DebugInfoInPDB, MiscellaneousBits(64)]
    internal struct Adventure_t
    {
        [SpecialName]
        public unsafe static void MarshalCopy(Adventure_t* aDestination, Adventure_t* aSource)
        {
            // Both pointers must refer to Adventure_t storage, and CopyAdventureRecord does the
            // copying.
            Module1.CopyAdventureRecord(aDestination, aSource);
        }
        [SpecialName]
        public unsafe static void MarshalDestroy(Adventure_t* aAdventure)
        {
            // The record's contents are released by DestroyDeviceAdventure.
            Module1.DestroyDeviceAdventure(aAdventure);
        }
    }
}
namespace ao
{
    /// <summary>
    /// LocaleId keeps the culture's own LCID. ToString shows the native name of its neutral
    /// ancestor, except for two LCIDs that keep their own name.
    /// </summary>
    internal class LocaleTag_t
    {
        public LocaleTag_t(System.Globalization.CultureInfo aInfo)
        {
            this.mLocaleId = aInfo.LCID;
            this.mName = null;
            // LCIDs 1046 and 2070 skip the climb, so their specific native names are kept. For
            // example, a specific culture whose parent is neutral shows the parent's NativeName
            // while LocaleId stays the specific LCID.
            if (this.mLocaleId != 1046 && this.mLocaleId != 2070)
            {
                // A culture that is already neutral leaves the loop at once.
                while (!aInfo.IsNeutralCulture)
                {
                    aInfo = aInfo.Parent;
                }
            }
            this.mName = aInfo.NativeName;
        }
        public int LocaleId
        {
            get
            {
                int result = this.mLocaleId;
                return result;
            }
        }
        public override string ToString()
        {
            string result = this.mName;
            return result;
        }
        private int mLocaleId;
        private string mName;
    }
}
namespace bc
{
    internal class FileImportException_t : Exception
    {
        public FileImportException_t(string aMessage) : base(aMessage)
        {
        }
    }
}
namespace ba
{
    internal class VersionMismatch_t : Exception
    {
        /// <summary>
        /// The base constructor used is the parameterless one, so Message holds the framework's
        /// default text and the path is available only through DllPath.
        /// </summary>
        public VersionMismatch_t(string aDllPath)
        {
            this.mDllPath = aDllPath;
        }
        public string DllPath
        {
            get
            {
                string result = this.mDllPath;
                return result;
            }
        }
        protected string mDllPath;
    }
}
namespace bf
{
    internal class ComboBoxItem_t
    {
        /// <summary>
        /// The list is held by reference, and ToString reads its Name on every call, so a renamed
        /// list shows its new name.
        /// </summary>
        public ComboBoxItem_t(bc.ListTag_t aList)
        {
            this.mList = aList;
        }
        public override string ToString()
        {
            string name = this.mList.Name;
            return name;
        }
        public bc.ListTag_t mList;
    }
}
namespace ag
{
    /// <summary>
    /// This class adds nothing to MapEvents_t and only forwards the display pointer.
    /// </summary>
    internal class MapEventsImpl_t : bc.MapEvents_t
    {
        public unsafe MapEventsImpl_t(map.DisplayIntf_t* aDisplay) : base(aDisplay)
        {
        }
    }
}
namespace av
{
    /// <summary>
    /// This class matches ag.MapEventsImpl_t: it only forwards the display pointer.
    /// </summary>
    internal class MapEventsImpl_t : bc.MapEvents_t
    {
        public unsafe MapEventsImpl_t(map.DisplayIntf_t* aDisplay) : base(aDisplay)
        {
        }
    }
}
namespace bc
{
    /// <summary>
    /// The only constructor is private and there are no other members, so no code outside the class
    /// can create an instance.
    /// </summary>
    internal class UpdateDeviceFactory_t
    {
        private UpdateDeviceFactory_t()
        {
        }
    }
}
namespace ay
{
    /// <summary>
    /// Self returns the tag itself, so code that reads a named property can get the whole tag
    /// rather than one of its fields.
    /// </summary>
    internal class MeasurementSystemTag_t
    {
        public object Self
        {
            get
            {
                return this;
            }
        }
        public mat.MeasurementSystemType_t Type
        {
            get
            {
                // mType is stored as an int and cast back without a range check, so any int value
                // comes back as an enum value even if the enum does not define it.
                mat.MeasurementSystemType_t result = (mat.MeasurementSystemType_t)this.mType;
                return result;
            }
        }
        public override string ToString()
        {
            string result = this.mName;
            return result;
        }
        private int mType;
        private string mName;
    }
    /// <summary>
    /// This tag follows the same pattern as MeasurementSystemTag_t, with Type cast to area units.
    /// </summary>
    internal class AreaTag_t
    {
        public object Self
        {
            get
            {
                return this;
            }
        }
        public mat.AreaUnits_t Type
        {
            get
            {
                mat.AreaUnits_t result = (mat.AreaUnits_t)this.mType;
                return result;
            }
        }
        public override string ToString()
        {
            string result = this.mName;
            return result;
        }
        private int mType;
        private string mName;
    }
    /// <summary>
    /// This tag follows the same pattern, with Type cast to depth units. It is unrelated to
    /// ac.DepthTag_t, which carries a numeric level.
    /// </summary>
    internal class DepthTag_t
    {
        public object Self
        {
            get
            {
                return this;
            }
        }
        public mat.DepthUnits_t Type
        {
            get
            {
                mat.DepthUnits_t result = (mat.DepthUnits_t)this.mType;
                return result;
            }
        }
        public override string ToString()
        {
            string result = this.mName;
            return result;
        }
        private int mType;
        private string mName;
    }
    /// <summary>
    /// This tag follows the same pattern, with Type cast to distance units.
    /// </summary>
    internal class DistanceTag_t
    {
        public object Self
        {
            get
            {
                return this;
            }
        }
        public mat.DistUnitsTypes_t Type
        {
            get
            {
                mat.DistUnitsTypes_t result = (mat.DistUnitsTypes_t)this.mType;
                return result;
            }
        }
        public override string ToString()
        {
            string result = this.mName;
            return result;
        }
        private int mType;
        private string mName;
    }
    /// <summary>
    /// This tag follows the same pattern, with Type cast to elevation units.
    /// </summary>
    internal class ElevationTag_t
    {
        public object Self
        {
            get
            {
                return this;
            }
        }
        public mat.ElevationUnits_t Type
        {
            get
            {
                mat.ElevationUnits_t result = (mat.ElevationUnits_t)this.mType;
                return result;
            }
        }
        public override string ToString()
        {
            string result = this.mName;
            return result;
        }
        private int mType;
        private string mName;
    }
    /// <summary>
    /// This tag follows the same pattern, with Type cast to liquid volume units.
    /// </summary>
    internal class LiquidVolumeTag_t
    {
        public object Self
        {
            get
            {
                return this;
            }
        }
        public mat.LiquidVolumeUnits_t Type
        {
            get
            {
                mat.LiquidVolumeUnits_t result = (mat.LiquidVolumeUnits_t)this.mType;
                return result;
            }
        }
        public override string ToString()
        {
            string result = this.mName;
            return result;
        }
        private int mType;
        private string mName;
    }
    /// <summary>
    /// This tag follows the same pattern, with Type cast to temperature units.
    /// </summary>
    internal class TemperatureTag_t
    {
        public object Self
        {
            get
            {
                return this;
            }
        }
        public mat.TemperatureUnits_t Type
        {
            get
            {
                mat.TemperatureUnits_t result = (mat.TemperatureUnits_t)this.mType;
                return result;
            }
        }
        public override string ToString()
        {
            string result = this.mName;
            return result;
        }
        private int mType;
        private string mName;
    }
}
namespace bp
{
    internal class ZoomTag_t
    {
        public unsafe ZoomTag_t(uint aZoomLevel, std.gb* aName)
        {
            this.mZoomLevel = aZoomLevel;
            // The native string is converted once, here, so later changes to it do not show in
            // ToString.
            this.mName = Module1.ToManagedString((NativeStd.NativeString*)aName);
        }
        public uint ZoomLevel
        {
            get
            {
                uint result = this.mZoomLevel;
                return result;
            }
        }
        public override string ToString()
        {
            string result = this.mName;
            return result;
        }
        private uint mZoomLevel;
        private string mName;
    }
    internal class PitchTag_t
    {
        public PitchTag_t(int aPitch)
        {
            this.mPitch = aPitch;
        }
        public int Pitch
        {
            get
            {
                int pitch = this.mPitch;
                return pitch;
            }
        }
        public override string ToString()
        {
            // The resource lookup is keyed by the English text and formatted on every call. For
            // example, a pitch of 30 gives the localized form of "30 Degrees".
            string result = string.Format(Module1.GetResManager2().GetString("{0} Degrees"), this.mPitch);
            return result;
        }
        private int mPitch;
    }
}
namespace ca
{
    internal class CacheTypeComboBoxItem_t
    {
        public CacheTypeComboBoxItem_t(uint aCacheType, string aCacheTypeName)
        {
            // In an unchecked context, a cache type above int.MaxValue becomes a negative int.
            this.mOpenCacheType = (int)aCacheType;
            this.mName = aCacheTypeName;
        }
        public override string ToString()
        {
            string name = this.mName;
            return name;
        }
        public int mOpenCacheType;
        public string mName;
    }
}
namespace at
{
    internal class GroundOverlayItemSorter_t : IComparer
    {
        private int mFirstCol;
        private int mSecondCol;

        public GroundOverlayItemSorter_t(ColumnHeader aFirstColumnToCompare, ColumnHeader aSecondColumnToCompare)
        {
            // The indexes come from DisplayIndex when the sorter is built and are then used as
            // SubItems indexes. Reordering the columns later does not update them.
            this.mFirstCol = aFirstColumnToCompare.DisplayIndex;
            this.mSecondCol = aSecondColumnToCompare.DisplayIndex;
        }
        public virtual int Compare(object x, object y)
        {
            ListViewItem xItem = (ListViewItem)x;
            ListViewItem yItem = (ListViewItem)y;
            int result;
            // Both items must have both columns. If either item is short, the result is -1 no
            // matter which item it is.
            if (xItem.SubItems.Count > this.mFirstCol && xItem.SubItems.Count > this.mSecondCol && yItem.SubItems.Count > this.mFirstCol && yItem.SubItems.Count > this.mSecondCol)
            {
                int firstOrder = this.NumericalOrder(xItem.SubItems[this.mFirstCol].Text, yItem.SubItems[this.mFirstCol].Text);
                // The second column only breaks ties on the first.
                if (firstOrder == 0)
                {
                    result = this.NumericalOrder(xItem.SubItems[this.mSecondCol].Text, yItem.SubItems[this.mSecondCol].Text);
                }
                else
                {
                    result = firstOrder;
                }
            }
            else
            {
                result = -1;
            }
            return result;
        }
        private int AlphabeticalOrder(string x, string y)
        {
            // string.Compare without options compares by the current culture.
            int result = string.Compare(x, y);
            return result;
        }
        private int NumericalOrder(string x, string y)
        {
            int xValue;
            int result;
            // Values are compared as numbers only when both texts parse as int. For example, "9"
            // against "10" gives 9 - 10 = -1, while "9" against "x" falls back to the string
            // comparison.
            if (int.TryParse(x, out xValue))
            {
                int yValue;
                bool parsed = int.TryParse(y, out yValue);
                if (parsed)
                {
                    result = xValue - yValue;
                }
                else
                {
                    result = this.AlphabeticalOrder(x, y);
                }
            }
            else
            {
                result = this.AlphabeticalOrder(x, y);
            }
            return result;
        }
    }
}
namespace bv
{
    internal class YDataComboBoxItem_t
    {
        public YDataComboBoxItem_t(bc.ProfilePlotBase_t.YSeriesType_t aYSeriesType, string aLabel)
        {
            this.mYSeriesType = (int)aYSeriesType;
            this.mName = aLabel;
            // Items built from a type and a label carry no series color, and Transparent stands
            // for that.
            Color color = Color.Transparent;
            this.mColor = color;
        }
        public unsafe YDataComboBoxItem_t(bc.ProfilePlotBase_t.YSeriesInfo_t* aYSeriesInfo)
        {
            // The type, the name and each color channel are read from the same series info.
            this.mYSeriesType = (int)plt.Module1.GetYSeriesType(aYSeriesInfo);
            this.mName = Module1.ToManagedString(plt.Module1.GetYSeriesValues(aYSeriesInfo));
            // Alpha comes from ReadColorAlpha, and red, green and blue come from the plt getters.
            // GetYSeriesColor is called once for each channel.
            Color color = Color.FromArgb((int)Module1.ReadColorAlpha((Gdiplus.Color*)plt.Module1.GetYSeriesColor(aYSeriesInfo)), (int)plt.Module1.GetRed((Gdiplus.Color*)plt.Module1.GetYSeriesColor(aYSeriesInfo)), (int)plt.Module1.GetGreen((Gdiplus.Color*)plt.Module1.GetYSeriesColor(aYSeriesInfo)), (int)plt.Module1.GetBlue((Gdiplus.Color*)plt.Module1.GetYSeriesColor(aYSeriesInfo)));
            this.mColor = color;
        }
        public override string ToString()
        {
            string name = this.mName;
            return name;
        }
        public int mYSeriesType;
        public string mName;
        public Color mColor;
    }
}
namespace bc
{
    internal partial class RouteDialog_t : BaseAppForm_t
    {
        /// <summary>
        /// This is null until a waypoint is dropped on the start panel. A later drop there replaces
        /// it.
        /// </summary>
        private unsafe gdb.WaypointId_t* mStartWaypointId;

        /// <summary>
        /// This is null until a waypoint is dropped on the destination panel. A later drop there
        /// replaces it.
        /// </summary>
        private unsafe gdb.WaypointId_t* mEndWaypointId;

        private Container components;

        private Button mCloseButton;

        private Panel mStartPointPanel;

        private Panel mEndPointPanel;

        private CheckBox mNoShowCheckBox;

        private Label mDragStartTitleLabel;

        private Label mDragEndTitleLabel;

        private Label mDragStartBottomLabel;

        private Label mDragEndBottomLabel;

        private PictureBox mEndFlagBox;

        private PictureBox mStartFlagBox;

        private DisplayGroup_t mDisplayGroup;

        public RouteDialog_t(Form aOwner)
        {
            // The target group is captured once, when the dialog opens, so the route goes into
            // this group even if the selection changes afterwards.
            this.mDisplayGroup = Module1.GetSelection().SelectedDisplayGroup();
            // flag becomes true only after every setup step has succeeded. If any step throws, the
            // finally disposes the half-built form before the exception leaves the constructor.
            bool flag = false;
            try
            {
                this.InitializeComponent();
                // InitializeComponent must run first so the controls exist. These resource images
                // and texts then replace what the designer resources set.
                this.mStartFlagBox.Image = Module1.GetResManager2().Image("flag_green");
                this.mEndFlagBox.Image = Module1.GetResManager2().Image("flag_checker");
                this.mNoShowCheckBox.Text = Module1.GetResManager2().GetString("Don't show this window again");
                this.mDragStartTitleLabel.Text = Module1.GetResManager2().GetString("Drag start point here");
                this.mDragEndTitleLabel.Text = Module1.GetResManager2().GetString("Drag destination here");
                this.mDragStartBottomLabel.Text = Module1.GetResManager2().GetString("(Waypoint, Search Result, Geocache)");
                this.mDragEndBottomLabel.Text = Module1.GetResManager2().GetString("(Waypoint, Search Result, Geocache)");
                base.Text = Module1.GetResManager2().GetString("Empty Route");
                this.StartPosition = FormStartPosition.WindowsDefaultLocation;
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            byte b;
            // The checkbox is inverted: a checked "Don't show this window again" stores false. The
            // setting is written on every close, whatever closed the form.
            if (!this.mNoShowCheckBox.Checked)
            {
                b = 1;
            }
            else
            {
                b = 0;
            }
            Module1.GetUserSettings().ApplicationOptions.ShowRouteCreationDialog = (b != 0);
        }
        private void HandleDragOver(object aSender, DragEventArgs aArgs)
        {
            IEnumerator<FindResult_t> enumerator = null;
            TrailResult_t trailResult = null;
            FindResult_t current = null;
            FindResultsDragDropData_t dragData = null;
            // Group data is accepted as a copy without looking inside it. Find results are
            // accepted only when the first one is not a trail, and otherwise Effect keeps the
            // value it arrived with.
            bool flag = aArgs.Data.GetDataPresent(typeof(DisplayGroupDataDragDrop_t));
            bool flag2 = aArgs.Data.GetDataPresent(typeof(FindResultsDragDropData_t));
            if (flag)
            {
                aArgs.Effect = DragDropEffects.Copy;
            }
            else
            {
                if (flag2)
                {
                    dragData = (aArgs.Data.GetData(typeof(FindResultsDragDropData_t)) as FindResultsDragDropData_t);
                    enumerator = dragData.FindResults.GetEnumerator();
                    // Only the first find result is inspected.
                    enumerator.MoveNext();
                    current = enumerator.Current;
                    trailResult = (current as TrailResult_t);
                    if (trailResult == null)
                    {
                        aArgs.Effect = DragDropEffects.Copy;
                    }
                }
            }
        }
        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            Form form = null;
            form = (Form)sender;
            // Any mouse move over the form activates it.
            form.Activate();
        }
        private void HandleCancelButtonClick(object aSender, EventArgs aArgs)
        {
            base.Close();
        }
        /// <summary>
        /// A waypoint dropped on the start or the destination panel (from a list, or a find result
        /// that a waypoint is stored for) becomes that end of the route; once both ends are there
        /// the route between them is made in the selected group and the dialog closes.
        /// </summary>
        private unsafe void HandleDragDrop(object aSender, DragEventArgs aArgs)
        {
            gdb.WaypointId_t* waypointId = null;
            string name = null;
            // Both formats are read. Group data wins when present, and the find-result branch runs
            // only when there is no group data.
            DisplayGroupDataDragDrop_t groupData = aArgs.Data.GetData(typeof(DisplayGroupDataDragDrop_t)) as DisplayGroupDataDragDrop_t;
            FindResultsDragDropData_t findData = aArgs.Data.GetData(typeof(FindResultsDragDropData_t)) as FindResultsDragDropData_t;
            if (groupData != null)
            {
                // The first WaypointTag_t in the list is used, and every other item is ignored.
                foreach (NamedIntf_t item in groupData.UserDataList)
                {
                    WaypointTag_t waypoint = item as WaypointTag_t;
                    if (waypoint != null)
                    {
                        waypointId = waypoint.Id;
                        name = waypoint.Name;
                        break;
                    }
                }
            }
            else if (findData != null && findData.FindResults.Count > 0 && !(findData.FindResults[0] is TrailResult_t))
            {
                // Each such drop asks CreateWaypointFromFindResult for a waypoint id from the
                // first result.
                waypointId = Module1.CreateWaypointFromFindResult(findData.FindResults[0].Result);
                name = findData.FindResults[0].Name;
            }
            // A drop with nothing usable leaves both ends and both labels as they were.
            if (waypointId == null)
            {
                return;
            }
            // Only the two drop panels are wired to this handler, so any sender other than the
            // start panel counts as the destination.
            if (aSender == this.mStartPointPanel)
            {
                this.mStartWaypointId = waypointId;
                this.mDragStartBottomLabel.Text = name;
            }
            else
            {
                this.mEndWaypointId = waypointId;
                this.mDragEndBottomLabel.Text = name;
            }
            // If CreateRouteBetweenWaypoints fails, the dialog stays open with both ends set, and
            // a new drop on either panel tries again.
            if (this.mStartWaypointId != null && this.mEndWaypointId != null &&
                Module1.CreateRouteBetweenWaypoints(this.mStartWaypointId, this.mEndWaypointId, this.mDisplayGroup))
            {
                base.Close();
            }
        }

        /// <summary>
        /// Disposes the components the designer made.
        /// </summary>
        private void DisposeRouteDialogComponents()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        /// <summary>
        /// Builds two drop panels, each holding a bottom label, a title label and a 40x40 flag box,
        /// plus the checkbox and the close button. AllowDrop on the panels is what lets DragOver
        /// and DragDrop fire. Layout stays suspended while resources are applied and is resumed at
        /// the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = null;
            componentResourceManager = new ComponentResourceManager(typeof(RouteDialog_t));
            this.mStartPointPanel = new Panel();
            this.mDragStartBottomLabel = new Label();
            this.mDragStartTitleLabel = new System.Windows.Forms.Label();
            this.mStartFlagBox = new System.Windows.Forms.PictureBox();
            this.mEndPointPanel = new System.Windows.Forms.Panel();
            this.mDragEndBottomLabel = new System.Windows.Forms.Label();
            this.mDragEndTitleLabel = new System.Windows.Forms.Label();
            this.mEndFlagBox = new System.Windows.Forms.PictureBox();
            this.mNoShowCheckBox = new System.Windows.Forms.CheckBox();
            this.mCloseButton = new System.Windows.Forms.Button();
            this.mStartPointPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.mStartFlagBox).BeginInit();
            this.mEndPointPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.mEndFlagBox).BeginInit();
            base.SuspendLayout();
            this.mStartPointPanel.AllowDrop = true;
            componentResourceManager.ApplyResources(this.mStartPointPanel, "mStartPointPanel");
            Color startPanelColor = SystemColors.ControlLightLight;
            this.mStartPointPanel.BackColor = startPanelColor;
            this.mStartPointPanel.BorderStyle = BorderStyle.Fixed3D;
            
            this.mStartPointPanel.Controls.Add(this.mDragStartBottomLabel);
            this.mStartPointPanel.Controls.Add(this.mDragStartTitleLabel);
            this.mStartPointPanel.Controls.Add(this.mStartFlagBox);
            System.Drawing.Size startPanelMaxSize = new System.Drawing.Size(740, 67);
            this.mStartPointPanel.MaximumSize = startPanelMaxSize;
            this.mStartPointPanel.Name = "mStartPointPanel";
            this.mStartPointPanel.DragOver += new DragEventHandler(this.HandleDragOver);
            this.mStartPointPanel.DragDrop += new DragEventHandler(this.HandleDragDrop);
            
            componentResourceManager.ApplyResources(this.mDragStartBottomLabel, "mDragStartBottomLabel");
            this.mDragStartBottomLabel.Name = "mDragStartBottomLabel";

            this.mDragStartTitleLabel.AutoEllipsis = true;
            componentResourceManager.ApplyResources(this.mDragStartTitleLabel, "mDragStartTitleLabel");
            System.Drawing.Size startTitleMaxSize = new System.Drawing.Size(650, 24);
            this.mDragStartTitleLabel.MaximumSize = startTitleMaxSize;
            this.mDragStartTitleLabel.Name = "mDragStartTitleLabel";
            
            componentResourceManager.ApplyResources(this.mStartFlagBox, "mStartFlagBox");
            System.Drawing.Size startFlagMaxSize = new System.Drawing.Size(40, 40);
            this.mStartFlagBox.MaximumSize = startFlagMaxSize;
            System.Drawing.Size startFlagMinSize = new System.Drawing.Size(40, 40);
            this.mStartFlagBox.MinimumSize = startFlagMinSize;
            this.mStartFlagBox.Name = "mStartFlagBox";
            this.mStartFlagBox.TabStop = false;

            this.mEndPointPanel.AllowDrop = true;
            componentResourceManager.ApplyResources(this.mEndPointPanel, "mEndPointPanel");
            Color endPanelColor = SystemColors.ControlLightLight;
            this.mEndPointPanel.BackColor = endPanelColor;
            this.mEndPointPanel.BorderStyle = BorderStyle.Fixed3D;

            this.mEndPointPanel.Controls.Add(this.mDragEndBottomLabel);
            this.mEndPointPanel.Controls.Add(this.mDragEndTitleLabel);
            this.mEndPointPanel.Controls.Add(this.mEndFlagBox);
            System.Drawing.Size endPanelMaxSize = new System.Drawing.Size(740, 67);
            this.mEndPointPanel.MaximumSize = endPanelMaxSize;
            this.mEndPointPanel.Name = "mEndPointPanel";
            this.mEndPointPanel.DragOver += new DragEventHandler(this.HandleDragOver);
            this.mEndPointPanel.DragDrop += new DragEventHandler(this.HandleDragDrop);

            componentResourceManager.ApplyResources(this.mDragEndBottomLabel, "mDragEndBottomLabel");
            this.mDragEndBottomLabel.Name = "mDragEndBottomLabel";

            this.mDragEndTitleLabel.AutoEllipsis = true;
            componentResourceManager.ApplyResources(this.mDragEndTitleLabel, "mDragEndTitleLabel");
            System.Drawing.Size endTitleMaxSize = new System.Drawing.Size(650, 24);
            this.mDragEndTitleLabel.MaximumSize = endTitleMaxSize;
            this.mDragEndTitleLabel.Name = "mDragEndTitleLabel";
            componentResourceManager.ApplyResources(this.mEndFlagBox, "mEndFlagBox");
            System.Drawing.Size endFlagMaxSize = new System.Drawing.Size(40, 40);
            this.mEndFlagBox.MaximumSize = endFlagMaxSize;
            System.Drawing.Size endFlagMinSize = new System.Drawing.Size(40, 40);
            this.mEndFlagBox.MinimumSize = endFlagMinSize;
            this.mEndFlagBox.Name = "mEndFlagBox";
            this.mEndFlagBox.TabStop = false;
            componentResourceManager.ApplyResources(this.mNoShowCheckBox, "mNoShowCheckBox");
            this.mNoShowCheckBox.Name = "mNoShowCheckBox";
            this.mNoShowCheckBox.UseVisualStyleBackColor = true;

            componentResourceManager.ApplyResources(this.mCloseButton, "mCloseButton");
            this.mCloseButton.DialogResult = DialogResult.OK;
            this.mCloseButton.Name = "mCloseButton";
            this.mCloseButton.UseVisualStyleBackColor = true;
            this.mCloseButton.Click += new System.EventHandler(this.HandleCancelButtonClick);

            componentResourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mCloseButton);
            this.Controls.Add(this.mNoShowCheckBox);
            this.Controls.Add(this.mEndPointPanel);
            this.Controls.Add(this.mStartPointPanel);
            this.MinimizeBox = false;
            this.Name = "RouteDialog_t";
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HandleMouseMove);
            this.mStartPointPanel.ResumeLayout(false);
            this.mStartPointPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.mStartFlagBox).EndInit();
            this.mEndPointPanel.ResumeLayout(false);
            this.mEndPointPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.mEndFlagBox).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// DisposeRouteDialogComponents runs before the base dispose. The base dispose still runs if DisposeRouteDialogComponents throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeRouteDialogComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
namespace ac
{
    internal class DepthTag_t
    {
        /// <summary>
        /// Unlike ay.DepthTag_t, this tag keeps a numeric depth level and its label, both given at
        /// construction.
        /// </summary>
        public DepthTag_t(double aDepthLevel, string aName)
        {
            this.mDepthLevel = aDepthLevel;
            this.mName = aName;
        }

        public double DepthLevel
        {
            get
            {
                double result = this.mDepthLevel;
                return result;
            }
        }

        public override string ToString()
        {
            string result = this.mName;
            return result;
        }

        private double mDepthLevel;

        private string mName;
    }
}
