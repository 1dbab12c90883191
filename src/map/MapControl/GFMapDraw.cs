/*
 * Declares a no-argument notification delegate and, within the cache class, a private track key
 * built on the shared base key type.
 */
using System;
using System.Windows.Forms;
using gui;
using go;
using System.Xml.Serialization;
using System.Xml.Schema;
using gui.GeneralForm;
using gui.ActionForm;
using gui.MenuForm;
using gpd;
using gcom;
using gps;
using System.Runtime.InteropServices;
using gr;
using gaf;

namespace Map.MapControl
{
    internal delegate void PositionDescriptionChangedHandler_t();

    internal partial class FolderDataListCache_t : IDisposable
    {
        private class TrackKey_t : bc.FolderDataListCache_t.KeyTag_t
        {
            /// <summary>
            /// The pointer cast hands the base the same address without copying, tagged eTrack, and
            /// MarshalAs U1 treats the bool as one byte.
            /// </summary>
            public unsafe TrackKey_t(gdb.TrackId_t* aName, [MarshalAs(UnmanagedType.U1)] bool isFromDb)
                : base((gdb.Key_t*)aName, bc.FolderDataListCache_t.KeyType_t.eTrack)
            {
            }
        }
    }
}
