/*
 * A floating tool window that previews card layouts, hosting a PreviewPanel inside an
 * auto-scrolling panel under a toolbar for zoom, side and orientation. Callers pass the front and
 * back work panels and a data row through Set, then call UpdateUI, which turns the side flags into
 * a panel mode, resizes the window to fit the panel, and renders card bitmaps that stay readable
 * through LastRenderedBitmaps. Toolbar handlers change the flags, zoom or orientation, refresh,
 * and raise Changed. DisableUpdateUI and EnableUpdateUI nest a counter, so a batch of changes
 * causes a single refresh. Each drop-down rebuilds its check marks from the current state when it
 * opens.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DesignerControls;

namespace CardPrinter.Preview
{
    public class PreviewDialog : Form
    {
        /// <summary>
        /// Together these flags encode the side shown: front and back both true means both sides,
        /// and neither true reads as back in Mode.
        /// </summary>
        private bool showFront;
        private bool showBack;
        private bool showMagneticStripe;
        /// <summary>
        /// Passed to the preview panel on every render, not when Set is called.
        /// </summary>
        private Dictionary<string, object> dataRow;

        /// <summary>
        /// Holds whatever the most recent RenderCards call returned, and is replaced on each
        /// refresh.
        /// </summary>
        private Bitmap[] lastRenderedBitmaps;

        /// <summary>
        /// Nesting depth of DisableUpdateUI calls; any positive value makes UpdateUI return without
        /// doing anything.
        /// </summary>
        private int disableUpdateUI = 0;

        /// <summary>
        /// Raised by the toolbar handlers after the user changes something; Set and the public
        /// setters do not raise it.
        /// </summary>
        public event EventHandler Changed;

        private System.ComponentModel.IContainer components = null;

        private PreviewPanel previewPanel;
        private Panel basePanel;
        private Panel scrollingPanel;
        private ToolStrip toolStrip;
        private ToolStripDropDownButton zoomButton;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripDropDownButton sideButton;
        private System.Windows.Forms.ToolStripMenuItem showFrontMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showBackMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showBothMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton orientationButton;
        private System.Windows.Forms.ToolStripMenuItem verticalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem horizontalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem9;
        private ToolStripMenuItem customZoomToolStripMenuItem;
        private ToolStripMenuItem magneticStripToolStripMenuItem;

        /// <summary>
        /// The panel starts at zoom 1, so assigning 0.75 here differs from it and runs UpdateUI
        /// once, before any work panels are set.
        /// </summary>
        public PreviewDialog()
        {
            InitializeComponent();

            this.showFront = false;
            this.showBack = false;
            this.showMagneticStripe = false;
            this.Orientation = Orientation.Horizontal;
            this.Zoom = 0.75;
        }

        /// <summary>
        /// The third argument is stored as BackPanel. Nothing is redrawn here, so call UpdateUI
        /// afterwards.
        /// </summary>
        public void Set(WorkPanel workPanel, BackWorkPanel frontPanel, Dictionary<string, object> dataRow)
        {
            this.dataRow = dataRow;
            this.previewPanel.WorkPanel = workPanel;
            this.previewPanel.BackPanel = frontPanel;
        }

        public WorkPanel WorkPanel
        {
            get { return this.previewPanel.WorkPanel; }
        }

        public BackWorkPanel BackPanel
        {
            get { return this.previewPanel.BackPanel; }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Window size is the panel size plus the form's own chrome, measured as form size minus
        /// scrolling-panel size, with a floor of 120. Example: a 400x250 panel, a 382x327 form and
        /// a 366x263 scrolling panel give 416x314.
        /// </summary>
        private void SetUpWindowSize()
        {
            this.previewPanel.SetUpPanelSize();

            int w = this.previewPanel.Width + this.Width - this.scrollingPanel.Width;
            int h = this.previewPanel.Height + this.Height - this.scrollingPanel.Height;

            if (w < 120)
                w = 120;
            if (h < 120)
                h = 120;

            this.Width = w;
            this.Height = h;
        }

        /// <summary>
        /// Preset items are parsed from their text, so "150%" becomes 1.5. The Custom item opens a
        /// dialog that works in whole percents. Changed is raised even when the chosen zoom equals
        /// the current one.
        /// </summary>
        private void zoomButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripMenuItem item = e.ClickedItem as ToolStripMenuItem;
            if (item != null)
            {
                if (item.Text.StartsWith("Custom"))
                {
                    using (CustomZoomDialog dlg = new CustomZoomDialog())
                    {
                        dlg.Owner = this;
                        dlg.Zoom = (int)(this.Zoom * 100);
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            this.Zoom = dlg.Zoom / 100.0;
                            this.NotifyChanged();
                        }
                    }

                    return;
                }

                this.Zoom = Convert.ToDouble(item.Text.TrimEnd('%')) / 100.0;
                this.NotifyChanged();
            }
        }

        public double Zoom
        {
            get { return this.previewPanel.Zoom; }
            // An equal value returns early, with no refresh.
            set
            {
                if (value == this.previewPanel.Zoom)
                    return;
                this.previewPanel.Zoom = value;
                this.UpdateUI();
            }
        }

        public Orientation Orientation
        {
            get { return this.previewPanel.Orientation; }
            // Changing orientation does not refresh; the menu handlers call UpdateUI themselves.
            set
            {
                this.previewPanel.Orientation = value;
            }
        }

        /// <summary>
        /// Returns false and leaves the flags untouched when there is no front content. Showing the
        /// front clears the back flag; hiding it leaves the back flag as it was.
        /// </summary>
        private bool ShowFront(bool show)
        {
            if (!this.HasFront())
                return false;

            this.showFront = show;
            if (this.showFront)
                this.showBack = false;
            return true;
        }

        /// <summary>
        /// With CheckOnClick set, Checked already holds the toggled state when Click runs.
        /// </summary>
        private void showFrontMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.ShowFront(this.showFrontMenuItem.Checked))
                return;

            this.UpdateUI();
            this.NotifyChanged();
        }

        private bool ShowBack(bool show)
        {
            if (!this.HasBack())
                return false;

            this.showBack = show;
            if (this.showBack)
                this.showFront = false;
            return true;
        }

        private void showBackMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.ShowBack(this.showBackMenuItem.Checked))
                return;

            this.UpdateUI();
            this.NotifyChanged();
        }

        /// <summary>
        /// Unchecking "both" falls back to the front only, not to nothing.
        /// </summary>
        private bool ShowBoth(bool show)
        {
            if (!this.HasBoth())
                return false;

            if (show)
                this.showFront = this.showBack = true;
            else
            {
                this.showFront = true;
                this.showBack = false;
            }
            return true;
        }

        private void showBothMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.ShowBoth(this.showBothMenuItem.Checked))
                return;

            this.UpdateUI();
            this.NotifyChanged();
        }

        private void showMagneticStripeMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.SetMagneticStripeVisibility(this.magneticStripToolStripMenuItem.Checked))
                return;

            this.UpdateUI();
            this.NotifyChanged();
        }

        /// <summary>
        /// Turns the flags into a mode. A stripe with the front shown gives ShowBoth, and a stripe
        /// with no side chosen gives ShowBack. Example: front false, back false, stripe true gives
        /// ShowBack.
        /// </summary>
        private void UpdatePanelMode()
        {
            PreviewPanelMode mode = PreviewPanelMode.ShowFront;
            if (this.showFront && this.showBack)
                mode = PreviewPanelMode.ShowBoth;
            else if (this.showFront)
            {
                mode = PreviewPanelMode.ShowFront;
                if (this.showMagneticStripe)
                    mode = PreviewPanelMode.ShowBoth;
            }
            else if (this.showBack)
                mode = PreviewPanelMode.ShowBack;
            else if (this.showMagneticStripe)
                mode = PreviewPanelMode.ShowBack;

            // With no stripe to show, a mode that needs an empty back reverts to the front, and
            // the flags are reset to match so the menus agree.
            if (!this.showMagneticStripe &&
                (mode == PreviewPanelMode.ShowBack || mode == PreviewPanelMode.ShowBoth) &&
                this.BackPanel.IsEmpty)
            {
                this.showFront = true;
                this.showBack = false;
                mode = PreviewPanelMode.ShowFront;
            }

            this.previewPanel.Mode = mode;
            this.previewPanel.ShowMagneticStripe = this.showMagneticStripe;
        }

        private void verticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Orientation = Orientation.Vertical;
            UpdateUI();
            this.NotifyChanged();
        }

        private void horizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Orientation = Orientation.Horizontal;
            UpdateUI();
            this.NotifyChanged();
        }

        private void NotifyChanged()
        {
            if (this.Changed != null)
                this.Changed(this, EventArgs.Empty);
        }

        /// <summary>
        /// The mode and flags are settled before sizing and rendering, so both use the current
        /// mode. The arguments pass straight through to PreviewPanel.RenderCards.
        /// </summary>
        public void UpdateUI(bool isServerMode = false, string imagesDirPath = null)
        {
            if (this.disableUpdateUI > 0)
                return;

            this.UpdatePanelMode();
            this.previewPanel.Invalidate();

            this.SetUpWindowSize();
            this.RenderCards(isServerMode, imagesDirPath);
        }

        /// <summary>
        /// Pushes the stored data row into the panel before rendering, so a row given to Set takes
        /// effect here.
        /// </summary>
        public void RenderCards(bool isServerMode, string imagesDirPath)
        {
            this.previewPanel.DataRow = this.dataRow;
            this.lastRenderedBitmaps = this.previewPanel.RenderCards(isServerMode, imagesDirPath);
        }

        /// <summary>
        /// Check marks come from the flags: Front is checked only when the front shows alone, and
        /// Back only when the back shows alone. The stripe item is enabled only if a back panel has
        /// a stripe.
        /// </summary>
        private void sideButton_DropDownOpening(object sender, EventArgs e)
        {
            this.showFrontMenuItem.Enabled = this.HasFront();
            this.showFrontMenuItem.Checked = this.showFront && !this.showBack;

            this.showBackMenuItem.Enabled = this.HasBack();
            this.showBackMenuItem.Checked = this.showBack && !this.showFront;

            this.showBothMenuItem.Enabled = this.HasBoth();
            this.showBothMenuItem.Checked = this.showFront && this.showBack;

            this.magneticStripToolStripMenuItem.Enabled = this.BackPanel != null && this.BackPanel.HasMagneticStripe();
            this.magneticStripToolStripMenuItem.Checked = this.showMagneticStripe;
        }

        private void orientationButton_DropDownOpening(object sender, EventArgs e)
        {
            this.horizontalToolStripMenuItem.Checked = this.Orientation == Orientation.Horizontal;
            this.verticalToolStripMenuItem.Checked = this.Orientation == Orientation.Vertical;
        }

        /// <summary>
        /// Marks the preset whose parsed percentage equals Zoom exactly. The Custom text and the
        /// separator fail to parse and are skipped. If no preset matches, Custom is checked with
        /// the rounded-down percent, e.g. 0.333 shows "Custom (33%)".
        /// </summary>
        private void zoomButton_DropDownOpening(object sender, EventArgs e)
        {
            bool found = false;
            this.customZoomToolStripMenuItem.Checked = false;
            this.customZoomToolStripMenuItem.Text = "Custom";
            foreach (object item in this.zoomButton.DropDown.Items)
            {
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                if (menuItem != null)
                {
                    double zoom;
                    if (double.TryParse(menuItem.Text.TrimEnd('%'), out zoom))
                    {
                        zoom /= 100.0;
                        menuItem.Checked = zoom == this.Zoom;
                        if (menuItem.Checked)
                            found = true;
                    }
                }
            }

            if (!found)
            {
                this.customZoomToolStripMenuItem.Checked = true;
                this.customZoomToolStripMenuItem.Text = string.Format("Custom ({0}%)", (int)(this.Zoom * 100));
            }
        }

        private bool HasBoth()
        {
            return this.HasBack() && this.HasFront();
        }

        /// <summary>
        /// A side counts as present only when its panel is set and not empty.
        /// </summary>
        private bool HasFront()
        {
            if (this.WorkPanel == null)
                return false;
            return !this.WorkPanel.IsEmpty;
        }

        private bool HasBack()
        {
            if (this.BackPanel == null)
                return false;
            if (this.BackPanel.IsEmpty)
                return false;
            return true;
        }

        /// <summary>
        /// The window appears without taking focus from the form that opened it.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public void DisableUpdateUI()
        {
            this.disableUpdateUI++;
        }

        /// <summary>
        /// A refresh happens only when the count returns to exactly zero. Example: two Disable
        /// calls, then the first Enable leaves 1 and does nothing, and the second reaches 0 and
        /// refreshes.
        /// </summary>
        public void EnableUpdateUI(bool isServerMode = false, string imagesDirPath = null)
        {
            if (--this.disableUpdateUI == 0)
                this.UpdateUI(isServerMode, imagesDirPath);
        }

        public PreviewPanelMode Mode
        {
            // With neither flag set this reports ShowBack.
            get
            {
                if (this.showFront && this.showBack)
                    return PreviewPanelMode.ShowBoth;
                else if (this.showFront)
                    return PreviewPanelMode.ShowFront;
                return PreviewPanelMode.ShowBack;
            }
            // Goes through the Show methods, so a request for a missing side is ignored. Nothing
            // is redrawn.
            set
            {
                if (value == PreviewPanelMode.ShowBoth)
                    this.ShowBoth(true);
                else if (value == PreviewPanelMode.ShowFront)
                    this.ShowFront(true);
                else
                    this.ShowBack(true);
            }
        }

        public bool IsMagneticStripeVisible
        {
            get { return this.showMagneticStripe; }
        }

        /// <summary>
        /// Refuses only when a back panel exists without a stripe; with no back panel the request
        /// is accepted.
        /// </summary>
        public bool SetMagneticStripeVisibility(bool show)
        {
            if (this.BackPanel != null && !this.BackPanel.HasMagneticStripe())
                return false;

            this.showMagneticStripe = show;
            return true;
        }

        public Bitmap[] LastRenderedBitmaps
        {
            get { return this.lastRenderedBitmaps; }
        }

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. The zoom item texts must stay in "N%" form and the custom
        /// item's text must start with "Custom", because the zoom handlers parse and test them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewDialog));
            this.basePanel = new System.Windows.Forms.Panel();
            this.scrollingPanel = new System.Windows.Forms.Panel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.zoomButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.customZoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sideButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.showFrontMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showBackMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showBothMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.magneticStripToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orientationButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.verticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.horizontalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previewPanel = new CardPrinter.Preview.PreviewPanel();
            this.basePanel.SuspendLayout();
            this.scrollingPanel.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // basePanel
            // 
            this.basePanel.Controls.Add(this.scrollingPanel);
            this.basePanel.Controls.Add(this.toolStrip);
            this.basePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basePanel.Location = new System.Drawing.Point(0, 0);
            this.basePanel.Name = "basePanel";
            this.basePanel.Size = new System.Drawing.Size(366, 288);
            this.basePanel.TabIndex = 1;
            // 
            // scrollingPanel
            // 
            this.scrollingPanel.AutoScroll = true;
            this.scrollingPanel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.scrollingPanel.Controls.Add(this.previewPanel);
            this.scrollingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollingPanel.Location = new System.Drawing.Point(0, 25);
            this.scrollingPanel.Name = "scrollingPanel";
            this.scrollingPanel.Size = new System.Drawing.Size(366, 263);
            this.scrollingPanel.TabIndex = 2;
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomButton,
            this.sideButton,
            this.orientationButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(366, 25);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip1";
            // 
            // zoomButton
            // 
            this.zoomButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem1,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6,
            this.toolStripMenuItem7,
            this.toolStripMenuItem8,
            this.toolStripMenuItem9,
            this.customZoomToolStripMenuItem});
            this.zoomButton.Image = global::CardPrinter.Properties.Resources.ZoomHS;
            this.zoomButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomButton.Name = "zoomButton";
            this.zoomButton.Size = new System.Drawing.Size(62, 22);
            this.zoomButton.Text = "Zoom";
            this.zoomButton.DropDownOpening += new System.EventHandler(this.zoomButton_DropDownOpening);
            this.zoomButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.zoomButton_DropDownItemClicked);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(110, 22);
            this.toolStripMenuItem2.Text = "500%";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(110, 22);
            this.toolStripMenuItem3.Text = "200%";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(110, 22);
            this.toolStripMenuItem1.Text = "150%";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Checked = true;
            this.toolStripMenuItem4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(110, 22);
            this.toolStripMenuItem4.Text = "100%";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(110, 22);
            this.toolStripMenuItem5.Text = "75%";
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(110, 22);
            this.toolStripMenuItem6.Text = "50%";
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(110, 22);
            this.toolStripMenuItem7.Text = "25%";
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(110, 22);
            this.toolStripMenuItem8.Text = "10%";
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(107, 6);
            // 
            // customZoomToolStripMenuItem
            // 
            this.customZoomToolStripMenuItem.Name = "customZoomToolStripMenuItem";
            this.customZoomToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.customZoomToolStripMenuItem.Text = "Custom";
            // 
            // sideButton
            // 
            this.sideButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showFrontMenuItem,
            this.showBackMenuItem,
            this.showBothMenuItem,
            this.magneticStripToolStripMenuItem});
            this.sideButton.Image = ((System.Drawing.Image)(resources.GetObject("sideButton.Image")));
            this.sideButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sideButton.Name = "sideButton";
            this.sideButton.Size = new System.Drawing.Size(56, 22);
            this.sideButton.Text = "Side";
            this.sideButton.DropDownOpening += new System.EventHandler(this.sideButton_DropDownOpening);
            // 
            // showFrontMenuItem
            // 
            this.showFrontMenuItem.CheckOnClick = true;
            this.showFrontMenuItem.Name = "showFrontMenuItem";
            this.showFrontMenuItem.Size = new System.Drawing.Size(152, 22);
            this.showFrontMenuItem.Text = "Front";
            this.showFrontMenuItem.Click += new System.EventHandler(this.showFrontMenuItem_Click);
            // 
            // showBackMenuItem
            // 
            this.showBackMenuItem.CheckOnClick = true;
            this.showBackMenuItem.Name = "showBackMenuItem";
            this.showBackMenuItem.Size = new System.Drawing.Size(152, 22);
            this.showBackMenuItem.Text = "Back";
            this.showBackMenuItem.Click += new System.EventHandler(this.showBackMenuItem_Click);
            // 
            // showBothMenuItem
            // 
            this.showBothMenuItem.Checked = true;
            this.showBothMenuItem.CheckOnClick = true;
            this.showBothMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showBothMenuItem.Name = "showBothMenuItem";
            this.showBothMenuItem.Size = new System.Drawing.Size(152, 22);
            this.showBothMenuItem.Text = "Front && back";
            this.showBothMenuItem.Click += new System.EventHandler(this.showBothMenuItem_Click);
            // 
            // magneticStripToolStripMenuItem
            // 
            this.magneticStripToolStripMenuItem.CheckOnClick = true;
            this.magneticStripToolStripMenuItem.Name = "magneticStripToolStripMenuItem";
            this.magneticStripToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.magneticStripToolStripMenuItem.Text = "Magnetic Stripe";
            this.magneticStripToolStripMenuItem.Click += new System.EventHandler(this.showMagneticStripeMenuItem_Click);
            // 
            // orientationButton
            // 
            this.orientationButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.verticalToolStripMenuItem,
            this.horizontalToolStripMenuItem});
            this.orientationButton.Image = ((System.Drawing.Image)(resources.GetObject("orientationButton.Image")));
            this.orientationButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.orientationButton.Name = "orientationButton";
            this.orientationButton.Size = new System.Drawing.Size(90, 22);
            this.orientationButton.Text = "Orientation";
            this.orientationButton.DropDownOpening += new System.EventHandler(this.orientationButton_DropDownOpening);
            // 
            // verticalToolStripMenuItem
            // 
            this.verticalToolStripMenuItem.Checked = true;
            this.verticalToolStripMenuItem.CheckOnClick = true;
            this.verticalToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.verticalToolStripMenuItem.Name = "verticalToolStripMenuItem";
            this.verticalToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.verticalToolStripMenuItem.Text = "Vertical";
            this.verticalToolStripMenuItem.Click += new System.EventHandler(this.verticalToolStripMenuItem_Click);
            // 
            // horizontalToolStripMenuItem
            // 
            this.horizontalToolStripMenuItem.CheckOnClick = true;
            this.horizontalToolStripMenuItem.Name = "horizontalToolStripMenuItem";
            this.horizontalToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.horizontalToolStripMenuItem.Text = "Horizontal";
            this.horizontalToolStripMenuItem.Click += new System.EventHandler(this.horizontalToolStripMenuItem_Click);
            // 
            // previewPanel
            // 
            this.previewPanel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.previewPanel.BackPanel = null;
            this.previewPanel.DataRow = null;
            this.previewPanel.Location = new System.Drawing.Point(0, 0);
            this.previewPanel.Mode = CardPrinter.Preview.PreviewPanelMode.ShowFront;
            this.previewPanel.Name = "previewPanel";
            this.previewPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.previewPanel.ShowMagneticStripe = false;
            this.previewPanel.Size = new System.Drawing.Size(4, 4);
            this.previewPanel.TabIndex = 0;
            this.previewPanel.WorkPanel = null;
            this.previewPanel.Zoom = 1D;
            // 
            // PreviewDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(366, 288);
            this.Controls.Add(this.basePanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "PreviewDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Preview";
            this.basePanel.ResumeLayout(false);
            this.basePanel.PerformLayout();
            this.scrollingPanel.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
