namespace FlashLoader.View
{
    partial class LoadFromFlashForm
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
            SelectedAppComboBox = new ComboBox();
            AvailableApplicationLabel = new Label();
            LoadToDeviceButton = new Button();
            FlashCancelButton = new Button();
            SelectedApplicationLabel = new Label();
            AppSelectedTextBox = new TextBox();
            SuspendLayout();
            // 
            // SelectedAppComboBox
            // 
            SelectedAppComboBox.FormattingEnabled = true;
            SelectedAppComboBox.Location = new Point(123, 14);
            SelectedAppComboBox.Name = "SelectedAppComboBox";
            SelectedAppComboBox.Size = new Size(182, 21);
            SelectedAppComboBox.TabIndex = 0;
            SelectedAppComboBox.Text = "Please Refresh...";
            // 
            // AvailableApplicationLabel
            // 
            AvailableApplicationLabel.AutoSize = true;
            AvailableApplicationLabel.Cursor = Cursors.Default;
            AvailableApplicationLabel.Location = new Point(12, 17);
            AvailableApplicationLabel.Name = "AvailableApplicationLabel";
            AvailableApplicationLabel.Size = new Size(105, 13);
            AvailableApplicationLabel.TabIndex = 1;
            AvailableApplicationLabel.Text = "Available Application";
            // 
            // LoadToDeviceButton
            // 
            LoadToDeviceButton.Enabled = false;
            LoadToDeviceButton.Location = new Point(8, 94);
            LoadToDeviceButton.Name = "LoadToDeviceButton";
            LoadToDeviceButton.Size = new Size(108, 23);
            LoadToDeviceButton.TabIndex = 3;
            LoadToDeviceButton.Text = "Load to Device";
            LoadToDeviceButton.UseVisualStyleBackColor = true;
            LoadToDeviceButton.Click += LoadToDeviceButton_Click;
            // 
            // FlashCancelButton
            // 
            FlashCancelButton.Location = new Point(230, 94);
            FlashCancelButton.Name = "FlashCancelButton";
            FlashCancelButton.Size = new Size(75, 23);
            FlashCancelButton.TabIndex = 4;
            FlashCancelButton.Text = "Cancel";
            FlashCancelButton.UseVisualStyleBackColor = true;
            FlashCancelButton.Click += FlashCancelButton_Click;
            // 
            // SelectedApplicationLabel
            // 
            SelectedApplicationLabel.AutoSize = true;
            SelectedApplicationLabel.Location = new Point(12, 59);
            SelectedApplicationLabel.Name = "SelectedApplicationLabel";
            SelectedApplicationLabel.Size = new Size(104, 13);
            SelectedApplicationLabel.TabIndex = 7;
            SelectedApplicationLabel.Text = "Selected Application";
            // 
            // AppSelectedTextBox
            // 
            AppSelectedTextBox.Cursor = Cursors.Default;
            AppSelectedTextBox.Location = new Point(123, 56);
            AppSelectedTextBox.Name = "AppSelectedTextBox";
            AppSelectedTextBox.ReadOnly = true;
            AppSelectedTextBox.ShortcutsEnabled = false;
            AppSelectedTextBox.Size = new Size(182, 20);
            AppSelectedTextBox.TabIndex = 8;
            // 
            // LoadFromFlashForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(328, 136);
            Controls.Add(AppSelectedTextBox);
            Controls.Add(SelectedApplicationLabel);
            Controls.Add(FlashCancelButton);
            Controls.Add(LoadToDeviceButton);
            Controls.Add(AvailableApplicationLabel);
            Controls.Add(SelectedAppComboBox);
            Name = "LoadFromFlashForm";
            Text = "Select Application";
            Load += LoadFromFlashForm_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private ComboBox SelectedAppComboBox;
        private Label AvailableApplicationLabel;
        private Button LoadToDeviceButton;
        private Button FlashCancelButton;
        private Label SelectedApplicationLabel;
        private TextBox AppSelectedTextBox;
    }
}
