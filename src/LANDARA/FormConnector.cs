using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LANDARA
{
    /// <summary>
    /// Keeps connected forms glued to a main form: while LinkForms is set, each move of the main form moves
    /// them by the same offset.
    /// </summary>
    public class FormConnector
    {
        private Form _mainForm;
        private List<Form> _forms = new List<Form>();
        private Point _lastLocation;

        public bool LinkForms;

        public FormConnector(Form mainForm)
        {
            _mainForm = mainForm;
            _lastLocation = mainForm.Location;
            _mainForm.LocationChanged += new EventHandler(MainForm_LocationChanged);
        }

        public void ConnectForm(Form form)
        {
            _forms.Add(form);
        }

        private void MainForm_LocationChanged(object sender, EventArgs e)
        {
            Point location = _mainForm.Location;
            if (LinkForms)
            {
                foreach (Form form in _forms)
                {
                    form.Location = new Point(form.Left + location.X - _lastLocation.X, form.Top + location.Y - _lastLocation.Y);
                }
            }
            _lastLocation = location;
        }
    }
}
