namespace CustomizingInstaller.Controls
{
    partial class FolderControl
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
            this.searchButton = new System.Windows.Forms.Button();
            this.folderLabel = new System.Windows.Forms.Label();
            this.folderLabelDescription = new System.Windows.Forms.Label();
            this.dirInfo = new System.Windows.Forms.TextBox();
            this.folder = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // searchButton
            // 
            this.searchButton.Location = new System.Drawing.Point(366, 98);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(98, 20);
            this.searchButton.TabIndex = 0;
            this.searchButton.Text = "button1";
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // folderLabel
            // 
            this.folderLabel.AutoSize = true;
            this.folderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.folderLabel.Location = new System.Drawing.Point(25, 16);
            this.folderLabel.Name = "folderLabel";
            this.folderLabel.Size = new System.Drawing.Size(35, 13);
            this.folderLabel.TabIndex = 1;
            this.folderLabel.Text = "label1";
            // 
            // folderLabelDescription
            // 
            this.folderLabelDescription.AutoSize = true;
            this.folderLabelDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.folderLabelDescription.Location = new System.Drawing.Point(25, 44);
            this.folderLabelDescription.Name = "folderLabelDescription";
            this.folderLabelDescription.Size = new System.Drawing.Size(35, 13);
            this.folderLabelDescription.TabIndex = 2;
            this.folderLabelDescription.Text = "label1";
            this.folderLabelDescription.Visible = false;
            // 
            // dirInfo
            // 
            this.dirInfo.Location = new System.Drawing.Point(28, 98);
            this.dirInfo.Name = "dirInfo";
            this.dirInfo.Size = new System.Drawing.Size(338, 20);
            this.dirInfo.TabIndex = 3;
            // 
            // folder
            // 
            this.folder.AutoSize = true;
            this.folder.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.folder.Location = new System.Drawing.Point(25, 82);
            this.folder.Name = "folder";
            this.folder.Size = new System.Drawing.Size(35, 13);
            this.folder.TabIndex = 4;
            this.folder.Text = "label1";
            // 
            // FolderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.folder);
            this.Controls.Add(this.dirInfo);
            this.Controls.Add(this.folderLabelDescription);
            this.Controls.Add(this.folderLabel);
            this.Controls.Add(this.searchButton);
            this.Name = "FolderControl";
            this.Size = new System.Drawing.Size(492, 219);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
