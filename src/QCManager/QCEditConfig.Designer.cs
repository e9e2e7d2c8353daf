namespace QCManager
{
    partial class QCEditConfig
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button UpdateButton;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox AppCodeTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox WidthTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox HeightTextBox;
        private System.Windows.Forms.CheckBox TopMostCheckBox;
        private System.Windows.Forms.Button AbortButton;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.CheckBox UseMySettingsCheckBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox ChosenKeyComboBox;
        private System.Windows.Forms.ComboBox ChosenUrlComboBox;
        private System.Windows.Forms.Label label2;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QCEditConfig));
            this.UpdateButton = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.AppCodeTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.WidthTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.HeightTextBox = new System.Windows.Forms.TextBox();
            this.TopMostCheckBox = new System.Windows.Forms.CheckBox();
            this.AbortButton = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.UseMySettingsCheckBox = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ChosenKeyComboBox = new System.Windows.Forms.ComboBox();
            this.ChosenUrlComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // UpdateButton
            // 
            this.UpdateButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.UpdateButton.Location = new System.Drawing.Point(100, 43);
            this.UpdateButton.Name = "UpdateButton";
            this.UpdateButton.Size = new System.Drawing.Size(100, 37);
            this.UpdateButton.TabIndex = 3;
            this.UpdateButton.Text = "Get Url";
            this.UpdateButton.UseVisualStyleBackColor = false;
            this.UpdateButton.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // SaveButton
            // 
            this.SaveButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.SaveButton.Location = new System.Drawing.Point(100, 300);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(116, 37);
            this.SaveButton.TabIndex = 8;
            this.SaveButton.Text = "Save and Exit";
            this.SaveButton.UseVisualStyleBackColor = false;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Qc-code";
            // 
            // AppCodeTextBox
            // 
            this.AppCodeTextBox.Location = new System.Drawing.Point(100, 15);
            this.AppCodeTextBox.Name = "AppCodeTextBox";
            this.AppCodeTextBox.Size = new System.Drawing.Size(100, 22);
            this.AppCodeTextBox.TabIndex = 1;
            
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(38, 134);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 17);
            this.label3.TabIndex = 0;
            this.label3.Text = "Url";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(200, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 17);
            this.label4.TabIndex = 0;
            this.label4.Text = "Width";
            // 
            // WidthTextBox
            // 
            this.WidthTextBox.Location = new System.Drawing.Point(254, 48);
            this.WidthTextBox.Name = "WidthTextBox";
            this.WidthTextBox.Size = new System.Drawing.Size(100, 22);
            this.WidthTextBox.TabIndex = 5;
            this.WidthTextBox.TextChanged += new System.EventHandler(this.WidthTextBox_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(384, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 17);
            this.label5.TabIndex = 0;
            this.label5.Text = "Height";
            // 
            // HeightTextBox
            // 
            this.HeightTextBox.Location = new System.Drawing.Point(439, 48);
            this.HeightTextBox.Name = "HeightTextBox";
            this.HeightTextBox.Size = new System.Drawing.Size(100, 22);
            this.HeightTextBox.TabIndex = 6;
            this.HeightTextBox.TextChanged += new System.EventHandler(this.HeightTextBox_TextChanged);
            // 
            // TopMostCheckBox
            // 
            this.TopMostCheckBox.AutoSize = true;
            this.TopMostCheckBox.Location = new System.Drawing.Point(69, 50);
            this.TopMostCheckBox.Name = "TopMostCheckBox";
            this.TopMostCheckBox.Size = new System.Drawing.Size(116, 21);
            this.TopMostCheckBox.TabIndex = 7;
            this.TopMostCheckBox.Text = "Show On Top";
            this.TopMostCheckBox.UseVisualStyleBackColor = true;
            // 
            // AbortButton
            // 
            this.AbortButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.AbortButton.Location = new System.Drawing.Point(285, 300);
            this.AbortButton.Name = "AbortButton";
            this.AbortButton.Size = new System.Drawing.Size(100, 37);
            this.AbortButton.TabIndex = 9;
            this.AbortButton.Text = "Abort";
            this.AbortButton.UseVisualStyleBackColor = false;
            this.AbortButton.Click += new System.EventHandler(this.AbortButton_Click);
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(240, 15);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(520, 56);
            this.textBox2.TabIndex = 15;
            this.textBox2.Text = resources.GetString("textBox2.Text");
            this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            // 
            // UseMySettingsCheckBox
            // 
            this.UseMySettingsCheckBox.AutoSize = true;
            this.UseMySettingsCheckBox.Location = new System.Drawing.Point(69, 12);
            this.UseMySettingsCheckBox.Name = "UseMySettingsCheckBox";
            this.UseMySettingsCheckBox.Size = new System.Drawing.Size(420, 21);
            this.UseMySettingsCheckBox.TabIndex = 16;
            this.UseMySettingsCheckBox.Text = "Override server/Url settings. Use values shown below instead.";
            this.UseMySettingsCheckBox.UseVisualStyleBackColor = true;
            this.UseMySettingsCheckBox.CheckedChanged += new System.EventHandler(this.UseMySettingsCheckBox_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.UseMySettingsCheckBox);
            this.panel1.Controls.Add(this.HeightTextBox);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.WidthTextBox);
            this.panel1.Controls.Add(this.TopMostCheckBox);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Location = new System.Drawing.Point(29, 188);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(731, 96);
            this.panel1.TabIndex = 17;
            // 
            // ChosenKeyComboBox
            // 
            this.ChosenKeyComboBox.FormattingEnabled = true;
            this.ChosenKeyComboBox.Location = new System.Drawing.Point(100, 102);
            this.ChosenKeyComboBox.Name = "ChosenKeyComboBox";
            this.ChosenKeyComboBox.Size = new System.Drawing.Size(303, 24);
            this.ChosenKeyComboBox.TabIndex = 19;
            this.ChosenKeyComboBox.Text = "Chosen key";
            this.ChosenKeyComboBox.SelectedIndexChanged += new System.EventHandler(this.ChosenKeyComboBox_SelectedIndexChanged);
            // 
            // ChosenUrlComboBox
            // 
            this.ChosenUrlComboBox.FormattingEnabled = true;
            this.ChosenUrlComboBox.Location = new System.Drawing.Point(100, 131);
            this.ChosenUrlComboBox.Name = "ChosenUrlComboBox";
            this.ChosenUrlComboBox.Size = new System.Drawing.Size(660, 24);
            this.ChosenUrlComboBox.TabIndex = 20;
            this.ChosenUrlComboBox.Text = "Chosen Url";
            this.ChosenUrlComboBox.SelectedIndexChanged += new System.EventHandler(this.ChosenUrlComboBox_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 105);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 17);
            this.label2.TabIndex = 21;
            this.label2.Text = "Key";
            // 
            // QCEditConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(790, 352);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ChosenUrlComboBox);
            this.Controls.Add(this.ChosenKeyComboBox);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.AbortButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.AppCodeTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.UpdateButton);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "QCEditConfig";
            this.Text = "Edit Configuration Ver. 2.3";
            this.Load += new System.EventHandler(this.QCEditConfig_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
