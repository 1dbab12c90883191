/*
 * A map balloon for an overlay, made of an icon, an editable name box bound to the overlay's Name,
 * and a warning label spanning the row below. The constructor builds the controls, binds the name,
 * fixes the box's minimum size and takes the first balloon position. It then subscribes to the
 * overlay's download changes and to the main form's screen-size, scale and map-drawn events. Each
 * of those three map events recomputes the position and pushes it through the Position setter,
 * which raises PositionChanged only for a new value.
 */
namespace bc {
   using System;
   using System.ComponentModel;
   using System.Diagnostics.CodeAnalysis;
   using System.Drawing;
   using System.Runtime.CompilerServices;
   using System.Runtime.InteropServices;
   using System.Windows.Forms;

   internal partial class JnxOverlayProperties_t : UserControl, PositionableIntf_t
   {
      private EventHandler mPositionChanged;

      private JnxOverlayTag_t mOverlay = default(JnxOverlayTag_t);

      private PositionTag_t mPosition = default(PositionTag_t);

      private Container mComponents = default(Container);

      private Native.ResizableTextBox_t mName = default(Native.ResizableTextBox_t);

      private PictureBox mOverlayPicture = default(PictureBox);

      private Label mWarningLabel = default(Label);

      /// <summary>
      /// Created empty in the constructor and released last in Dispose, after the base control.
      /// </summary>
      private readonly Native.NativeResource2 mSelectionObserver = default(Native.NativeResource2);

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
      /// Copies the handler list to a local first, so a concurrent removal between the null check
      /// and the call cannot leave it null.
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

      /// <summary>
      /// The balloon of a BirdsEye overlay, built as the KML overlay's balloon; it holds no
      /// native selection observer of its own (an empty handle).
      /// </summary>
      public JnxOverlayProperties_t(JnxOverlayTag_t aOverlayTag)
      {
         // Stays false if any step below throws; the finally block then disposes the half-built
         // control before the exception leaves the constructor.
         bool flag = false;
         try
         {
            mOverlay = aOverlayTag;
            mSelectionObserver = new Native.NativeResource2();
            InitializeComponent();
            Display();
            mOverlayPicture.Image = Module1.GetResManager2().Image("JnxOverlay");
            // The laid-out size of the name box becomes its minimum before ShrinkToAutomaticWidth
            // runs.
            Size size = mName.Size;
            mName.MinimumSize = size;
            Module1.ShrinkToAutomaticWidth(mName);
            // Sets the field directly, so no PositionChanged is raised while the control is still
            // being built.
            mPosition = CalculateBalloonPosition();
            mOverlay.DownloadChanged += new EventHandler(HandleDownloadChanged);
            Module1.GetMainForm().Events().ScreenSizeChanged += new ScreenSizeHandler_t(HandleScreenSizeChanged);
            Module1.GetMainForm().Events().ScaleUpdated += new ScaleUpdatedHandler_t(HandleScaleUpdated);
            Module1.GetMainForm().Events().MapFinishedDrawing += new MapDrawingStateHandler_t(HandleMapFinishedDrawing);
            // Runs the handler once so the name box starts with the right read-only state.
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

      public JnxOverlayTag_t JnxOverlay {
         get {
            JnxOverlayTag_t jovlOverlayTag_t = default(JnxOverlayTag_t);
            jovlOverlayTag_t = mOverlay;
            return jovlOverlayTag_t;
         }
      }

      public virtual PositionTag_t Position {
         get {
            PositionTag_t positionTag_t = default(PositionTag_t);
            positionTag_t = mPosition;
            return positionTag_t;
         }
         set {
            // The first assignment always stores and notifies, because the current position is
            // still null; later ones notify only when the new value differs.
            if (Module1.PositionTagEquals(mPosition, null) || Module1.PositionTagNotEquals(value,mPosition)) {
               mPosition = value;
               OnPositionChanged(EventArgs.Empty);
            }
         }
      }

      /// <summary>
      /// A height of 0 in MaximumSize leaves the height unbounded, so the name box and warning
      /// label cap only their widths, at 175 and 200 pixels.
      /// </summary>
      private void InitializeComponent()
      {
         TableLayoutPanel layout = null;
         ComponentResourceManager resources = null;
         layout = null;
         resources = new ComponentResourceManager(typeof(JnxOverlayProperties_t));
         mName = new Native.ResizableTextBox_t();
         mOverlayPicture = new PictureBox();
         mWarningLabel = new Label();
         layout = new TableLayoutPanel();
         layout.SuspendLayout();
         ((ISupportInitialize)(mOverlayPicture)).BeginInit();
         SuspendLayout();
         resources.ApplyResources(layout, "theMainLayout");
         layout.Controls.Add(mName, 1, 0);
         layout.Controls.Add(mOverlayPicture, 0, 0);
         layout.Controls.Add(mWarningLabel, 0, 1);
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
         resources.ApplyResources(mWarningLabel, "mWarningLabel");
         layout.SetColumnSpan(mWarningLabel, 2);
         mWarningLabel.MaximumSize = new Size(200, 0);
         mWarningLabel.Name = "mWarningLabel";
         resources.ApplyResources(this, "$this");
         AutoScaleMode = AutoScaleMode.Font;
         Controls.Add(layout);
         Name = "JnxOverlayProperties_t";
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
         binding.Parse += new ConvertEventHandler(Native.Singleton_t<UserDataNamingConverter_t>.Instance.HandleJovlNameParse);
         mName.DataBindings.Add(binding);
         Module1.GetDelayedBinding().Register(mName);
      }

      private void OnPositionChanged(EventArgs aArgs)
      {
         raise_PositionChanged(this, aArgs);
      }

      private void HandleDownloadChanged(object aSender, EventArgs aArgs)
      {
         // The name is editable only while renaming is enabled; the sender and the download state
         // itself are not read here.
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
      /// The nested finally blocks make sure the base control and the selection observer are still
      /// disposed when an earlier step throws.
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
                  mSelectionObserver.Dispose();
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
