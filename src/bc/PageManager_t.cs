/*
 * Keeps one shared set of property tab pages in sync with whichever map data is active or
 * selected, and shows them in a lazily built, owned properties dialog. Init builds the pages and
 * the tab control and then subscribes to active-data, database-key and selection events. Each
 * active-data handler records the outgoing dialog size, binds the new item to its pages,
 * reconciles the tab control with DisplayTabPages and restores the dialog size saved for the new
 * kind of data. A selection of several items of one kind opens a bulk edit instead, and an emptied
 * selection clears the pages. The current data kind and the mSuspendUpdate flag are the state
 * these handlers share; the dialog is hidden rather than destroyed when the user closes it.
 */
using bc;
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using gdb;
using Native;

namespace bc
{
	partial class PageManager_t: Singleton_t<PageManager_t>, IDisposable
	{
		/// <summary>
		/// Kinds of data the dialog can show; each kind except eNone has its own saved dialog size
		/// in the application options, and eNone means nothing is shown, so sizes are neither saved
		/// nor restored.
		/// </summary>
		enum DataType_t
		{
			eNone					= 0,
			eWaypoint			= 1,
			eVideoWaypoint		= 2,
			eAnnotation			= 3,
			eGeoTaggedPhoto	= 4,
			eGeoCache			= 5,
			eTrack				= 6,
			eRoute				= 7,
			Kml					= 8,
			Jnx					= 9,
			eBulkWaypoint		= 10,
			eBulkTrack			= 11,
			eBulkRoute			= 12,
			eBulkOverlay		= 13,
			eSonar				= 14
		};
		
		/// <summary>
		/// Raised after the set of visible tabs changes, after the dialog is shown, and when the
		/// user hides the dialog.
		/// </summary>
		public event EventHandler	TabDisplayChanged;
		
		private PageManager_t()
		{
			// Nothing is shown until an active-data or selection event sets a kind.
			mCurrentDataType = DataType_t.eNone;
		}
		
		#region public methods
		
		protected virtual void OnTabDisplayChanged( object Sender, EventArgs e )
		{
			// Copying the delegate to a local makes the null check and the call use the same
			// invocation list, even if a handler is removed in between.
			EventHandler handler = TabDisplayChanged;

			if ( handler != null )
			{
				handler( Sender, e );
			}
		}
		
		/// <summary>
		/// Initializes the page manager.
		/// </summary>
		public void Init( System.Windows.Forms.Form aOwner )
		{
			// Init must run before any other member: it creates the tab control and every page,
			// and the owner set here gives the dialog its owner and icon in InitializeDialog.
			mOwner							= aOwner;
			mUserDataName				= string.Empty;
			mTabControl						= new System.Windows.Forms.TabControl();
			mDataPropertiesPage		= new MarineDataPropertiesPage_t();
			mProfilePage					= new ProfilePage_t();
			mGeoCacheLogsPage			= new GeoCacheLogsPage_t();
			mNotesPage					= new NotesPropertyPage_t();
			mBulkNotesPage				= new BulkNotesPropertyPage_t();
			mTagPage						= new TagPage_t();
			mChartPage					= new ChartPropertiesPage_t();
			// The subscription page and the tag page take the shared tab control, so it must exist
			// before they are built or initialized.
			mBirdsEyeSubscriptionPage	= new BirdsEyeSubscriptionPage_t( mTabControl );
			
			// The three route planning pages are built here so they exist before any route event
			// can list them.
			MakeRoutePlanningPages();
			
			// 
			// mTabControl
			// 
			mTabControl.Name = "mTabControl";
			mTabControl.SelectedIndex = 0;
			
			// 
			// Marine Data Properties page
			// 
			mDataPropertiesPage.AutoScroll = true;
			mDataPropertiesPage.Location = new System.Drawing.Point(3, 3);
			mDataPropertiesPage.Name = "mDataPropertiesPage";
			mDataPropertiesPage.Size = new System.Drawing.Size(542, 125);
			mDataPropertiesPage.TabIndex = 2;
			// Tab captions come from the resource managers, looked up by key.
			mDataPropertiesPage.Text = Module1.GetResManager2().GetString( "Properties" );
			mDataPropertiesPage.UseVisualStyleBackColor = true;
			
			// 
			// profilePage1
			// 
			mProfilePage.Location = new System.Drawing.Point(4, 22);
			mProfilePage.Name = "mProfilePage";
			mProfilePage.Size = new System.Drawing.Size(542, 125);
			mProfilePage.TabIndex = 4;
			mProfilePage.Text = Module1.GetResManager2().GetString( "Graph" );
			mProfilePage.UseVisualStyleBackColor = true;

			// 
			// mGeoCacheLogsPage
			// 
			mGeoCacheLogsPage.AutoScroll = true;
			mGeoCacheLogsPage.Location = new System.Drawing.Point(3, 3);
			mGeoCacheLogsPage.Name = "mGeoCacheLogsPage";
			mGeoCacheLogsPage.Size = new System.Drawing.Size(542, 125);
			mGeoCacheLogsPage.TabIndex = 5;
			mGeoCacheLogsPage.Text = Module1.GetResManager2().GetString( "Cache Logs" );
			mGeoCacheLogsPage.UseVisualStyleBackColor = true;

			// 
			// mNotesPage
			// 
			mNotesPage.AutoScroll = true;
			mNotesPage.Location = new System.Drawing.Point(4, 22);
			mNotesPage.Name = "mNotesPage";
			mNotesPage.Size = new System.Drawing.Size(542, 125);
			mNotesPage.TabIndex = 6;
			mNotesPage.Text = Module1.GetResManager2().GetString( "Notes" );
			mNotesPage.UseVisualStyleBackColor = true;

			// 
			// mBulkNotesPage
			// 
			mBulkNotesPage.AutoScroll = true;
			mBulkNotesPage.Location = new System.Drawing.Point(4, 22);
			mBulkNotesPage.Name = "mBulkNotesPage";
			mBulkNotesPage.Size = new System.Drawing.Size(542, 125);
			mBulkNotesPage.TabIndex = 6;
			mBulkNotesPage.Text = Module1.GetResManager2().GetString( "Notes" );
			mBulkNotesPage.UseVisualStyleBackColor = true;
			
			// 
			// mTagPage
			// 
			mTagPage.AutoScroll = true;
			mTagPage.Location = new System.Drawing.Point(4, 22);
			mTagPage.Name = "mTagPage";
			mTagPage.Size = new System.Drawing.Size(542, 125);
			mTagPage.TabIndex = 7;
			mTagPage.Text = Module1.GetResManager2().GetString( "References" );
			mTagPage.UseVisualStyleBackColor = true;
			
			// The tag page is given the same tab control the pages are shown in.
			mTagPage.Initialize( mTabControl );
			
			// 
			// mChartPage
			// 
			mChartPage.Location = new System.Drawing.Point(4, 22);
			mChartPage.Name = "mChartPage";
			mChartPage.Size = new System.Drawing.Size(542, 125);
			mChartPage.TabIndex = 8;
			mChartPage.Text = Module1.GetResManager().GetString( "Card Properties" );
			
			mBirdsEyeSubscriptionPage.AutoScroll = true;
			mBirdsEyeSubscriptionPage.Location = new System.Drawing.Point(3, 3);
			System.Windows.Forms.Padding padding1 = new System.Windows.Forms.Padding();
			padding1.Left = 0;
			padding1.Top = 3;
			padding1.Right = 2;
			padding1.Bottom = 2;
			mBirdsEyeSubscriptionPage.Padding = padding1;
			mBirdsEyeSubscriptionPage.Name = "mBirdsEyeSubscriptionPage";
			mBirdsEyeSubscriptionPage.Size = new System.Drawing.Size(542, 125);
			mBirdsEyeSubscriptionPage.TabIndex = 9;
			mBirdsEyeSubscriptionPage.Text = Module1.GetResManager2().GetString( "Device Activations" );
			mBirdsEyeSubscriptionPage.UseVisualStyleBackColor = true;
			
			// Subscribing last means no event reaches a handler before all pages are configured.
			RegisterForEvents();
		}

