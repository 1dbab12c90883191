/*
 * Shows a list of links, which are file paths and web URLs, as large-icon rows, and keeps them in
 * step with a string list exchanged through the List property. Setting List or ReadOnly hands the
 * strings to a BackgroundWorker. On its worker thread it builds one ItemImageTag_t per link,
 * holding a thumbnail or an extension icon, and reports each through ProgressChanged, where
 * InsertNewItemTag adds the image to the shared image list and the row to the view. Users add,
 * edit, delete and open links through drag and drop, the context menu, double-click and keys, and
 * each user change raises ListChanged or FileLinkAdded. mIconDictionary lets rows of one extension
 * share a single image-list entry, and mItemTags holds the tag of each inserted row until
 * ResetToDefaults or Dispose releases it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace bc
{
internal partial class FilesListView_t : ListView
{
   private partial class ItemImageTag_t : IDisposable
   {
      private ListViewItem mItem;
      private readonly Native.ImageHolder mImage;

      /// <summary>
      /// The extension whose icon the row shows. When it is null or empty, the image, if there is
      /// one, belongs to this row alone.
      /// </summary>
      private string mIconExtension;

      public bool IsIcon
      {
         get
         {
            return ( ! string.IsNullOrEmpty( mIconExtension ) );
         }
      }

      public System.Windows.Forms.ListViewItem ListViewItem
      {
         get
         {
            return ( mItem );
         }
         set
         {
            mItem = value;
         }
      }

      public System.Drawing.Image Image
      {
         get
         {
            return ( mImage.Get() );
         }
         set
         {
            mImage.Reset( value );
         }
      }

      public string IconExtension
      {
         get
         {
            return ( mIconExtension );
         }
         set
         {
            mIconExtension = value;
         }
      }


      /// <summary>
      /// A row with the image of aImage, which the tag takes over (aImage is left empty).
      /// </summary>
      public ItemImageTag_t( ListViewItem aItem, Native.ImageHolder aImage )
      {
         mItem = aItem;
         mImage = new Native.ImageHolder( aImage );
      }

      /// <summary>
      /// A row with no image yet.
      /// </summary>
      public ItemImageTag_t( ListViewItem aItem )
      {
         mItem = aItem;
         mImage = new Native.ImageHolder();
      }

      /// <summary>
      /// The tag owns nothing managed besides its image, which Dispose releases.
      /// </summary>
      private void DisposeManagedResources()
      {
      }

      /// <summary>
      /// The image is released in finally, so it is freed even if DisposeManagedResources throws.
      /// </summary>
      protected virtual void Dispose( [ MarshalAs( UnmanagedType.I1 ) ] bool disposing )
      {
         if ( disposing )
         {
            try
            {
               DisposeManagedResources();
            }
            finally
            {
               mImage.Dispose();
            }
         }
      }


      public void Dispose()
      {
         Dispose( true );
         GC.SuppressFinalize( this );
      }
   }


   public event EventHandler ListChanged;
   public event EventHandler FileLinkAdded;

   /// <summary>
   /// Holds the tag of each row inserted by InsertNewItemTag. Tags are disposed only by
   /// ResetToDefaults or DisposeManagedResources, so a deleted row's tag stays here until one of
   /// them runs.
   /// </summary>
   private List< ItemImageTag_t >     mItemTags;
   /// <summary>
   /// Maps an extension to its image-list index. The value is -1 when GetIconImage has fetched the
   /// icon but ResolveTagImage has not yet added it to the list.
   /// </summary>
   private Dictionary< string, int >  mIconDictionary;
   /// <summary>
   /// The list to load once the cancelled worker run completes; null when nothing is waiting.
   /// </summary>
   private List< string >             mPendingTask;

   private BackgroundWorker     mImageCreator;
   private System.ComponentModel.Container      mComponents;
   private ContextMenuStrip mContextMenu;

   private ImageList mLargeImageList;

   private ToolStripMenuItem  mAddFileMenu;
   private ToolStripMenuItem  mAddUrlMenu;
   private ToolStripMenuItem  mDeleteLinkMenu;
   private ToolStripMenuItem  mEditLinkMenu;
   private ToolStripMenuItem  mViewLinkMenu;

   private bool     mReadOnly;
   private Label    mMessage;


   /// <summary>
   /// If any step throws, cleanup stays false and the finally disposes the half-built control.
   /// </summary>
   public FilesListView_t() : base()
   {
      mItemTags = new List< ItemImageTag_t >();
      mIconDictionary = new Dictionary< string, int >();

      mPendingTask = null;

      mImageCreator = new BackgroundWorker();
      mLargeImageList = new ImageList();

      mReadOnly = false;
      mMessage = new Label();

      bool cleanup = false;

      try
      {
         // Progress reports carry each built tag back to the UI thread, and cancellation lets
         // UpdateList stop a run when a newer list replaces it.
         mImageCreator.WorkerReportsProgress = true;
         mImageCreator.WorkerSupportsCancellation = true;
         mImageCreator.DoWork += new DoWorkEventHandler( HandleImageCreateStarting );
         mImageCreator.ProgressChanged += new ProgressChangedEventHandler( HandleImageCreateProgressChanged );
         mImageCreator.RunWorkerCompleted += new RunWorkerCompletedEventHandler( HandleImageCreateCompleted );

         mLargeImageList.ColorDepth = ColorDepth.Depth32Bit;
         // This one 64x64, 32-bit list holds every thumbnail and extension icon that rows refer to
         // by ImageIndex.
         mLargeImageList.ImageSize = new Size( 64, 64 );

         AllowDrop = true;

         ShowItemToolTips = true;

         View = View.LargeIcon;
         LargeImageList = mLargeImageList;

         mComponents = new System.ComponentModel.Container();

         mContextMenu = new ContextMenuStrip( mComponents );
         mViewLinkMenu = new ToolStripMenuItem();
         mEditLinkMenu = new ToolStripMenuItem();
         mDeleteLinkMenu = new ToolStripMenuItem();
         mAddFileMenu = new ToolStripMenuItem();
         mAddUrlMenu = new ToolStripMenuItem();
         mContextMenu.SuspendLayout();

         mContextMenu.Items.AddRange( new ToolStripItem[]
            {
               mViewLinkMenu,
               mEditLinkMenu,
               mDeleteLinkMenu,
               mAddFileMenu,
               mAddUrlMenu
            } );
         mContextMenu.Name = "mContextMenu";
         mContextMenu.Size = new System.Drawing.Size( 128, 214 );
         mContextMenu.Opening += new CancelEventHandler( HandleMenuOpening );

         mAddFileMenu.Name = "mAddFileMenu";
         mAddFileMenu.Size = new System.Drawing.Size( 127, 22 );
         mAddFileMenu.Text = Module1.GetResManager2().GetString( "Add new file link" );
         mAddFileMenu.Click += new EventHandler( HandleAddFile );

         mAddUrlMenu.Name = "mAddUrlMenu";
         mAddUrlMenu.Size = new System.Drawing.Size( 127, 22 );
         mAddUrlMenu.Text = Module1.GetResManager2().GetString( "Add new web link" );
         mAddUrlMenu.Click += new EventHandler( HandleAddWebLink );

         mDeleteLinkMenu.Name = "mDeleteLinkMenu";
         mDeleteLinkMenu.Size = new System.Drawing.Size( 127, 22 );
         mDeleteLinkMenu.Text = Module1.GetResManager2().GetString( "Delete" );
         mDeleteLinkMenu.Click += new EventHandler( HandleDeleteLink );

         mEditLinkMenu.Name = "mEditLinkMenu";
         mEditLinkMenu.Size = new System.Drawing.Size( 127, 22 );
         mEditLinkMenu.Text = Module1.GetResManager2().GetString( "Edit" );
         mEditLinkMenu.Click += new EventHandler( HandleEditLink );

         mViewLinkMenu.Name = "mViewLinkMenu";
         mViewLinkMenu.Size = new System.Drawing.Size( 127, 22 );
         mViewLinkMenu.Text = Module1.GetResManager2().GetString( "Open" );
         mViewLinkMenu.Click += new EventHandler( HandleViewLink );

         mContextMenu.ResumeLayout( false );
         mContextMenu.PerformLayout();

         ContextMenuStrip = mContextMenu;
         KeyDown += new KeyEventHandler( HandleKeyDown );

         // AllowDrop was set just above, so the hint label is always added here. It is docked on
         // top at twice its preferred height, and CheckMessageVisibility shows it only while the
         // view has no rows.
         if ( AllowDrop )
         {
            mMessage.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            mMessage.Text = Module1.GetResManager2().GetString( "Drag and drop files to add new links" );
            mMessage.Dock = DockStyle.Top;
            mMessage.Height = mMessage.PreferredHeight * 2;
            mMessage.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add( mMessage );
         }

         // The image list is handed to Module1.LoadImageListIcons before any row can refer to an
         // index in it.
         ResetToDefaults();

         cleanup = true;
      }
      finally
      {
         if ( ! cleanup )
            base.Dispose( true );
      }
   }


   /// <summary>
   /// Lets the user pick a file and appends it as a row. The new row's path goes to
   /// OnFileLinkAdded, so a bound waypoint gets FileLinkAdded instead of ListChanged. A cancelled
   /// dialog changes nothing.
   /// </summary>
   public void AddNewFile()
   {
      ItemImageTag_t    imageTag = null;
      string            newLink;

      imageTag = GetFileItem();
      if ( imageTag != null )
      {
         InsertNewItemTag( imageTag );
         newLink = imageTag.ListViewItem.Tag.ToString();
         OnFileLinkAdded( newLink );
      }
   }


   /// <summary>
   /// Asks for a URL and appends a web-link row. If the prompt is cancelled or yields no URI, the
   /// list is left unchanged and no event is raised.
   /// </summary>
   public void AddNewWebLink()
   {
      Uri uri = null;

      uri = GetWebLinkUri();

      if ( uri != null )
      {
         InsertNewItemTag( CreateWebLinkItem( uri ) );
         OnListChanged();
      }
   }


   /// <summary>
   /// Acts only when exactly one row is selected. A row with a tag has its link passed to
   /// Module1.LogObjectString; a row without one goes to EditLink unless the list is read-only.
   /// </summary>
   public void OpenLink()
   {
      ListViewItem item = null;

      if ( SelectedItems.Count == 1 )
      {
         item = SelectedItems[ 0 ];
         if ( item.Tag != null )
         {
            Module1.LogObjectString( item.Tag );
         }
         else
         {
            if ( ! ReadOnly )
            {
               EditLink();
            }
         }
      }
   }
 

 
   public System.Collections.Generic.List< string > List
   {
      // Lists each row's link in display order, using the row's tag and falling back to its text
      // when the tag is null.
      get
      {
         int i;
         System.Collections.Generic.List< string > list = null;

         list = new System.Collections.Generic.List< string >();
         for ( i = 0; i != Items.Count; i++ )
         {
            if ( Items[ i ].Tag != null )
            {
               list.Add( (string) Items[ i ].Tag );
            }
            else
            {
               list.Add( Items[ i ].Text );
            }
         }
         return ( list );
      }
      // Compares by count and membership only, so reordering alone never reloads. For example,
      // existing [a, a, b] and new [a, b, b] have equal counts and every existing entry occurs in
      // the new list, so nothing reloads. A null value or any other difference goes to UpdateList.
      set
      {
         int i;
         System.Collections.Generic.List< string > existingList;
         bool isDifferent = true;

         existingList = List;
         if ( ( value != null ) && ( value.Count == existingList.Count ) )
         {
            isDifferent = false;
            for ( i = 0; ( i < existingList.Count ) && ( ! isDifferent ); i++ )
            {
               isDifferent = ( ! value.Contains( existingList[ i ] ) ) ? true : false;
            }
         }

         if ( isDifferent )
         {
            // value is different. Remove the current content, and replace with the new value
            UpdateList( value );
         }
      }
   }


   /// <summary>
   /// A change reloads every row from the current List. HandleMenuOpening, HandleKeyDown,
   /// OnDragEnter and OpenLink check this flag before allowing edits.
   /// </summary>
   public bool ReadOnly 
   {
      [return: MarshalAs( UnmanagedType.I1 ) ]
      get
      {
         return ( mReadOnly );
      }
      [param: MarshalAs( UnmanagedType.I1 ) ]
      set
      {
         if ( mReadOnly != value )
         {
            mReadOnly = value;
            UpdateList( List );
         }
      }
   }


   protected override void OnDoubleClick(EventArgs aEventArgs)
   {
      base.OnDoubleClick (aEventArgs);

      OpenLink();
   }

   /// <summary>
   /// Offers a link effect only when the list is editable and the data is either a file drop or a
   /// string that Module1.GetAsUri accepts. Otherwise the effect is left unchanged.
   /// </summary>
   protected override void OnDragEnter(DragEventArgs aArgs)
   {
      Uri   uri = null;
      string   url;

      base.OnDragEnter (aArgs);

      if ( ! mReadOnly )
      {
         if ( aArgs.Data.GetDataPresent( DataFormats.FileDrop ) )
         {
            aArgs.Effect = DragDropEffects.Link;
         }
         else if ( aArgs.Data.GetDataPresent( DataFormats.StringFormat ) )
         {
            url = (string) aArgs.Data.GetData( DataFormats.StringFormat );
            uri = Module1.GetAsUri( url );
            if ( uri != null ) 
            {
               aArgs.Effect = DragDropEffects.Link;
            }
         }
      }
   }


   /// <summary>
   /// A file drop adds one row per path, using an invalid-file row when the path does not exist,
   /// and raises ListChanged once after all of them. A dropped string is parsed by
   /// Module1.GetAsUri: a file URI becomes a file row, any other URI a web-link row, and an
   /// unparsable string adds nothing.
   /// </summary>
   protected override void OnDragDrop(DragEventArgs aArgs)
   {
      ItemImageTag_t    imageTag;
      int               i;
      FileInfo          info;
      Uri               uri;
      ItemImageTag_t    newFile;
      FileInfo          theFile;
      string            url;
      string[]          items;
      string            item;
      string[]          files = null;

      item = null;
      info = null;
      newFile = null;
      url = null;
      uri = null;
      theFile = null;
      imageTag = null;

      base.OnDragDrop (aArgs);

      if ( aArgs.Data.GetDataPresent( DataFormats.FileDrop ) )
      {
         files = (string[]) aArgs.Data.GetData( DataFormats.FileDrop );
         items = files;

         for ( i = 0; i != items.Length; i++ )
         {
            item = items[ i ];
            info = new FileInfo( item );
            if ( info.Exists )
            {
               newFile = CreateValidFileItem( info );
            }
            else
            {
               newFile = CreateInvalidFileItem( info );
            }
            if ( newFile != null )
               InsertNewItemTag( newFile );
         }
         OnListChanged();
      }
      else if ( aArgs.Data.GetDataPresent( DataFormats.StringFormat ) )
      {
         url = (string) aArgs.Data.GetData( DataFormats.StringFormat );
         uri = Module1.GetAsUri( url );

         if ( uri != null )
         {
            // A file URI is handed to FileInfo as its local path.
            if ( uri.IsFile )
            {
               theFile = new FileInfo( uri.LocalPath );
               if ( theFile.Exists )
               {
                  imageTag = CreateValidFileItem( theFile );
               }
               else
               {
                  imageTag = CreateInvalidFileItem( theFile );
               }
            }
            else
            {
               imageTag = CreateWebLinkItem( uri );
            }

            if ( imageTag != null )
            {
               InsertNewItemTag( imageTag );
               OnListChanged();
            }
         }
      }
   }


   /// <summary>
   /// Ctrl+Y and Ctrl+Z go to the user data editor's Redo and Undo and are marked handled.
   /// </summary>
   protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
   {
      base.OnKeyUp (e);

      if ( e.Control)
      {
         switch (e.KeyCode)
         {
            case Keys.Y:
            {
               e.Handled = true;
               Module1.GetUserDataEditor().Redo();
               break;
            }
            case Keys.Z:
            {
               e.Handled = true;
               Module1.GetUserDataEditor().Undo();
               break;
            }
         }
      }
   }


   /// <summary>
   /// Stops the thumbnail worker and disposes the item tags, the image list and the components.
   /// </summary>
   private void DisposeManagedResources()
   {
      // The handlers are removed before cancelling, so a run still in progress can no longer
      // insert rows or restart once the tags and image list are gone. CancelAsync only sets the
      // flag that AddAllImages checks.
      mImageCreator.DoWork -= new DoWorkEventHandler( HandleImageCreateStarting );
      mImageCreator.ProgressChanged -= new ProgressChangedEventHandler( HandleImageCreateProgressChanged );
      mImageCreator.RunWorkerCompleted -= new RunWorkerCompletedEventHandler( HandleImageCreateCompleted );
      if ( mImageCreator.IsBusy )
      {
         mImageCreator.CancelAsync();
      }
      mImageCreator.Dispose();

      Items.Clear();
      Module1.DisposeAndClearList( mItemTags );
      mLargeImageList.Dispose();
      mComponents.Dispose();
   }


   /// <summary>
   /// The base is disposed in finally, so the control is torn down even if releasing the worker or
   /// the tags throws.
   /// </summary>
   protected override void Dispose( [ MarshalAs( UnmanagedType.I1 ) ] bool disposing )
   {
      if ( disposing )
      {
         try
         {
            DisposeManagedResources();
         }
         finally
         {
            base.Dispose( true );
         }
      }
      else
      {
         base.Dispose( false );
      }
   }


   /// <summary>
   /// Runs on the worker thread. It builds a tag for each link in order and passes it to
   /// ReportProgress, whose handler inserts it on the UI thread. A link that
   /// Module1.CreateUriFromObject turns into a URI becomes a web-link row; anything else is treated
   /// as a file path and checked with FileInfo.Exists.
   /// </summary>
   private void AddAllImages( System.Collections.Generic.List< string > aLinksList, 
                              BackgroundWorker aWorker )
   {
      ItemImageTag_t    item = null;
      FileInfo          info;
      int               count;
      Uri               uri;
      object            objLink = null;
      string            link;

      info = null;
      uri = null;
      link = null;

      if ( aLinksList == null )
         return;
      count = 0;
      foreach ( object tempitem in aLinksList )
      {
       objLink=tempitem;
         // Cancellation is checked before each link and again after building it. A tag built after
         // cancellation is disposed here, because no handler will take it.
         if ( aWorker.CancellationPending )
            break;
         item = null;
         link = ( string ) objLink;

         uri = Module1.CreateUriFromObject( objLink );
         if ( uri != null )
         {
            item = CreateWebLinkItem( uri );
         }
         else
         {
            info = new FileInfo( link );
            if ( info.Exists )
            {
               item = CreateValidFileItem( info );
            }
            else
            {
               item = CreateInvalidFileItem( info );
            }
         }
         if ( aWorker.CancellationPending )
         {
            if ( item != null )
               item.Dispose();
            break;
         }
         count++;
         // Gives the percent done using integer division. For example, the 3rd of 8 links reports
         // 3 * 100 / 8 = 37, and the last link reports 100.
         aWorker.ReportProgress( ( count * 100 ) / aLinksList.Count, item );
      }
   }


   /// <summary>
   /// The drag-and-drop hint is visible only while the view has no rows.
   /// </summary>
   private void CheckMessageVisibility()
   {
      mMessage.Visible = ( Items.Count == 0 ) ? true : false;
   }


   /// <summary>
   /// Makes a row for an existing file, named after the file and tagged and tooltipped with its
   /// full path. It shows the 64-pixel image from Module1.LoadThumbnailWithFallback when there is
   /// one, and the extension's icon otherwise.
   /// </summary>
   private ItemImageTag_t CreateValidFileItem( System.IO.FileInfo theInfo )
   {
      ItemImageTag_t    item = null;
      ListViewItem      lvi = null;
      Native.ImageHolder img = default( Native.ImageHolder );
      Image             imageForItem = null;

      lvi = new ListViewItem( theInfo.Name, -1 );
      lvi.Tag = theInfo.FullName;
      lvi.ToolTipText = theInfo.FullName;

      Module1.LoadThumbnailWithFallback( ref img, theInfo, 64 );

      bool cleanup = false;

      // If building the tag throws, the finally disposes img. On success, the holder left empty by
      // the tag's takeover is disposed on the line after the finally.
      try
      {
         item = new ItemImageTag_t( lvi, img );
         cleanup = true;
      }
      finally
      {
         if ( ! cleanup )
            img.Dispose();
      }
      img.Dispose();

      // With no thumbnail, the row falls back to its extension's icon, marked through
      // IconExtension so that ResolveTagImage shares it.
      if ( item.Image == null )
      {
         lvi.ImageIndex = GetIconImage( theInfo.Extension, ref imageForItem );
         item.Image = imageForItem;
         item.IconExtension = theInfo.Extension;
      }
      return ( item );
   }


   /// <summary>
   /// A row for a linked file that is not there: it shows the file's name and the icon of its
   /// extension.
   /// </summary>
   private ItemImageTag_t CreateInvalidFileItem( System.IO.FileInfo theInfo )
   {
      ItemImageTag_t item = null;
      ListViewItem   lvi = null;
      Image          imageForItem = null;

      lvi = new ListViewItem( theInfo.Name, -1 );
      lvi.Tag = theInfo.FullName;
      lvi.ToolTipText = theInfo.FullName;

      item = new ItemImageTag_t( lvi );
      lvi.ImageIndex = GetIconImage( theInfo.Extension, ref imageForItem );
      item.Image = imageForItem;
      item.IconExtension = theInfo.Extension;
      return ( item );
   }


   /// <summary>
   /// A web link uses its full URI string as text, tag and tooltip, and always takes the icon of
   /// ".html".
   /// </summary>
   private ItemImageTag_t CreateWebLinkItem( System.Uri theWebLink )
   {
      ListViewItem   item = null;
      ItemImageTag_t itemTag = null;
      Image          imageForItem = null;

      item = new ListViewItem( theWebLink.ToString(), -1 );
      item.Tag = theWebLink.ToString();
      item.ToolTipText = theWebLink.ToString();

      itemTag = new ItemImageTag_t( item );

      item.ImageIndex = GetIconImage( ".html", ref imageForItem );
      itemTag.Image = imageForItem;
      itemTag.IconExtension = ".html";

      return ( itemTag );
   }


   /// <summary>
   /// Expects at least one selected row and edits only the first. A row whose tag is not a URI is
   /// treated as a file and reopened in the file dialog at its tag, or at its text when it has no
   /// tag. A URI row goes to the URL prompt, pre-filled with its text. The results are copied onto
   /// the existing row, so it keeps its place.
   /// </summary>
   private void EditLink()
   {
      ListViewItem   item           = null;
      ItemImageTag_t itemTag        = null;
      string         existingText;
      Uri            uri = null;

      existingText = null;
      itemTag = null;

      item = SelectedItems[ 0 ];
      uri = Module1.CreateUriFromObject( item.Tag );
      if ( uri == null )
      {
         existingText = item.Text;
         if ( item.Tag != null )
         {
            existingText = item.Tag.ToString();
         }
         itemTag = GetFileItem( existingText );
      }
      else
      {
         itemTag = EditWebLinkLocation( item.Text );
      }
      
      // ResolveTagImage runs first so that the ImageIndex copied below points at an entry in the
      // image list.
      if ( itemTag != null )
      {
         ResolveTagImage( itemTag );
         item.Text = itemTag.ListViewItem.Text;
         item.Tag = itemTag.ListViewItem.Tag;
         item.ToolTipText = itemTag.ListViewItem.ToolTipText;
         item.ImageIndex = itemTag.ListViewItem.ImageIndex;

         OnListChanged();
      }
   }


   /// <summary>
   /// Returns null when the prompt is cancelled or gives no URI.
   /// </summary>
   private ItemImageTag_t EditWebLinkLocation( string aExistingText )
   {
      ItemImageTag_t   result     = null;
      Uri              uri        = null;

      uri = GetWebLinkUri( aExistingText );

      if ( uri != null )
      {
         result = CreateWebLinkItem( uri );
      }
      return ( result );
   }


   /// <summary>
   /// Asks the user for a file to link, starting at aDefaultFile; null when the user cancels.
   /// </summary>
   private ItemImageTag_t GetFileItem( string aDefaultFile )
   {
      ItemImageTag_t result = null;
      FileInfo       info = null;

      using ( OpenFileDialog dialog = new OpenFileDialog() )
      {
         dialog.Title = Module1.GetResManager2().GetString( "Add new file link" );
         // A file that does not exist may be chosen; it becomes an invalid-file row rather than
         // being rejected.
         dialog.CheckFileExists = false;
         if ( ! string.IsNullOrEmpty( aDefaultFile ) )
         {
            dialog.FileName = aDefaultFile;
         }
         if ( dialog.ShowDialog( FindForm() ) == DialogResult.OK )
         {
            info = new FileInfo( dialog.FileName );
            result = info.Exists ? CreateValidFileItem( info ) : CreateInvalidFileItem( info );
         }
      }
      return ( result );
   }


   private ItemImageTag_t GetFileItem()
   {
      ItemImageTag_t result = GetFileItem( string.Empty );
      return ( result );
   }


   /// <summary>
   /// Returns the ImageIndex a new row starts with, fetching an extension's icon into aImage only
   /// the first time that extension is seen. For example, the first ".pdf" gets its icon, records
   /// ".pdf" as -1 and returns -1. ResolveTagImage then adds the icon and stores its index, so a
   /// later ".pdf" gets no image, returns -1 and takes the stored index. When
   /// Module1.GetExtensionImage gives null, nothing is recorded and 0 is returned.
   /// </summary>
   private int GetIconImage( string aFileExtension, ref Image aImage )
   {
      int resultIndex;

      if ( mIconDictionary.ContainsKey( aFileExtension ) )
      {
         resultIndex = -1;
      }
      else
      {
         aImage = Module1.GetExtensionImage( aFileExtension );
         if ( aImage != null )
         {
            mIconDictionary.Add( aFileExtension, -1 );
            resultIndex = -1;
         }
         else
         {
            resultIndex = 0;
         }
      }
      return ( resultIndex );
   }


   private Uri GetWebLinkUri( string aDefaultText )
   {
      Native.InputBox_t inputBox = null;
      Uri            uri = null;
      bool           isValid = false;

      inputBox = null;
      uri = null;


      bool cleanup = false;

      try
      {
         inputBox = new Native.InputBox_t();
         inputBox.DefaultResponse = aDefaultText;
         inputBox.Prompt = Module1.GetResManager2().GetString( "Please enter the URL for the new link" );
         inputBox.Title = Module1.GetResManager2().GetString( "New Link Location" );
         // Shows the box again while the user presses OK on text that is not blank but that
         // Module1.CreateUriFromObject cannot turn into a URI. The loop stops on cancel, on blank
         // text, or on a parsable URL.
         while ( ( inputBox.ShowDialog( (IWin32Window) Module1.GetApplication().MainWindowHandle ) == DialogResult.OK ) &&
                 ( !string.IsNullOrEmpty( inputBox.ReturnValue.Trim() ) ) &&
                 ( Module1.CreateUriFromObject( inputBox.ReturnValue ) == null ) )
         {
         }

         // Cancelling leaves uri null. A blank entry ends the loop with OK, so the URI is then
         // built from that blank text.
         if ( inputBox.DialogResult == DialogResult.OK )
         {
            uri = Module1.CreateUriFromObject( inputBox.ReturnValue );
         }
      // On the normal path the box is disposed here; the finally disposes it only when something
      // above threw.
      cleanup = true;
         inputBox.Dispose();
      }
      finally
      {
         if ( ! cleanup )
            inputBox.Dispose();
      }
      return ( uri );
   }


   private Uri GetWebLinkUri()
   {
      Uri result = GetWebLinkUri( string.Empty );
      return ( result );
   }


   /// <summary>
   /// Puts the tag's image into the image list and points the row at it. A row that shows the icon
   /// of an extension shares one entry per extension; a row with no image keeps the default icon.
   /// </summary>
   private void ResolveTagImage( ItemImageTag_t theItem )
   {
      int index;

      if ( theItem.IsIcon )
      {
         // A missing entry or -1 means the extension's icon is not in the image list yet. This tag
         // must then carry the image; without it, the row keeps the index that GetIconImage gave
         // it.
         if ( ! mIconDictionary.TryGetValue( theItem.IconExtension, out index ) || index == -1 )
         {
            if ( theItem.Image == null )
            {
               return;
            }
            mLargeImageList.Images.Add( theItem.Image );
            index = mLargeImageList.Images.Count - 1;
            mIconDictionary[ theItem.IconExtension ] = index;
         }
         theItem.ListViewItem.ImageIndex = index;
      }
      else if ( theItem.Image != null )
      {
         // A thumbnail is never shared, so each one takes a new entry in the image list.
         mLargeImageList.Images.Add( theItem.Image );
         theItem.ListViewItem.ImageIndex = mLargeImageList.Images.Count - 1;
      }
   }


   /// <summary>
   /// The image is resolved before the row is added, so the row appears with its final ImageIndex.
   /// The tag is kept so that ResetToDefaults or Dispose later releases its image.
   /// </summary>
   private void InsertNewItemTag( ItemImageTag_t theItem )
   {
      ResolveTagImage( theItem );
      mItemTags.Add( theItem );
      Items.Add( theItem.ListViewItem );
   }


   /// <summary>
   /// Removes only the first selected row; its tag stays in mItemTags.
   /// </summary>
   private void PerformDeletion()
   {
      if ( SelectedItems.Count != 0 )
      {
         Items.Remove( SelectedItems[ 0 ] );
         OnListChanged();
      }
   }


   private void ResetToDefaults()
   {
      Items.Clear();
      Module1.DisposeAndClearList( mItemTags );
      // Clearing the map makes each extension fetch and add its icon again after the reset.
      mIconDictionary.Clear();
      Module1.LoadImageListIcons( mLargeImageList );
   }


   // Notifications 
   private void OnListChanged()
   {
      // The empty-list hint is updated before ListChanged is raised.
      CheckMessageVisibility();

      if ( ListChanged != null)
      {
         ListChanged.Invoke( this, EventArgs.Empty );
      }
   }


   private void OnFileLinkAdded( string aNewLink )
   {
      EventArgs   args;
      Binding     binding = null;
      WaypointTag_t  currentWaypoint = null;

      args = null;
      currentWaypoint = null;

      CheckMessageVisibility();

      // if the list view is bound to a waypoint tag, we need to notify of a list change for
      // adding a file. Otherwise, Just notify of a list changed normally
      binding = DataBindings[ "List" ];                     
      if ( binding != null )
         currentWaypoint = binding.DataSource as WaypointTag_t;
      if ( currentWaypoint != null )
      {
         // The event carries a CollectionChangeEventArgs with action Add and the new path,
         // although FileLinkAdded is declared with plain EventArgs.
         args = new System.ComponentModel.CollectionChangeEventArgs( System.ComponentModel.CollectionChangeAction.Add, aNewLink );
         if ( FileLinkAdded != null )
         {
            FileLinkAdded.Invoke( this, args );
         }
      }
      else
      {
         if ( ListChanged != null)
         {
            ListChanged.Invoke( this, EventArgs.Empty );
         }
      }
   }


   private void HandleAddFile(object sender, EventArgs e)
   {
      AddNewFile();
   }
   
   private void HandleAddWebLink(object sender, EventArgs e)
   {
      AddNewWebLink();
   }

   private void HandleDeleteLink(object sender, EventArgs e)
   {
      PerformDeletion();
   }


   private void HandleEditLink(object sender, EventArgs e)
   {
      EditLink();
   }


   /// <summary>
   /// Runs on the worker thread with the list that UpdateList or HandleImageCreateCompleted passed
   /// to RunWorkerAsync.
   /// </summary>
   private void HandleImageCreateStarting(Object sender, DoWorkEventArgs e)
   {
      BackgroundWorker worker = null;
      System.Collections.Generic.List< string > list = null;

      list = null;
      worker = sender as BackgroundWorker;
      list = (System.Collections.Generic.List< string >) e.Argument;

      AddAllImages( list, worker );
   }

   
   private void HandleImageCreateProgressChanged(object sender, ProgressChangedEventArgs e)
   {
      ItemImageTag_t item = null;

      // A null item here means the link produced nothing, and it is skipped.
      item = (ItemImageTag_t) e.UserState;
      if ( item != null )
         InsertNewItemTag( item );
   }


   /// <summary>
   /// Runs after a run ends, whether it finished or was cancelled. A list waiting from UpdateList
   /// replaces whatever the cancelled run inserted: the rows are reset and a new run starts, or,
   /// for an empty list, the view is left empty.
   /// </summary>
   private void HandleImageCreateCompleted(object sender, RunWorkerCompletedEventArgs e)
   {
      System.Collections.Generic.List< string > pending = null;

      if ( mPendingTask != null )
      {
         // we took too long to cancel. Go for it again
         pending = mPendingTask;
         mPendingTask = null;
         ResetToDefaults();
         if ( pending.Count != 0 )
            mImageCreator.RunWorkerAsync( pending );
      }
      else
      {
         CheckMessageVisibility();
      }
   }


   private void HandleKeyDown(object sender, KeyEventArgs e)
   {
      // Enter opens the selected link, the same as a double-click.
      if ( e.KeyCode == Keys.Enter )
      {
         e.Handled = true;
         OpenLink();
      }
      if ( e.KeyCode == Keys.Delete )
      {
         // Deletes unless both Ctrl and Alt are held or the list is read-only.
         if ( ( ( ! e.Control ) || ( ! e.Alt ) ) && ( ! mReadOnly ) )
         {
            e.Handled = true;
            PerformDeletion();
         }
      }
   }


   /// <summary>
   /// Runs before the context menu shows. With no selection only the two add items are visible;
   /// with a selection only open, edit and delete are. Add, edit and delete are disabled when
   /// read-only, while open is disabled only when the first selected row has no tag.
   /// </summary>
   private void HandleMenuOpening(Object sender, CancelEventArgs e)
   {
      mAddFileMenu.Enabled = ( ! ReadOnly );
      mAddUrlMenu.Enabled = ( ! ReadOnly );
      mDeleteLinkMenu.Enabled = ( ! ReadOnly );
      mEditLinkMenu.Enabled = ( ! ReadOnly );

      if ( SelectedItems.Count == 0 )
      {
         mAddFileMenu.Visible = true;
         mAddUrlMenu.Visible = true;
         mDeleteLinkMenu.Visible = false;
         mEditLinkMenu.Visible = false;
         mViewLinkMenu.Visible = false;
      }
      else
      {
         mAddFileMenu.Visible = false;
         mAddUrlMenu.Visible = false;
         mDeleteLinkMenu.Visible = true;
         mEditLinkMenu.Visible = true;
         mViewLinkMenu.Visible = true;
         mViewLinkMenu.Enabled = ( SelectedItems[ 0 ].Tag != null ) ? true : false;
      }
   }

   /// <summary>
   /// The item is visible only with a selection, so the first selected row exists. Its tag goes to
   /// Module1.LogObjectString, as in OpenLink.
   /// </summary>
   private void HandleViewLink(object sender, EventArgs e)
   {
      Module1.LogObjectString( SelectedItems[ 0 ].Tag );
   }


   /// <summary>
   /// A null list only refreshes the hint and keeps the current rows. While a run is in progress,
   /// the run is cancelled and the list waits in mPendingTask; a later call before completion
   /// replaces it. Otherwise the rows are reset and a new run loads the list, or the hint is shown
   /// for an empty list.
   /// </summary>
   private void UpdateList(System.Collections.Generic.List< string > aList)
   {
      if ( aList == null )
      {
         CheckMessageVisibility();
      }
      else 
      if ( mImageCreator.IsBusy )
      {
         // task is busy. cancel the current task, and once acknowledged, we can start."
         // save the best list.
         mImageCreator.CancelAsync();   
         mPendingTask = aList;
      }
      else
      {
         ResetToDefaults();
         if ( aList.Count != 0 )
            mImageCreator.RunWorkerAsync( aList );
         else
            CheckMessageVisibility();
      }
   }
}
}
