/*
 * A ToolStripContainer that keeps toolbars in the top panel in their rows when one of them changes
 * width. Toolbars added to the top panel are tracked and their width recorded. When a tracked
 * toolbar's bounds change width, the visible toolbars to its right in the same row have their
 * positions saved, and a one-shot handler on the panel's next layout joins them back at those
 * positions. Removing a toolbar or disposing the container ends these subscriptions.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
namespace bc;
internal partial class CompactedToolStripContainer_t : ToolStripContainer
{
   /// <summary>
   /// Last width seen for each tracked toolbar, compared on each layout to tell a real width change
   /// from other bounds changes.
   /// </summary>
   Dictionary<Control, int> mOldSizes;
   /// <summary>
   /// Saved positions of the toolbars to be put back on the panel's next layout; it is emptied when
   /// that layout is handled.
   /// </summary>
   Dictionary<Control, Point> mControlLocations;
   ArrayList mTrackedControls;
   public CompactedToolStripContainer_t()
   {
      mOldSizes = new Dictionary<Control, int>();
      mControlLocations = new Dictionary<Control, Point>();
      mTrackedControls = new ArrayList();

      // If a subscription or the property set throws, the finally disposes the base part before
      // the exception leaves the constructor.
      bool constructed = false;
      try
      {
         this.TopToolStripPanel.ControlAdded += new ControlEventHandler(HandleTopPanelControlAdded);
         this.TopToolStripPanel.ControlRemoved += new ControlEventHandler(HandleTopPanelControlRemoved);
         this.CausesValidation = false;
         constructed = true;
      }
      finally
      {
         if (constructed == false)
         {
            base.Dispose(true);
         }
      }
   }
   void HandleTopPanelControlAdded(object __unnamed000, ControlEventArgs e)
   {
      e.Control.Layout += new LayoutEventHandler(HandleTopPanelControlLayout);
      // Add throws if the control is already a key, so a control must be removed before it is
      // added again.
      mOldSizes.Add(e.Control, e.Control.Width);
      mTrackedControls.Add(e.Control);
   }
   void HandleTopPanelControlRemoved(object __unnamed000, ControlEventArgs e)
   {
      e.Control.Layout -= new LayoutEventHandler(HandleTopPanelControlLayout);
      mOldSizes.Remove(e.Control);
      mTrackedControls.Remove(e.Control);
   }
   void HandleTopPanelControlLayout(object sender, LayoutEventArgs e)
   {
      bool visible = true;
      Control changedControl = null;
      Control sibling;
      IEnumerator enumerator;
      IDisposable disposable;
      Control.ControlCollection controls = null;

      enumerator = null;
      sibling = null;
      changedControl = null;
      changedControl = sender as Control;
      if (changedControl == null)
      {
      }
      else
      {
         // Acts only on a Bounds layout while the form is not minimized and the width differs from
         // the stored one. The mOldSizes lookup needs the sender to be tracked, which holds
         // because this handler is attached only where the width is stored.
         if (e.AffectedComponent != null && e.AffectedControl != null && e.AffectedProperty.ToString().Equals("Bounds") && (ParentForm == null || ParentForm.WindowState != FormWindowState.Minimized) && changedControl.Width != mOldSizes[changedControl])
         {
            controls = TopToolStripPanel.Controls;

            Point location;
            Point location2 = changedControl.Location;

            enumerator = controls.GetEnumerator();

            try
            {
               while (enumerator.MoveNext())
               {
                  sibling = (Control)enumerator.Current;
                  location = sibling.Location;
                  // Example: the resized toolbar sits at (0, 0) and others sit at (150, 0), (300,
                  // 0) and (0, 25). Only the visible ones at (150, 0) and (300, 0) share its Y and
                  // lie to its right, so only they are saved.
                  if (sibling.Visible == visible && location.Y == location2.Y && location.X > location2.X)
                  {
                     // The indexer overwrites, so if the same toolbar is seen again before the
                     // panel lays out, its latest position is kept.
                     mControlLocations[sibling] = location;
                  }
               }
            }
            finally
            {
               disposable = enumerator as IDisposable;
               if (disposable != null)
               {
                  disposable.Dispose();
               }
            }
            if (mControlLocations.Count > 0)
            {
               // The handler can be added again on a later change before it runs. Each run removes
               // one subscription, and a run that finds the map empty returns.
               TopToolStripPanel.Layout += new LayoutEventHandler(HandleContainerLayout);
            }
            // Storing the new width keeps later Bounds layouts at this width from saving positions
            // again.
            mOldSizes[changedControl] = changedControl.Width;
         }
      }
   }
   void DisableTopPanelControlEvents()
   {
      IEnumerator enumerator = null;
      IDisposable disposable;
      Control control = null;
      
      for (enumerator = mTrackedControls.GetEnumerator(); enumerator.MoveNext(); )
      {
         control = (Control)enumerator.Current;
         control.Layout -= new LayoutEventHandler(HandleTopPanelControlLayout);
      }
      disposable = enumerator as IDisposable;
      if (disposable != null)
      {
         disposable.Dispose();
      }
   }
   void EnableTopPanelControlEvents()
   {
      IEnumerator enumerator = null;
      IDisposable disposable;
      Control control = null;
      
      for (enumerator = mTrackedControls.GetEnumerator(); enumerator.MoveNext(); )
      {
         control = (Control)enumerator.Current;
         control.Layout += new LayoutEventHandler(HandleTopPanelControlLayout);
      }
      disposable = enumerator as IDisposable;
      if (disposable != null)
      {
         disposable.Dispose();
      }
   }
   /// <summary>
   /// After the panel has laid its rows out again, the toolbars recorded to the right of a
   /// resized one are put back at their places in that row, so a change of width does not push
   /// them into another row. Their own layout handlers are off meanwhile.
   /// </summary>
   void HandleContainerLayout(object sender, LayoutEventArgs e)
   {
      // Unsubscribes first, so this runs once per recorded change and not on the layouts that Join
      // causes.
      TopToolStripPanel.Layout -= new LayoutEventHandler(HandleContainerLayout);
      if (mControlLocations.Count == 0)
      {
         return;
      }
      // Join moves toolbars, and the layout this causes would otherwise save positions again.
      DisableTopPanelControlEvents();
      try
      {
         List<KeyValuePair<Control, Point>> entries = new List<KeyValuePair<Control, Point>>(mControlLocations);
         mControlLocations.Clear();
         // Ascending X puts the leftmost saved toolbar first, so (150, 0) is joined before (300,
         // 0).
         entries.Sort(delegate(KeyValuePair<Control, Point> a, KeyValuePair<Control, Point> b) { return a.Value.X.CompareTo(b.Value.X); });
         foreach (KeyValuePair<Control, Point> entry in entries)
         {
            ToolStrip toolStrip = entry.Key as ToolStrip;
            // Skips entries that are not ToolStrips, toolbars no longer in this panel, and
            // toolbars already at their saved place.
            if (toolStrip != null && toolStrip.Parent == TopToolStripPanel && toolStrip.Location != entry.Value)
            {
               TopToolStripPanel.Join(toolStrip, entry.Value);
            }
         }
      }
      finally
      {
         // Turns the toolbar layout handlers back on even if a Join throws.
         EnableTopPanelControlEvents();
      }
   }
   /// <summary>
   /// Ends every subscription of the container: the top panel's and the tracked toolbars'.
   /// </summary>
   void DetachEvents()
   {
      this.TopToolStripPanel.ControlAdded -= new ControlEventHandler(HandleTopPanelControlAdded);
      this.TopToolStripPanel.ControlRemoved -= new ControlEventHandler(HandleTopPanelControlRemoved);
      this.TopToolStripPanel.Layout -= new LayoutEventHandler(HandleContainerLayout);
      // Must come before mTrackedControls is cleared, because it walks that list to unsubscribe.
      DisableTopPanelControlEvents();
      mTrackedControls.Clear();
      mOldSizes.Clear();
      mControlLocations.Clear();
   }
   protected override void Dispose(bool aIsDisposing)
   {
      if (aIsDisposing)
      {
         try
         {
            DetachEvents();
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
} // bc.CompactedToolStripContainer_t
