// Namespace that two first-commit files import (src/bc/OverlayDrawOrderList_t.cs,
// src/bc/BulkEditOverlayDrawOrderTab_t.cs: `using mvFormattedListView;`); nothing declared in it
// is used yet.
namespace mvFormattedListView
{
}
