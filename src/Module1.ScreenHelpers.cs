// Module1.ScreenHelpers.cs: the helpers that the screens share: sizing of controls and columns,
// screens and bounds, list-view drawing and hit tests, links, printing errors, the managed maps
// of tags and tools, and small text helpers.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

unsafe internal partial class Module1
{
    // ---- sizing ----

    /// <summary>
    /// Lets a group box size itself to its contents in aMode; a combo box is sized to its longest
    /// item, shrinking too when aMode is GrowAndShrink.
    /// </summary>
    internal static void SetAutoSizeMode(Control aControl, AutoSizeMode aMode)
    {
        ComboBox lCombo = aControl as ComboBox;
        if (lCombo != null)
        {
            int lWidth = LongestItemWidth(lCombo) + SystemInformation.VerticalScrollBarWidth + 8;
            if (aMode == AutoSizeMode.GrowAndShrink || lWidth > lCombo.Width)
            {
                lCombo.Width = lWidth;
            }
            return;
        }
        GroupBox lGroupBox = aControl as GroupBox;
        if (lGroupBox != null)
        {
            lGroupBox.AutoSizeMode = aMode;
        }
        aControl.AutoSize = true;
    }

    static int LongestItemWidth(ComboBox aCombo)
    {
        int lWidth = 0;
        foreach (object lItem in aCombo.Items)
        {
            lWidth = Math.Max(lWidth, TextRenderer.MeasureText(aCombo.GetItemText(lItem), aCombo.Font).Width);
        }
        return lWidth;
    }

    /// <summary>
    /// Widens the drop-down list so that its longest item shows whole; it is never made narrower
    /// than the box.
    /// </summary>
    internal static void FitDropDownWidth(ComboBox aCombo)
    {
        int lWidth = LongestItemWidth(aCombo);
        if (aCombo.Items.Count > aCombo.MaxDropDownItems)
        {
            lWidth += SystemInformation.VerticalScrollBarWidth;
        }
        aCombo.DropDownWidth = Math.Max(aCombo.Width, lWidth + 4);
    }

    /// <summary>
    /// Sizes a column to the wider of its header and its contents; GrowOnly never narrows it.
    /// </summary>
    internal static void AutoSizeColumn(ColumnHeader aColumn, AutoSizeMode aMode)
    {
        int lOldWidth = aColumn.Width;
        // -2 sizes the column to its header and its contents together.
        aColumn.Width = -2;
        if (aMode == AutoSizeMode.GrowOnly && aColumn.Width < lOldWidth)
        {
            aColumn.Width = lOldWidth;
        }
    }

    /// <summary>
    /// Narrows a control to the width its text needs, within its minimum and maximum sizes.
    /// </summary>
    internal static void ShrinkToAutomaticWidth(Control aControl)
    {
        int lWidth = TextRenderer.MeasureText(aControl.Text, aControl.Font).Width + aControl.Padding.Horizontal + 8;
        if (aControl.MaximumSize.Width > 0)
        {
            lWidth = Math.Min(lWidth, aControl.MaximumSize.Width);
        }
        lWidth = Math.Max(lWidth, aControl.MinimumSize.Width);
        if (lWidth < aControl.Width)
        {
            aControl.Width = lWidth;
        }
    }

    // ---- screens ----

    /// <summary>
    /// The screen of the program's main window, or the primary screen before it opens.
    /// </summary>
    internal static Screen DialogScreen()
    {
        if (Application.OpenForms.Count > 0)
        {
            return Screen.FromControl(Application.OpenForms[0]);
        }
        return Screen.PrimaryScreen;
    }

    /// <summary>
    /// Bounds of aSize centred in the screen's working area.
    /// </summary>
    internal static Rectangle CenterOnScreen(Screen aScreen, Size aSize)
    {
        Rectangle lArea = aScreen.WorkingArea;
        return new Rectangle(lArea.Left + (lArea.Width - aSize.Width) / 2, lArea.Top + (lArea.Height - aSize.Height) / 2, aSize.Width, aSize.Height);
    }

    // ---- list views ----

    /// <summary>
    /// True when the screen point aScreenPoint lies on the column header of a details view.
    /// </summary>
    internal static bool IsPointOverHeader(ListView aList, Point aScreenPoint)
    {
        if (aList.View != View.Details || aList.HeaderStyle == ColumnHeaderStyle.None)
        {
            return false;
        }
        Point lPoint = aList.PointToClient(aScreenPoint);
        int lHeaderBottom = aList.TopItem != null ? aList.TopItem.Bounds.Top : aList.Font.Height + 8;
        return lPoint.Y >= 0 && lPoint.Y < lHeaderBottom && lPoint.X >= 0 && lPoint.X < aList.ClientSize.Width;
    }

