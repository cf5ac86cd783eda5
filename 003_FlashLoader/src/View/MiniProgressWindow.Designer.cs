namespace FlashLoader.View
{
    partial class MiniProgressWindow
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            progressBar = new ProgressBar();
            OkButton = new Button();
            AbortButton = new Button();
            SuspendLayout();
            // 
            // progressBar
            // 
            progressBar.Location = new Point(32, 85);
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(259, 23);
            progressBar.TabIndex = 0;
            // 
            // OkButton
            // 
            OkButton.Enabled = false;
            OkButton.Location = new Point(32, 131);
            OkButton.Name = "OkButton";
            OkButton.Size = new Size(75, 23);
            OkButton.TabIndex = 1;
            OkButton.Text = "Ok";
            OkButton.UseVisualStyleBackColor = true;
            // 
            // AbortButton
            // 
            AbortButton.Location = new Point(216, 131);
            AbortButton.Name = "AbortButton";
            AbortButton.Size = new Size(75, 23);
            AbortButton.TabIndex = 2;
            AbortButton.Text = "Abort";
            AbortButton.UseVisualStyleBackColor = true;
            // 
            // MiniProgressWindow
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(327, 263);
            Controls.Add(AbortButton);
            Controls.Add(OkButton);
            Controls.Add(progressBar);
            Name = "MiniProgressWindow";
            Text = "MiniProgressWindow";
            Load += MiniProgressWindow_Load;
            ResumeLayout(false);
        }

        #endregion

        private ProgressBar progressBar;
        private Button OkButton;
        private Button AbortButton;
    }
}