		/// <summary>
		/// Displays the properties page
		/// </summary>
		public void ShowPropertiesPage()
		{
			// With no tabs there is nothing to show, so the dialog is neither created nor shown.
			if ( mTabControl.TabCount == 0 )
			{
				return;
			}
			
			// The page is selected only if the current data kind listed it; otherwise whatever tab
			// is selected stays.
			if ( mTabControl.Contains( mDataPropertiesPage ) )
			{
				mTabControl.SelectTab( mDataPropertiesPage );
			}
			
			// The dialog is built on first use, then given the size, position and window state
			// saved for the current data kind.
			InitializeDialog();
			UpdateDialogProperties();

			System.Drawing.Rectangle rect = new System.Drawing.Rectangle( mDialog.Location.X, mDialog.Location.Y, mDialog.Size.Width, mDialog.Size.Height );
			mDialog.Bounds = rect;
			mDialog.Show();
			OnTabDisplayChanged( this, new EventArgs() );
		}

		/// <summary>
		/// Hides the properties page.
		/// </summary>
		public void HideProperties()
		{
			// Closing goes through HandleFormClosing, which saves the dialog's size and position
			// before it is hidden or released.
			if ( mDialog != null && mDialog.Visible == true )
			{
				mDialog.Close();
			}
		}
		
		/// <summary>
		/// Displays the graph page.
		/// </summary>
		public void ShowGraphPage()
		{
			// Same steps as ShowPropertiesPage, but selects the graph page when it is among the
			// tabs.
			if ( mTabControl.TabCount == 0 )
			{
				return;
			}
			
			if ( mTabControl.Contains( mProfilePage ) )
			{
				mTabControl.SelectTab( mProfilePage );
			}
			
			InitializeDialog();
			UpdateDialogProperties();

			System.Drawing.Rectangle rect = new System.Drawing.Rectangle( mDialog.Location.X, mDialog.Location.Y, mDialog.Size.Width, mDialog.Size.Height );
			mDialog.Bounds = rect;
			mDialog.Show();
			OnTabDisplayChanged( this, new EventArgs() );
		}
		
		/// <summary>
		/// Unhooks from all event handlers and hides the properties dialog.
		/// </summary>
		public void SuspendPageDisplay()
		{
			// Unsubscribing comes first so no event can fill the pages again while they are being
			// cleared.
			UnregisterFromEvents();
			HideProperties();
			ClearAllTabPages();
		}
		
		public void ResumePageDisplay()
		{
			// Re-subscribes the same handlers removed by SuspendPageDisplay; the pages stay empty
			// until the next active-data or selection event.
			RegisterForEvents();
		}

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		/// <summary>
		/// The class holds no unmanaged resources of its own, so there is nothing to release here.
		/// </summary>
		protected virtual void Dispose( bool aDisposing )
		{
		}
		#endregion
			
		#region private methods
		/// <summary>
		/// The name shown as the dialog's title; InitializeDialog copies it into a dialog built
		/// later.
		/// </summary>
		private string UserDataName
		{
			get
			{
				return mUserDataName;
			}
			set
			{
				// The title is only written when the name really changes and a dialog exists.
				if ( mUserDataName != value )
				{
					mUserDataName = value;

					if ( mDialog != null )
					{
						mDialog.Text = mUserDataName;
					}
				}
			}
		}

		/// <summary>
		/// Sets up the event handlers.
		/// </summary>
		private unsafe void RegisterForEvents()
		{
			// Each handler is attached with +=; calling this twice without UnregisterFromEvents in
			// between would attach it twice and run it twice per event.
			Module1.GetActiveDataInstance().Events().ActiveRouteChanged						+= new ActiveDataEventHandler_t( ActiveRouteChanged );
			Module1.GetActiveDataInstance().Events().ActiveTrackChanged						+= new ActiveDataEventHandler_t( ActiveTrackChanged );
			Module1.GetActiveDataInstance().Events().ActiveWaypointChanged					+= new ActiveDataEventHandler_t( ActiveWaypointChanged );
			Module1.GetActiveDataInstance().Events().ActiveKmlOverlayDataChanged			+= new ActiveDataEventHandler_t( ActiveKmlOverlayDataChanged );
			Module1.GetActiveDataInstance().Events().ActiveJnxOverlayDataChanged			+= new ActiveDataEventHandler_t( ActiveJnxOverlayDataChanged );
			// All five before-change events share one handler, which resets the binding
			// converters' error values before the active item switches.
			Module1.GetActiveDataInstance().Events().BeforeActiveKmlOverlayDataChange		+= new ActiveDataEventHandler_t( BeforeActiveDataChange );
			Module1.GetActiveDataInstance().Events().BeforeActiveJnxOverlayDataChange		+= new ActiveDataEventHandler_t( BeforeActiveDataChange );
			Module1.GetActiveDataInstance().Events().BeforeActiveRouteChange					+= new ActiveDataEventHandler_t( BeforeActiveDataChange );
			Module1.GetActiveDataInstance().Events().BeforeActiveTrackChange					+= new ActiveDataEventHandler_t( BeforeActiveDataChange );
			Module1.GetActiveDataInstance().Events().BeforeActiveWaypointChange				+= new ActiveDataEventHandler_t( BeforeActiveDataChange );

			// Database key events let the title follow an item whose key changes while it is
			// active.
			Module1.GetSelection().DatabaseEvents().JnxOverlayDataChangeKey		+= new DatabaseJnxOverlayDataChangeKeyEventHandler_t( HandleJnxOverlayDataChangeKey );
			Module1.GetSelection().DatabaseEvents().KmlOverlayDataChangeKey		+= new DatabaseKmlOverlayDataChangeKeyEventHandler_t( HandleKmlOverlayDataChangeKey );
			Module1.GetSelection().DatabaseEvents().RouteChangeKey					+= new DatabaseRouteChangeKeyEventHandler_t( HandleRouteChangeKey );
			Module1.GetSelection().DatabaseEvents().TrackChangeKey					+= new DatabaseTrackChangeKeyEventHandler_t( HandleTrackChangeKey );
			Module1.GetSelection().DatabaseEvents().WaypointChangeKey				+= new DatabaseWaypointChangeKeyEventHandler_t( HandleWaypointChangeKey );
			
			Module1.GetSelection().Events().SelectionChanged						+= new SelectionEventHandler_t(HandleSelectionChanged);
		}
		
