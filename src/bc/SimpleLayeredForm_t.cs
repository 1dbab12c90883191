/*
 * A layered form that stays at a fixed offset from its owner. Its own moves update the offset, and
 * when FollowParentMove is set, owner moves carry it along by the same offset. Internal moves are
 * wrapped in mIgnoreLocationChange so they do not rewrite the offset. Alpha is applied as the
 * form's opacity, and a change made while the form is hidden is kept until it is shown. Render
 * draws the form and its controls into a bitmap.
 */
namespace bc {
   using System;
   using System.Diagnostics.CodeAnalysis;
   using System.Drawing;
   using System.Drawing.Imaging;
   using System.Runtime.InteropServices;
   using System.Windows.Forms;
   using System.Windows.Forms.VisualStyles;

   internal partial class SimpleLayeredForm_t : Form
   {
      private const int WS_EX_LAYERED = 0x80000;

      private byte mAlpha = 0;

      private bool mFollowParentMove = false;

      /// <summary>
      /// True only during moves this form makes itself, so HandleThisLocationChanged skips them.
      /// </summary>
      private bool mIgnoreLocationChange = false;

      /// <summary>
      /// Set when a blend is asked for while hidden; OnVisibleChanged applies it and clears it.
      /// </summary>
      private bool mUpdateOnVisibleChanged = false;

      /// <summary>
      /// This form's location minus the owner's: an owner at (100, 50) and a form at (130, 80) give
      /// (30, 30).
      /// </summary>
      private Size mOffsetFromParentLocation;

      private readonly Native.SafeBitmapHandle mBitmap;

      /// <summary>
      /// Shows fully opaque over aOwner and keeps its offset from the owner when the owner moves
      /// (while FollowParentMove is set).
      /// </summary>
      public SimpleLayeredForm_t(Form aOwner)
      {
         mBitmap = new Native.SafeBitmapHandle();
         mAlpha = 255;
         Owner = aOwner;
         // aOwner must not be null, since its LocationChanged event is subscribed here.
         aOwner.LocationChanged += HandleOwnerLocationChanged;
         LocationChanged += HandleThisLocationChanged;
      }

      /// <summary>
      /// Draws the form, background and controls, into the form's bitmap and repaints it.
      /// </summary>
      private void Render()
      {
         // A zero width or height is skipped, since a Bitmap cannot be created with an empty size.
         if (Width > 0 && Height > 0)
         {
            Bitmap lBitmap = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
            DrawToBitmap(lBitmap, new Rectangle(Point.Empty, Size));
            mBitmap.Reset(lBitmap);
            Invalidate(true);
         }
      }

      /// <summary>
      /// Applies Alpha to the whole form; while hidden, the blend waits until it is shown.
      /// </summary>
      private void UpdateBlending()
      {
         if (!Visible)
         {
            mUpdateOnVisibleChanged = true;
            return;
         }
         Opacity = mAlpha / 255.0;
      }

      private void UpdatePosition()
      {
         // Update forces any pending paint of the form to run now.
         Update();
      }

      private void Cleanup()
      {
         // Unsubscribes from the current owner only when there is one.
         if (Owner != null)
         {
            Owner.LocationChanged -= HandleOwnerLocationChanged;
         }
         LocationChanged -= HandleThisLocationChanged;
      }

      public void RefreshForm(ref Point aNewLocation)
      {
         // Moves the form without rewriting the stored offset, then redraws and blends it.
         try
         {
            mIgnoreLocationChange = true;
            Location = aNewLocation;
         }
         finally
         {
            mIgnoreLocationChange = false;
         }

         Render();
         UpdateBlending();
      }

      public byte Alpha {
         get {
            byte bRet = 0;
            bRet = mAlpha;
            return bRet;
         }
         set {
            if (mAlpha != value)
            {
               mAlpha = value;
               UpdateBlending();
            }
         }
      }

      public bool FollowParentMove {
         [return: MarshalAs(UnmanagedType.U1)]
         get {
            bool bRet = false;
            bRet = mFollowParentMove;
            return bRet;
         }
         [param: MarshalAs(UnmanagedType.U1)]
         set {
            mFollowParentMove = value;
         }
      }

      protected override CreateParams CreateParams {
         get {
            CreateParams cpRet = default(CreateParams);
            cpRet = base.CreateParams;
            cpRet.ExStyle = cpRet.ExStyle | WS_EX_LAYERED;
            CreateParams CreateParams = default(CreateParams);
            CreateParams = cpRet;
            return CreateParams;
         }
      }

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         Size size = default(Size);
         Point pOwner = default(Point);
         Point pNew = default(Point);
         Point pThat = Location;
         pOwner = Owner.Location;
         pNew = Location;
         pOwner = Owner.Location;
         // The offset is recorded once the form has loaded, from its first location.
         size = new Size(pNew.X - pOwner.X, pThat.Y - pOwner.Y);
         mOffsetFromParentLocation = size;
         Render();
         UpdateBlending();
      }

      protected override void OnVisibleChanged(EventArgs e)
      {
         base.OnVisibleChanged(e);
         if (Visible && mUpdateOnVisibleChanged)
         {
            UpdateBlending();
            mUpdateOnVisibleChanged = false;
         }
      }

      private void HandleOwnerLocationChanged(object aSender, EventArgs e)
      {
         if (mFollowParentMove == false)
         {
            return;
         }

         try
         {
            mIgnoreLocationChange = true;
            Point pOwner = Owner.Location;
            Point pNew = default(Point);
            pOwner = Owner.Location;
            // With the offset (30, 30), an owner moved to (200, 60) puts this form at (230, 90).
            pNew = new Point(pOwner.X + mOffsetFromParentLocation.Width, pOwner.Y + mOffsetFromParentLocation.Height);
            Location = pNew;
         }
         finally
         {
            mIgnoreLocationChange = false;
         }

         UpdatePosition();
      }

      private void HandleThisLocationChanged(object aSender, EventArgs e)
      {
         // Moves made by this form itself, or made while it is hidden, leave the offset unchanged.
         if (mIgnoreLocationChange || Visible == false)
         {
            return;
         }

         Size size = default(Size);
         Point pOwner = default(Point);
         Point pNew = default(Point);
         Point pThat = Location;
         pOwner = Owner.Location;
         pNew = Location;
         pOwner = Owner.Location;
         size = new Size(pNew.X - pOwner.X, pThat.Y - pOwner.Y);
         mOffsetFromParentLocation = size;
         UpdatePosition();
      }

      /// <summary>
      /// Cleanup, base disposal and the bitmap release each run even if an earlier step throws.
      /// </summary>
      protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
      {
         if (aDisposing)
         {
            try
            {
               Cleanup();
            }
            finally
            {
               try
               {
                  base.Dispose(true);
               }
               finally
               {
                  mBitmap.Dispose();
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
