using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The rubber band on a map view (the ruler's line): from its start through the via points
	/// added by clicks to its loose end, which follows the mouse until the end is anchored. It is
	/// drawn over the view through the view's projection; the annotated band also shows its
	/// annotation text (Module1.MoveAnnotatedRubberBand keeps it: the line's distance and the last
	/// bearing) beside the loose end.
	/// </summary>
	unsafe internal class MapRubberBand_t : RubberBand_t
	{
		public MapRubberBand_t(Control aControl, map.GeoProjectorIntf_t* aProjector, geo.Position_t* aStartPos, int aLineWidth, bool aAnnotated)
			: base(aControl, (RubberBandImpl_t*)Module1.NewZeroedBlock((uint)sizeof(AnnotatedRubberBandImpl_t)))
		{
			mProjector = aProjector;
			mLineWidth = Math.Max(1, aLineWidth);
			mAnnotated = aAnnotated;
			base.AddVia(aStartPos);
			MoveEnd(aStartPos);
			mControl.MouseMove += HandleMouseMove;
			mControl.Paint += HandlePaint;
		}

		public override void AnchorEnd(geo.Position_t* aPosition)
		{
			MoveEnd(aPosition);
		}

		public override void AddVia(geo.Position_t* aViaPos)
		{
			base.AddVia(aViaPos);
			MoveEnd(aViaPos);
		}

		public override void Active(bool aActive)
		{
			base.Active(aActive);
			Redraw();
		}

		// The loose end moves to the position; the annotated band's text follows it.
		private void MoveEnd(geo.Position_t* aPosition)
		{
			if (mAnnotated)
			{
				Module1.MoveAnnotatedRubberBand((AnnotatedRubberBandImpl_t*)mImpl.Get(), aPosition);
			}
			else
			{
				Module1.SetRubberBandPosition(mImpl.Get(), aPosition);
			}
			Redraw();
		}

		private void Redraw()
		{
			if (mControl != null)
			{
				mControl.Invalidate();
			}
		}

		private void HandleMouseMove(object sender, MouseEventArgs e)
		{
			if (!mTrackMouseMovement || e.Location == mLastMousePosition)
			{
				return;
			}
			mLastMousePosition = e.Location;
			geo.Position_t lPosition;
			if (Module1.ProjectScreenPoint(mProjector, e.X, e.Y, &lPosition))
			{
				MoveEnd(&lPosition);
			}
		}

		private void HandlePaint(object sender, PaintEventArgs e)
		{
			RubberBandImpl_t* lImpl = mImpl.Get();
			if (lImpl == null || !*(bool*)((byte*)lImpl + 96))
			{
				return;
			}
			geo.Polyline_t* lVias = Module1.GetRubberBandPolyline(lImpl);
			uint lCount = Module1.GetPolylinePointCount(lVias);
			int* lVia = (int*)*(uint*)((byte*)lVias + 16);
			Point[] lPoints = new Point[lCount + 1];
			for (uint i = 0; i < lCount; ++i)
			{
				Module1.ProjectGeoPosition(mProjector, lVia[2 * i], lVia[2 * i + 1], out lPoints[i]);
			}
			int* lEnd = (int*)((byte*)lImpl + 64);
			Module1.ProjectGeoPosition(mProjector, lEnd[0], lEnd[1], out lPoints[lCount]);
			using (Pen lPen = new Pen(Color.Black, mLineWidth))
			{
				e.Graphics.DrawLines(lPen, lPoints);
			}
			if (mAnnotated)
			{
				string lText = Module1.NativeStringText((NativeStd.NativeString*)((byte*)lImpl + 104));
				Font lFont = mControl.Font;
				float lX = lPoints[lCount].X + 12f, lY = lPoints[lCount].Y + 12f;
				// A white outline keeps the text readable over the map.
				e.Graphics.DrawString(lText, lFont, Brushes.White, lX - 1f, lY);
				e.Graphics.DrawString(lText, lFont, Brushes.White, lX, lY - 1f);
				e.Graphics.DrawString(lText, lFont, Brushes.White, lX + 1f, lY + 1f);
				e.Graphics.DrawString(lText, lFont, Brushes.Black, lX, lY);
			}
		}

		/// <summary>
		/// Stops following the mouse and takes the band off the view; the native band is freed
		/// after (its annotation text first).
		/// </summary>
		protected override void OnDispose()
		{
			if (mControl != null)
			{
				mControl.MouseMove -= HandleMouseMove;
				mControl.Paint -= HandlePaint;
				mControl.Invalidate();
			}
			if (mImpl.Get() != null)
			{
				Module1.AssignManagedString((NativeStd.NativeString*)((byte*)mImpl.Get() + 104), string.Empty);
			}
			base.OnDispose();
		}

		private readonly map.GeoProjectorIntf_t* mProjector;
		private readonly int mLineWidth;
		private readonly bool mAnnotated;
	}
}