		/// <summary>
		/// Removes the event handlers.
		/// </summary>
		private unsafe void UnregisterFromEvents()
		{
			// Removal with a new delegate works because delegates compare equal when they have the
			// same target and method.
			Module1.GetActiveDataInstance().Events().ActiveRouteChanged						-= new ActiveDataEventHandler_t( ActiveRouteChanged );
			Module1.GetActiveDataInstance().Events().ActiveTrackChanged						-= new ActiveDataEventHandler_t( ActiveTrackChanged );
			Module1.GetActiveDataInstance().Events().ActiveWaypointChanged					-= new ActiveDataEventHandler_t( ActiveWaypointChanged );
			Module1.GetActiveDataInstance().Events().ActiveKmlOverlayDataChanged			-= new ActiveDataEventHandler_t( ActiveKmlOverlayDataChanged );
			Module1.GetActiveDataInstance().Events().ActiveJnxOverlayDataChanged			-= new ActiveDataEventHandler_t( ActiveJnxOverlayDataChanged );
			Module1.GetActiveDataInstance().Events().BeforeActiveKmlOverlayDataChange		-= new ActiveDataEventHandler_t( BeforeActiveDataChange );
			Module1.GetActiveDataInstance().Events().BeforeActiveJnxOverlayDataChange		-= new ActiveDataEventHandler_t( BeforeActiveDataChange );
			Module1.GetActiveDataInstance().Events().BeforeActiveRouteChange					-= new ActiveDataEventHandler_t( BeforeActiveDataChange );
			Module1.GetActiveDataInstance().Events().BeforeActiveTrackChange					-= new ActiveDataEventHandler_t( BeforeActiveDataChange );
			Module1.GetActiveDataInstance().Events().BeforeActiveWaypointChange				-= new ActiveDataEventHandler_t( BeforeActiveDataChange );

			Module1.GetSelection().DatabaseEvents().JnxOverlayDataChangeKey		-= new DatabaseJnxOverlayDataChangeKeyEventHandler_t( HandleJnxOverlayDataChangeKey );
			Module1.GetSelection().DatabaseEvents().KmlOverlayDataChangeKey		-= new DatabaseKmlOverlayDataChangeKeyEventHandler_t( HandleKmlOverlayDataChangeKey );
			Module1.GetSelection().DatabaseEvents().RouteChangeKey					-= new DatabaseRouteChangeKeyEventHandler_t( HandleRouteChangeKey );
			Module1.GetSelection().DatabaseEvents().TrackChangeKey					-= new DatabaseTrackChangeKeyEventHandler_t( HandleTrackChangeKey );
			Module1.GetSelection().DatabaseEvents().WaypointChangeKey				-= new DatabaseWaypointChangeKeyEventHandler_t( HandleWaypointChangeKey );

			Module1.GetSelection().Events().SelectionChanged						-= new SelectionEventHandler_t(HandleSelectionChanged);
		}
		
		private void ClearAllTabPages()
		{
			// Pages are removed from the last one back, and each clearable page is first told to
			// release its data.
			ClearableTabPage_t clearablePage = null;
			
			// Unlike DisplayTabPages with no pages, this neither resets the selected index nor
			// raises TabDisplayChanged.
			while ( mTabControl.Controls.Count > 0 )
			{
				clearablePage = mTabControl.Controls[ mTabControl.Controls.Count - 1 ] as ClearableTabPage_t;

				if ( clearablePage != null )
				{
					clearablePage.ClearControl();
				}
				
				mTabControl.Controls.RemoveAt( mTabControl.Controls.Count - 1 );
			}
		}
			
