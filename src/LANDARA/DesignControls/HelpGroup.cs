/*
 * Collapsible help panel: a title strip that acts as a button sits above a help text label.
 * Clicking the strip flips Hidden, which swaps the arrow image and sets the height to 17 (strip
 * only) or 60 (full). It then raises HelpGroupResize with the old and new heights, so a container
 * can move the controls below by Diff.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace LANDARA.DesignControls
{
	public partial class HelpGroup : System.Windows.Forms.UserControl
	{
		private bool _hidden;
		private Bitmap _monBtnRight;
		private Bitmap _monBtnDown;

		public event HelpGroupResizeEventHandler HelpGroupResize;

		public HelpGroup()
		{
			InitializeComponent();
			_monBtnRight = InfoGroupResource.InfoGroupBtn_right;
			_monBtnDown = InfoGroupResource.InfoGroupBtn_down;
			Btn.Image = this._monBtnDown;
			_hidden = false;
			// The control paints itself into an off-screen buffer, which keeps the background
			// image from flickering when it is redrawn.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		protected void OnHelpGroupResize(HelpGroupResizeEventArgs e)
		{
			if (HelpGroupResize != null)
				HelpGroupResize(this, e);
		}

		public bool Hidden
		{
			get { return _hidden; }
			set {
				_hidden = value;

				if (value) {
					Btn.Image = this._monBtnRight;
					_Resize(17);
				} else {
					Btn.Image = this._monBtnDown;
					_Resize(60);
				}
			}
		}

		private void _Resize(int newHeight)
		{
			int currentHeight = Height;
			// Setting Hidden to the state it already has changes no height, so no event fires.
			if (currentHeight == newHeight)
				return;
			Height = newHeight;
			HelpGroupResizeEventArgs e = new HelpGroupResizeEventArgs();
			e.OldHeight = currentHeight;
			e.NewHeight = newHeight;
			OnHelpGroupResize(e);
		}

		// Title and help in text
		[Browsable(true)]
		public string Title {
			get{ return Btn.Text; }
			set { Btn.Text = value; }
		}

		[Browsable(true)]
		public string HelpText
		{
			get { return HelpLbl.Text; }
			set { HelpLbl.Text = value; }
		}

		// Events
		private void Btn_Click(object sender, EventArgs e)
		{
			Hidden = !_hidden;
		}
	}

	public class HelpGroupResizeEventArgs : EventArgs
	{
		private int _OldHeight;
		private int _NewHeight;

		public int NewHeight {
			get { return _NewHeight; }
			set { _NewHeight = value; }
		}

		public int OldHeight {
			get { return _OldHeight; }
			set { _OldHeight = value; }
		}

		/// <summary>
		/// Negative when collapsing: going from 60 to 17 gives -43.
		/// </summary>
		public int Diff { get { return _NewHeight - _OldHeight; } }
	}
}
