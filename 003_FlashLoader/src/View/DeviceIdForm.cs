/*
 * Dialog that reads a device's current ID through the shared FlashControl, shows it read-only, and
 * lets the user write a new one under a password. Load fills the old-ID box and clears both input
 * boxes. Enter in the new-ID box moves focus to the password box, and Enter there writes at once
 * and closes. The OK button asks for confirmation first and closes either way. Both write paths
 * use programDeviceId, which sets Authorization before the write and reports progress or failure
 * to the event monitor.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using FlashLoader.Util.Conversion;
using FlashLoader.Util.EventMonitor;
using FlashLoader.Util.FlashControl;

namespace FlashLoader.View
{
	public class DeviceIdForm : System.Windows.Forms.Form
	{
		#region Privates
		private FlashControl a_oFlashControl;
		private IEventMonitor a_oEventMonitor;

        private System.ComponentModel.IContainer components;
        private TextBox guiTB_Autorisation;
        private TextBox guiTB_NewDeviceId;
        private Label label1;
        private Label label2;
        private Button guiB_OK;
        private TextBox guiTB_OldDeviceId;
        private Label label3;
		#endregion

		#region Konstruktoren
		public DeviceIdForm(
            IEventMonitor p_oEventMonitor,
            FlashControl p_oFlashControl
            )
		{
			InitializeComponent();
			a_oEventMonitor = p_oEventMonitor;
			a_oFlashControl = p_oFlashControl;
		}
		#endregion

		#region private Methoden
		private async Task programDeviceId()
		{
			try 
			{
				a_oEventMonitor.setEvent(EventType.MESSAGE,"Program Device Id...");
				a_oFlashControl.Authorization = guiTB_Autorisation.Text;

				uint deviceId;
				// Any text containing an x or X goes to the hex parser and anything else is read
				// as decimal, so "0x1A" and "26" both mean 26. A parse error or a failed write
				// lands in the catch and is reported only as "Programming failed!", without the
				// exception message.
				if (guiTB_NewDeviceId.Text.ToLower().Contains("x"))
				{
					deviceId = NumberConversion.HexStringToInt(guiTB_NewDeviceId.Text);
				}
				else
				{
					deviceId = UInt32.Parse(guiTB_NewDeviceId.Text);
				}
                // Only the low 24 bits are kept, so larger input is cut down rather than rejected:
                // 0x12345678 becomes 0x345678.
                deviceId &= 0xFFFFFF;
				await a_oFlashControl.SetDeviceIdAsync(deviceId);
				a_oEventMonitor.setEvent(EventType.MESSAGE,"Done!");
			}
			catch (Exception )
			{
				a_oEventMonitor.setEvent(EventType.ERROR, "Programming failed!");
			}
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// The finally block runs whether or not the read succeeds, so the new-ID and password
		/// boxes always start empty with focus on the new ID.
		/// </summary>
		private async void DeviceIdForm_Load(object sender, EventArgs e)
		{
			try 
			{
				UInt32 uiDeviceId = await a_oFlashControl.GetDeviceIdAsync();
                // The old ID is shown in decimal, whatever format the user types for the new one.
                guiTB_OldDeviceId.Text = uiDeviceId.ToString();
            }
			catch (Exception ex)
			{
                guiTB_OldDeviceId.Text = String.Empty;
                a_oEventMonitor.setEvent(EventType.ERROR, ex.Message);
			}finally
			{
                guiTB_NewDeviceId.Text = string.Empty;
                guiTB_Autorisation.Text = string.Empty;
                guiTB_NewDeviceId.Focus();
			}
		}

        private void guiTB_NewDeviceId_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (Char)Keys.Enter)
            {
                guiTB_Autorisation.Focus();
            }
        }

        private async void guiTB_Autorisation_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (Char)Keys.Enter)
            {
                // This path writes without the confirmation that the OK button asks for, and Close
                // waits until the write has finished or failed.
                await programDeviceId();
                Close();
            }
        }

        private async void guiB_OK_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Do you really want to program Device Id?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                await programDeviceId();
            }
            // Reached on both OK and Cancel, so cancelling also closes the dialog.
            Close();
        }
		#endregion

        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceIdForm));
            this.guiTB_Autorisation = new System.Windows.Forms.TextBox();
            this.guiTB_NewDeviceId = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.guiB_OK = new System.Windows.Forms.Button();
            this.guiTB_OldDeviceId = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // guiTB_Autorisation
            // 
            this.guiTB_Autorisation.Location = new System.Drawing.Point(50, 65);
            this.guiTB_Autorisation.Name = "guiTB_Autorisation";
            this.guiTB_Autorisation.Size = new System.Drawing.Size(162, 20);
            this.guiTB_Autorisation.TabIndex = 5;
            this.guiTB_Autorisation.UseSystemPasswordChar = true;
            this.guiTB_Autorisation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.guiTB_Autorisation_KeyPress);
            // 
            // guiTB_NewDeviceId
            // 
            this.guiTB_NewDeviceId.Location = new System.Drawing.Point(50, 39);
            this.guiTB_NewDeviceId.Name = "guiTB_NewDeviceId";
            this.guiTB_NewDeviceId.Size = new System.Drawing.Size(162, 20);
            this.guiTB_NewDeviceId.TabIndex = 4;
            this.guiTB_NewDeviceId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.guiTB_NewDeviceId_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "New";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "PWD";
            // 
            // guiB_OK
            // 
            this.guiB_OK.Location = new System.Drawing.Point(83, 91);
            this.guiB_OK.Name = "guiB_OK";
            this.guiB_OK.Size = new System.Drawing.Size(75, 23);
            this.guiB_OK.TabIndex = 8;
            this.guiB_OK.Text = "OK";
            this.guiB_OK.UseVisualStyleBackColor = true;
            this.guiB_OK.Click += new System.EventHandler(this.guiB_OK_Click);
            // 
            // guiTB_OldDeviceId
            // 
            this.guiTB_OldDeviceId.Enabled = false;
            this.guiTB_OldDeviceId.Location = new System.Drawing.Point(50, 13);
            this.guiTB_OldDeviceId.Name = "guiTB_OldDeviceId";
            this.guiTB_OldDeviceId.ReadOnly = true;
            this.guiTB_OldDeviceId.Size = new System.Drawing.Size(162, 20);
            this.guiTB_OldDeviceId.TabIndex = 4;
            this.guiTB_OldDeviceId.Text = "0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Old";
            // 
            // DeviceIdForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(231, 123);
            this.Controls.Add(this.guiB_OK);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.guiTB_Autorisation);
            this.Controls.Add(this.guiTB_OldDeviceId);
            this.Controls.Add(this.guiTB_NewDeviceId);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DeviceIdForm";
            this.Text = "Device Id";
            this.Load += new System.EventHandler(this.DeviceIdForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion
    }
}