		/// <summary>
		/// Reconciles the tab control with the wanted list in place, keeping pages that are already
		/// in position instead of removing and re-adding every tab.
		/// </summary>
		private void DisplayTabPages( IList<TabPage> aTabPages )
		{
			TabPage				selectedTab	= null;
			TabPage				newTab		= null;
			TabPage				currentTab	= null;
			TabPage				temp1			= null;
			TabPage				oldTab		= null;
			int					index			= 0;
			bool					foundIt		= false;
			ClearableTabPage_t	page			= null;

			PreserveFocus_t pf = null;
			
			try
			{
				// By placing the tab contrrol into "suspendlayout" mode we get around a nasty screen flickering problem
				// caused by the tab control requiring iterative recalculations due to its ability to add scrolling buttons.
				// The non-calcs made the controls appear only after making all the changes.  This transforms
				// the multiple recalcs (caused by adding scrolling buttons) into one.
				mTabControl.SuspendLayout();
				// The focus guard is disposed in the finally block, so it is released even if
				// reconciling throws.
				pf = new PreserveFocus_t();
				
				// A null or empty list removes every tab, after each clearable page has released
				// its data.
				if ( aTabPages == null || aTabPages.Count == 0 )
				{
					for ( int i = 0; i < mTabControl.Controls.Count; i++ )
					{
						page = mTabControl.Controls[ i ] as ClearableTabPage_t;

						if ( page != null )
						{
							page.ClearControl();
						}
					}
						
					// No tab is selected while the tabs are taken away: Mono paints the selected
					// index, which would point past the last tab left.
					mTabControl.SelectedIndex = -1;
					mTabControl.Controls.Clear();
				}
				else
				{
					index			= 0;
					newTab		= null;
					currentTab	= null;
					oldTab		= null;

					if ( mTabControl.TabCount > 0 )
					{
						// The selected tab is remembered so it can be reselected once the tabs are
						// reconciled.
						currentTab = mTabControl.SelectedTab;
					}
					// As above, no tab is selected while the tabs are reconciled.
					mTabControl.SelectedIndex = -1;

					//
					// loop through each of the tap pages
					//
					for ( index = 0; index < aTabPages.Count; index++ )
					{
						newTab = aTabPages[ index ];
					
						// Example: tabs [A, B, C] and wanted [A, C]: at index 0 A matches; at
						// index 1 B is not wanted, so it is cleared and removed, C moves to index
						// 1 and matches, and the result is [A, C].
						if ( index < mTabControl.Controls.Count )
						{
							//
							// There an item in this location
							//
							foundIt = false;
						
							// Tabs at this index are removed until the wanted page turns up or the
							// control runs out of tabs; in the second case the wanted page is
							// appended.
							while ( index < mTabControl.Controls.Count )
							{
								oldTab = mTabControl.Controls[ index ] as TabPage;
								
								if ( oldTab == newTab )
								{
									// found the item, no need to do anything, save some work
									foundIt = true;
									break;
								}
								else
								{
									// it's not the same tabpage, we need to get it out of there but
									// lets see if it's in somewhere else
									if ( !aTabPages.Contains( oldTab ) )
									{
										// tell the tab page to release the control
										page = oldTab as ClearableTabPage_t;
										if ( page != null )
										{
											page.ClearControl();
										}
									}

									// It's in the way... remove it.
									mTabControl.Controls.RemoveAt( index );
								}
							}

							if ( foundIt == false )
							{
								// The inner loop emptied everything from this index on, so
								// appending puts the new page exactly at this index.
								mTabControl.Controls.Add( newTab );
							}
						}
						else
						{
							// This item goes on the end
							mTabControl.Controls.Add( newTab );
						}
					}
					
					//
					// OK, we;ve gone through all the tab pages and now our control list is the
					// exact same size or bigger.  Get rid of any leftover TabPages.
					//
					while ( aTabPages.Count < mTabControl.Controls.Count )
					{
						page = mTabControl.Controls[ mTabControl.Controls.Count - 1 ] as ClearableTabPage_t;
						
						if ( page != null )
						{
							page.ClearControl();
						}
						
						mTabControl.Controls.RemoveAt( mTabControl.Controls.Count - 1 );
					}

						
					// Reselecting keeps the user on the same tab when moving between items that
					// share it, for example Notes; otherwise the first tab is shown.
					if ( currentTab != null && mTabControl.Controls.Contains( currentTab ) )
					{
						mTabControl.SelectTab( currentTab );
					}
					else
					{
						mTabControl.SelectedIndex = 0;
					}
				}

				// remember that resume layout causes a recalc
				mTabControl.ResumeLayout( true );

				// Listeners learn of the new tab set only after the layout has been resumed.
				OnTabDisplayChanged( this, new EventArgs() );
			}
			finally
			{
				if ( pf != null )
				{
					pf.Dispose();
				}
			}
		}
		
		void SaveDialogProperties()
		{
			// With no dialog, or with nothing shown, there is no size to record against a data
			// kind.
			if ( mDialog == null || mCurrentDataType == DataType_t.eNone )
			{
				return;
			}
			
			// Every comparison below sets dirty, so the options are saved at most once, and only
			// if something changed.
			ApplicationOptions_t	options	= Module1.GetUserSettings().ApplicationOptions;
			bool								dirty		= false;

			// Size and position are only recorded in the normal state; when the dialog is
			// maximized, the normal size and position saved earlier are kept.
			if ( mDialog.WindowState == FormWindowState.Normal )
			{
				// The size is stored under the kind currently shown, so handlers must call this
				// before they change mCurrentDataType.
				switch ( mCurrentDataType )
				{
					case DataType_t.eWaypoint:
						{
							if ( options.WaypointPropertiesDialogSize != mDialog.Size )
							{
								options.WaypointPropertiesDialogSize	= mDialog.Size;
								dirty												= true;
							}
						}
						break;
						
					case DataType_t.eVideoWaypoint:
						{

							if ( options.VideoWaypointPropertiesDialogSize != mDialog.Size )
							{
								options.VideoWaypointPropertiesDialogSize	= mDialog.Size;
								dirty													= true;
							}
						}
						break;
						
					case DataType_t.eAnnotation:
						{
							if ( options.AnnotationPropertiesDialogSize != mDialog.Size )
							{
								options.AnnotationPropertiesDialogSize	= mDialog.Size;
								dirty												= true;
							}
						}
						break;

					case DataType_t.eGeoTaggedPhoto:	
						{
							if ( options.GeoTagPhotoPropertiesDialogSize != mDialog.Size )
							{
								options.GeoTagPhotoPropertiesDialogSize	= mDialog.Size;
								dirty												= true;
							}
						}
						break;
						
					case DataType_t.eGeoCache:
						{
							if ( options.GeoCachePropertiesDialogSize != mDialog.Size )
							{
								options.GeoCachePropertiesDialogSize	= mDialog.Size;
								dirty												= true;
							}
						}
						break;
						
					case DataType_t.eTrack:
						{
							if ( options.TrackPropertiesDialogSize != mDialog.Size )
							{
								options.TrackPropertiesDialogSize = mDialog.Size;
								dirty										= true;
							}
						}
						break;
						
					case DataType_t.eRoute:
						{
							if ( options.RoutePropertiesDialogSize != mDialog.Size )
							{
								options.RoutePropertiesDialogSize = mDialog.Size;
								dirty										= true;
							}
						}
						break;
						
					case DataType_t.Kml:
						{
							if ( options.KmlPropertiesDialogSize != mDialog.Size )
							{
								options.KmlPropertiesDialogSize	= mDialog.Size;
								dirty									= true;
							}
						}
						break;
						
					case DataType_t.Jnx:
						{
							if ( options.JnxPropertiesDialogSize != mDialog.Size )
							{
								options.JnxPropertiesDialogSize	= mDialog.Size;
								dirty									= true;
							}
						}
						break;
						
					case DataType_t.eBulkWaypoint:
						{
							if ( options.BulkWaypointPropertiesDialogSize != mDialog.Size )
							{
								options.BulkWaypointPropertiesDialogSize	= mDialog.Size;
								dirty											= true;
							}
						}
						break;

					case DataType_t.eBulkTrack:
						{
							if ( options.BulkTrackPropertiesDialogSize != mDialog.Size )
							{
								options.BulkTrackPropertiesDialogSize	= mDialog.Size;
								dirty										= true;
							}
						}
						break;

					case DataType_t.eBulkRoute:
						{
							if ( options.BulkRoutePropertiesDialogSize != mDialog.Size )
							{
								options.BulkRoutePropertiesDialogSize	= mDialog.Size;
								dirty									= true;
							}
						}
						break;

					case DataType_t.eBulkOverlay:
						{
							if ( options.BulkOverlayPropertiesDialogSize != mDialog.Size )
							{
								options.BulkOverlayPropertiesDialogSize = mDialog.Size;
								dirty									= true;
							}
						}
						break;

					case DataType_t.eSonar:
						{
							if ( options.SonarPropertiesDialogSize != mDialog.Size )
							{
								options.SonarPropertiesDialogSize = mDialog.Size;
								dirty								= true;
							}
						}
						break;
				}

				// The position is shared by all data kinds, unlike the size.
				if ( options.PropertiesDialogPosition != mDialog.Location )
				{
					options.PropertiesDialogPosition = mDialog.Location;
					dirty							 = true;
				}
			}

			// The window state is recorded in any state, including maximized.
			if ( options.PropertiesDialogWindowState != mDialog.WindowState )
			{
				options.PropertiesDialogWindowState = mDialog.WindowState;
				dirty							= true;
			}

			if ( dirty == true )
			{
				options.Save();
			}
		}

