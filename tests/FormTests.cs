/*
 * Drives the demo form through its image box as a user would. Each test gets a fresh shown form,
 * raises the box's mouse handlers by reflection, then renders the box into a bitmap and checks
 * single pixels. A drag presses at (10, 10), moves to (10, 100), then to (100, 10), and releases
 * there.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DrawLineDemoCSharp.Tests {
	
	// The jobs of the demo form, driven as a user would through the image box.
	public class FormTests {
		fMain form = new fMain();
		Control box;
		
		public FormTests() {
			this.form.Show();
			this.box = this.form.Controls["axImageBox1"];
		}
		
		// raise the box's own mouse event, as a real press does
		void Mouse(string name, int x, int y) {
			// OnMouseDown and its siblings are protected, so reflection calls them; they raise
			// MouseDown and the others, which the box passes on to the form.
			typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(this.box, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
		}
		
		Bitmap Shown() {
			Bitmap bmp = new Bitmap(this.box.Width, this.box.Height);
			this.box.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
			return bmp;
		}
		
		static bool White(Bitmap bmp, int x, int y) {
			return bmp.GetPixel(x, y).ToArgb() == Color.White.ToArgb();
		}
		
		void Drag() {
			Mouse("OnMouseDown", 10, 10);
			Mouse("OnMouseMove", 10, 100);
			Mouse("OnMouseMove", 100, 10);
			Mouse("OnMouseUp", 100, 10);
		}
		
		[Fact]
		public void StartShowsBlankImageAndButtons() {
			Assert.NotNull(this.box);
			Assert.Equal("Draw Line", this.form.Controls["cmdDrawLine"].Text);
			Assert.Equal("Clear", this.form.Controls["cmdClear"].Text);
			Bitmap bmp = Shown();
			// A blank image of 360 by 280 is expected: white up to (359, 279), not white one pixel
			// past it.
			Assert.True(White(bmp, 0, 0) && White(bmp, 359, 279));
			Assert.False(White(bmp, 360, 280));
		}
		
		[Fact]
		public void DrawLineRubberBandsAndKeepsLastLine() {
			Button draw = (Button)this.form.Controls["cmdDrawLine"];
			draw.PerformClick();
			Assert.False(draw.Enabled);
			Drag();
			Assert.True(draw.Enabled);
			Bitmap bmp = Shown();
			Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(10, 10).ToArgb());
			// (55, 10) lies on the final line from (10, 10) to (100, 10).
			Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(55, 10).ToArgb());
			// only on the first rubber band
			Assert.True(White(bmp, 10, 55));
		}
		
		[Fact]
		public void DragWithoutDrawLineDrawsNothing() {
			Drag();
			Bitmap bmp = Shown();
			Assert.True(White(bmp, 10, 10) && White(bmp, 55, 10) && White(bmp, 10, 55));
		}
		
		[Fact]
		public void ClearGivesBlankImage() {
			((Button)this.form.Controls["cmdDrawLine"]).PerformClick();
			Drag();
			((Button)this.form.Controls["cmdClear"]).PerformClick();
			Bitmap bmp = Shown();
			Assert.True(White(bmp, 10, 10) && White(bmp, 55, 10) && White(bmp, 359, 279));
		}
	}
}
