/*
 * Pairs a foreground form with a borderless background window that shows a bitmap. The
 * foreground's magenta back colour is also its transparency key, so only its controls are drawn
 * and the background shows through the rest. Background_t follows the foreground: on Load it takes
 * the foreground's owner and becomes the foreground's owner, keeping itself just beneath it. On
 * every alpha or size change it redraws the stretched bitmap and sets its opacity from the
 * foreground's Alpha. Closing the foreground closes the background, and disposing the foreground
 * disposes it if that has not already happened.
 */
namespace bc {
   using System;
   using bc;
   using System.Diagnostics.CodeAnalysis;
   using System.Drawing;
   using System.Drawing.Imaging;
   using System.Runtime.CompilerServices;
   using System.Runtime.InteropServices;
   using System.Windows.Forms;
   using System.Windows.Forms.VisualStyles;

   internal partial class LayeredForm_t : Form
   {
      private EventHandler mAlphaChanged;

      /// <summary>
      /// Set to 255, fully opaque, by the constructor; changes raise AlphaChanged, which the
      /// background uses to update its opacity.
      /// </summary>
      private byte mAlpha = 0;

      private LayeredForm_t.Background_t mBackground = default(LayeredForm_t.Background_t);

      public LayeredForm_t(Native.SafeBitmapHandle aBackgroundBitmap)
      {
         Point pt = default(Point);
         Color color = default(Color);
         Size size = default(Size);
         bool bOk = false;
         try
         {
            mAlpha = 255;
            Name = "LayeredForm_t";
            size = new Size(100, 100);
            Size = size;
            // Magenta is used as both back colour and transparency key, so the form's own
            // background is not drawn.
            color = Color.Magenta;
            BackColor = color;
            color = BackColor;
            TransparencyKey = color;
            pt = new Point(250, 250);
            Location = pt;
            // Manual start position keeps the form at the location set just above.
            StartPosition = FormStartPosition.Manual;
            // The background is created last; if anything here throws, the finally block disposes
            // the form.
            mBackground = new Background_t(this, aBackgroundBitmap);
            bOk = true;
         }
         finally
         {
            if (!bOk)
            {
               base.Dispose(true);
            }
         }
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
               raise_AlphaChanged(this, EventArgs.Empty);
            }
         }
      }

      public event EventHandler AlphaChanged {
         [MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add {
            mAlphaChanged = (EventHandler)(Delegate.Combine(mAlphaChanged, value));
         }
         [MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove {
            mAlphaChanged = (EventHandler)(Delegate.Remove(mAlphaChanged, value));
         }
      }

      [SpecialName]
      protected void raise_AlphaChanged(object value0, EventArgs value1)
      {
         EventHandler handler = null;
         handler = mAlphaChanged;
         if (!(handler == null))
         {
            handler(value0, value1);
         }
      }

      /// <summary>
      /// Disposes the background form unless its closing already did.
      /// </summary>
      private void Cleanup()
      {
         // A closed background may already be disposed, so it is disposed here only if it is not.
         if (mBackground != null && !mBackground.IsDisposed)
         {
            mBackground.Dispose();
         }
         mBackground = null;
      }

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
               base.Dispose(true);
            }
         }
         else
         {
            base.Dispose(false);
         }
      }

      private partial class Background_t : Form
      {
         /// <summary>
         /// The borderless window under aForeground that shows aBitmap (taken over) blended at the
         /// foreground's alpha. It follows the foreground's load, size, alpha and closing.
         /// </summary>
         public Background_t(LayeredForm_t aForeground, Native.SafeBitmapHandle aBitmap)
         {
            mForeground = aForeground;
            mBitmap = new Native.SafeBitmapHandle(aBitmap);
            // A separate handle for the scaled copy drawn in UpdateBlending.
            mScaledBitmap = new Native.SafeBitmapHandle();
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Location = mForeground.Location;
            Size = mForeground.Size;
            // These four subscriptions are removed again by Cleanup.
            mForeground.Load += new EventHandler(HandleForegroundLoad);
            mForeground.FormClosing += new FormClosingEventHandler(HandleForegroundClosing);
            mForeground.AlphaChanged += new EventHandler(HandleForegroundAlphaChanged);
            mForeground.SizeChanged += new EventHandler(HandleForegroundSizeChanged);
         }

         /// <summary>
         /// Shows the bitmap stretched to the window and the whole window at the foreground's
         /// alpha: the portable form of a per-pixel layered window.
         /// </summary>
         private void UpdateBlending()
         {
            Bitmap lSource = mBitmap.Get();
            // A missing bitmap or an empty window skips the redraw, but location and opacity are
            // still updated.
            if (lSource != null && Width > 0 && Height > 0)
            {
               Bitmap lScaled = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
               using (Graphics lGraphics = Graphics.FromImage(lScaled))
               {
                  lGraphics.DrawImage(lSource, new Rectangle(0, 0, Width, Height));
               }
               BackgroundImage = lScaled;
               mScaledBitmap.Reset(lScaled);
            }
            Location = mForeground.Location;
            // Example: an Alpha of 128 gives an opacity of about 0.50.
            Opacity = mForeground.Alpha / 255.0;
         }

         /// <summary>
         /// Stops following the foreground.
         /// </summary>
         private void Cleanup()
         {
            // The null check makes a second call do nothing.
            if (mForeground != null)
            {
               mForeground.Load -= new EventHandler(HandleForegroundLoad);
               mForeground.FormClosing -= new FormClosingEventHandler(HandleForegroundClosing);
               mForeground.AlphaChanged -= new EventHandler(HandleForegroundAlphaChanged);
               mForeground.SizeChanged -= new EventHandler(HandleForegroundSizeChanged);
               mForeground = null;
            }
         }

         private const int WS_EX_LAYERED = 0x80000;

         private LayeredForm_t mForeground;

         private readonly Native.SafeBitmapHandle mBitmap = null;

         private readonly Native.SafeBitmapHandle mScaledBitmap;

         protected override CreateParams CreateParams {
            get {
               CreateParams cpRet = default(CreateParams);
               cpRet = base.CreateParams;
               // Adds the layered extended window style when the window handle is created.
               cpRet.ExStyle = cpRet.ExStyle | WS_EX_LAYERED;
               CreateParams CreateParams = default(CreateParams);
               CreateParams = cpRet;
               return CreateParams;
            }
         }

         private void HandleForegroundLoad(object aSender, EventArgs e)
         {
            // Taking the foreground's owner and then owning the foreground puts the background
            // between them, and an owned window always stays above its owner, so the foreground
            // stays on top.
            Owner = mForeground.Owner;
            mForeground.Owner = this;
            UpdateBlending();
            Show();
         }

         private void HandleForegroundClosing(object a, FormClosingEventArgs b)
         {
            // The foreground is released first so it is not closed along with the background as an
            // owned form.
            mForeground.Owner = null;
            Close();
         }

         private void HandleForegroundAlphaChanged(object a, EventArgs b)
         {
            UpdateBlending();
         }

         private void HandleForegroundSizeChanged(object a, EventArgs b)
         {
            // Only the size is copied here; UpdateBlending also resyncs the location.
            Size size = default(Size);
            size = mForeground.Size;
            Size = size;
            UpdateBlending();
         }

         /// <summary>
         /// Each release sits in a finally block, so the base form and both bitmap handles are
         /// still disposed if an earlier step throws.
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
                     try
                     {
                        mScaledBitmap.Dispose();
                     }
                     finally
                     {
                        mBitmap.Dispose();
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
}