		/// <summary>
		/// The counterpart of SaveDialogProperties: the dialog takes the size saved for the kind of
		/// data it now shows, the shared position and the window state.
		/// </summary>
		void UpdateDialogProperties()
		{
			// With no dialog or no data kind there is nothing to restore.
			if ( mDialog == null || mCurrentDataType == DataType_t.eNone )
			{
				return;
			}

			ApplicationOptions_t	options	= Module1.GetUserSettings().ApplicationOptions;
			// Starting from the current size keeps it for any kind without its own case.
			Size						size		= mDialog.Size;

			switch ( mCurrentDataType )
			{
				case DataType_t.eWaypoint:			size = options.WaypointPropertiesDialogSize;			break;
				case DataType_t.eVideoWaypoint:	size = options.VideoWaypointPropertiesDialogSize;	break;
				case DataType_t.eAnnotation:		size = options.AnnotationPropertiesDialogSize;		break;
				case DataType_t.eGeoTaggedPhoto:	size = options.GeoTagPhotoPropertiesDialogSize;		break;
				case DataType_t.eGeoCache:			size = options.GeoCachePropertiesDialogSize;			break;
				case DataType_t.eTrack:				size = options.TrackPropertiesDialogSize;				break;
				case DataType_t.eRoute:				size = options.RoutePropertiesDialogSize;				break;
				case DataType_t.Kml:					size = options.KmlPropertiesDialogSize;				break;
				case DataType_t.Jnx:					size = options.JnxPropertiesDialogSize;				break;
				case DataType_t.eBulkWaypoint:		size = options.BulkWaypointPropertiesDialogSize;		break;
				case DataType_t.eBulkTrack:			size = options.BulkTrackPropertiesDialogSize;			break;
				case DataType_t.eBulkRoute:			size = options.BulkRoutePropertiesDialogSize;			break;
				case DataType_t.eBulkOverlay:		size = options.BulkOverlayPropertiesDialogSize;		break;
				case DataType_t.eSonar:				size = options.SonarPropertiesDialogSize;				break;
			}

			// An empty saved size (0 by 0) means none was ever saved, so the dialog keeps its
			// current size; a maximized dialog is not resized.
			if ( mDialog.WindowState == FormWindowState.Normal && !size.IsEmpty )
			{
				mDialog.Size = size;
			}

			mDialog.Location		= options.PropertiesDialogPosition;
			// A position never saved (0,0) centres the dialog on the main window, as its other
			// dialogs open.
			if ( options.PropertiesDialogPosition.IsEmpty && mOwner != null )
			{
				// Example: owner at Left 100, Width 1000 and dialog Width 400 gives X = 100 +
				// (1000 - 400) / 2 = 400; Y is worked out the same way from Top and Height.
				mDialog.Location	= new Point( mOwner.Left + ( mOwner.Width - mDialog.Width ) / 2, mOwner.Top + ( mOwner.Height - mDialog.Height ) / 2 );
			}
			// The window state is applied last, so a maximized state takes effect after the normal
			// size and position are set.
			mDialog.WindowState	= options.PropertiesDialogWindowState;
		}

		#region event handling
		unsafe void ActiveTrackChanged()
		{
			// While the flag is set, HandleSelectionChanged does nothing, so selection events
			// cannot start a bulk edit or clear the pages halfway through this switch.
			mSuspendUpdate = true;
			// The size of the outgoing kind is saved before mCurrentDataType changes; for example,
			// a waypoint dialog resized to 600 by 400 is stored as the waypoint size, and the
			// track size is then restored below.
			SaveDialogProperties();
			TrackTag_t tag = null;
			List<TabPage> pages = null;

			// If no track is active, the pages, title and data kind stay as they were.
			if ( Module1.GetActiveDataInstance().ActiveTrackIsKnown() == true )
			{
				tag = TrackTag_t.Track( Module1.GetActiveDataInstance().ActiveTrackId() );

				UserDataName = tag.Name;

				pages = new List<TabPage>();
				pages.Add( mDataPropertiesPage );
				pages.Add( mProfilePage );
				pages.Add( mNotesPage );

				mDataPropertiesPage.Display( tag );
				mNotesPage.Bind( tag );

				// As for routes, the References tab is only for local user data.
				if ( Module1.GetSelection().SelectedDisplayGroup().DescendsFrom( Module1.GetFolderDatabase().Group ) == true )
				{
					pages.Add( mTagPage );
					mTagPage.Bind( tag );
				}

				// The shared controller is given the same track tag as the pages.
				plt.Module1.GetController().Display( tag );

				DisplayTabPages( pages );
				// The kind is set before UpdateDialogProperties so that the track's saved size is
				// the one applied.
				mCurrentDataType = DataType_t.eTrack;

				UpdateDialogProperties();
			}
			mSuspendUpdate = false;
		}

