/*
 * A measuring tool built on the panning tool, keeping one ruler per added target, chosen by the
 * kind of projector the target's controller has. Each target goes to the base first and then to a
 * new ruler, and all rulers live in mRulers. Registering handlers on a panel wires its mouse and
 * key events to the rulers holding that panel. Deselect and Dispose fan out to every ruler.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
    internal class Ruler_t : PanningTool_t
    {
        /// <summary>
        /// Rulers are appended in AddTarget and only removed when the tool is disposed.
        /// </summary>
        private List<RulerImplIntf_t> mRulers = null;
        private Cursor mCursor = null;
        public Ruler_t() : base()
        {
            mRulers = new List<RulerImplIntf_t>();
            // The cursor is fetched once here and reused by SetCursor for every panel.
            mCursor = Module1.GetCursorFactory().MeasuringTool();
        }
        public override void AddTarget(Tool_t.ToolTarget_t aTarget)
        {
            RulerImplIntf_t ri = null;
            MapRulerImpl_t mr = null;
            // The base receives the target even when no ruler is made for it below.
            base.AddTarget(aTarget);
            ri = null;
            // The geo projector is checked first, so a controller with both projectors gets a map
            // ruler.
            if (aTarget.Controller.HasGeoProjector() == true)
            {
                foreach (RulerImplIntf_t u in mRulers)
                {
                    mr = u as MapRulerImpl_t;
                    if ((mr != null))
                    {
                        break;
                    }
                }
                if (ri == null)
                {
                    ri = new MapRulerImpl_t(this);
                }
            }
            else if (aTarget.Controller.HasSonarProjector() == true)
            {
                ri = new SonarRulerImpl_t(this);
            }
            // A target whose controller has neither projector ends here without a ruler.
            if (ri == null)
            {
                return;
            }
            ri.AddTarget(aTarget);
            mRulers.Add(ri);
        }
        public override void Deselect()
        {
            RulerImplIntf_t ri = null;
            base.Deselect();
            foreach (RulerImplIntf_t u in mRulers)
            {
                ri = u;
                ri.Deselect();
            }
        }
        public void StartRulerMeasurement(Panel aControl, MouseEventArgs aMouseEventArgs)
        {
            RulerImplIntf_t ri = null;
            // Only rulers holding aControl start measuring; the others are skipped.
            foreach (RulerImplIntf_t u in mRulers)
            {
                ri = u;
                if (ri.HasTarget(aControl))
                {
                    ri.StartRulerMeasurement(aControl, aMouseEventArgs);
                }
            }
        }
        /// <summary>
        /// Besides the panning at the view's edges, each ruler holding the panel takes its mouse
        /// and key input while the tool is selected.
        /// </summary>
        protected override void RegisterHandlers(Panel aControl)
        {
            base.RegisterHandlers(aControl);
            foreach (RulerImplIntf_t u in mRulers)
            {
                if (u.HasTarget(aControl))
                {
                    aControl.MouseDown += u.HandleMouseDown;
                    aControl.MouseDoubleClick += u.HandleMouseDoubleClick;
                    aControl.MouseMove += u.HandleMouseMove;
                    aControl.MouseEnter += u.HandleMouseEnter;
                    aControl.MouseLeave += u.HandleMouseLeave;
                    aControl.KeyUp += u.HandleKeyUp;
                }
            }
        }

        protected override void UnregisterHandlers(Panel aControl)
        {
            base.UnregisterHandlers(aControl);
            // Handlers are removed from every ruler, not only from those holding the panel;
            // removing a delegate that was never added leaves a .NET event unchanged.
            foreach (RulerImplIntf_t u in mRulers)
            {
                aControl.MouseDown -= u.HandleMouseDown;
                aControl.MouseDoubleClick -= u.HandleMouseDoubleClick;
                aControl.MouseMove -= u.HandleMouseMove;
                aControl.MouseEnter -= u.HandleMouseEnter;
                aControl.MouseLeave -= u.HandleMouseLeave;
                aControl.KeyUp -= u.HandleKeyUp;
            }
        }

        /// <summary>
        /// Every panel gets the measuring cursor rather than the base cursor.
        /// </summary>
        protected override void SetCursor(Panel aControl)
        {
            aControl.Cursor = mCursor;
        }
        /// <summary>
        /// Lets go of the rulers (each is disposed when it holds resources).
        /// </summary>
        private void DisposeRulerImplementations()
        {
            foreach (RulerImplIntf_t u in mRulers)
            {
                System.IDisposable lDisposable = u as System.IDisposable;
                if (lDisposable != null)
                {
                    lDisposable.Dispose();
                }
            }
            // Clearing the list after disposal keeps a second call from disposing the same rulers
            // again.
            mRulers.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            // The rulers are only disposed when disposing is true; the finalizer path goes
            // straight to the base.
            if (disposing)
            {
                // The finally block still disposes the base if DisposeRulerImplementations throws.
                try
                {
                    DisposeRulerImplementations();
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
    }
}
