/*
 * A map balloon for a KML overlay, showing an icon beside a name box bound to the overlay's Name
 * property. Construction builds the controls, binds and sizes the name and computes the first
 * position. It then subscribes to the overlay's download changes and to the main form's
 * screen-size, scale and map-drawn events. Each of those map events recomputes the balloon
 * position and passes it through the Position setter, which raises PositionChanged only when the
 * position is new or none was set.
 */
namespace bc {
   using System;
   using System.ComponentModel;
   using System.Diagnostics.CodeAnalysis;
   using System.Drawing;
   using System.Runtime.CompilerServices;
   using System.Runtime.InteropServices;
   using System.Windows.Forms;

   internal partial class KmlOverlayProperties_t : UserControl, PositionableIntf_t
   {
      private EventHandler mPositionChanged;

      private KmlOverlayTag_t mOverlay = default(KmlOverlayTag_t);

      private PositionTag_t mPosition = default(PositionTag_t);

      private Container mComponents = default(Container);

      private Native.ResizableTextBox_t mName = default(Native.ResizableTextBox_t);

      private PictureBox mOverlayPicture = default(PictureBox);

      /// <summary>
      /// The add and remove accessors are synchronized on the instance, so concurrent subscriptions
      /// cannot lose a handler.
      /// </summary>
      public virtual event EventHandler PositionChanged {
         [MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add {
            mPositionChanged = (EventHandler)(Delegate.Combine(mPositionChanged, value));
         }
         [MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove {
            mPositionChanged = (EventHandler)(Delegate.Remove(mPositionChanged, value));
         }
      }

      /// <summary>
      /// Reads the handler list once into a local before the null check, so the invoked list cannot
      /// change in between.
      /// </summary>
      [SpecialName]
      protected virtual void raise_PositionChanged(object value0, EventArgs value1)
      {
         EventHandler handler = null;
         handler = mPositionChanged;
         if (!(handler == null))
         {
            handler(value0, value1);
         }
      }

      public KmlOverlayProperties_t(KmlOverlayTag_t aOverlayTag)
      {
         // If a step throws, the flag stays false and the finally block disposes the partly built
         // control.
         bool flag = false;
         try
         {
            mOverlay = aOverlayTag;
            InitializeComponent();
            Display();
            mOverlayPicture.Image = Module1.GetResManager2().Image("KmlOverlay_19");
            Size size = mName.Size;
            mName.MinimumSize = size;
            Module1.ShrinkToAutomaticWidth(mName);
            // Stored without the setter, so construction raises no PositionChanged.
            mPosition = CalculateBalloonPosition();
            mOverlay.DownloadChanged += new EventHandler(HandleDownloadChanged);
            Module1.GetMainForm().Events().ScreenSizeChanged += new ScreenSizeHandler_t(HandleScreenSizeChanged);
            Module1.GetMainForm().Events().ScaleUpdated += new ScaleUpdatedHandler_t(HandleScaleUpdated);
            Module1.GetMainForm().Events().MapFinishedDrawing += new MapDrawingStateHandler_t(HandleMapFinishedDrawing);
            // Applies the current rename permission once, before any download change arrives.
            HandleDownloadChanged(this, EventArgs.Empty);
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

      public KmlOverlayTag_t Overlay {
         get {
            KmlOverlayTag_t kovlOverlay = default(KmlOverlayTag_t);
            kovlOverlay = mOverlay;
            return kovlOverlay;
         }
      }

      public virtual PositionTag_t Position {
         get {
            PositionTag_t positionTag_t = default(PositionTag_t);
            positionTag_t = mPosition;
            return positionTag_t;
         }
         set {
            // A null current position always counts as a change; otherwise an equal value is
            // ignored and no event is raised.
            if (Module1.PositionTagEquals(mPosition, null) || Module1.PositionTagNotEquals(value,mPosition)) {
               mPosition = value;
               OnPositionChanged(EventArgs.Empty);
            }
         }
      }

      private void InitializeComponent()
      {
         TableLayoutPanel layout = null;
         ComponentResourceManager resources = null;
         layout = null;
         resources = new ComponentResourceManager(typeof(KmlOverlayProperties_t));
         mName = new Native.ResizableTextBox_t();
         mOverlayPicture = new PictureBox();
         layout = new TableLayoutPanel();
         layout.SuspendLayout();
         ((ISupportInitialize)(mOverlayPicture)).BeginInit();
         SuspendLayout();
         resources.ApplyResources(layout, "theMainLayout");
         layout.Controls.Add(mName, 1, 0);
         layout.Controls.Add(mOverlayPicture, 0, 0);
         layout.Name = "theMainLayout";
         resources.ApplyResources(mName, "mName");
         Color color;
         Size size;
         Size size2;
         color = SystemColors.Window;
         mName.BackColor = color;
         mName.BorderStyle = BorderStyle.None;
         size2 = new Size(175, 0);
         mName.MaximumSize = size2;
         size = new Size(50, 22);
         mName.MinimumSize = size;
         mName.Name = "mName";
         resources.ApplyResources(mOverlayPicture, "mOverlayPicture");
         mOverlayPicture.Name = "mOverlayPicture";
         mOverlayPicture.TabStop = false;
         resources.ApplyResources(this, "$this");
         AutoScaleMode = AutoScaleMode.Font;
         Controls.Add(layout);
         Name = "KmlOverlayProperties_t";
         layout.ResumeLayout(false);
         layout.PerformLayout();
         ((ISupportInitialize)(mOverlayPicture)).EndInit();
         ResumeLayout(false);
         PerformLayout();
      }

      private void Display()
      {
         Binding binding = null;
         binding = new Binding("Text", mOverlay, "Name", true, DataSourceUpdateMode.OnValidation);
         // Edits are written back to the overlay on validation, after passing through the naming
         // converter's KML parse handler.
         binding.Parse += new ConvertEventHandler(Native.Singleton_t<UserDataNamingConverter_t>.Instance.HandleKovlNameParse);
         mName.DataBindings.Add(binding);
         Module1.GetDelayedBinding().Register(mName);
      }

      private void OnPositionChanged(EventArgs aArgs)
      {
         raise_PositionChanged(this, aArgs);
      }

      private void HandleDownloadChanged(object aSender, EventArgs aArgs)
      {
         mName.ReadOnly = Module1.GetUserDataEditor().RenameEnabled() == false;
      }

      private void HandleScaleUpdated()
      {
         Position = CalculateBalloonPosition();
      }

      private void HandleScreenSizeChanged()
      {
         Position = CalculateBalloonPosition();
      }

      private void HandleMapFinishedDrawing()
      {
         Position = CalculateBalloonPosition();
      }

      /// <summary>
      /// Cleanup runs first, and base disposal follows in a finally block so it happens even if
      /// Cleanup throws.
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
