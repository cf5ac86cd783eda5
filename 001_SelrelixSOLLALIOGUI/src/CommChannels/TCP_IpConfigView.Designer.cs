using System.Windows.Forms;

namespace Selrelix.SOLLALIO.GUI.CommChannels
{
    partial class TCP_IpConfigView
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.guiCB_UDP = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.guiTB_Port = new System.Windows.Forms.TextBox();
            this.guiTB_IP_Address = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // guiCB_UDP
            // 
            this.guiCB_UDP.AutoSize = true;
            this.guiCB_UDP.Checked = true;
            this.guiCB_UDP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.guiCB_UDP.Location = new System.Drawing.Point(319, 103);
            this.guiCB_UDP.Name = "guiCB_UDP";
            this.guiCB_UDP.Size = new System.Drawing.Size(49, 17);
            this.guiCB_UDP.TabIndex = 16;
            this.guiCB_UDP.Text = "UDP";
            this.guiCB_UDP.UseVisualStyleBackColor = true;
            this.guiCB_UDP.CheckedChanged += new System.EventHandler(this.guiCB_UDP_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(157, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Port";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(125, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "IP Address";
            // 
            // guiTB_Port
            // 
            this.guiTB_Port.Location = new System.Drawing.Point(185, 101);
            this.guiTB_Port.Name = "guiTB_Port";
            this.guiTB_Port.Size = new System.Drawing.Size(128, 20);
            this.guiTB_Port.TabIndex = 12;
            this.guiTB_Port.Text = "4945";
            this.guiTB_Port.TextChanged += new System.EventHandler(this.guiTB_Port_TextChanged);
            // 
            // guiTB_IP_Address
            // 
            this.guiTB_IP_Address.Location = new System.Drawing.Point(185, 75);
            this.guiTB_IP_Address.Name = "guiTB_IP_Address";
            this.guiTB_IP_Address.Size = new System.Drawing.Size(128, 20);
            this.guiTB_IP_Address.TabIndex = 13;
            this.guiTB_IP_Address.Text = "127.0.0.1";
            this.guiTB_IP_Address.TextChanged += new System.EventHandler(this.guiTB_IP_Address_TextChanged);
            // 
            // TCP_IpConfigView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.guiCB_UDP);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.guiTB_Port);
            this.Controls.Add(this.guiTB_IP_Address);
            this.Name = "TCP_IpConfigView";
            this.Size = new System.Drawing.Size(530, 256);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        
        private CheckBox        guiCB_UDP;
        private Label           label3;
        private Label           label1;
        private TextBox         guiTB_Port;
        private TextBox         guiTB_IP_Address;
    }
}
