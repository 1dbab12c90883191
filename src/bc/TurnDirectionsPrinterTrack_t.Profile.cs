namespace bc {

	/// <summary>
	/// The track's elevation profile on the printed page and the table's column headings.
	/// </summary>
	partial class TurnDirectionsPrinterTrack_t {

		/// <summary>
		/// A track has an elevation profile, so it can be shown whenever there is a track.
		/// </summary>
		public override bool CanProfileBeShown() {
			return mTrackTag != null;
		}

		/// <summary>
		/// The plotter of the track's profile, sized to the profile rectangle; it stays empty when
		/// no track is stored under the tag's id.
		/// </summary>
		protected override unsafe void GetProfilePlotter(ref clr.clb aClbPlotter, gdi.Rect_t aProfileRect) {
			gdb.Track_t* lTrack = Module1.FindTrack(mTrackTag.Id);
			aClbPlotter = new clr.clb(lTrack != null ? Module1.CreateTrackProfilePlot(lTrack, &aProfileRect) : null);
		}

		partial class Column_t {
			/// <summary>
			/// A column headed by the string resource aLabelId; it shows only once a value is found.
			/// </summary>
			public Column_t(uint aLabelId) {
				mHeading = Module1.GetStringById(aLabelId);
				mShowColumn = false;
			}
		}
	}
}
