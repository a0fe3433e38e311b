// Replacement for the maker's HERO_VirtualDrv library: the dialog that edits and saves the connection settings.
using System;
using System.Windows.Forms;

namespace HERO_VirtualDrv
{
    public class frmConnectionSettingsArgs
    {
        public enum E_ConnectionSettingsFormReason { SettingsCall, ErrorInCommunication }

        public frmConnectionSettingsArgs(IHasConnectionSettings pDrv, E_ConnectionSettingsFormReason pReason)
        {
            Drv = pDrv; Reason = pReason;
        }
        public IHasConnectionSettings Drv { get; set; }
        internal E_ConnectionSettingsFormReason Reason { get; private set; }
        public DialogResult Result { get; internal set; } = DialogResult.Cancel;
    }

    public class frmConnectionSettings : Form
    {
        private frmConnectionSettingsArgs _Args;
        private RadioButton rbSerial = new RadioButton(), rbSocket = new RadioButton();
        private NumericUpDown nudComPort = new NumericUpDown(), nudPort = new NumericUpDown();
        private CheckBox chkAutodetect = new CheckBox(), chkDemo = new CheckBox();
        private TextBox txtAddress = new TextBox();
        private Button btnOK = new Button(), btnCancel = new Button();

        public frmConnectionSettings(frmConnectionSettingsArgs pArgs)
        {
            _Args = pArgs;
            Text = pArgs.Reason == frmConnectionSettingsArgs.E_ConnectionSettingsFormReason.ErrorInCommunication
                ? "Connection failed - connection settings" : "Connection settings";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new System.Drawing.Size(300, 240);
            Place(rbSerial, "Serial", 10, 10); Place(rbSocket, "Socket (UDP)", 150, 10);
            Place(new Label(), "COM port", 10, 45); Place(nudComPort, null, 150, 42);
            Place(chkAutodetect, "Autodetect serial port", 10, 75);
            Place(new Label(), "Address", 10, 110); Place(txtAddress, null, 150, 107);
            Place(new Label(), "UDP port", 10, 140); Place(nudPort, null, 150, 137);
            Place(chkDemo, "Demo mode (no PLC)", 10, 170);
            Place(btnOK, "OK", 110, 205); Place(btnCancel, "Cancel", 200, 205);
            nudComPort.Minimum = 1; nudComPort.Maximum = 256; nudPort.Maximum = 65535;
            AcceptButton = btnOK; CancelButton = btnCancel;
            btnOK.Click += btnOK_Click;
            btnCancel.Click += (s, e) => { _Args.Result = DialogResult.Cancel; Close(); };

            VConnectionSettings c = pArgs.Drv.ConnectionSettings;
            rbSocket.Enabled = pArgs.Drv.AllowSocketConnection;
            rbSocket.Checked = c.CommunicationMode == E_CommunicationMode.Socket;
            rbSerial.Checked = !rbSocket.Checked;
            nudComPort.Value = Math.Max(1, Math.Min(256, c.ComPortNumber));
            chkAutodetect.Checked = c.AutodetectSerialPort;
            chkDemo.Checked = c.DemoMode;
            txtAddress.Text = c.SocketSettings.Address;
            nudPort.Value = Math.Max(0, Math.Min(65535, c.SocketSettings.Port));
        }

        private void Place(Control pControl, string pText, int pX, int pY)
        {
            if (pText != null) pControl.Text = pText;
            pControl.Left = pX; pControl.Top = pY;
            pControl.Width = pControl is Button ? 80 : pControl is CheckBox ? 280 : 140;
            Controls.Add(pControl);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            VConnectionSettings c = _Args.Drv.ConnectionSettings;
            c.CommunicationMode = rbSocket.Checked ? E_CommunicationMode.Socket : E_CommunicationMode.Serial;
            c.ComPortNumber = (int)nudComPort.Value;
            c.AutodetectSerialPort = chkAutodetect.Checked;
            c.DemoMode = chkDemo.Checked;
            c.SocketSettings.Address = txtAddress.Text.Trim();
            c.SocketSettings.Port = (int)nudPort.Value;
            c.Save();
            _Args.Result = DialogResult.OK;
            Close();
        }
    }
}
