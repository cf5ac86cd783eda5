#nullable disable

namespace Selrelix.SOLLALIO.GUI.CommChannels.View
{
    partial class SerialConfigView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.guiL_SerialBaudrate = new System.Windows.Forms.Label();
            this.guiL_SerialPort = new System.Windows.Forms.Label();
            this.guiCB_SerialSelectBaudrate = new System.Windows.Forms.ComboBox();
            this.guiCB_SerialSelectPort = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // guiL_SerialBaudrate
            // 
            this.guiL_SerialBaudrate.AutoSize = true;
            this.guiL_SerialBaudrate.Location = new System.Drawing.Point(83, 122);
            this.guiL_SerialBaudrate.Name = "guiL_SerialBaudrate";
            this.guiL_SerialBaudrate.Size = new System.Drawing.Size(53, 13);
            this.guiL_SerialBaudrate.TabIndex = 14;
            this.guiL_SerialBaudrate.Text = "Baudrate:";
            // 
            // guiL_SerialPort
            // 
            this.guiL_SerialPort.AutoSize = true;
            this.guiL_SerialPort.Location = new System.Drawing.Point(107, 95);
            this.guiL_SerialPort.Name = "guiL_SerialPort";
            this.guiL_SerialPort.Size = new System.Drawing.Size(29, 13);
            this.guiL_SerialPort.TabIndex = 13;
            this.guiL_SerialPort.Text = "Port:";
            // 
            // guiCB_SerialSelectBaudrate
            // 
            this.guiCB_SerialSelectBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.guiCB_SerialSelectBaudrate.FormattingEnabled = true;
            this.guiCB_SerialSelectBaudrate.Location = new System.Drawing.Point(142, 119);
            this.guiCB_SerialSelectBaudrate.Name = "guiCB_SerialSelectBaudrate";
            this.guiCB_SerialSelectBaudrate.Size = new System.Drawing.Size(285, 21);
            this.guiCB_SerialSelectBaudrate.TabIndex = 12;
            this.guiCB_SerialSelectBaudrate.SelectedIndexChanged += new System.EventHandler(this.guiCB_SerialSelectBaudrate_SelectedIndexChanged);
            // 
            // guiCB_SerialSelectPort
            // 
            this.guiCB_SerialSelectPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.guiCB_SerialSelectPort.FormattingEnabled = true;
            this.guiCB_SerialSelectPort.Location = new System.Drawing.Point(142, 92);
            this.guiCB_SerialSelectPort.Name = "guiCB_SerialSelectPort";
            this.guiCB_SerialSelectPort.Size = new System.Drawing.Size(285, 21);
            this.guiCB_SerialSelectPort.TabIndex = 10;
            this.guiCB_SerialSelectPort.SelectedIndexChanged += new System.EventHandler(this.guiCB_SerialSelectPort_SelectedIndexChanged);
            // 
            // SerialConfigView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.guiL_SerialBaudrate);
            this.Controls.Add(this.guiL_SerialPort);
            this.Controls.Add(this.guiCB_SerialSelectBaudrate);
            this.Controls.Add(this.guiCB_SerialSelectPort);
            this.Name = "SerialConfigView";
            this.Size = new System.Drawing.Size(530, 256);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label guiL_SerialBaudrate;
        private System.Windows.Forms.Label guiL_SerialPort;
        private System.Windows.Forms.ComboBox guiCB_SerialSelectBaudrate;
        private System.Windows.Forms.ComboBox guiCB_SerialSelectPort;
    }
}
