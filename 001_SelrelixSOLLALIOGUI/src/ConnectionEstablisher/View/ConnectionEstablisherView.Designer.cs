namespace Selrelix.SOLLALIO.GUI.ConnectionEstablisher.View;

partial class ConnectionEstablisherView
{
    /// <summary>
    ///Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    ///Verwendete Ressourcen bereinigen.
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

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
        gui_CB_ConnectionChannel = new System.Windows.Forms.ComboBox();
        label1 = new System.Windows.Forms.Label();
        splitContainer1 = new System.Windows.Forms.SplitContainer();
        gui_BT_Connect = new System.Windows.Forms.Button();
        statusStrip1 = new System.Windows.Forms.StatusStrip();
        guiTLSTRP_LB_EstablishedConnection = new System.Windows.Forms.ToolStripStatusLabel();
        guiTLSTRP_LB_EstablishedConnectionInfo = new System.Windows.Forms.ToolStripStatusLabel();
        ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
        splitContainer1.Panel1.SuspendLayout();
        splitContainer1.SuspendLayout();
        statusStrip1.SuspendLayout();
        SuspendLayout();
        // 
        // gui_CB_ConnectionChannel
        // 
        gui_CB_ConnectionChannel.FormattingEnabled = true;
        gui_CB_ConnectionChannel.Location = new System.Drawing.Point(39, 28);
        gui_CB_ConnectionChannel.Name = "gui_CB_ConnectionChannel";
        gui_CB_ConnectionChannel.Size = new System.Drawing.Size(165, 21);
        gui_CB_ConnectionChannel.TabIndex = 0;
        gui_CB_ConnectionChannel.SelectedIndexChanged += gui_CB_ConnectionChannel_SelectedIndexChanged;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Location = new System.Drawing.Point(36, 9);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(102, 13);
        label1.TabIndex = 1;
        label1.Text = "Connection channel";
        // 
        // splitContainer1
        // 
        splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
        splitContainer1.Location = new System.Drawing.Point(0, 0);
        splitContainer1.Name = "splitContainer1";
        splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
        // 
        // splitContainer1.Panel1
        // 
        splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.ControlDark;
        splitContainer1.Panel1.Controls.Add(gui_BT_Connect);
        splitContainer1.Panel1.Controls.Add(gui_CB_ConnectionChannel);
        splitContainer1.Panel1.Controls.Add(label1);
        splitContainer1.Size = new System.Drawing.Size(514, 312);
        splitContainer1.SplitterDistance = 64;
        splitContainer1.TabIndex = 2;
        // 
        // gui_BT_Connect
        // 
        gui_BT_Connect.Location = new System.Drawing.Point(332, 20);
        gui_BT_Connect.Name = "gui_BT_Connect";
        gui_BT_Connect.Size = new System.Drawing.Size(126, 29);
        gui_BT_Connect.TabIndex = 2;
        gui_BT_Connect.Text = "connect";
        gui_BT_Connect.UseVisualStyleBackColor = true;
        gui_BT_Connect.Click += gui_BT_Connect_Click;
        // 
        // statusStrip1
        // 
        statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { guiTLSTRP_LB_EstablishedConnection, guiTLSTRP_LB_EstablishedConnectionInfo });
        statusStrip1.Location = new System.Drawing.Point(0, 290);
        statusStrip1.Name = "statusStrip1";
        statusStrip1.Size = new System.Drawing.Size(514, 22);
        statusStrip1.TabIndex = 3;
        statusStrip1.Text = "statusStrip1";
        // 
        // guiTLSTRP_LB_EstablishedConnection
        // 
        guiTLSTRP_LB_EstablishedConnection.Name = "guiTLSTRP_LB_EstablishedConnection";
        guiTLSTRP_LB_EstablishedConnection.Size = new System.Drawing.Size(132, 17);
        guiTLSTRP_LB_EstablishedConnection.Text = "established connection:";
        // 
        // guiTLSTRP_LB_EstablishedConnectionInfo
        // 
        guiTLSTRP_LB_EstablishedConnectionInfo.BackColor = System.Drawing.Color.LightGreen;
        guiTLSTRP_LB_EstablishedConnectionInfo.Name = "guiTLSTRP_LB_EstablishedConnectionInfo";
        guiTLSTRP_LB_EstablishedConnectionInfo.Size = new System.Drawing.Size(100, 17);
        guiTLSTRP_LB_EstablishedConnectionInfo.Text = "Default Lable.Text";
        // 
        // ConnectionEstablisherView
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(514, 312);
        Controls.Add(statusStrip1);
        Controls.Add(splitContainer1);
        Name = "ConnectionEstablisherView";
        ShowIcon = false;
        Text = "Connection";
        splitContainer1.Panel1.ResumeLayout(false);
        splitContainer1.Panel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
        splitContainer1.ResumeLayout(false);
        statusStrip1.ResumeLayout(false);
        statusStrip1.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private System.Windows.Forms.ComboBox gui_CB_ConnectionChannel;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.Button gui_BT_Connect;
    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.ToolStripStatusLabel guiTLSTRP_LB_EstablishedConnection;
    private System.Windows.Forms.ToolStripStatusLabel guiTLSTRP_LB_EstablishedConnectionInfo;
}
