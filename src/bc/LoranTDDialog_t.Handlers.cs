using System;
using System.Windows.Forms;
using geo;
using Native;

namespace bc
{
   partial class LoranTDDialog_t
   {
      /// <summary>
      /// Fills the chain list, selects the held chain and stations and shows the held offsets.
      /// Filling the lists fires the change handlers, so mModified is cleared at the end.
      /// </summary>
      private void HandleFormLoad(object aSender, EventArgs aEventArgs)
      {
         mChainCombo.Items.Clear();
         foreach (ChainEntry lChain in Module1.GetLoranChains())
         {
            mChainCombo.Items.Add(lChain);
            if (lChain.Second == mLoranTD.Chain)
            {
               mChainCombo.SelectedItem = lChain;
            }
         }
         SelectStation(mStation1Combo, mLoranTD.Station1);
         SelectStation(mStation2Combo, mLoranTD.Station2);
         mOffset1Text.Text = mLoranTD.Station1Offset.ToString();
         mOffset2Text.Text = mLoranTD.Station2Offset.ToString();
         mModified = false;
      }

      private static void SelectStation(ComboBox aCombo, LoranStationType_t aStation)
      {
         foreach (StationEntry lStation in aCombo.Items)
         {
            if (lStation.Second == aStation)
            {
               aCombo.SelectedItem = lStation;
            }
         }
      }

      /// <summary>
      /// Another chain has other stations: both station lists are filled anew with the first
      /// station selected, which resets the offsets.
      /// </summary>
      private void HandleChainChanged(object aSender, EventArgs aEventArgs)
      {
         ChainEntry lChain = mChainCombo.SelectedItem as ChainEntry;
         mStation1Combo.Items.Clear();
         mStation2Combo.Items.Clear();
         if (lChain != null)
         {
            foreach (StationEntry lStation in Module1.GetLoranChainStations(lChain.Second))
            {
               mStation1Combo.Items.Add(lStation);
               mStation2Combo.Items.Add(new StationEntry(lStation.Name, lStation.Second));
            }
            if (mStation1Combo.Items.Count > 0)
            {
               mStation1Combo.SelectedIndex = 0;
               mStation2Combo.SelectedIndex = 0;
            }
         }
         mModified = true;
      }

      /// <summary>
      /// OK closes only with both offsets valid, and then stores the choice when it changed.
      /// </summary>
      private void HandleFormClosing(object aSender, FormClosingEventArgs aEventArgs)
      {
         if (DialogResult == DialogResult.OK)
         {
            bool lValid1 = ValidateStation1Offset();
            bool lValid2 = ValidateStation2Offset();
            if (!(lValid1 && lValid2))
            {
               aEventArgs.Cancel = true;
            }
            else if (mModified)
            {
               ChainEntry lChain = mChainCombo.SelectedItem as ChainEntry;
               StationEntry lStation1 = mStation1Combo.SelectedItem as StationEntry;
               StationEntry lStation2 = mStation2Combo.SelectedItem as StationEntry;
               if (lChain != null)
               {
                  mLoranTD.Chain = lChain.Second;
               }
               if (lStation1 != null)
               {
                  mLoranTD.Station1 = lStation1.Second;
               }
               if (lStation2 != null)
               {
                  mLoranTD.Station2 = lStation2.Second;
               }
               mLoranTD.Station1Offset = mOffsetOne;
               mLoranTD.Station2Offset = mOffsetTwo;
            }
         }
      }
   }
}
