/*
 * Clicking the label opens its own text through Process.Start.
 */
using System;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
	public class URLLinkLabel : LinkLabel
	{
		protected override void OnClick(EventArgs e) {
			System.Diagnostics.Process.Start(Text);
		}
	}
}