    /// <summary>
    /// A sub-item that carries an image (ImageSubItem_t in its Tag) is drawn as that image,
    /// centred in the cell; every other sub-item is drawn as the list view draws it.
    /// </summary>
    internal static void DrawDirectionSubItem(DrawListViewSubItemEventArgs aArgs)
    {
        bc.ImageSubItem_t lImageItem = aArgs.SubItem != null ? aArgs.SubItem.Tag as bc.ImageSubItem_t : null;
        if (lImageItem == null)
        {
            DrawSubItem(aArgs);
            return;
        }
        aArgs.DrawBackground();
        Image lImage = lImageItem.Image;
        if (lImage == null && lImageItem.ImageList != null && lImageItem.ImageIndex >= 0 && lImageItem.ImageIndex < lImageItem.ImageList.Images.Count)
        {
            lImage = lImageItem.ImageList.Images[lImageItem.ImageIndex];
        }
        if (lImage != null)
        {
            Rectangle lBounds = aArgs.Bounds;
            aArgs.Graphics.DrawImage(lImage, lBounds.Left + (lBounds.Width - lImage.Width) / 2, lBounds.Top + (lBounds.Height - lImage.Height) / 2, lImage.Width, lImage.Height);
        }
    }

    internal static void DrawSubItem(DrawListViewSubItemEventArgs aArgs)
    {
        aArgs.DrawDefault = true;
    }

    // ---- links ----

    /// <summary>
    /// Opens a web address or a file with the program the desktop uses for it. Returns false when
    /// nothing could open it.
    /// </summary>
    internal static bool OpenUrl(string aUrl)
    {
        if (string.IsNullOrEmpty(aUrl))
        {
            return false;
        }
        try
        {
            ProcessStartInfo lStart = new ProcessStartInfo(aUrl);
            lStart.UseShellExecute = true;
            using (Process.Start(lStart))
            {
            }
            return true;
        }
        catch (Win32Exception)
        {
            return false;
        }
        catch (InvalidOperationException)
        {
            return false;
        }
        catch (System.IO.FileNotFoundException)
        {
            return false;
        }
    }

    /// <summary>
    /// The absolute address that aText names (a web address or a file path), or null.
    /// </summary>
    internal static Uri GetAsUri(string aText)
    {
        Uri lUri;
        if (string.IsNullOrEmpty(aText) || !Uri.TryCreate(aText.Trim(), UriKind.Absolute, out lUri))
        {
            return null;
        }
        return lUri;
    }

    // ---- printing ----

