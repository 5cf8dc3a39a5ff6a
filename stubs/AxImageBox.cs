// Stand-in for the outside image box ActiveX control, which can't be had here (no COM):
// only the members that src/fMain.cs uses, drawing into a plain bitmap.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace csXImageTrial {
	
	// pen modes (the form ORs them)
	[Flags]
	public enum TxPenMode {
		pmCopy = 0,
		pmXor = 1,
		pmDrawOpaque = 2,
		pmAccurateRendering = 4
	}
}

namespace AxcsXImageTrial {
	
	// pointer position in image pixels
	public class IImageBoxEvents_OnMouseDownEvent { public int x; public int y; }
	public class IImageBoxEvents_OnMouseMoveEvent { public int x; public int y; }
	public class IImageBoxEvents_OnMouseUpEvent { public int x; public int y; }
	
	public delegate void IImageBoxEvents_OnMouseDownEventHandler(object sender, IImageBoxEvents_OnMouseDownEvent e);
	public delegate void IImageBoxEvents_OnMouseMoveEventHandler(object sender, IImageBoxEvents_OnMouseMoveEvent e);
	public delegate void IImageBoxEvents_OnMouseUpEventHandler(object sender, IImageBoxEvents_OnMouseUpEvent e);
	
	// Image box: shows one image at its top-left and draws lines into it.
	public class AxImageBox
		: Control, ISupportInitialize
	{
		Bitmap image;
		
		public AxHost.State OcxState { get; set; }
		public csXImageTrial.TxPenMode PenMode { get; set; }
		
		public new event IImageBoxEvents_OnMouseDownEventHandler OnMouseDown;
		public new event IImageBoxEvents_OnMouseMoveEventHandler OnMouseMove;
		public new event IImageBoxEvents_OnMouseUpEventHandler OnMouseUp;
		
		public AxImageBox() {
			// image pixels are box pixels
			this.MouseDown += (s, e) => { if (OnMouseDown != null) OnMouseDown(this, new IImageBoxEvents_OnMouseDownEvent { x = e.X, y = e.Y }); };
			this.MouseMove += (s, e) => { if (OnMouseMove != null) OnMouseMove(this, new IImageBoxEvents_OnMouseMoveEvent { x = e.X, y = e.Y }); };
			this.MouseUp += (s, e) => { if (OnMouseUp != null) OnMouseUp(this, new IImageBoxEvents_OnMouseUpEvent { x = e.X, y = e.Y }); };
		}
		
		public void BeginInit() {
		}
		
		public void EndInit() {
		}
		
		// new white image, replacing the old one
		public void NewImage(int width, int height) {
			if (this.image != null) this.image.Dispose();
			this.image = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(this.image)) {
				g.Clear(Color.White);
			}
			this.Invalidate();
		}
		
		// one-pixel line from (x1, y1) up to, but not including, (x2, y2);
		// pmXor inverts each pixel, else it is black
		public void DrawLine(int x1, int y1, int x2, int y2) {
			bool xor = (this.PenMode & csXImageTrial.TxPenMode.pmXor) != 0;
			int dx = Math.Abs(x2 - x1), sx = x1 < x2 ? 1 : -1;
			int dy = -Math.Abs(y2 - y1), sy = y1 < y2 ? 1 : -1;
			int err = dx + dy;
			while (x1 != x2 || y1 != y2) {
				// points outside the image are skipped
				if (x1 >= 0 && y1 >= 0 && x1 < this.image.Width && y1 < this.image.Height) {
					Color c = xor ? Color.FromArgb(this.image.GetPixel(x1, y1).ToArgb() ^ 0xFFFFFF) : Color.Black;
					this.image.SetPixel(x1, y1, c);
				}
				int e2 = 2 * err;
				if (e2 >= dy) { err += dy; x1 += sx; }
				if (e2 <= dx) { err += dx; y1 += sy; }
			}
			this.Invalidate();
		}
		
		protected override void OnPaint(PaintEventArgs e) {
			e.Graphics.DrawImageUnscaled(this.image, 0, 0);
			base.OnPaint(e);
		}
	}
}