		/// <summary>
		/// The bulk edit of several selected items of one kind (waypoints, tracks or routes, or
		/// overlays, whose draw orders it shows): the properties page edits them all at once.
		/// </summary>
		unsafe void SelectionBulkChanged()
		{
			// Ids are read through the raw selection interface and turned into tags, one list per
			// kind of data.
			SelectionImpl_t* selection = (SelectionImpl_t*)Module1.GetSelection().SelectionIntf();
			uint count = Module1.GetSelection().size();
			List<WaypointTag_t> waypoints = new List<WaypointTag_t>();
			List<TrackTag_t> tracks = new List<TrackTag_t>();
			List<RouteTag_t> routes = new List<RouteTag_t>();
			List<JnxOverlayTag_t> jnxOverlays = new List<JnxOverlayTag_t>();
			List<KmlOverlayTag_t> kmlOverlays = new List<KmlOverlayTag_t>();
			foreach ( long id in Module1.SelectedIds( selection, Module1.SelectedWaypoints ) )
			{
				waypoints.Add( WaypointTag_t.Waypoint( (WaypointId_t*)id ) );
			}
			foreach ( long id in Module1.SelectedIds( selection, Module1.SelectedTracks ) )
			{
				tracks.Add( TrackTag_t.Track( (TrackId_t*)id ) );
			}
			foreach ( long id in Module1.SelectedIds( selection, Module1.SelectedRoutes ) )
			{
				routes.Add( RouteTag_t.Route( (RouteId_t*)id ) );
			}
			foreach ( long id in Module1.SelectedIds( selection, Module1.SelectedJnxOverlays ) )
			{
				jnxOverlays.Add( JnxOverlayTag_t.Overlay( (JnxOverlayDataId_t*)id ) );
			}
			foreach ( long id in Module1.SelectedIds( selection, Module1.SelectedKmlOverlays ) )
			{
				kmlOverlays.Add( KmlOverlayTag_t.Overlay( (KmlOverlayDataId_t*)id ) );
			}
			DataType_t type;
			// A kind is chosen only if every selected item is of that kind; for example, 3
			// selected items that are 2 JNX and 1 KML overlay give eBulkOverlay, while 2 waypoints
			// and 1 track match no case.
			if ( waypoints.Count == count )
			{
				type = DataType_t.eBulkWaypoint;
			}
			else if ( tracks.Count == count )
			{
				type = DataType_t.eBulkTrack;
			}
			else if ( routes.Count == count )
			{
				type = DataType_t.eBulkRoute;
			}
			else if ( jnxOverlays.Count + kmlOverlays.Count == count )
			{
				type = DataType_t.eBulkOverlay;
			}
			else
			{
				// A mixed selection returns here, leaving the pages as they were and the flag
				// untouched.
				return;
			}
			mSuspendUpdate = true;
			SaveDialogProperties();
			if ( type == DataType_t.eBulkWaypoint )
			{
				mDataPropertiesPage.Display( waypoints );
			}
			else if ( type == DataType_t.eBulkTrack )
			{
				mDataPropertiesPage.Display( tracks );
			}
			else if ( type == DataType_t.eBulkOverlay )
			{
				mDataPropertiesPage.Display( jnxOverlays, kmlOverlays );
			}
			else
			{
				mDataPropertiesPage.Display( routes );
			}
			// The selection's status text stands in for an item name as the dialog title.
			UserDataName = Module1.GetSelection().StatusString();
			List<TabPage> pages = new List<TabPage>();
			// A bulk edit shows only the properties page.
			pages.Add( mDataPropertiesPage );
			DisplayTabPages( pages );
			mCurrentDataType = type;
			UpdateDialogProperties();
			mSuspendUpdate = false;
		}

		/// <summary>
		/// A single item reaches the pages through the active data events; several items of one
		/// kind open their bulk edit; a selection emptied leaves nothing to show, so the pages are
		/// cleared.
		/// </summary>
		void HandleSelectionChanged()
		{
			// A selection of one item is left to the active-data events, as the summary says.
			if ( mSuspendUpdate == false && Module1.GetSelection().size() > 1 )
			{
				SelectionBulkChanged();
			}
			else if ( mSuspendUpdate == false && Module1.GetSelection().Empty() == true )
			{
				// The size is saved under the outgoing kind before the kind is reset to eNone.
				SaveDialogProperties();
				plt.Module1.GetController().Clear();
				DisplayTabPages( null );
				UserDataName = string.Empty;
				mCurrentDataType = DataType_t.eNone;
			}
		}

		unsafe void ActiveRouteChanged()
		{
			mSuspendUpdate = true;
			SaveDialogProperties();
			RouteTag_t tag = null;
			List<TabPage> pages = null;
			RoutePlan_t	plan = null;
			
			// Both the route and its route plan must be known, because the plan feeds the
			// properties page and the three planning pages.
			if ( Module1.GetActiveDataInstance().ActiveRouteIsKnown() == true && Module1.GetActiveDataInstance().ActiveRoutePlanIsKnown() == true )
			{
				tag = RouteTag_t.Route( Module1.GetActiveDataInstance().ActiveRouteId() );
				
				UserDataName = tag.Name;

				pages = new List<TabPage>();
				pages.Add( mDataPropertiesPage );
				pages.Add( mRouteTripViewPage );
				pages.Add( mRouteTimeViewPage );
				pages.Add( mRouteFuelViewPage );
				pages.Add( mProfilePage );
				pages.Add( mNotesPage );
				// The References tab is only added when the selected display group descends from
				// the folder database group.
				if ( Module1.GetSelection().SelectedDisplayGroup().DescendsFrom( Module1.GetFolderDatabase().Group ) == true )
				{
					// Only add the tags page for local user data
					pages.Add( mTagPage );
					mTagPage.Bind( tag );
				}
				
				// Every route page is bound or filled before DisplayTabPages puts them into the
				// tab control.
				mNotesPage.Bind( tag );

				plan = Module1.GetActiveDataInstance().RoutePlan();
				mDataPropertiesPage.Display( plan );
				mRouteTripViewPage.Display( plan );
				mRouteTimeViewPage.Display( plan );
				mRouteFuelViewPage.Display( plan );
					
				plt.Module1.GetController().Display( tag );
				
				DisplayTabPages( pages );
				mCurrentDataType = DataType_t.eRoute;

				UpdateDialogProperties();
			}
			mSuspendUpdate = false;
		}