    internal static void ReportPrintingError(Exception aException, PrintDocument aDocument)
    {
        string lText = string.IsNullOrEmpty(aDocument.DocumentName) ? aException.Message : string.Format("{0}\n\n{1}", aDocument.DocumentName, aException.Message);
        MessageBox.Show(lText, GetResManager2().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    /// <summary>
    /// The default printer's page with margins of half an inch.
    /// </summary>
    internal static void InitializeDefaultPageSettings(PageSettings aPageSettings)
    {
        aPageSettings.Margins = new Margins(50, 50, 50, 50);
    }

    // ---- panning ----

    // How near an edge (pixels, at most a third of the bounds) a point pans towards it.
    const int cPanEdgeWidth = 16;

    /// <summary>
    /// The direction to pan for a point in the bounds: a point near an edge (cPanEdgeWidth) pans
    /// towards that side, near two edges towards their corner; the rest of the bounds pans nowhere.
    /// </summary>
    internal static bc.PanDirection_t GetPanDirection(Point aPoint, Rectangle aBounds)
    {
        int lEdgeX = Math.Min(cPanEdgeWidth, aBounds.Width / 3), lEdgeY = Math.Min(cPanEdgeWidth, aBounds.Height / 3);
        int lColumn = aPoint.X < aBounds.Left + lEdgeX ? -1 : aPoint.X >= aBounds.Right - lEdgeX ? 1 : 0;
        int lRow = aPoint.Y < aBounds.Top + lEdgeY ? -1 : aPoint.Y >= aBounds.Bottom - lEdgeY ? 1 : 0;
        if (lRow < 0)
        {
            return lColumn < 0 ? bc.PanDirection_t.eUpLeft : lColumn > 0 ? bc.PanDirection_t.eUpRight : bc.PanDirection_t.eUp;
        }
        if (lRow > 0)
        {
            return lColumn < 0 ? bc.PanDirection_t.eDownLeft : lColumn > 0 ? bc.PanDirection_t.eDownRight : bc.PanDirection_t.eDown;
        }
        return lColumn < 0 ? bc.PanDirection_t.eLeft : lColumn > 0 ? bc.PanDirection_t.eRight : bc.PanDirection_t.eNone;
    }

    // ---- managed maps of tags, tools and overlays ----

    /// <summary>
    /// Disposes every value that can be disposed; the entries stay in the map.
    /// </summary>
    internal static void DisposeAll<TKey, TValue>(Dictionary<TKey, TValue> aMap)
    {
        foreach (TValue lValue in new List<TValue>(aMap.Values))
        {
            IDisposable lDisposable = lValue as IDisposable;
            if (lDisposable != null)
            {
                lDisposable.Dispose();
            }
        }
    }

    internal static void ClearDictionary<TKey, TValue>(Dictionary<TKey, TValue> aMap)
    {
        aMap.Clear();
    }

    /// <summary>
    /// Disposes the keys and values that can be disposed, then empties the map.
    /// </summary>
    internal static void DisposeAndClearDictionary<TKey, TValue>(Dictionary<TKey, TValue> aMap)
    {
        foreach (KeyValuePair<TKey, TValue> lEntry in new List<KeyValuePair<TKey, TValue>>(aMap))
        {
            IDisposable lKey = lEntry.Key as IDisposable;
            if (lKey != null)
            {
                lKey.Dispose();
            }
            IDisposable lValue = lEntry.Value as IDisposable;
            if (lValue != null)
            {
                lValue.Dispose();
            }
        }
        aMap.Clear();
    }

    /// <summary>
    /// Removes every entry, disposing the values (the marquees and pop-up lists shown on panels).
    /// </summary>
    internal static void DeleteIntrinsicList<TKey, TValue>(Dictionary<TKey, TValue> aMap)
    {
        DisposeAll(aMap);
        aMap.Clear();
    }

    // ---- text ----

    internal static bool IsNonEmptyName(string aName)
    {
        return aName != null && aName.Trim().Length > 0;
    }

    /// <summary>
    /// Compares two names in the order of the current culture (the locale the search results were
    /// made in).
    /// </summary>
    internal static int CompareStrings(string aLeft, string aRight, void* aLocale)
    {
        return string.Compare(aLeft, aRight, StringComparison.CurrentCulture);
    }

    /// <summary>
    /// The text of an HTML fragment: line and paragraph breaks become new lines, the other tags
    /// are dropped and the character references decoded.
    /// </summary>
    internal static string HtmlToText(string aHtml)
    {
        if (string.IsNullOrEmpty(aHtml))
        {
            return string.Empty;
        }
        string lText = Regex.Replace(aHtml, @"<\s*(script|style)[^>]*>.*?<\s*/\s*\1\s*>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        lText = Regex.Replace(lText, @"<\s*br\s*/?\s*>", "\n", RegexOptions.IgnoreCase);
        lText = Regex.Replace(lText, @"<\s*/\s*(p|div|li|tr|h[1-6])\s*>", "\n", RegexOptions.IgnoreCase);
        lText = Regex.Replace(lText, @"<[^>]*>", string.Empty);
        lText = WebUtility.HtmlDecode(lText);
        lText = Regex.Replace(lText, @"[ \t]+", " ");
        lText = Regex.Replace(lText, @"\n\s*\n\s*\n+", "\n\n");
        return lText.Trim();
    }

    /// <summary>
    /// The system's icon for a file extension. The desktop here offers no icons by extension, so
    /// there is none and the list uses its default image.
    /// </summary>
    internal static Image GetExtensionImage(string aExtension)
    {
        return null;
    }

    /// <summary>
    /// The clipboard format in which track points are copied.
    /// </summary>
    internal const string TrackPointsClipboardFormat = "HomePort.Trackpoints";

    internal static bool ClipboardHasTrackPoints()
    {
        return Clipboard.ContainsData(TrackPointsClipboardFormat);
    }

    /// <summary>
    /// The column showing the names, or null when the list shows none.
    /// </summary>
    internal static ColumnHeader FindNameColumnHeader(ListView.ColumnHeaderCollection aColumns)
    {
        return FindColumnHeader(aColumns, bc.FolderDataListHeader_t.ColumnType_t.eName, -1);
    }
}
