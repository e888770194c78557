/*
 * Renders a card design panel into a bitmap at a chosen zoom, either directly through Render or
 * through a background worker loop that takes requests from a locked queue. Each pass of the loop
 * waits up to 100 ms, dequeues one request, stops once cancellation is requested and skips
 * requests whose panel is missing or disposed. Each finished bitmap goes out through
 * ReportProgress, and the progress handler raises RenderFinished. CancelRendering empties the
 * queue, and Dispose also asks the worker to cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using Common;

using DesignerControls;

using log4net;

namespace CardPrinter.Preview
{
    public class CardRenderer : IDisposable
    {
        private readonly BackgroundWorker bgWorker = new BackgroundWorker();
        private readonly Queue<CardRendererParameters> queue = new Queue<CardRendererParameters>();
        /// <summary>
        /// The worker waits on this event for at most 100 ms per pass, so the queue and the
        /// cancellation flag are rechecked at least that often.
        /// </summary>
        private readonly AutoResetEvent ev = new AutoResetEvent(false);
        public readonly ILog Logger = Common.Logger.Instance;

        public CardRenderer()
        {
            bgWorker.DoWork += bgWorker_DoWork;
            bgWorker.ProgressChanged += bgWorker_ProgressChanged;
            bgWorker.RunWorkerCompleted += bgWorker_RunWorkerCompleted;
            // Both flags are needed: BackgroundWorker throws on ReportProgress without
            // WorkerReportsProgress and on CancelAsync without WorkerSupportsCancellation.
            bgWorker.WorkerReportsProgress = true;
            bgWorker.WorkerSupportsCancellation = true;
        }

        private void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (RenderFinished != null)
            {
                // UserState is the CardRendererEventArgs built in ProcessRequest, which is what
                // makes this cast hold.
                RenderFinished(this, (CardRendererEventArgs)e.UserState);
            }
        }

        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        // nastavení user state se provede v ProgressChanged
        // protpže v ProgressChanged probíhá v hlavním threadu
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            while (true)
            {
                CardRendererParameters parameters = null;

                ev.WaitOne(100);

                // The lock keeps this dequeue from overlapping CancelRendering clearing the queue
                // from another thread.
                lock (queue)
                {
                    if (queue.Count > 0)
                    {
                        parameters = queue.Dequeue();
                    }
                }

                // Cancellation is checked after dequeuing, so a request taken in the pass where
                // cancellation arrives is dropped rather than rendered.
                if (bgWorker.CancellationPending)
                {
                    return;
                }

                if (parameters != null && parameters.Panel != null && !parameters.Panel.IsDisposed)
                {
                    ProcessRequest(parameters);
                }
            }
        }

        private Bitmap ProcessRequest(CardRendererParameters parameters)
        {
            // Panel size is divided by the panel's own zoom factor and scaled by the requested
            // zoom. For example, a width of 400 with ZoomFactor 2 and Zoom 1.5 gives 300 pixels,
            // with any fraction truncated.
            int width = (int)(parameters.Panel.Width * parameters.Zoom / parameters.Panel.ZoomFactor);
            int height = (int)(parameters.Panel.Height * parameters.Zoom / parameters.Panel.ZoomFactor);

            Bitmap result = new Bitmap(width, height);

            using (Graphics g = Graphics.FromImage(result))
            {
                CardPrinterManager manager = new CardPrinterManager(g, parameters.Panel.ControlOrientation);
                manager.IsOptimized = false;
                manager.ForcePrintMagneticStripe = parameters.ShowMagneticStripe;

                // Card data is loaded only when supplied; otherwise the panel is drawn as it
                // stands.
                if (parameters.Data != null)
                {
                    CardDataLoader loader = new CardDataLoader(false);
                    loader.LoadCardData(parameters.Panel, parameters.Data, parameters.ImagesDirPath);
                }

                manager.PreviewOrientation = parameters.Panel.ControlOrientation;
                manager.AddFrontControl(parameters.Panel);
                manager.GenerateFrontSide((float)parameters.Zoom);
            }

            CardRendererEventArgs e = new CardRendererEventArgs();
            e.CardBitmap = result;
            e.Panel = parameters.Panel;

            // The value 100 is passed as the progress percentage, and the event args travel as
            // UserState to the progress handler.
            bgWorker.ReportProgress(100, e);

            return result;
        }

        /// <summary>
        /// Renders on the calling thread and returns the bitmap, which also passes through
        /// ReportProgress in ProcessRequest.
        /// </summary>
        public Bitmap Render(CardRendererParameters parameters)
        {
            return ProcessRequest(parameters);
        }

        public event EventHandler<CardRendererEventArgs> RenderFinished;

        /// <summary>
        /// Only pending requests are dropped; a render already in progress still finishes.
        /// </summary>
        public void CancelRendering()
        {
            lock (queue)
            {
                queue.Clear();
            }
        }

        /// <summary>
        /// The queue is cleared first, then the worker loop is flagged and returns at its next
        /// cancellation check.
        /// </summary>
        public void Dispose()
        {
            CancelRendering();
            bgWorker.CancelAsync();
        }
    }
}
