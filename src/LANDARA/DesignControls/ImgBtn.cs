/*
 * Makes a Label act as an image button by swapping its BackgroundImage among five bitmaps, loaded
 * by name from a resource manager. The bitmap shown depends on an internal state. Mouse handlers,
 * the Enabled and Selected setters, clicks, the Force methods and the blink methods change that
 * state, and each then calls _ChangeImg to apply the matching bitmap. The control also follows the
 * translator's language-change event to translate its text. Blink and UnBlink marshal their work
 * onto the control's UI thread.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System;
using System.Resources;

namespace LANDARA.DesignControls {
	public class ImgBtn:Label {
		//Label with multiple background images

		// UserControl overrrides dispose to clean up the component list.
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			// Unsubscribing here ends the translator's reference to this button, which was added
			// in the constructor.
			if (disposing) {
				Translation.Translator.Instance.OnChangeLanguage -= new Translation.OnChangeLanguageEventHandler(Translator_OnChangeLanguage);
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  Do not modify it
		// using the code editor.

		private void InitializeComponent() {
			this.SuspendLayout();
			this.FlatStyle = FlatStyle.Flat;

			this.MouseLeave += new System.EventHandler(this.ImgBtn_MouseLeave);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ImgBtn_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ImgBtn_MouseUp);
			this.MouseEnter += new System.EventHandler(this.ImgBtn_MouseEnter);
			this.ResumeLayout(false);

		}
		#region UserDefinitions 
			/// <summary>
			/// Cached bitmaps, one per state. Each stays null until its name property is set to a
			/// name that resolves.
			/// </summary>
			private Bitmap _active;
			private Bitmap _mouseOver;
			private Bitmap _disabled;
			private Bitmap _down;
			private Bitmap _sel;
			private string _activeImgName;
			private string _selectedImgName;
			private string _mouseOverImgName;
			private string _disabledImgName;
			private string _downImgName;
			/// <summary>
			/// Only the Selected setter writes this field; a click that shows the selected image
			/// leaves it unchanged.
			/// </summary>
			private bool _selected = false;
			public bool ShowSelected = false;

			/// <summary>
			/// Several checks use "&gt;= ImgBtnState.Active", which depends on the declared order
			/// of ImgBtnState. States at or above Active count as clickable and selectable.
			/// </summary>
			private ImgBtnState _state = ImgBtnState.Active;
			private bool _doTranslate=true;
			
			private ResourceManager _rManager;
		#endregion 

		#region  Create/Dispose 
			public ImgBtn() : base() {
				//This call is required by the Windows Form Designer.
				InitializeComponent();
				// Images are looked up by name in the LANDARA.BtnResource resources of this control's
				// assembly. A name that is not found leaves the matching bitmap null.
				_rManager = new ResourceManager("LANDARA.BtnResource",this.GetType().Assembly);
				// The handler is added here and removed in Dispose, so the translator
				// holds a reference to each button until it is disposed.
				Translation.Translator.Instance.OnChangeLanguage += new Translation.OnChangeLanguageEventHandler(Translator_OnChangeLanguage);
			}
			private void Translator_OnChangeLanguage(object source,EventArgs e)
			{
				if(_doTranslate)
				{	
					// The current Text, not a stored key, is passed to the translator.
					this.Text=LANDARA.Translation.Translator.Instance._(this.Text);
				}
			}
			#endregion

		#region LANDARA Properties 
			[Category("Images"), Browsable(true)]
			public string ActiveImgName {
				get { return _activeImgName; }
				set {
					_activeImgName = value;
					if ((_activeImgName != null) && _activeImgName != "") {
						// The cast throws if the resource exists but is not a Bitmap.
						_active = (Bitmap)_rManager.GetObject(_activeImgName);
					}
					this.BackgroundImage = _active;
				}
			}
			[Category("Images"), Browsable(true)]
			public string MouseOverImgName {
				get { return _mouseOverImgName; }
				set {
					_mouseOverImgName = value;
					if ((_mouseOverImgName != null) && _mouseOverImgName != "") {
						_mouseOver = (Bitmap)_rManager.GetObject(_mouseOverImgName);
					}
				}
			}
			[Category("Images"), Browsable(true)]
			public string DisabledImgName {
				get { return _disabledImgName; }
				set {
					_disabledImgName = value;
					if ((_disabledImgName != null) && _disabledImgName != "") {
						_disabled = (Bitmap)_rManager.GetObject(_disabledImgName);
					}
					// Only a disabled button is repainted at once. The other name setters just
					// cache their bitmap until the next state change.
					if (_state == ImgBtnState.Disabled) {
						this._ChangeImg();
                      
					}
				}
			}
			[Category("Images"), Browsable(true)]
			public string DownImgName {
				get { return _downImgName; }
				set {
					_downImgName = value;
					if ((_downImgName != null) && _downImgName != "") {
						_down = (Bitmap)_rManager.GetObject(_downImgName);
					}
				}
			}
			[Category("Images"), Browsable(true)]
			public string SelectedImgName {
				get { return _selectedImgName; }
				set {
					_selectedImgName = value;
					if ((_selectedImgName != null) && _selectedImgName != "") {
						_sel = (Bitmap)_rManager.GetObject(_selectedImgName);
					}
				}
			}
			[Category("Layout"), Browsable(true)]
			public new bool Enabled {
				get { return base.Enabled; }
				set {
					if (value == true) {
						if (this.Selected) {
							_state = ImgBtnState.Selected;
						} else {
							_state = ImgBtnState.Active;
						}
						base.Enabled = true;
					} else {
						_state = ImgBtnState.Disabled;
						base.Enabled = false;
					}
					this._ChangeImg();
				}
			}
			[Category("Layout"), Browsable(true), DefaultValue(false)]
			public bool Selected {
				get { return _selected; }
				set {
					_selected = value;
					if (value == true) {
						// If ShowSelected is off, or the state is below Active, _selected is still
						// recorded but no image changes. Turning ShowSelected on later does not
						// repaint the button.
						if (this.ShowSelected && _state >= ImgBtnState.Active) {
							_state = ImgBtnState.Selected;
							this._ChangeImg();
						} else {
							return;
						}
					} else {
						// Deselecting drops any hover, down or blinking state back to Active or
						// Disabled.
						if (base.Enabled) {
							_state = ImgBtnState.Active;
						} else {
							_state = ImgBtnState.Disabled;
						}
						this._ChangeImg();
					}

				}
			}

			/// <summary>
			/// If True the text of this label will be translated according to the current active language.
			/// </summary>
			/// <remarks>Set to true if text needs to be localizable, false otherwise.</remarks>
			[Category("Localizable"),Description("Will be translated if true")]
			public bool DoTranslate
			{
				get {return _doTranslate;}
				set {_doTranslate=value;}
			}
		#endregion 

		#region LANDARA Overrides 
			/// <summary>
			/// Returning false stops the focus rectangle from being drawn over the image.
			/// </summary>
			protected override bool ShowFocusCues {
				get { return false; }
			}

		#endregion 

		#region Events 
			/// <summary>
			/// Only Active moves to MouseOver, so hovering a selected, disabled or blinking button
			/// leaves its image as it is.
			/// </summary>
			private void ImgBtn_MouseEnter(object sender, System.EventArgs e) {
				if (_state == ImgBtnState.Active) {
					_state = ImgBtnState.MouseOver;
					this._ChangeImg();
				}
			}

			private void ImgBtn_MouseLeave(object sender, System.EventArgs e) {
				if (_state == ImgBtnState.MouseOver) {
					_state = ImgBtnState.Active;
					this._ChangeImg();
				}
			}

			private void ImgBtn_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
				if (_state == ImgBtnState.Active | _state == ImgBtnState.MouseOver) {
					_state = ImgBtnState.Down;
					this._ChangeImg();
				}
			}

			/// <summary>
			/// The state goes back to Active, not MouseOver, even while the pointer is still over
			/// the control.
			/// </summary>
			private void ImgBtn_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
				if (_state == ImgBtnState.Down) {
					_state = ImgBtnState.Active;
					this._ChangeImg();
				}
			}

			/// <summary>
			/// With ShowSelected set and a selected bitmap loaded, a click on an enabled button
			/// shows the selected image.
			/// </summary>
			protected override void OnClick(System.EventArgs e) {
				if (this.ShowSelected && _sel != null && _state != ImgBtnState.Disabled) {
					_state = ImgBtnState.Selected;
					this._ChangeImg();
				}
				// The Click event is raised only if the state is at or above Active.
				if (_state >= ImgBtnState.Active) {
					base.OnClick(e);
				}
			}

			/// <summary>
			/// These set the state without any check, so a disabled or selected button can be
			/// forced to show another image.
			/// </summary>
			public void ForceMouseOver() {
				_state = ImgBtnState.MouseOver;
				this._ChangeImg();
			}

			public void ForceActive() {
				_state = ImgBtnState.Active;
				this._ChangeImg();
			}
		#endregion

		#region Blink
			/// <summary>
			/// Invoke runs _Blink synchronously on the thread that owns the control's handle.
			/// </summary>
			public void Blink() {
				//We have to call invoke in order to avoid cross treading calls
				this.Invoke(new MethodInvoker(delegate { _Blink(); }));
			}

			private void _Blink() {
				// Each call flips the button. From Blinking it goes back to Selected, Active or
				// Disabled, based on Enabled and Selected. From any other state it goes to
				// Blinking. Calling it on a timer makes the button flash.
				if (_state == ImgBtnState.Blinking) {
					if (Enabled) {
						if (this.Selected) {
							_state = ImgBtnState.Selected;
						} else {
							_state = ImgBtnState.Active;
						}
						this._ChangeImg();
					} else {
						_state = ImgBtnState.Disabled;
						this._ChangeImg();
					}
				} else {
					_state = ImgBtnState.Blinking;
					this._ChangeImg();
				}
			}

			public void UnBlink() {
				//We have to call invoke in order to avoid cross treading calls
				this.Invoke(new MethodInvoker(delegate { _UnBlink(); }));
			}

			/// <summary>
			/// This always ends at Active, even for a selected or disabled button that was
			/// blinking.
			/// </summary>
			private void _UnBlink() {
				if (_state == ImgBtnState.Blinking) {
					_state = ImgBtnState.Active;
					this._ChangeImg();
				}
			}
		#endregion

		#region  Misc 
			/// <summary>
			/// If the bitmap for the state is null, the current BackgroundImage stays. The
			/// reference check skips assigning a bitmap that is already shown.
			/// </summary>
			private void _ChangeImg() {
				switch (_state) {
					case ImgBtnState.Selected:
						if (_sel != null) {
							if (this.BackgroundImage != _sel) {
								this.BackgroundImage = _sel;
							}
						}
						break;

					case ImgBtnState.Active:
						if (_active != null) {
							if (this.BackgroundImage != _active) {
								this.BackgroundImage = _active;
							}
						}
						break;

					case ImgBtnState.Disabled:
						if (_disabled != null) {
							if (this.BackgroundImage != _disabled) {
								this.BackgroundImage = _disabled;
							}
						}
						break;

					case ImgBtnState.Down:
						if (_down != null) {
							if (this.BackgroundImage != _down) {
								this.BackgroundImage = _down;
							}
						}
						break;

					case ImgBtnState.MouseOver:
						if (_mouseOver != null) {
							if (this.BackgroundImage != _mouseOver) {
								this.BackgroundImage = _mouseOver;
							}
						}
						break;

					// Blinking uses the mouse-over bitmap, so a blinking button looks the same as
					// a hovered one.
					case ImgBtnState.Blinking:
						if (_mouseOver != null) {
							if (this.BackgroundImage != _mouseOver) {
								this.BackgroundImage = _mouseOver;
							}
						}
						break;
				}
			}
		#endregion 
	}
}
