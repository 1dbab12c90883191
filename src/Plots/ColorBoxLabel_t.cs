using ProfilePlotBase_t = bc.ProfilePlotBase_t;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Ui;

namespace Plots
{
	class ColorBoxLabel_t : Label
	{
		public unsafe ColorBoxLabel_t(ProfilePlotBase_t.DataSeriesInfo_t* aDataSeriesInfo)
		{
			mColor = Color.FromArgb(
				aDataSeriesInfo->mColor.GetA(),
				aDataSeriesInfo->mColor.GetR(), 
				aDataSeriesInfo->mColor.GetG(), 
				aDataSeriesInfo->mColor.GetB()
				);


			// The native name is copied into a managed string here, so the native buffer is not
			// needed afterwards.
			this.Text = Module1.ToManagedString(&aDataSeriesInfo->mName);

			this.Margin = new Padding(20,5,3,3);
			Size sz = this.PreferredSize;

			// For example, a preferred size of 60 by 17 becomes 77 by 17.
			sz.Width += sz.Height;//just add height. This provides nice margins/spacing between color boxes
			this.Size = sz;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			Rectangle rc = new Rectangle(0,0,this.Width,this.Height);
			Color fc = ForeColor;   

			HotworkBe.DrawColorBox(e.Graphics,rc,mColor,Text,fc,Font);
		}

		private Color mColor;
	}
}
