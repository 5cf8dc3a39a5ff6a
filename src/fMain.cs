using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DrawLineDemoCSharp {
	
	// Form for Draw Line Demo in csXImage.
	public class fMain
		: System.Windows.Forms.Form
	{
		// flag (tells me if the user has clicked 'Draw Line')
		// (waits for mouse click in picture box)
		bool drawLineStart;
		
		// flag (tells me if I'm currently drawing a line)
		bool drawingLine;
		
		// start- and end-coordinates of the line when drawn on
		// the screen
		int x1;
		int y1;
		/// <summary>
		/// x2 and y2 hold the end of the line now shown, so the next move can draw over it again to
		/// remove it.
		/// </summary>
		int x2;
		int y2;

		// axImageBox
		private AxcsXImageTrial.AxImageBox axImageBox1;
		private System.Windows.Forms.Button cmdDrawLine;
		private System.Windows.Forms.Button cmdClear;
		private System.ComponentModel.IContainer components = null;
		
		public fMain() {
			InitializeComponent();
		}
		
		private void fMain_Load(object sender, EventArgs e) {
			// create new image (360x280)
			this.axImageBox1.NewImage(360, 280);
			
			// set drawing mode (makes the vertical et horizontal lines 
			// look better)
			this.axImageBox1.PenMode = (
				csXImageTrial.TxPenMode.pmCopy
				| csXImageTrial.TxPenMode.pmXor
				| csXImageTrial.TxPenMode.pmDrawOpaque
				| csXImageTrial.TxPenMode.pmAccurateRendering
			);
		}
		
		#region Control Events

		private void cmdClear_Click(object sender, EventArgs e) {
			// Same size as in fMain_Load; keep both in step.
			this.axImageBox1.NewImage(360, 280);
		}
		
		private void cmdDrawLine_Click(object sender, EventArgs e) {
			this.drawLineStart = true;
			// Stays disabled until mouse up, so the button cannot re-arm drawing mid-drag.
			this.cmdDrawLine.Enabled = false;
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Restores the default cursor after the cross set over the image box.
		/// </summary>
		private void fMain_MouseMove(object sender, MouseEventArgs e) {
			// set the cursor shape
			this.Cursor = Cursors.Default;
		}
		
		#endregion

        private void axImageBox1_OnMouseDown(object sender, AxcsXImageTrial.IImageBoxEvents_OnMouseDownEvent e)
        {
            // see if the user wants to draw a line
            if (this.drawLineStart == true)
            {
                // set current mouse position as start position of the line
                this.x1 = e.x;
                this.y1 = e.y;
                this.x2 = e.x;
                this.y2 = e.y;
                // Cleared so that a later press does not start a new line unless the button is
                // clicked again.
                this.drawLineStart = false;
                // Mouse moves rubber-band the line only while this is set.
                this.drawingLine = true;
            }
        }

        private void axImageBox1_OnMouseMove(object sender, AxcsXImageTrial.IImageBoxEvents_OnMouseMoveEvent e)
        {
            // see if the user wants to draw a line
            if ((this.drawingLine == true) || (this.drawLineStart == true ))
            {
                // this makes the cursor look perfect in the drawing area
                this.Cursor = Cursors.Cross;
            }

            // see if the user wants to draw a line
            if (this.drawingLine == true)
            {
                // 'remove' old line
                this.axImageBox1.DrawLine(this.x1,this.y1,this.x2,this.y2);

                // The pen mode includes pmXor, so drawing the same line twice restores the pixels
                // under it. The erase above must therefore use the old end point, and the end
                // point may only change after it.
                // 'draw' new line
                this.x2 = e.x;
                this.y2 = e.y;
                this.axImageBox1.DrawLine(this.x1, this.y1, this.x2, this.y2);
            }
        }

        private void axImageBox1_OnMouseUp(object sender, AxcsXImageTrial.IImageBoxEvents_OnMouseUpEvent e)
        {
            // The last line drawn is not removed, so it stays in the image.
            this.drawingLine = false;
            this.cmdDrawLine.Enabled = true;
            // set the cursor shape
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose (disposing);
        }
		
        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fMain));
            this.axImageBox1 = new AxcsXImageTrial.AxImageBox();
            this.cmdDrawLine = new System.Windows.Forms.Button();
            this.cmdClear = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.axImageBox1)).BeginInit();
            this.SuspendLayout();
            //
            // axImageBox1
            //
            this.axImageBox1.Location = new System.Drawing.Point(8, 8);
            this.axImageBox1.Name = "axImageBox1";
            this.axImageBox1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axImageBox1.OcxState")));
            this.axImageBox1.Size = new System.Drawing.Size(376, 312);
            this.axImageBox1.TabIndex = 0;
            this.axImageBox1.OnMouseMove += new AxcsXImageTrial.IImageBoxEvents_OnMouseMoveEventHandler(this.axImageBox1_OnMouseMove);
            this.axImageBox1.OnMouseUp += new AxcsXImageTrial.IImageBoxEvents_OnMouseUpEventHandler(this.axImageBox1_OnMouseUp);
            this.axImageBox1.OnMouseDown += new AxcsXImageTrial.IImageBoxEvents_OnMouseDownEventHandler(this.axImageBox1_OnMouseDown);
            //
            // cmdDrawLine
            //
            this.cmdDrawLine.Location = new System.Drawing.Point(72, 328);
            this.cmdDrawLine.Name = "cmdDrawLine";
            this.cmdDrawLine.Size = new System.Drawing.Size(96, 40);
            this.cmdDrawLine.TabIndex = 1;
            this.cmdDrawLine.Text = "Draw Line";
            this.cmdDrawLine.UseVisualStyleBackColor = true;
            this.cmdDrawLine.Click += new System.EventHandler(this.cmdDrawLine_Click);
            //
            // cmdClear
            //
            this.cmdClear.Location = new System.Drawing.Point(216, 328);
            this.cmdClear.Name = "cmdClear";
            this.cmdClear.Size = new System.Drawing.Size(88, 40);
            this.cmdClear.TabIndex = 2;
            this.cmdClear.Text = "Clear";
            this.cmdClear.UseVisualStyleBackColor = true;
            this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
            //
            // fMain
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(395, 374);
            this.Controls.Add(this.cmdClear);
            this.Controls.Add(this.cmdDrawLine);
            this.Controls.Add(this.axImageBox1);
            this.Name = "fMain";
            this.Text = "Rubber Banding - a demo for csXImage";
            this.Load += new System.EventHandler(this.fMain_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.fMain_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.axImageBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
