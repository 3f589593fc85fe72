using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANDARA.DesignControls
{
    /// <summary>
    /// A test page of a PanelManager, with its ON, OFF and OPTION buttons at the bottom. Blink and
    /// UnBlink act on the tab button that TabBtnGroup stores in Tag.
    /// </summary>
    public class ManagedPanel : Panel
    {
        private ImgBtn _onBtn;
        private ImgBtn _offBtn;
        private ImgBtn _optionBtn;

        public event OnBtnClickEventHandler OnBtnClick;
        public event OnBtnClickEventHandler OffBtnClick;
        public event OnBtnClickEventHandler OptionBtnClick;

        public ManagedPanel()
        {
            _onBtn = _AddBtn("On", "ON", 10);
            _offBtn = _AddBtn("Off", "OFF", 90);
            _optionBtn = _AddBtn("Opt", "OPTION", 300);
            _onBtn.Click += delegate { if (OnBtnClick != null) OnBtnClick(this, EventArgs.Empty); };
            _offBtn.Click += delegate { if (OffBtnClick != null) OffBtnClick(this, EventArgs.Empty); };
            _optionBtn.Click += delegate { if (OptionBtnClick != null) OptionBtnClick(this, EventArgs.Empty); };
            EnableBtn(true, false, true);
        }

        private ImgBtn _AddBtn(string imgName, string text, int left)
        {
            ImgBtn btn = new ImgBtn();
            btn.ActiveImgName = imgName;
            btn.DisabledImgName = imgName + "_disabled";
            btn.DownImgName = imgName + "_down";
            btn.MouseOverImgName = imgName + "_mouseover";
            btn.DoTranslate = false;
            btn.Text = text;
            btn.TextAlign = ContentAlignment.MiddleCenter;
            btn.Font = new Font("Tahoma", 8, FontStyle.Bold);
            btn.ForeColor = Color.PapayaWhip;
            btn.Size = new Size(75, 28);
            btn.Location = new Point(left, 205);
            Controls.Add(btn);
            return btn;
        }

        public void EnableBtn(bool on, bool off, bool option)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { EnableBtn(on, off, option); }));
                return;
            }
            _onBtn.Enabled = on;
            _offBtn.Enabled = off;
            _optionBtn.Enabled = option;
        }

        public void Blink()
        {
            ImgBtn tab = Tag as ImgBtn;
            if (tab != null)
                tab.Blink();
        }

        public void UnBlink()
        {
            ImgBtn tab = Tag as ImgBtn;
            if (tab != null)
                tab.UnBlink();
        }
    }
}
