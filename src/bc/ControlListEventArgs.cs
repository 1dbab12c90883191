/*
 * Event data that carries one of four list actions and whether the parent was selected. Both
 * values are plain settable properties.
 */
using System;
namespace bc;
internal class ControlListEventArgs : EventArgs
{
   action mAction;
   bool mParentSelected;
   public action Action
   {
      get
      {
         action result = this.mAction;

         return result;
      }
      set
      {
         this.mAction = value;
      }
   }
   public bool ParentSelected
   {
      get
      {
         bool result = this.mParentSelected;
         return result;
      }
      set
      {
         this.mParentSelected = value;
      }
   }
   /// <summary>
   /// eCLICK is 0, so a new instance reports a click until Action is set.
   /// </summary>
   public enum action : int
   {
      eCLICK = 0,
      eDELETE = 1,
      eExpand = 2,
      eCollapse = 3
   }
} // bc.ControlListEventArgs
