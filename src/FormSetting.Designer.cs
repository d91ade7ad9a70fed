namespace DrariTro
{
    partial class FormSetting
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.TextBox textBox_FilePath_SaveTo;
        public System.Windows.Forms.Label label_FilePath_SaveTo;
        public System.Windows.Forms.Button button_FilePath_SaveTo;
        public System.Windows.Forms.Button button_Setting_Save;
        public System.Windows.Forms.Button button_Setting_Cancel;
        public System.Windows.Forms.Panel panel_FileExt_SaveAs;
        public System.Windows.Forms.RadioButton radioButton_FileExt_Pdf;
        public System.Windows.Forms.RadioButton radioButton_FileExt_Png;
        public System.Windows.Forms.RadioButton radioButton_FileExt_Jpg;
        public System.Windows.Forms.RadioButton radioButton_FileExt_notcare;
        public System.Windows.Forms.Label label_FileExt_SaveAs;
        public System.Windows.Forms.Label label_Browse_Description;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetting));
            this.textBox_FilePath_SaveTo = new System.Windows.Forms.TextBox();
            this.label_FilePath_SaveTo = new System.Windows.Forms.Label();
            this.button_FilePath_SaveTo = new System.Windows.Forms.Button();
            this.button_Setting_Save = new System.Windows.Forms.Button();
            this.button_Setting_Cancel = new System.Windows.Forms.Button();
            this.panel_FileExt_SaveAs = new System.Windows.Forms.Panel();
            this.radioButton_FileExt_Pdf = new System.Windows.Forms.RadioButton();
            this.radioButton_FileExt_Png = new System.Windows.Forms.RadioButton();
            this.radioButton_FileExt_Jpg = new System.Windows.Forms.RadioButton();
            this.radioButton_FileExt_notcare = new System.Windows.Forms.RadioButton();
            this.label_FileExt_SaveAs = new System.Windows.Forms.Label();
            this.label_Browse_Description = new System.Windows.Forms.Label();
            this.panel_FileExt_SaveAs.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox_FilePath_SaveTo
            // 
            this.textBox_FilePath_SaveTo.Location = new System.Drawing.Point(12, 31);
            this.textBox_FilePath_SaveTo.Name = "textBox_FilePath_SaveTo";
            this.textBox_FilePath_SaveTo.Size = new System.Drawing.Size(260, 19);
            this.textBox_FilePath_SaveTo.TabIndex = 0;
            // 
            // label_FilePath_SaveTo
            // 
            this.label_FilePath_SaveTo.AutoSize = true;
            this.label_FilePath_SaveTo.Location = new System.Drawing.Point(10, 16);
            this.label_FilePath_SaveTo.Name = "label_FilePath_SaveTo";
            this.label_FilePath_SaveTo.Size = new System.Drawing.Size(76, 12);
            this.label_FilePath_SaveTo.TabIndex = 1;
            this.label_FilePath_SaveTo.Text = "Folder setting";
            // 
            // button_FilePath_SaveTo
            // 
            this.button_FilePath_SaveTo.Location = new System.Drawing.Point(197, 56);
            this.button_FilePath_SaveTo.Name = "button_FilePath_SaveTo";
            this.button_FilePath_SaveTo.Size = new System.Drawing.Size(75, 23);
            this.button_FilePath_SaveTo.TabIndex = 2;
            this.button_FilePath_SaveTo.Text = "Browse";
            this.button_FilePath_SaveTo.UseVisualStyleBackColor = true;
            this.button_FilePath_SaveTo.Click += new System.EventHandler(this.button_FilePath_SaveTo_Click);
            // 
            // button_Setting_Save
            // 
            this.button_Setting_Save.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_Setting_Save.Location = new System.Drawing.Point(113, 226);
            this.button_Setting_Save.Name = "button_Setting_Save";
            this.button_Setting_Save.Size = new System.Drawing.Size(75, 23);
            this.button_Setting_Save.TabIndex = 4;
            this.button_Setting_Save.Text = "OK";
            this.button_Setting_Save.UseVisualStyleBackColor = true;
            // 
            // button_Setting_Cancel
            // 
            this.button_Setting_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Setting_Cancel.Location = new System.Drawing.Point(197, 226);
            this.button_Setting_Cancel.Name = "button_Setting_Cancel";
            this.button_Setting_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Setting_Cancel.TabIndex = 5;
            this.button_Setting_Cancel.Text = "Cancel";
            this.button_Setting_Cancel.UseVisualStyleBackColor = true;
            // 
            // panel_FileExt_SaveAs
            // 
            this.panel_FileExt_SaveAs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_FileExt_SaveAs.Controls.Add(this.radioButton_FileExt_Pdf);
            this.panel_FileExt_SaveAs.Controls.Add(this.radioButton_FileExt_Png);
            this.panel_FileExt_SaveAs.Controls.Add(this.radioButton_FileExt_Jpg);
            this.panel_FileExt_SaveAs.Controls.Add(this.radioButton_FileExt_notcare);
            this.panel_FileExt_SaveAs.Location = new System.Drawing.Point(12, 105);
            this.panel_FileExt_SaveAs.Name = "panel_FileExt_SaveAs";
            this.panel_FileExt_SaveAs.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.panel_FileExt_SaveAs.Size = new System.Drawing.Size(260, 86);
            this.panel_FileExt_SaveAs.TabIndex = 7;
            // 
            // radioButton_FileExt_Pdf
            // 
            this.radioButton_FileExt_Pdf.AutoSize = true;
            this.radioButton_FileExt_Pdf.Location = new System.Drawing.Point(3, 57);
            this.radioButton_FileExt_Pdf.Name = "radioButton_FileExt_Pdf";
            this.radioButton_FileExt_Pdf.Size = new System.Drawing.Size(45, 16);
            this.radioButton_FileExt_Pdf.TabIndex = 4;
            this.radioButton_FileExt_Pdf.TabStop = true;
            this.radioButton_FileExt_Pdf.Text = "PDF";
            this.radioButton_FileExt_Pdf.UseVisualStyleBackColor = true;
            // 
            // radioButton_FileExt_Png
            // 
            this.radioButton_FileExt_Png.AutoSize = true;
            this.radioButton_FileExt_Png.Location = new System.Drawing.Point(3, 35);
            this.radioButton_FileExt_Png.Name = "radioButton_FileExt_Png";
            this.radioButton_FileExt_Png.Size = new System.Drawing.Size(46, 16);
            this.radioButton_FileExt_Png.TabIndex = 3;
            this.radioButton_FileExt_Png.TabStop = true;
            this.radioButton_FileExt_Png.Text = "PNG";
            this.radioButton_FileExt_Png.UseVisualStyleBackColor = true;
            // 
            // radioButton_FileExt_Jpg
            // 
            this.radioButton_FileExt_Jpg.AutoSize = true;
            this.radioButton_FileExt_Jpg.Location = new System.Drawing.Point(3, 13);
            this.radioButton_FileExt_Jpg.Name = "radioButton_FileExt_Jpg";
            this.radioButton_FileExt_Jpg.Size = new System.Drawing.Size(52, 16);
            this.radioButton_FileExt_Jpg.TabIndex = 2;
            this.radioButton_FileExt_Jpg.TabStop = true;
            this.radioButton_FileExt_Jpg.Text = "JPEG";
            this.radioButton_FileExt_Jpg.UseVisualStyleBackColor = true;
            // 
            // radioButton_FileExt_notcare
            // 
            this.radioButton_FileExt_notcare.AutoSize = true;
            this.radioButton_FileExt_notcare.Location = new System.Drawing.Point(100, 13);
            this.radioButton_FileExt_notcare.Name = "radioButton_FileExt_notcare";
            this.radioButton_FileExt_notcare.Size = new System.Drawing.Size(153, 16);
            this.radioButton_FileExt_notcare.TabIndex = 1;
            this.radioButton_FileExt_notcare.TabStop = true;
            this.radioButton_FileExt_notcare.Text = "Follow copyboard setting.";
            this.radioButton_FileExt_notcare.UseVisualStyleBackColor = true;
            this.radioButton_FileExt_notcare.Visible = false;
            // 
            // label_FileExt_SaveAs
            // 
            this.label_FileExt_SaveAs.AutoSize = true;
            this.label_FileExt_SaveAs.Location = new System.Drawing.Point(19, 99);
            this.label_FileExt_SaveAs.Name = "label_FileExt_SaveAs";
            this.label_FileExt_SaveAs.Size = new System.Drawing.Size(100, 12);
            this.label_FileExt_SaveAs.TabIndex = 8;
            this.label_FileExt_SaveAs.Text = "File format setting";
            // 
            // label_Browse_Description
            // 
            this.label_Browse_Description.AutoSize = true;
            this.label_Browse_Description.Location = new System.Drawing.Point(115, 67);
            this.label_Browse_Description.Name = "label_Browse_Description";
            this.label_Browse_Description.Size = new System.Drawing.Size(73, 12);
            this.label_Browse_Description.TabIndex = 9;
            this.label_Browse_Description.Text = "Select Folder";
            this.label_Browse_Description.Visible = false;
            // 
            // FormSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Controls.Add(this.label_Browse_Description);
            this.Controls.Add(this.label_FileExt_SaveAs);
            this.Controls.Add(this.panel_FileExt_SaveAs);
            this.Controls.Add(this.button_Setting_Cancel);
            this.Controls.Add(this.button_Setting_Save);
            this.Controls.Add(this.button_FilePath_SaveTo);
            this.Controls.Add(this.label_FilePath_SaveTo);
            this.Controls.Add(this.textBox_FilePath_SaveTo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Copyboard Connect";
            this.Load += new System.EventHandler(this.FormSetting_Load);
            this.panel_FileExt_SaveAs.ResumeLayout(false);
            this.panel_FileExt_SaveAs.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


    }
}
