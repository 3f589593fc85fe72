// Stand-in for OxyPlot.Wpf's PlotView (not served): shows its plot model, drawn by PngExporter at
// the control's size and drawn again whenever the model invalidates it. No mouse interaction.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace OxyPlot.Wpf
{
    public class PlotView : Control, IPlotView
    {
        public static readonly DependencyProperty ModelProperty =
            DependencyProperty.Register(nameof(Model), typeof(PlotModel), typeof(PlotView),
                new PropertyMetadata(null, (d, e) => ((PlotView)d).OnModelChanged((PlotModel)e.OldValue)));

        private readonly PlotController _controller = new PlotController();
        private BitmapSource _image;

        public PlotModel Model
        {
            get => (PlotModel)GetValue(ModelProperty);
            set => SetValue(ModelProperty, value);
        }

        public PlotModel ActualModel => Model;

        Model IView.ActualModel => Model;

        public IController ActualController => _controller;

        public OxyRect ClientArea => new OxyRect(0, 0, ActualWidth, ActualHeight);

        /// <summary>
        /// The stub ignores updateData and only redraws by exporting the whole model again, while
        /// the library passes it to the model's update.
        /// </summary>
        public void InvalidatePlot(bool updateData = true)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new Action(() => InvalidatePlot(updateData)));
                return;
            }

            _image = null;
            InvalidateVisual();
        }

        public void SetClipboardText(string text)
        {
            Clipboard.SetText(text);
        }

        /// <summary>
        /// In this stub the cursor, tracker and zoom rectangle calls do nothing, while the
        /// library's PlotView changes the cursor and draws the tracker and the rectangle.
        /// </summary>
        public void SetCursorType(CursorType cursorType)
        {
        }

        public void ShowTracker(TrackerHitResult trackerHitResult)
        {
        }

        public void HideTracker()
        {
        }

        public void ShowZoomRectangle(OxyRect rectangle)
        {
        }

        public void HideZoomRectangle()
        {
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (Model == null || ActualWidth < 1 || ActualHeight < 1)
            {
                return;
            }

            _image = _image ?? new PngExporter { Width = (int)ActualWidth, Height = (int)ActualHeight }.ExportToBitmap(Model);
            drawingContext.DrawImage(_image, new Rect(0, 0, ActualWidth, ActualHeight));
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            InvalidatePlot(false);
        }

        private void OnModelChanged(PlotModel oldModel)
        {
            ((IPlotModel)oldModel)?.AttachPlotView(null);
            ((IPlotModel)Model)?.AttachPlotView(this);
            InvalidatePlot();
        }
    }
}
