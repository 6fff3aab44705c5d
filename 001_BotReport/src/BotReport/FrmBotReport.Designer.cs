namespace BotReport
{
    partial class FrmBotReport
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
			this.rawHTML = new System.Windows.Forms.TextBox();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.links = new System.Windows.Forms.TextBox();
			this.doItAgain = new System.Windows.Forms.Button();
			this.openLinks = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// rawHTML
			// 
			this.rawHTML.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rawHTML.Location = new System.Drawing.Point(0, 0);
			this.rawHTML.Multiline = true;
			this.rawHTML.Name = "rawHTML";
			this.rawHTML.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.rawHTML.Size = new System.Drawing.Size(377, 358);
			this.rawHTML.TabIndex = 0;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.Location = new System.Drawing.Point(13, 13);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.rawHTML);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.links);
			this.splitContainer1.Size = new System.Drawing.Size(775, 358);
			this.splitContainer1.SplitterDistance = 377;
			this.splitContainer1.TabIndex = 1;
			// 
			// links
			// 
			this.links.Dock = System.Windows.Forms.DockStyle.Fill;
			this.links.Location = new System.Drawing.Point(0, 0);
			this.links.Multiline = true;
			this.links.Name = "links";
			this.links.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.links.Size = new System.Drawing.Size(394, 358);
			this.links.TabIndex = 0;
			// 
			// doItAgain
			// 
			this.doItAgain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.doItAgain.Location = new System.Drawing.Point(713, 377);
			this.doItAgain.Name = "doItAgain";
			this.doItAgain.Size = new System.Drawing.Size(75, 23);
			this.doItAgain.TabIndex = 2;
			this.doItAgain.Text = "Do it again";
			this.doItAgain.UseVisualStyleBackColor = true;
			this.doItAgain.Click += new System.EventHandler(this.DoItAgain_Click);
			// 
			// openLinks
			// 
			this.openLinks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.openLinks.AutoSize = true;
			this.openLinks.Location = new System.Drawing.Point(13, 383);
			this.openLinks.Name = "openLinks";
			this.openLinks.Size = new System.Drawing.Size(140, 17);
			this.openLinks.TabIndex = 3;
			this.openLinks.Text = "Open links automatically";
			this.openLinks.UseVisualStyleBackColor = true;
			// 
			// FrmBotReport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(800, 412);
			this.Controls.Add(this.openLinks);
			this.Controls.Add(this.doItAgain);
			this.Controls.Add(this.splitContainer1);
			this.Name = "FrmBotReport";
			this.Text = "Autosave Project";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmBotReport_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmBotReport_FormClosed);
			this.Load += new System.EventHandler(this.FrmBotReport_Load);
			this.Shown += new System.EventHandler(this.FrmBotReport_Shown);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox rawHTML;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TextBox links;
        private System.Windows.Forms.Button doItAgain;
        private System.Windows.Forms.CheckBox openLinks;
    }
}
