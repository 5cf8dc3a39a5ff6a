using System;
using System.Windows.Forms;

namespace DrawLineDemoCSharp {
	
	static class Program {
		// start the demo form
		[STAThread]
		static void Main() {
			Application.Run(new fMain());
		}
	}
}
