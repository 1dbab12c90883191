// Module1.Library.cs: the library tree's folders, the selection's moves between groups, the
// delete confirmations and the drawing tools that fit a feature and an action.

using System;

unsafe internal partial class Module1
{
    // ---- folders: a folder is an item (its name at offset 8) with its type at offset 128 ----

    internal static gdb.Name_t* GetFolderName(gfi.Folder_t* aFolder) => ItemName((gfi.Item_t*)aFolder);

    /// <summary>
    /// 1 for a smart folder (one that gathers its contents by a query), 0 for a plain one.
    /// </summary>
    internal static int GetFolderIsSmart(gfi.Folder_t* aFolder)
    {
        string lType = Enum.GetName(typeof(gfi.Folder_t.FolderType_t), *(int*)((byte*)aFolder + 128));
        return lType != null && lType.IndexOf("Smart", StringComparison.OrdinalIgnoreCase) >= 0 ? 1 : 0;
    }

    // ---- the selection ----

    /// <summary>
    /// Selects the sibling after the selected group, if there is one.
    /// </summary>
    internal static void SelectNextGroup(bc.SelectionImpl_t* aSelection) => SelectSiblingGroup(1);

    internal static void SelectPreviousGroup(bc.SelectionImpl_t* aSelection) => SelectSiblingGroup(-1);

    static void SelectSiblingGroup(int aStep)
    {
        bc.Selection_t lSelection = GetSelection();
        bc.DisplayGroup_t lGroup = lSelection.SelectedDisplayGroup();
        if (lGroup == null || lGroup.Parent == null)
        {
            return;
        }
        int lIndex = lGroup.Parent.Children.IndexOf(lGroup) + aStep;
        if (lIndex >= 0 && lIndex < lGroup.Parent.Children.Count)
        {
            lSelection.SelectDisplayGroup(lGroup.Parent.Children[lIndex].Id);
        }
    }

    /// <summary>
    /// Whether deleting the data of aGroup asks first: the library and search results share one
    /// option, cloud storage has its own, and data anywhere else is always confirmed.
    /// </summary>
    internal static bool ShouldConfirmDelete(bc.DisplayGroup_t aGroup)
    {
        bc.ApplicationOptions_t lOptions = GetUserSettings().ApplicationOptions;
        if (aGroup.DescendsFrom(GetFolderDatabase().Group) || aGroup.DescendsFrom(GetSearchManager().Group))
        {
            return lOptions.ShowDeleteUserDataConfirmation;
        }
        if (aGroup.DescendsFrom(GetCloudStorageManagerInstance().Group))
        {
            return lOptions.ShowDeleteCloudStorageFolderConfirmation;
        }
        return true;
    }

    // ---- drawing tools ----

    /// <summary>
    /// The tool that performs aAction on aFeature, as the tool belt's keys choose them; routes use
    /// the automatic-routing tools when the product shows them, the marine route tools otherwise.
    /// </summary>
    internal static bc.ToolBelt_t.ToolType_t GetToolType(bc.DrawingToolController_t.FeatureType_t aFeature, bc.DrawingToolController_t.ActionType_t aAction)
    {
        switch (aFeature)
        {
            case bc.DrawingToolController_t.FeatureType_t.eWaypoint:
                switch (aAction)
                {
                    case bc.DrawingToolController_t.ActionType_t.eCreate: return bc.ToolBelt_t.ToolType_t.eWaypointCreate;
                    case bc.DrawingToolController_t.ActionType_t.eMovePoint: return bc.ToolBelt_t.ToolType_t.eWaypointMovePoint;
                }
                break;
            case bc.DrawingToolController_t.FeatureType_t.eRoute:
                bool lAuto = GetApplicationFeatures().DisplayAutoRouteTool();
                switch (aAction)
                {
                    case bc.DrawingToolController_t.ActionType_t.eCreate: return lAuto ? bc.ToolBelt_t.ToolType_t.eAutoRouteCreate : bc.ToolBelt_t.ToolType_t.eMarineRouteCreate;
                    case bc.DrawingToolController_t.ActionType_t.eInsert: return lAuto ? bc.ToolBelt_t.ToolType_t.eAutoRouteInsert : bc.ToolBelt_t.ToolType_t.eMarineRouteInsert;
                    case bc.DrawingToolController_t.ActionType_t.eDivide: return lAuto ? bc.ToolBelt_t.ToolType_t.eAutoRouteDivide : bc.ToolBelt_t.ToolType_t.eMarineRouteDivide;
                    case bc.DrawingToolController_t.ActionType_t.eErase: return lAuto ? bc.ToolBelt_t.ToolType_t.eAutoRouteErase : bc.ToolBelt_t.ToolType_t.eMarineRouteErase;
                    case bc.DrawingToolController_t.ActionType_t.eMovePoint: return lAuto ? bc.ToolBelt_t.ToolType_t.eWaypointMovePoint : bc.ToolBelt_t.ToolType_t.eMarineRouteMovePoint;
                }
                break;
            case bc.DrawingToolController_t.FeatureType_t.eTrack:
                switch (aAction)
                {
                    case bc.DrawingToolController_t.ActionType_t.eCreate: return bc.ToolBelt_t.ToolType_t.eTrackCreate;
                    case bc.DrawingToolController_t.ActionType_t.eInsert: return bc.ToolBelt_t.ToolType_t.eTrackInsert;
                    case bc.DrawingToolController_t.ActionType_t.eDivide: return bc.ToolBelt_t.ToolType_t.eTrackDivide;
                    case bc.DrawingToolController_t.ActionType_t.eErase: return bc.ToolBelt_t.ToolType_t.eTrackErase;
                    case bc.DrawingToolController_t.ActionType_t.eMovePoint: return bc.ToolBelt_t.ToolType_t.eTrackMovePoint;
                }
                break;
            case bc.DrawingToolController_t.FeatureType_t.eBirdsEyeImagery:
                if (aAction == bc.DrawingToolController_t.ActionType_t.eCreate)
                {
                    return bc.ToolBelt_t.ToolType_t.eBirdsEyeImageryDraw;
                }
                break;
        }
        return bc.ToolBelt_t.ToolType_t.eUnknown;
    }

    internal static bool IsValidToolCombination(bc.DrawingToolController_t.FeatureType_t aFeature, bc.DrawingToolController_t.ActionType_t aAction)
    {
        return GetToolType(aFeature, aAction) != bc.ToolBelt_t.ToolType_t.eUnknown;
    }

    // ---- tracks ----

    /// <summary>
    /// A sonar track carries the path of its sonar log.
    /// </summary>
    internal static bool IsSonarTrack(gdb.TrackId_t* aId)
    {
        bc.TrackTag_t lTrack = bc.TrackTag_t.Track(aId);
        return lTrack != null && !string.IsNullOrEmpty(lTrack.SonarFilePath);
    }

    internal static bool IsPlainTrack(gdb.TrackId_t* aId)
    {
        return bc.TrackTag_t.Track(aId) != null && !IsSonarTrack(aId);
    }

    /// <summary>
    /// Clears the selector, the selection and the auxiliary selection of a profile.
    /// </summary>
    internal static void ResetProfileSelection(bc.ProfileSelection_t* aSelection)
    {
        ClearSelectorFlag(aSelection);
        ClearSelectionFlag(aSelection);
        ClearAuxSelectionFlag(aSelection);
    }
}