		unsafe void ActiveWaypointChanged()
		{
			mSuspendUpdate = true;
			SaveDialogProperties();
			WaypointTag_t			tag = null;
			List<TabPage> pages = null;
			
			// If no waypoint is active, the pages, title and data kind stay as they were.
			if ( Module1.GetActiveDataInstance().ActiveWaypointIsKnown() == true )
			{
				tag = WaypointTag_t.Waypoint( Module1.GetActiveDataInstance().ActiveWaypointId() );
				pages = new List<TabPage>();
				
				pages.Add( mDataPropertiesPage );

				mDataPropertiesPage.Display( tag );
				// The order of the checks decides the kind: geocache data wins over a geotagged
				// photo, which wins over the video and annotation waypoint types; anything else is
				// a plain waypoint.
				if ( tag.HasGeocacheData == true )
				{
					// A geocache is titled with its geocache name rather than the waypoint name.
					UserDataName = tag.GeoCache.Name;
					mGeoCacheLogsPage.Init( tag );

					pages.Add( mGeoCacheLogsPage );
					pages.Add( mTagPage );

					mTagPage.Bind( tag );

					mCurrentDataType = DataType_t.eGeoCache;
				}
				else if ( tag.IsGeotaggedPhoto == true )
				{
					UserDataName = tag.Name;
					pages.Add( mNotesPage );
					pages.Add( mTagPage );

					mNotesPage.Bind( tag );
					mTagPage.Bind( tag );

					mCurrentDataType = DataType_t.eGeoTaggedPhoto;
				}
				else if ( Module1.IsVideoWaypoint( Module1.GetWaypointType( tag.Id ) ) == true )
				{
					UserDataName = tag.Name;
					pages.Add( mNotesPage );

					mNotesPage.Bind( tag );

					mCurrentDataType = DataType_t.eVideoWaypoint;
				}
				else if ( Module1.IsAnnotation( Module1.GetWaypointType( tag.Id ) ) == true )
				{
					// An annotation gets only the properties page.
					UserDataName = tag.Name;
					mCurrentDataType = DataType_t.eAnnotation;
				}
				else
				{
					UserDataName = tag.Name;
					pages.Add( mNotesPage );
					pages.Add( mTagPage );

					mNotesPage.Bind( tag );
					mTagPage.Bind( tag );

					mCurrentDataType = DataType_t.eWaypoint;
				}

				// Each branch has already set mCurrentDataType, so UpdateDialogProperties restores
				// that kind's saved size.
				DisplayTabPages( pages );
				
				UpdateDialogProperties();
			}
			mSuspendUpdate = false;
		}

		unsafe void ActiveKmlOverlayDataChanged()
		{
			mSuspendUpdate = true;
			SaveDialogProperties();
			KmlOverlayTag_t		tag = null;
			List<TabPage> pages = null;
			
			// If no KML overlay is active, the pages, title and data kind stay as they were.
			if ( Module1.GetActiveDataInstance().ActiveKmlOverlayDataIsKnown() == true )
			{
				tag = KmlOverlayTag_t.Overlay( Module1.GetActiveDataInstance().ActiveKmlOverlayDataId() );
				
				UserDataName = tag.Name;
				
				pages = new List<TabPage>();
				pages.Add( mDataPropertiesPage );

				mDataPropertiesPage.Display( tag );

				// The References tab is only added when the selected display group descends from
				// the folder database group.
				if ( Module1.GetSelection().SelectedDisplayGroup().DescendsFrom( Module1.GetFolderDatabase().Group ) == true )
				{
					pages.Add( mTagPage );
					mTagPage.Bind( tag );
				}
				
				DisplayTabPages( pages );
				mCurrentDataType = DataType_t.Kml;

				UpdateDialogProperties();
			}
			mSuspendUpdate = false;
		}

		unsafe void ActiveJnxOverlayDataChanged()
		{
			mSuspendUpdate = true;
			SaveDialogProperties();
			JnxOverlayTag_t		tag = null;
			List<TabPage> pages = null;
			
			if ( Module1.GetActiveDataInstance().ActiveJnxOverlayDataIsKnown() == true )
			{
				tag = JnxOverlayTag_t.Overlay( Module1.GetActiveDataInstance().ActiveJnxOverlayDataId() );
				
				UserDataName = tag.Name;
				
				pages = new List<TabPage>();
				pages.Add( mDataPropertiesPage );

				mDataPropertiesPage.Display( tag );

				// The subscription page and the References tab are both limited to data under the
				// folder database group.
				if ( Module1.GetSelection().SelectedDisplayGroup().DescendsFrom( Module1.GetFolderDatabase().Group ) == true )
				{
					pages.Add( mBirdsEyeSubscriptionPage );

					mBirdsEyeSubscriptionPage.Display( tag );

					pages.Add( mTagPage );

					mTagPage.Bind( tag );
				}

				DisplayTabPages( pages );
				
				mCurrentDataType = DataType_t.Jnx;

				UpdateDialogProperties();
			}
			mSuspendUpdate = false;
		}

		unsafe void HandleJnxOverlayDataChangeKey( JnxOverlayDataId_t* aOldKey, JnxOverlayDataId_t* aNewKey )
		{
			// Only the title changes; it is refreshed when the active overlay's id equals the new
			// key, and the old key is not used.
			if ( Module1.GetActiveDataInstance().ActiveJnxOverlayDataIsKnown() == true &&
				Module1.JnxOverlayIdEquals( Module1.GetActiveDataInstance().ActiveJnxOverlayDataId(), aNewKey ) == true )
			{
				UserDataName = JnxOverlayTag_t.Overlay( aNewKey ).Name;
			}
		}

		unsafe void HandleKmlOverlayDataChangeKey( KmlOverlayDataId_t* aOldKey, KmlOverlayDataId_t* aNewKey )
		{
			// Same as the JNX handler: the title is refreshed when the active KML overlay matches
			// the new key.
			if ( Module1.GetActiveDataInstance().ActiveKmlOverlayDataIsKnown() == true &&
				Module1.KmlOverlayIdEquals( Module1.GetActiveDataInstance().ActiveKmlOverlayDataId(), aNewKey ) == true )
			{
				UserDataName = KmlOverlayTag_t.Overlay( aNewKey ).Name;
			}
		}

		unsafe void HandleRouteChangeKey( RouteId_t* aOldKey, RouteId_t* aNewKey )
		{
			// The title is refreshed when the active route is equivalent to the new key.
			if ( Module1.GetActiveDataInstance().ActiveRouteIsKnown() == true &&
				Module1.AreRoutesEquivalent( Module1.GetActiveDataInstance().ActiveRouteId(), aNewKey ) == true )
			{
				UserDataName = RouteTag_t.Route( aNewKey ).Name;
			}
		}

		unsafe void HandleTrackChangeKey( TrackId_t* aOldKey, TrackId_t* aNewKey )
		{
			// The title is refreshed when the active track's id equals the new key.
			if ( Module1.GetActiveDataInstance().ActiveTrackIsKnown() == true &&
				Module1.AreTrackIdsEqual( Module1.GetActiveDataInstance().ActiveTrackId(), aNewKey ) == true )
			{
				UserDataName = TrackTag_t.Track( aNewKey ).Name;
			}
		}

		unsafe void HandleWaypointChangeKey( WaypointId_t* aOldKey, WaypointId_t* aNewKey )
		{
			WaypointTag_t tag = null;
			
			if ( Module1.GetActiveDataInstance().ActiveWaypointIsKnown() == true &&
				Module1.WaypointIdEquals( Module1.GetActiveDataInstance().ActiveWaypointId(), aNewKey ) == true )
			{
				tag = WaypointTag_t.Waypoint( aNewKey );

				// As in ActiveWaypointChanged, a geocache keeps its geocache name as the title.
				if ( tag.HasGeocacheData == true )
				{
					UserDataName = tag.GeoCache.Name;
				}
				else
				{
					UserDataName = tag.Name;
				}
			}
		}

