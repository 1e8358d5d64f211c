namespace PelvaFenZENVALIX
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lbxSzablony = new System.Windows.Forms.ListBox();
            this.btnEditELT = new System.Windows.Forms.Button();
            this.pbxOryginal = new System.Windows.Forms.PictureBox();
            this.pbxPodglad = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbxOryginal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPodglad)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "Templates";
            // 
            // lbxSzablony
            // 
            this.lbxSzablony.Location = new System.Drawing.Point(12, 32);
            this.lbxSzablony.Name = "lbxSzablony";
            this.lbxSzablony.Size = new System.Drawing.Size(200, 264);
            this.lbxSzablony.TabIndex = 0;
            this.lbxSzablony.SelectedIndexChanged += new System.EventHandler(this.lbxSzablony_SelectedIndexChanged);
            // 
            // btnEditELT
            // 
            this.btnEditELT.Location = new System.Drawing.Point(12, 306);
            this.btnEditELT.Name = "btnEditELT";
            this.btnEditELT.Size = new System.Drawing.Size(200, 30);
            this.btnEditELT.TabIndex = 1;
            this.btnEditELT.Text = "Edit template";
            this.btnEditELT.Click += new System.EventHandler(this.btnEditELT_Click);
            // 
            // pbxOryginal
            // 
            this.pbxOryginal.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pbxOryginal.Location = new System.Drawing.Point(230, 32);
            this.pbxOryginal.Name = "pbxOryginal";
            this.pbxOryginal.Size = new System.Drawing.Size(240, 100);
            this.pbxOryginal.TabStop = false;
            // 
            // pbxPodglad
            // 
            this.pbxPodglad.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pbxPodglad.Location = new System.Drawing.Point(230, 142);
            this.pbxPodglad.Name = "pbxPodglad";
            this.pbxPodglad.Size = new System.Drawing.Size(920, 360);
            this.pbxPodglad.TabStop = false;
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1162, 514);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbxSzablony);
            this.Controls.Add(this.btnEditELT);
            this.Controls.Add(this.pbxOryginal);
            this.Controls.Add(this.pbxPodglad);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PelvaFen - Templates";
            ((System.ComponentModel.ISupportInitialize)(this.pbxOryginal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPodglad)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lbxSzablony;
        public System.Windows.Forms.Button btnEditELT;
        public System.Windows.Forms.PictureBox pbxOryginal;
        public System.Windows.Forms.PictureBox pbxPodglad;
    }
}
