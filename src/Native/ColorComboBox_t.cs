/*
 * Provides an owner-drawn combo box for picking one of a fixed set of gdb.Color_t colours, along
 * with small native helper types. The constructor fills the list with one ColorComboBoxItem_t per
 * entry of the paired name and value tables. The Color property maps between the selected item and
 * its Color_t. Any change of selection, whether by the user or by setting Color, raises
 * ColorChanged through OnSelectedIndexChanged. OnDrawItem paints each item as a colour box and its
 * text, and shows NoSelectionText when nothing is selected. DataStoreHandle owns a native data
 * store pointer and deletes it on Reset or Dispose, using a sentinel address to mark a handle
 * released on the finalizer path.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualC;

namespace NativeStd {
/// <summary>
/// Declares no fields; MoveTo passes both pointers straight to Module1, so the layout and meaning
/// of the pointed-to objects are defined there.
/// </summary>
[MiscellaneousBits(64),NativeCppClass,DebugInfoInPDB]
    internal struct MoveOperator
    {
        [SpecialName]
        public static unsafe void MoveTo(MoveOperator* destination, MoveOperator* source)
        {
            Module1.MoveAssignNativeObject(destination, source);
        }
    }    
}

namespace NativeStd
{
    [MiscellaneousBits(64)]
       [NativeCppClass]
        [DebugInfoInPDB]
        internal struct SwapOperator
    {
        [SpecialName]
        public static unsafe void SwapWith(SwapOperator* destination, SwapOperator* source)
        {
            Module1.SwapNative(destination, source);
        }
    }
}

namespace NativeStd
{
    /// <summary>
    /// Calls the same Module1.SwapNative as SwapOperator.SwapWith, so the two structs differ only
    /// in the pointer type they accept.
    /// </summary>
    [MiscellaneousBits(64), NativeCppClass, DebugInfoInPDB]
          internal struct ExchangeOperator
    {
        [SpecialName]
        public static unsafe void ExchangeWith(ExchangeOperator* destination, ExchangeOperator* source)
        {
            Module1.SwapNative(destination, source);
        }
    }
}

namespace NativeStd
{
    [MiscellaneousBits(64), NativeCppClass, DebugInfoInPDB]
          internal struct AssignOperator
    {
        [SpecialName]
        public static unsafe void AssignFrom(AssignOperator* destination, AssignOperator* source)
        {
            Module1.AssignStatelessKeyComparer(destination, source);
        }
    }
}

namespace NativeStd
{
    [MiscellaneousBits(64), NativeCppClass, DebugInfoInPDB]
          internal struct MoveAssignOperator
    {
        [SpecialName]
        public static unsafe void MoveAssign(MoveAssignOperator* destination, MoveAssignOperator* source)
        {
            Module1.AssignFrom(destination, source);
        }
    }
}

namespace Native
{
	/// <summary>
	/// Holds a raw FolderDatabaseImpl_t pointer without owning it: copying the struct copies only
	/// the address, nothing is freed when it goes out of use, and op_Implicit hands the address
	/// back unchanged.
	/// </summary>
	internal struct FolderDatabaseHandle
	{
		[SpecialName]
		public unsafe global::bc.FolderDatabaseImpl_t* op_Implicit()
		{
			global::bc.FolderDatabaseImpl_t* result = this.mValue;
			return result;
		}

		public unsafe FolderDatabaseHandle(global::bc.FolderDatabaseImpl_t* aValue)
		{
		    this.mValue = aValue;
		}

		private unsafe global::bc.FolderDatabaseImpl_t* mValue;
	}
}

namespace Native
{
	/// <summary>
	/// Same non-owning pattern as FolderDatabaseHandle, for an int pointer.
	/// </summary>
	internal struct IntPointerWrapper
	{
		[SpecialName]
		public unsafe int* op_Implicit()
		{
			int* result = this.mValue;
			return result;
		}

		public unsafe IntPointerWrapper(int* aValue)
		{
		    this.mValue = aValue;
		}

		private unsafe int* mValue;
	}
}

namespace Native
{
	/// <summary>
	/// Same non-owning pattern, for a gfi.Folder_t pointer.
	/// </summary>
	internal struct FolderPointerWrapper
	{
		[SpecialName]
		public unsafe global::gfi.Folder_t* op_Implicit()
		{
			global::gfi.Folder_t* result = this.mValue;
			return result;
		}

		public unsafe FolderPointerWrapper(global::gfi.Folder_t* aValue)
		{
		    this.mValue = aValue;
		}

		private unsafe global::gfi.Folder_t* mValue;
	}
}

namespace Native
{
	/// <summary>
	/// Same non-owning pattern, for a gfi.List_t pointer.
	/// </summary>
	internal struct ListPointerWrapper
	{
		[SpecialName]
		public unsafe global::gfi.List_t* op_Implicit()
		{
			global::gfi.List_t* result = this.mValue;
			return result;
		}

		public unsafe ListPointerWrapper(global::gfi.List_t* aValue)
		{
		    this.mValue = aValue;
		}

		private unsafe global::gfi.List_t* mValue;
	}
}

namespace gdx
{
	/// <summary>
	/// The layout attribute fixes the size at 32 bytes although no fields are declared, so its
	/// contents are reached only through the pointers that Assign and Destroy pass to Module1.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct XferTypes_t
	{
		[SpecialName]
		public static unsafe void Assign(XferTypes_t* destination, XferTypes_t* source)
		{
			Module1.AssignNativeObject(destination, source);
		}

		[SpecialName]
		public static unsafe void Destroy(XferTypes_t* value)
		{
			Module1.DestroyNativeObjectLifetime(value);
		}
	}
}

namespace NativeStd
{
	[MiscellaneousBits(64)]
	[NativeCppClass]
	[DebugInfoInPDB]
	internal struct ReassignOperator
	{
		[SpecialName]
		public static unsafe void Reassign(ReassignOperator* destination, ReassignOperator* source)
		{
			Module1.IdentityAxo(destination);
		}
	}
}

namespace Native
{
	internal partial class DataStoreHandle : IDisposable
	{
		/// <summary>
		/// Runs once for the type; Reset compares held pointers against this address and never
		/// deletes it.
		/// </summary>
		static unsafe DataStoreHandle()
		{
			DataStoreHandle.mcFinalizedPtr = (void*)-1;
		}

		/// <summary>
		/// With disposing true (from Dispose()) the handle is left empty. With false it is set to
		/// the sentinel, so any later Reset on the same handle skips deletion because the held
		/// value is the sentinel.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseDataStoreOnDispose();
			}
			else
			{
				this.ReleaseDataStoreOnFinalize();
			}
		}

		/// <summary>
		/// Takes ownership of p: Reset or Dispose will delete it, unless p is the very pointer
		/// being reset to.
		/// </summary>
		public unsafe DataStoreHandle(global::bc.DataStore_t* p)
		{
		    this.mPtr = p;
		}

		public unsafe DataStoreHandle()
        {
            this.mPtr = null;
        }

		public unsafe void Reset()
		{
			this.Reset(null);
		}

		/// <summary>
		/// SuppressFinalize comes after the release so the object is not queued for finalization
		/// once it has been released explicitly.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private unsafe global::bc.DataStore_t* mPtr;

		/// <summary>
		/// Shared by every handle and set only in the static constructor.
		/// </summary>
		private static unsafe void* mcFinalizedPtr;

		/// <summary>
		/// The held pointer of aHandle (operator*).
		/// </summary>
		public static unsafe bc.DataStore_t* op_PointerDereference(DataStoreHandle aHandle)
		{
			// Returns the raw pointer as held. That is null after Reset() or Dispose() and the
			// sentinel after the finalizer path, so callers must check it before dereferencing.
			return aHandle.mPtr;
		}

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(bc.DataStore_t* aPtr)
		{
			// The field is replaced before the old object is deleted, so the handle never holds a
			// deleted pointer. Example: holding A, Reset(A) keeps A and deletes nothing; Reset(B)
			// holds B and deletes A; holding null or the sentinel, nothing is deleted.
			bc.DataStore_t* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void ReleaseDataStoreOnDispose()
		{
			Reset((bc.DataStore_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void ReleaseDataStoreOnFinalize()
		{
			Reset((bc.DataStore_t*)mcFinalizedPtr);
		}
	}
}

namespace Native
{
	/// <summary>
	/// The Color property and the drawing code both cast Items entries to ColorComboBoxItem_t, so
	/// an item of any other type added from outside makes them throw InvalidCastException.
	/// </summary>
	internal class ColorComboBox_t : ComboBox
	{
		/// <summary>
		/// The names of the colours a route or track may take, from Color_Black to
		/// Color_Background (Transparent), in the order of gdb.Color_t.
		/// </summary>
		private static readonly string[] scColorNames =
		{
			"Black", "Dark Red", "Dark Green", "Dark Yellow", "Dark Blue", "Dark Magenta", "Dark Cyan", "Light Gray",
			"Dark Gray", "Red", "Green", "Yellow", "Blue", "Magenta", "Cyan", "White", "Transparent"
		};

		/// <summary>
		/// Their red, green and blue, red in the low byte (as ColorComboBoxItem_t takes them).
		/// </summary>
		private static readonly uint[] scColorValues =
		{
			0x000000u, 0x000080u, 0x008000u, 0x008080u, 0x800000u, 0x800080u, 0x808000u, 0xC0C0C0u,
			0x808080u, 0x0000FFu, 0x00FF00u, 0x00FFFFu, 0xFF0000u, 0xFF00FFu, 0xFFFF00u, 0xFFFFFFu, 0xFFFFFFu
		};

		/// <summary>
		/// An owner drawn list of the colours, each a small box of its colour and its name.
		/// </summary>
		public ColorComboBox_t()
		{
			// Starts empty, so the box shows no text for an empty selection until NoSelectionText
			// is set.
			this.mNoSelectionText = string.Empty;
			// OwnerDrawFixed makes the control call OnDrawItem for every item, all at the same
			// height. DropDownList prevents typing, so the selection is always one of the items or
			// none.
			base.DrawMode = DrawMode.OwnerDrawFixed;
			base.DropDownStyle = ComboBoxStyle.DropDownList;
			// The loop is bounded by scColorNames and indexes scColorValues with the same i, so
			// both tables must have equal length and order. Color_Black + i assumes the Color_t
			// members run consecutively from Color_Black in that order. Each name is a resource
			// key, so the shown text is the looked-up string.
			for (int i = 0; i < scColorNames.Length; i++)
			{
				base.Items.Add(new ColorComboBoxItem_t(Module1.GetResManager().GetString(scColorNames[i]), global::gdb.Color_t.Color_Black + i, scColorValues[i]));
			}
		}

		public global::gdb.Color_t Color
		{
			get
			{
				global::gdb.Color_t result;
				// An index of -1 (nothing selected) reports Color_Default rather than any listed
				// colour.
				if (base.SelectedIndex == -1)
				{
					result = global::gdb.Color_t.Color_Default;
				}
				else
				{
				    result = ((ColorComboBoxItem_t) base.Items[base.SelectedIndex]).NamedColor;
				}
				return result;
			}
			set
			{
				// Linear search for the first item with this Color_t. Setting SelectedIndex raises
				// SelectedIndexChanged, and through it ColorChanged.
				for (int i = 0; i < base.Items.Count; i++)
				{
				    if (value != ((ColorComboBoxItem_t) base.Items[i]).NamedColor)
				        continue;
				    base.SelectedIndex = i;
				    return;
				}
				// A colour with no item, such as Color_Default, clears the selection, and the
				// closed box then shows NoSelectionText.
				base.SelectedIndex = -1;
			}
		}

		public string NoSelectionText
		{
			get
			{
				string mNoSelectionText = this.mNoSelectionText;
				return mNoSelectionText;
			}
			set => this.mNoSelectionText = value;
		}

		public event EventHandler ColorChanged;

		[SpecialName]
		protected void raise_ColorChanged(object value0, EventArgs value1)
		{
			// Copying the delegate to a local makes the null check and the call use the same
			// invocation list.
			EventHandler colorChangedEvent = this.ColorChanged;
			if (colorChangedEvent != null)
			{
				colorChangedEvent(value0, value1);
			}
		}

		protected override void OnSelectedIndexChanged(EventArgs aEventArgs)
		{
			// The base runs first, so SelectedIndexChanged subscribers are notified before
			// ColorChanged subscribers.
			base.OnSelectedIndexChanged(aEventArgs);
			this.OnColorChanged(EventArgs.Empty);
		}

		protected virtual void OnColorChanged(EventArgs e)
		{
			this.raise_ColorChanged(this, e);
		}

		/// <summary>
		/// Owner drawn: the item's colour in a box with a dark edge, its name beside it; with no
		/// item, NoSelectionText.
		/// </summary>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			// Example for Bounds at (0, 0) with width 100 and height 17: text starts at 2. The box
			// is 13 by 13 at (2, 2), since (17 - 13) / 2 = 2. Its Right is 15, so the text moves
			// to 15 + 4 = 19 and gets width 100 - 19 - 2 = 79.
			int lTextLeft = e.Bounds.X + scBoxPadding;
			string lText = this.mNoSelectionText;
			// Index -1 is what the closed box gets when nothing is selected; the range check sends
			// that case, and any index past the items, to NoSelectionText.
			if (e.Index >= 0 && e.Index < base.Items.Count)
			{
				ColorComboBoxItem_t lItem = (ColorComboBoxItem_t)base.Items[e.Index];
				Rectangle lBox = new Rectangle(lTextLeft, e.Bounds.Y + (e.Bounds.Height - scColorHeight) / 2, scColorWidth, scColorHeight);
				// The brush is disposed after the fill. The edge uses a shared system pen, which
				// must not be disposed.
				using (SolidBrush lBrush = new SolidBrush(lItem.Color))
				{
					e.Graphics.FillRectangle(lBrush, lBox);
				}
				e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, lBox);
				lTextLeft = lBox.Right + 2 * scBoxPadding;
				lText = lItem.Text;
			}
			// Math.Max keeps the width at zero or more when the control is narrower than the box
			// plus padding; EndEllipsis trims names that do not fit.
			Rectangle lBounds = new Rectangle(lTextLeft, e.Bounds.Y, Math.Max(0, e.Bounds.Right - lTextLeft - scBoxPadding), e.Bounds.Height);
			TextRenderer.DrawText(e.Graphics, lText, e.Font ?? this.Font, lBounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			e.DrawFocusRectangle();
			// Called last, so DrawItem subscribers draw on top of the finished item.
			base.OnDrawItem(e);
		}

		/// <summary>
		/// The padding is applied once before the box and twice between the box and the text.
		/// </summary>
		private static readonly int scBoxPadding = 2;

		private static readonly int scColorHeight = 13;

		private static readonly int scColorWidth = 13;

		private string mNoSelectionText;

		/// <summary>
		/// Holds the shown text, the Color_t and the drawing Color. ToString returns the text,
		/// which the ComboBox uses as the item's text.
		/// </summary>
		private class ColorComboBoxItem_t
		{
			public ColorComboBoxItem_t(string aText, global::gdb.Color_t aNamedColor, uint aColor)
			{
				this.mText = aText;
				this.mNamedColor = aNamedColor;
				// Alpha 255 is opaque. The Color_Background item gets alpha 0, so its fill paints
				// nothing and only the dark edge shows.
				int num = 255;
				if (this.mNamedColor == global::gdb.Color_t.Color_Background)
				{
					num = 0;
				}
				// Bytes are taken from low to high as red, green and blue: 0x123456 gives red
				// 0x56, green 0x34 and blue 0x12. The ushort cast keeps the low 16 bits before the
				// shift, which still leaves the middle byte as green.
				this.mColor = global::System.Drawing.Color.FromArgb(num, (int)((byte)(aColor & 255u)), (int)((byte)(((ushort)aColor >> 8 & 255) & 255u)), (int)((byte)(aColor >> 16 & 255u)));
			}

			public override string ToString()
			{
				string result = this.mText;
				return result;
			}

			public string Text
			{
				get {
					string mText = this.mText;
					return mText;
				}
			}

			public global::gdb.Color_t NamedColor
			{
				get {
					global::gdb.Color_t mNamedColor = this.mNamedColor;
					return mNamedColor;
				}
			}

			public global::System.Drawing.Color Color
			{
				get {
					global::System.Drawing.Color mColor = this.mColor;
					return mColor;
				}
			}

			private string mText;

			private global::gdb.Color_t mNamedColor;

			private global::System.Drawing.Color mColor;
		}
	}
}