		void BeforeActiveDataChange()
		{
			// Both converter singletons have their error value reset before the active item
			// switches, for every kind of active data.
			DataBindingConverter_t.Instance.ResetErrorValue();
			UserDataNamingConverter_t.Instance.ResetErrorValue();
		}

		void HandleFormClosing( object sender, FormClosingEventArgs e )
		{
			// The size and position are saved whatever the close reason, including when closing is
			// then cancelled.
			SaveDialogProperties();

			//
			// The form interprets the 'X' in the top-right corder as an 'OK' to close the window.  We don't want the window to
			// be destroyed because then we would have to recreate it, so we catch the CloseReason and if it equals UserClosing
			// (X clicked) we remove the event handler.  We then just hide the window.  From this point forward, hiding the
			// window will just make the form invisible and will not destroy the window.  We must then remove the registered
			// event handler.  When the owner form is closed, the program manager will properly destroy this window (and event handler).
			//
			// No need to tell anyone the event changed since the tabs were not communicated.
			//

			if ( e.CloseReason == CloseReason.UserClosing )
			{
				// Cancelling keeps the form and its tab control alive; only Hide runs.
				e.Cancel = true;

				if ( mDialog.Owner != null )
				{
					// Activating the owner first returns focus to the main window when the dialog
					// disappears.
					mDialog.Owner.Activate();
				}
				
				mDialog.Hide();
				OnTabDisplayChanged( this, new EventArgs() );
			}
			else
			{
				// For any other close reason, the handler is detached and the tab control is taken
				// out of the form, so the control survives the form and can be placed in a new
				// dialog.
				mDialog.FormClosing -= new FormClosingEventHandler( HandleFormClosing );
				mDialog.Hide();
				mDialog.Controls.Clear();
				// With the reference cleared, the next ShowPropertiesPage or ShowGraphPage builds
				// a fresh dialog through InitializeDialog.
				mDialog = null;
			}
		}
		#endregion

		void InitializeDialog()
		{
			// The dialog is built once and reused until HandleFormClosing releases it for a close
			// reason other than the user's.
			if ( mDialog == null )
			{
				mDialog = new Form();

				mDialog.Owner = mOwner;
				// The icon is read from the owner, so Init must have been given an owner form.
				mDialog.Icon = mDialog.Owner.Icon;

				// Turn off the minimize box so the user can't minimize it.
				mDialog.MinimizeBox = false;

				// Set the dialog to a minimum size
				mDialog.MinimumSize = new Size( 350,220 );

				// Prevent the properties dialog from getting a button in the task bar
				mDialog.ShowInTaskbar = false;
				mDialog.Controls.Add( mTabControl );
				// A manual start position makes the form honour the Location set by
				// UpdateDialogProperties.
				mDialog.StartPosition = FormStartPosition.Manual;
				mDialog.Text = this.UserDataName;
				// Closing is routed through HandleFormClosing so the user's close button hides the
				// form instead of destroying it.
				mDialog.FormClosing += new FormClosingEventHandler( HandleFormClosing );
				
				// We need the Filling mode to dock to the form's edges.  We override this
				// before we show it.
				mTabControl.Dock = DockStyle.Fill;
			}
		}

		#region route planning tabs
		/// <summary>
		/// Each planning page is built with its own plan view and a caption from the resource
		/// manager.
		/// </summary>
		private void MakeRoutePlanningPages()
		{
			mRouteTripViewPage = MakeRoutePlanningPage( Module1.GetResManager().GetString( "TripView" ), MarineRoutePlanningTab_t.PlanView_t.eTripView );
			mRouteTimeViewPage = MakeRoutePlanningPage( Module1.GetResManager().GetString( "TimeView" ), MarineRoutePlanningTab_t.PlanView_t.eTimeView );
			mRouteFuelViewPage = MakeRoutePlanningPage( Module1.GetResManager().GetString( "FuelView" ), MarineRoutePlanningTab_t.PlanView_t.eFuelView );
		}

		private MarineRoutePlanningPage_t MakeRoutePlanningPage( string aTabName, MarineRoutePlanningTab_t.PlanView_t aPlanView )
		{
			MarineRoutePlanningPage_t result = null;
			
			result = new MarineRoutePlanningPage_t( aPlanView );
			result.Location = new Point(4, 22);
			// A static counter shared through the application library gives each page a distinct
			// name; for example, a counter at 5 becomes 6 and the page is named mPlanningPage6.
			++(ApplicationLib_t.tabControlIndex);
			result.Name = string.Format( "mPlanningPage{0}", ApplicationLib_t.tabControlIndex );
			result.Size = new System.Drawing.Size(542, 125);
			result.TabIndex = 1;
			result.Text = aTabName;
			result.UseVisualStyleBackColor = true;
			return result;
		}
		#endregion
		#endregion
		
		#region member variables
		/// <summary>
		/// The dialog title; it starts as an empty string in Init and is set back to empty when the
		/// selection is emptied.
		/// </summary>
		string						mUserDataName;

		/// <summary>
		/// Built lazily by InitializeDialog and set to null when the form closes for a reason other
		/// than the user's close button.
		/// </summary>
		System.Windows.Forms.Form			mDialog;
        /// <summary>
        /// Created once in Init and kept for the life of the manager; every dialog built hosts this
        /// same control, filled to its edges.
        /// </summary>
        TabControl mTabControl;

		MarineDataPropertiesPage_t			mDataPropertiesPage;
		MarineRoutePlanningPage_t			mRouteTripViewPage;
		MarineRoutePlanningPage_t			mRouteTimeViewPage;
		MarineRoutePlanningPage_t			mRouteFuelViewPage;
		ProfilePage_t						mProfilePage;
		GeoCacheLogsPage_t					mGeoCacheLogsPage;
		NotesPropertyPage_t					mNotesPage;
		BulkNotesPropertyPage_t				mBulkNotesPage;
		TagPage_t							mTagPage;
		ChartPropertiesPage_t				mChartPage;
		BirdsEyeSubscriptionPage_t			mBirdsEyeSubscriptionPage;

		/// <summary>
		/// Chooses which saved dialog size SaveDialogProperties and UpdateDialogProperties use.
		/// </summary>
		DataType_t							mCurrentDataType;
		/// <summary>
		/// Set while an active-data handler or a bulk edit runs, so that HandleSelectionChanged
		/// ignores selection events in that window.
		/// </summary>
		bool								mSuspendUpdate;

		/// <summary>
		/// The main form passed to Init; it owns the dialog, supplies its icon and is the frame
		/// used to centre a dialog with no saved position.
		/// </summary>
		Form					mOwner;
		#endregion
	}
}
