namespace PelvaFenZENVALIX
{
    partial class EditLabelForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditLabelForm));
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label103 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.pbxGraphicsLeftLeft = new System.Windows.Forms.PictureBox();
            this.lblGraphicsCount = new System.Windows.Forms.Label();
            this.pbxGraphicsTopLeft = new System.Windows.Forms.PictureBox();
            this.label9 = new System.Windows.Forms.Label();
            this.pbxGraphicsLeftRight = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.pbxGraphicsTopRight = new System.Windows.Forms.PictureBox();
            this.pbxGraphicsSizeLeft = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.pbxGraphicsSizeRight = new System.Windows.Forms.PictureBox();
            this.txtGraphicsSize = new System.Windows.Forms.TextBox();
            this.txtGraphicsLeft = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtGraphicsTop = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pbxX1Left = new System.Windows.Forms.PictureBox();
            this.lblLinesCount = new System.Windows.Forms.Label();
            this.pbxY1Left = new System.Windows.Forms.PictureBox();
            this.pbxLineBorder2 = new System.Windows.Forms.PictureBox();
            this.pbxX1Right = new System.Windows.Forms.PictureBox();
            this.label137 = new System.Windows.Forms.Label();
            this.pbxY1Right = new System.Windows.Forms.PictureBox();
            this.pbxLineBorder1 = new System.Windows.Forms.PictureBox();
            this.pbxX2Left = new System.Windows.Forms.PictureBox();
            this.pbxX2Right = new System.Windows.Forms.PictureBox();
            this.label130 = new System.Windows.Forms.Label();
            this.pbxY2Left = new System.Windows.Forms.PictureBox();
            this.label138 = new System.Windows.Forms.Label();
            this.pbxY2Right = new System.Windows.Forms.PictureBox();
            this.txtLineY2 = new System.Windows.Forms.TextBox();
            this.cbxLine = new System.Windows.Forms.ComboBox();
            this.txtLineX2 = new System.Windows.Forms.TextBox();
            this.label131 = new System.Windows.Forms.Label();
            this.label139 = new System.Windows.Forms.Label();
            this.txtLineX1 = new System.Windows.Forms.TextBox();
            this.label140 = new System.Windows.Forms.Label();
            this.txtLineY1 = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pbxLeftLeft = new System.Windows.Forms.PictureBox();
            this.pbxTopLeft = new System.Windows.Forms.PictureBox();
            this.pbxLeftRight = new System.Windows.Forms.PictureBox();
            this.pbxTopRight = new System.Windows.Forms.PictureBox();
            this.pbxWidthLeft = new System.Windows.Forms.PictureBox();
            this.pbxWidthRight = new System.Windows.Forms.PictureBox();
            this.pbxHeightLeft = new System.Windows.Forms.PictureBox();
            this.pbxHeightRight = new System.Windows.Forms.PictureBox();
            this.pbxExpandLeft = new System.Windows.Forms.PictureBox();
            this.pbxExpandTop = new System.Windows.Forms.PictureBox();
            this.pbxExpandBottom = new System.Windows.Forms.PictureBox();
            this.pbxExpandRight = new System.Windows.Forms.PictureBox();
            this.lblTextBoxesCount = new System.Windows.Forms.Label();
            this.txtTextBoxDefaultText = new System.Windows.Forms.TextBox();
            this.label143 = new System.Windows.Forms.Label();
            this.pbxTextBoxAlignRight = new System.Windows.Forms.PictureBox();
            this.pbxTextBoxAlignCenter = new System.Windows.Forms.PictureBox();
            this.pbxTextBoxAlignLeft = new System.Windows.Forms.PictureBox();
            this.pbxTextBoxVertical = new System.Windows.Forms.PictureBox();
            this.pbxTextBoxHorizontal = new System.Windows.Forms.PictureBox();
            this.pbxTextBoxItalic = new System.Windows.Forms.PictureBox();
            this.label142 = new System.Windows.Forms.Label();
            this.pbxTextBoxBold = new System.Windows.Forms.PictureBox();
            this.cbxFontSize = new System.Windows.Forms.ComboBox();
            this.label141 = new System.Windows.Forms.Label();
            this.cbxFontName = new System.Windows.Forms.ComboBox();
            this.label135 = new System.Windows.Forms.Label();
            this.label136 = new System.Windows.Forms.Label();
            this.txtTextBoxHeight = new System.Windows.Forms.TextBox();
            this.txtTextBoxWidth = new System.Windows.Forms.TextBox();
            this.label133 = new System.Windows.Forms.Label();
            this.label129 = new System.Windows.Forms.Label();
            this.label134 = new System.Windows.Forms.Label();
            this.txtTextBoxTop = new System.Windows.Forms.TextBox();
            this.cbxTextBox = new System.Windows.Forms.ComboBox();
            this.txtTextBoxLeft = new System.Windows.Forms.TextBox();
            this.label128 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblTemplateHeight = new System.Windows.Forms.Label();
            this.lblTemplateWidth = new System.Windows.Forms.Label();
            this.label132 = new System.Windows.Forms.Label();
            this.txtPinOffset = new System.Windows.Forms.TextBox();
            this.pbxPinBoth = new System.Windows.Forms.PictureBox();
            this.pbxPinRight = new System.Windows.Forms.PictureBox();
            this.pbxPinCenter = new System.Windows.Forms.PictureBox();
            this.pbxPinLeft = new System.Windows.Forms.PictureBox();
            this.pbxPinNone = new System.Windows.Forms.PictureBox();
            this.pbxBorder2 = new System.Windows.Forms.PictureBox();
            this.pbxBorder1 = new System.Windows.Forms.PictureBox();
            this.txtTemplateName = new System.Windows.Forms.TextBox();
            this.label127 = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnSaveTemplate = new System.Windows.Forms.Button();
            this.pbxBottomLine = new System.Windows.Forms.PictureBox();
            this.pbxRightLine = new System.Windows.Forms.PictureBox();
            this.pbxLinijkaGorna = new System.Windows.Forms.PictureBox();
            this.pbxLinijkaLewa = new System.Windows.Forms.PictureBox();
            this.pbxPodglad = new System.Windows.Forms.PictureBox();
            this.Tip = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGraphicsLeftLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGraphicsTopLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGraphicsLeftRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGraphicsTopRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGraphicsSizeLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGraphicsSizeRight)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxX1Left)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxY1Left)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLineBorder2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxX1Right)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxY1Right)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLineBorder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxX2Left)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxX2Right)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxY2Left)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxY2Right)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLeftLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTopLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLeftRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTopRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxWidthLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxWidthRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxHeightLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxHeightRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxExpandLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxExpandTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxExpandBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxExpandRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTextBoxAlignRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTextBoxAlignCenter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTextBoxAlignLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTextBoxVertical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTextBoxHorizontal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTextBoxItalic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTextBoxBold)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPinBoth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPinRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPinCenter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPinLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPinNone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxBorder2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxBorder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxBottomLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxRightLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLinijkaGorna)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLinijkaLewa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPodglad)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.ForeColor = System.Drawing.Color.Gray;
            this.label2.Location = new System.Drawing.Point(2, 271);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 12);
            this.label2.TabIndex = 44;
            this.label2.Text = "mm";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(11, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 45;
            this.label1.Text = "Name:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.Location = new System.Drawing.Point(182, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 47;
            this.label3.Text = "Width (mm)";
            // 
            // label103
            // 
            this.label103.AutoSize = true;
            this.label103.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label103.ForeColor = System.Drawing.Color.MediumBlue;
            this.label103.Location = new System.Drawing.Point(11, 12);
            this.label103.Name = "label103";
            this.label103.Size = new System.Drawing.Size(144, 15);
            this.label103.TabIndex = 92;
            this.label103.Text = "Template parameters";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightGray;
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.label103);
            this.panel1.Controls.Add(this.btnRefresh);
            this.panel1.Controls.Add(this.btnSaveTemplate);
            this.panel1.Location = new System.Drawing.Point(9, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(950, 252);
            this.panel1.TabIndex = 94;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.pbxGraphicsLeftLeft);
            this.groupBox4.Controls.Add(this.lblGraphicsCount);
            this.groupBox4.Controls.Add(this.pbxGraphicsTopLeft);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.pbxGraphicsLeftRight);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.pbxGraphicsTopRight);
            this.groupBox4.Controls.Add(this.pbxGraphicsSizeLeft);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.pbxGraphicsSizeRight);
            this.groupBox4.Controls.Add(this.txtGraphicsSize);
            this.groupBox4.Controls.Add(this.txtGraphicsLeft);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.txtGraphicsTop);
            this.groupBox4.Location = new System.Drawing.Point(571, 181);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(325, 64);
            this.groupBox4.TabIndex = 103;
            this.groupBox4.TabStop = false;
            // 
            // pbxGraphicsLeftLeft
            // 
            this.pbxGraphicsLeftLeft.Image = ((System.Drawing.Image)(resources.GetObject("pbxGraphicsLeftLeft.Image")));
            this.pbxGraphicsLeftLeft.Location = new System.Drawing.Point(101, 33);
            this.pbxGraphicsLeftLeft.Name = "pbxGraphicsLeftLeft";
            this.pbxGraphicsLeftLeft.Size = new System.Drawing.Size(12, 16);
            this.pbxGraphicsLeftLeft.TabIndex = 155;
            this.pbxGraphicsLeftLeft.TabStop = false;
            this.pbxGraphicsLeftLeft.Click += new System.EventHandler(this.pbxGraphicsLeftLeft_Click);
            // 
            // lblGraphicsCount
            // 
            this.lblGraphicsCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblGraphicsCount.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblGraphicsCount.Location = new System.Drawing.Point(24, 31);
            this.lblGraphicsCount.Name = "lblGraphicsCount";
            this.lblGraphicsCount.Size = new System.Drawing.Size(56, 21);
            this.lblGraphicsCount.TabIndex = 123;
            this.lblGraphicsCount.Text = "-";
            this.lblGraphicsCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbxGraphicsTopLeft
            // 
            this.pbxGraphicsTopLeft.Image = ((System.Drawing.Image)(resources.GetObject("pbxGraphicsTopLeft.Image")));
            this.pbxGraphicsTopLeft.Location = new System.Drawing.Point(177, 33);
            this.pbxGraphicsTopLeft.Name = "pbxGraphicsTopLeft";
            this.pbxGraphicsTopLeft.Size = new System.Drawing.Size(12, 16);
            this.pbxGraphicsTopLeft.TabIndex = 154;
            this.pbxGraphicsTopLeft.TabStop = false;
            this.pbxGraphicsTopLeft.Click += new System.EventHandler(this.pbxGraphicsTopLeft_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label9.Location = new System.Drawing.Point(8, 18);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(79, 13);
            this.label9.TabIndex = 122;
            this.label9.Text = "Graphics count";
            // 
            // pbxGraphicsLeftRight
            // 
            this.pbxGraphicsLeftRight.Image = ((System.Drawing.Image)(resources.GetObject("pbxGraphicsLeftRight.Image")));
            this.pbxGraphicsLeftRight.Location = new System.Drawing.Point(153, 33);
            this.pbxGraphicsLeftRight.Name = "pbxGraphicsLeftRight";
            this.pbxGraphicsLeftRight.Size = new System.Drawing.Size(12, 16);
            this.pbxGraphicsLeftRight.TabIndex = 153;
            this.pbxGraphicsLeftRight.TabStop = false;
            this.pbxGraphicsLeftRight.Click += new System.EventHandler(this.pbxGraphicsLeftRight_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label5.Location = new System.Drawing.Point(261, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(27, 13);
            this.label5.TabIndex = 126;
            this.label5.Text = "Size";
            // 
            // pbxGraphicsTopRight
            // 
            this.pbxGraphicsTopRight.Image = ((System.Drawing.Image)(resources.GetObject("pbxGraphicsTopRight.Image")));
            this.pbxGraphicsTopRight.Location = new System.Drawing.Point(228, 33);
            this.pbxGraphicsTopRight.Name = "pbxGraphicsTopRight";
            this.pbxGraphicsTopRight.Size = new System.Drawing.Size(12, 16);
            this.pbxGraphicsTopRight.TabIndex = 152;
            this.pbxGraphicsTopRight.TabStop = false;
            this.pbxGraphicsTopRight.Click += new System.EventHandler(this.pbxGraphicsTopRight_Click);
            // 
            // pbxGraphicsSizeLeft
            // 
            this.pbxGraphicsSizeLeft.Image = ((System.Drawing.Image)(resources.GetObject("pbxGraphicsSizeLeft.Image")));
            this.pbxGraphicsSizeLeft.Location = new System.Drawing.Point(253, 33);
            this.pbxGraphicsSizeLeft.Name = "pbxGraphicsSizeLeft";
            this.pbxGraphicsSizeLeft.Size = new System.Drawing.Size(12, 16);
            this.pbxGraphicsSizeLeft.TabIndex = 151;
            this.pbxGraphicsSizeLeft.TabStop = false;
            this.pbxGraphicsSizeLeft.Click += new System.EventHandler(this.pbxGraphicsSizeLeft_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label7.Location = new System.Drawing.Point(110, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(25, 13);
            this.label7.TabIndex = 122;
            this.label7.Text = "Left";
            // 
            // pbxGraphicsSizeRight
            // 
            this.pbxGraphicsSizeRight.Image = ((System.Drawing.Image)(resources.GetObject("pbxGraphicsSizeRight.Image")));
            this.pbxGraphicsSizeRight.Location = new System.Drawing.Point(304, 33);
            this.pbxGraphicsSizeRight.Name = "pbxGraphicsSizeRight";
            this.pbxGraphicsSizeRight.Size = new System.Drawing.Size(12, 16);
            this.pbxGraphicsSizeRight.TabIndex = 150;
            this.pbxGraphicsSizeRight.TabStop = false;
            this.pbxGraphicsSizeRight.Click += new System.EventHandler(this.pbxGraphicsSizeRight_Click);
            // 
            // txtGraphicsSize
            // 
            this.txtGraphicsSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtGraphicsSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtGraphicsSize.Location = new System.Drawing.Point(265, 32);
            this.txtGraphicsSize.Name = "txtGraphicsSize";
            this.txtGraphicsSize.Size = new System.Drawing.Size(37, 20);
            this.txtGraphicsSize.TabIndex = 127;
            this.txtGraphicsSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtGraphicsSize.Leave += new System.EventHandler(this.txtGraphicsSize_Leave);
            // 
            // txtGraphicsLeft
            // 
            this.txtGraphicsLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtGraphicsLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtGraphicsLeft.Location = new System.Drawing.Point(113, 32);
            this.txtGraphicsLeft.Name = "txtGraphicsLeft";
            this.txtGraphicsLeft.Size = new System.Drawing.Size(37, 20);
            this.txtGraphicsLeft.TabIndex = 123;
            this.txtGraphicsLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtGraphicsLeft.Leave += new System.EventHandler(this.txtGraphicsLeft_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label6.Location = new System.Drawing.Point(186, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(26, 13);
            this.label6.TabIndex = 125;
            this.label6.Text = "Top";
            // 
            // txtGraphicsTop
            // 
            this.txtGraphicsTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtGraphicsTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtGraphicsTop.Location = new System.Drawing.Point(189, 32);
            this.txtGraphicsTop.Name = "txtGraphicsTop";
            this.txtGraphicsTop.Size = new System.Drawing.Size(37, 20);
            this.txtGraphicsTop.TabIndex = 124;
            this.txtGraphicsTop.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtGraphicsTop.Leave += new System.EventHandler(this.txtGraphicsTop_Leave);
            // 
            // btnCancel
            // 
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(905, 58);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(36, 36);
            this.btnCancel.TabIndex = 102;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pbxX1Left);
            this.groupBox3.Controls.Add(this.lblLinesCount);
            this.groupBox3.Controls.Add(this.pbxY1Left);
            this.groupBox3.Controls.Add(this.pbxLineBorder2);
            this.groupBox3.Controls.Add(this.pbxX1Right);
            this.groupBox3.Controls.Add(this.label137);
            this.groupBox3.Controls.Add(this.pbxY1Right);
            this.groupBox3.Controls.Add(this.pbxLineBorder1);
            this.groupBox3.Controls.Add(this.pbxX2Left);
            this.groupBox3.Controls.Add(this.pbxX2Right);
            this.groupBox3.Controls.Add(this.label130);
            this.groupBox3.Controls.Add(this.pbxY2Left);
            this.groupBox3.Controls.Add(this.label138);
            this.groupBox3.Controls.Add(this.pbxY2Right);
            this.groupBox3.Controls.Add(this.txtLineY2);
            this.groupBox3.Controls.Add(this.cbxLine);
            this.groupBox3.Controls.Add(this.txtLineX2);
            this.groupBox3.Controls.Add(this.label131);
            this.groupBox3.Controls.Add(this.label139);
            this.groupBox3.Controls.Add(this.txtLineX1);
            this.groupBox3.Controls.Add(this.label140);
            this.groupBox3.Controls.Add(this.txtLineY1);
            this.groupBox3.Location = new System.Drawing.Point(18, 181);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(545, 64);
            this.groupBox3.TabIndex = 101;
            this.groupBox3.TabStop = false;
            // 
            // pbxX1Left
            // 
            this.pbxX1Left.Image = ((System.Drawing.Image)(resources.GetObject("pbxX1Left.Image")));
            this.pbxX1Left.Location = new System.Drawing.Point(186, 33);
            this.pbxX1Left.Name = "pbxX1Left";
            this.pbxX1Left.Size = new System.Drawing.Size(12, 16);
            this.pbxX1Left.TabIndex = 149;
            this.pbxX1Left.TabStop = false;
            this.pbxX1Left.Click += new System.EventHandler(this.pbxX1Left_Click);
            // 
            // lblLinesCount
            // 
            this.lblLinesCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblLinesCount.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblLinesCount.Location = new System.Drawing.Point(27, 29);
            this.lblLinesCount.Name = "lblLinesCount";
            this.lblLinesCount.Size = new System.Drawing.Size(56, 21);
            this.lblLinesCount.TabIndex = 122;
            this.lblLinesCount.Text = "-";
            this.lblLinesCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbxY1Left
            // 
            this.pbxY1Left.Image = ((System.Drawing.Image)(resources.GetObject("pbxY1Left.Image")));
            this.pbxY1Left.Location = new System.Drawing.Point(262, 33);
            this.pbxY1Left.Name = "pbxY1Left";
            this.pbxY1Left.Size = new System.Drawing.Size(12, 16);
            this.pbxY1Left.TabIndex = 148;
            this.pbxY1Left.TabStop = false;
            this.pbxY1Left.Click += new System.EventHandler(this.pbxY1Left_Click);
            // 
            // pbxLineBorder2
            // 
            this.pbxLineBorder2.Image = global::PelvaFenZENVALIX.Properties.Resources.Border2px;
            this.pbxLineBorder2.Location = new System.Drawing.Point(514, 32);
            this.pbxLineBorder2.Name = "pbxLineBorder2";
            this.pbxLineBorder2.Size = new System.Drawing.Size(20, 20);
            this.pbxLineBorder2.TabIndex = 106;
            this.pbxLineBorder2.TabStop = false;
            this.pbxLineBorder2.Click += new System.EventHandler(this.pbxLineBorder2_Click);
            // 
            // pbxX1Right
            // 
            this.pbxX1Right.Image = ((System.Drawing.Image)(resources.GetObject("pbxX1Right.Image")));
            this.pbxX1Right.Location = new System.Drawing.Point(238, 33);
            this.pbxX1Right.Name = "pbxX1Right";
            this.pbxX1Right.Size = new System.Drawing.Size(12, 16);
            this.pbxX1Right.TabIndex = 147;
            this.pbxX1Right.TabStop = false;
            this.pbxX1Right.Click += new System.EventHandler(this.pbxX1Right_Click);
            // 
            // label137
            // 
            this.label137.AutoSize = true;
            this.label137.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label137.Location = new System.Drawing.Point(423, 16);
            this.label137.Name = "label137";
            this.label137.Size = new System.Drawing.Size(20, 13);
            this.label137.TabIndex = 120;
            this.label137.Text = "Y2";
            // 
            // pbxY1Right
            // 
            this.pbxY1Right.Image = ((System.Drawing.Image)(resources.GetObject("pbxY1Right.Image")));
            this.pbxY1Right.Location = new System.Drawing.Point(313, 33);
            this.pbxY1Right.Name = "pbxY1Right";
            this.pbxY1Right.Size = new System.Drawing.Size(12, 16);
            this.pbxY1Right.TabIndex = 146;
            this.pbxY1Right.TabStop = false;
            this.pbxY1Right.Click += new System.EventHandler(this.pbxY1Right_Click);
            // 
            // pbxLineBorder1
            // 
            this.pbxLineBorder1.Image = global::PelvaFenZENVALIX.Properties.Resources.Border1px;
            this.pbxLineBorder1.Location = new System.Drawing.Point(491, 32);
            this.pbxLineBorder1.Name = "pbxLineBorder1";
            this.pbxLineBorder1.Size = new System.Drawing.Size(20, 20);
            this.pbxLineBorder1.TabIndex = 105;
            this.pbxLineBorder1.TabStop = false;
            this.pbxLineBorder1.Click += new System.EventHandler(this.pbxLineBorder1_Click);
            // 
            // pbxX2Left
            // 
            this.pbxX2Left.Image = ((System.Drawing.Image)(resources.GetObject("pbxX2Left.Image")));
            this.pbxX2Left.Location = new System.Drawing.Point(338, 33);
            this.pbxX2Left.Name = "pbxX2Left";
            this.pbxX2Left.Size = new System.Drawing.Size(12, 16);
            this.pbxX2Left.TabIndex = 145;
            this.pbxX2Left.TabStop = false;
            this.pbxX2Left.Click += new System.EventHandler(this.pbxX2Left_Click);
            // 
            // pbxX2Right
            // 
            this.pbxX2Right.Image = ((System.Drawing.Image)(resources.GetObject("pbxX2Right.Image")));
            this.pbxX2Right.Location = new System.Drawing.Point(389, 33);
            this.pbxX2Right.Name = "pbxX2Right";
            this.pbxX2Right.Size = new System.Drawing.Size(12, 16);
            this.pbxX2Right.TabIndex = 144;
            this.pbxX2Right.TabStop = false;
            this.pbxX2Right.Click += new System.EventHandler(this.pbxX2Right_Click);
            // 
            // label130
            // 
            this.label130.AutoSize = true;
            this.label130.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label130.Location = new System.Drawing.Point(116, 15);
            this.label130.Name = "label130";
            this.label130.Size = new System.Drawing.Size(27, 13);
            this.label130.TabIndex = 100;
            this.label130.Text = "Line";
            // 
            // pbxY2Left
            // 
            this.pbxY2Left.Image = ((System.Drawing.Image)(resources.GetObject("pbxY2Left.Image")));
            this.pbxY2Left.Location = new System.Drawing.Point(414, 33);
            this.pbxY2Left.Name = "pbxY2Left";
            this.pbxY2Left.Size = new System.Drawing.Size(12, 16);
            this.pbxY2Left.TabIndex = 143;
            this.pbxY2Left.TabStop = false;
            this.pbxY2Left.Click += new System.EventHandler(this.pbxY2Left_Click);
            // 
            // label138
            // 
            this.label138.AutoSize = true;
            this.label138.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label138.Location = new System.Drawing.Point(347, 15);
            this.label138.Name = "label138";
            this.label138.Size = new System.Drawing.Size(20, 13);
            this.label138.TabIndex = 117;
            this.label138.Text = "X2";
            // 
            // pbxY2Right
            // 
            this.pbxY2Right.Image = ((System.Drawing.Image)(resources.GetObject("pbxY2Right.Image")));
            this.pbxY2Right.Location = new System.Drawing.Point(465, 33);
            this.pbxY2Right.Name = "pbxY2Right";
            this.pbxY2Right.Size = new System.Drawing.Size(12, 16);
            this.pbxY2Right.TabIndex = 142;
            this.pbxY2Right.TabStop = false;
            this.pbxY2Right.Click += new System.EventHandler(this.pbxY2Right_Click);
            // 
            // txtLineY2
            // 
            this.txtLineY2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLineY2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtLineY2.Location = new System.Drawing.Point(426, 32);
            this.txtLineY2.Name = "txtLineY2";
            this.txtLineY2.Size = new System.Drawing.Size(37, 20);
            this.txtLineY2.TabIndex = 119;
            this.txtLineY2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtLineY2.Leave += new System.EventHandler(this.txtLineY2_Leave);
            // 
            // cbxLine
            // 
            this.cbxLine.BackColor = System.Drawing.SystemColors.Window;
            this.cbxLine.FormattingEnabled = true;
            this.cbxLine.Location = new System.Drawing.Point(119, 31);
            this.cbxLine.Name = "cbxLine";
            this.cbxLine.Size = new System.Drawing.Size(50, 21);
            this.cbxLine.TabIndex = 99;
            this.cbxLine.SelectedIndexChanged += new System.EventHandler(this.cbxLine_SelectedIndexChanged);
            // 
            // txtLineX2
            // 
            this.txtLineX2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLineX2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtLineX2.Location = new System.Drawing.Point(350, 32);
            this.txtLineX2.Name = "txtLineX2";
            this.txtLineX2.Size = new System.Drawing.Size(37, 20);
            this.txtLineX2.TabIndex = 118;
            this.txtLineX2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtLineX2.Leave += new System.EventHandler(this.txtLineX2_Leave);
            // 
            // label131
            // 
            this.label131.AutoSize = true;
            this.label131.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label131.Location = new System.Drawing.Point(23, 16);
            this.label131.Name = "label131";
            this.label131.Size = new System.Drawing.Size(62, 13);
            this.label131.TabIndex = 98;
            this.label131.Text = "Lines count";
            // 
            // label139
            // 
            this.label139.AutoSize = true;
            this.label139.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label139.Location = new System.Drawing.Point(271, 16);
            this.label139.Name = "label139";
            this.label139.Size = new System.Drawing.Size(20, 13);
            this.label139.TabIndex = 116;
            this.label139.Text = "Y1";
            // 
            // txtLineX1
            // 
            this.txtLineX1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLineX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtLineX1.Location = new System.Drawing.Point(198, 32);
            this.txtLineX1.Name = "txtLineX1";
            this.txtLineX1.Size = new System.Drawing.Size(37, 20);
            this.txtLineX1.TabIndex = 114;
            this.txtLineX1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtLineX1.Leave += new System.EventHandler(this.txtLineX1_Leave);
            // 
            // label140
            // 
            this.label140.AutoSize = true;
            this.label140.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label140.Location = new System.Drawing.Point(195, 15);
            this.label140.Name = "label140";
            this.label140.Size = new System.Drawing.Size(20, 13);
            this.label140.TabIndex = 113;
            this.label140.Text = "X1";
            // 
            // txtLineY1
            // 
            this.txtLineY1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLineY1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtLineY1.Location = new System.Drawing.Point(274, 32);
            this.txtLineY1.Name = "txtLineY1";
            this.txtLineY1.Size = new System.Drawing.Size(37, 20);
            this.txtLineY1.TabIndex = 115;
            this.txtLineY1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtLineY1.Leave += new System.EventHandler(this.txtLineY1_Leave);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pbxLeftLeft);
            this.groupBox2.Controls.Add(this.pbxTopLeft);
            this.groupBox2.Controls.Add(this.pbxLeftRight);
            this.groupBox2.Controls.Add(this.pbxTopRight);
            this.groupBox2.Controls.Add(this.pbxWidthLeft);
            this.groupBox2.Controls.Add(this.pbxWidthRight);
            this.groupBox2.Controls.Add(this.pbxHeightLeft);
            this.groupBox2.Controls.Add(this.pbxHeightRight);
            this.groupBox2.Controls.Add(this.pbxExpandLeft);
            this.groupBox2.Controls.Add(this.pbxExpandTop);
            this.groupBox2.Controls.Add(this.pbxExpandBottom);
            this.groupBox2.Controls.Add(this.pbxExpandRight);
            this.groupBox2.Controls.Add(this.lblTextBoxesCount);
            this.groupBox2.Controls.Add(this.txtTextBoxDefaultText);
            this.groupBox2.Controls.Add(this.label143);
            this.groupBox2.Controls.Add(this.pbxTextBoxAlignRight);
            this.groupBox2.Controls.Add(this.pbxTextBoxAlignCenter);
            this.groupBox2.Controls.Add(this.pbxTextBoxAlignLeft);
            this.groupBox2.Controls.Add(this.pbxTextBoxVertical);
            this.groupBox2.Controls.Add(this.pbxTextBoxHorizontal);
            this.groupBox2.Controls.Add(this.pbxTextBoxItalic);
            this.groupBox2.Controls.Add(this.label142);
            this.groupBox2.Controls.Add(this.pbxTextBoxBold);
            this.groupBox2.Controls.Add(this.cbxFontSize);
            this.groupBox2.Controls.Add(this.label141);
            this.groupBox2.Controls.Add(this.cbxFontName);
            this.groupBox2.Controls.Add(this.label135);
            this.groupBox2.Controls.Add(this.label136);
            this.groupBox2.Controls.Add(this.txtTextBoxHeight);
            this.groupBox2.Controls.Add(this.txtTextBoxWidth);
            this.groupBox2.Controls.Add(this.label133);
            this.groupBox2.Controls.Add(this.label129);
            this.groupBox2.Controls.Add(this.label134);
            this.groupBox2.Controls.Add(this.txtTextBoxTop);
            this.groupBox2.Controls.Add(this.cbxTextBox);
            this.groupBox2.Controls.Add(this.txtTextBoxLeft);
            this.groupBox2.Controls.Add(this.label128);
            this.groupBox2.Location = new System.Drawing.Point(18, 95);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(923, 85);
            this.groupBox2.TabIndex = 97;
            this.groupBox2.TabStop = false;
            // 
            // pbxLeftLeft
            // 
            this.pbxLeftLeft.Image = ((System.Drawing.Image)(resources.GetObject("pbxLeftLeft.Image")));
            this.pbxLeftLeft.Location = new System.Drawing.Point(186, 33);
            this.pbxLeftLeft.Name = "pbxLeftLeft";
            this.pbxLeftLeft.Size = new System.Drawing.Size(12, 16);
            this.pbxLeftLeft.TabIndex = 141;
            this.pbxLeftLeft.TabStop = false;
            this.pbxLeftLeft.Click += new System.EventHandler(this.pbxLeftLeft_Click);
            // 
            // pbxTopLeft
            // 
            this.pbxTopLeft.Image = ((System.Drawing.Image)(resources.GetObject("pbxTopLeft.Image")));
            this.pbxTopLeft.Location = new System.Drawing.Point(262, 33);
            this.pbxTopLeft.Name = "pbxTopLeft";
            this.pbxTopLeft.Size = new System.Drawing.Size(12, 16);
            this.pbxTopLeft.TabIndex = 140;
            this.pbxTopLeft.TabStop = false;
            this.pbxTopLeft.Click += new System.EventHandler(this.pbxTopLeft_Click);
            // 
            // pbxLeftRight
            // 
            this.pbxLeftRight.Image = ((System.Drawing.Image)(resources.GetObject("pbxLeftRight.Image")));
            this.pbxLeftRight.Location = new System.Drawing.Point(238, 33);
            this.pbxLeftRight.Name = "pbxLeftRight";
            this.pbxLeftRight.Size = new System.Drawing.Size(12, 16);
            this.pbxLeftRight.TabIndex = 137;
            this.pbxLeftRight.TabStop = false;
            this.pbxLeftRight.Click += new System.EventHandler(this.pbxLeftRight_Click);
            // 
            // pbxTopRight
            // 
            this.pbxTopRight.Image = ((System.Drawing.Image)(resources.GetObject("pbxTopRight.Image")));
            this.pbxTopRight.Location = new System.Drawing.Point(313, 33);
            this.pbxTopRight.Name = "pbxTopRight";
            this.pbxTopRight.Size = new System.Drawing.Size(12, 16);
            this.pbxTopRight.TabIndex = 136;
            this.pbxTopRight.TabStop = false;
            this.pbxTopRight.Click += new System.EventHandler(this.pbxTopRight_Click);
            // 
            // pbxWidthLeft
            // 
            this.pbxWidthLeft.Image = ((System.Drawing.Image)(resources.GetObject("pbxWidthLeft.Image")));
            this.pbxWidthLeft.Location = new System.Drawing.Point(338, 33);
            this.pbxWidthLeft.Name = "pbxWidthLeft";
            this.pbxWidthLeft.Size = new System.Drawing.Size(12, 16);
            this.pbxWidthLeft.TabIndex = 133;
            this.pbxWidthLeft.TabStop = false;
            this.pbxWidthLeft.Click += new System.EventHandler(this.pbxWidthLeft_Click);
            // 
            // pbxWidthRight
            // 
            this.pbxWidthRight.Image = ((System.Drawing.Image)(resources.GetObject("pbxWidthRight.Image")));
            this.pbxWidthRight.Location = new System.Drawing.Point(389, 33);
            this.pbxWidthRight.Name = "pbxWidthRight";
            this.pbxWidthRight.Size = new System.Drawing.Size(12, 16);
            this.pbxWidthRight.TabIndex = 132;
            this.pbxWidthRight.TabStop = false;
            this.pbxWidthRight.Click += new System.EventHandler(this.pbxWidthRight_Click);
            // 
            // pbxHeightLeft
            // 
            this.pbxHeightLeft.Image = ((System.Drawing.Image)(resources.GetObject("pbxHeightLeft.Image")));
            this.pbxHeightLeft.Location = new System.Drawing.Point(414, 33);
            this.pbxHeightLeft.Name = "pbxHeightLeft";
            this.pbxHeightLeft.Size = new System.Drawing.Size(12, 16);
            this.pbxHeightLeft.TabIndex = 129;
            this.pbxHeightLeft.TabStop = false;
            this.pbxHeightLeft.Click += new System.EventHandler(this.pbxHeightLeft_Click);
            // 
            // pbxHeightRight
            // 
            this.pbxHeightRight.Image = ((System.Drawing.Image)(resources.GetObject("pbxHeightRight.Image")));
            this.pbxHeightRight.Location = new System.Drawing.Point(465, 33);
            this.pbxHeightRight.Name = "pbxHeightRight";
            this.pbxHeightRight.Size = new System.Drawing.Size(12, 16);
            this.pbxHeightRight.TabIndex = 128;
            this.pbxHeightRight.TabStop = false;
            this.pbxHeightRight.Click += new System.EventHandler(this.pbxHeightRight_Click);
            // 
            // pbxExpandLeft
            // 
            this.pbxExpandLeft.BackColor = System.Drawing.Color.LightGray;
            this.pbxExpandLeft.Image = ((System.Drawing.Image)(resources.GetObject("pbxExpandLeft.Image")));
            this.pbxExpandLeft.Location = new System.Drawing.Point(819, 31);
            this.pbxExpandLeft.Name = "pbxExpandLeft";
            this.pbxExpandLeft.Size = new System.Drawing.Size(20, 20);
            this.pbxExpandLeft.TabIndex = 125;
            this.pbxExpandLeft.TabStop = false;
            this.pbxExpandLeft.Click += new System.EventHandler(this.pbxExpandLeft_Click);
            // 
            // pbxExpandTop
            // 
            this.pbxExpandTop.BackColor = System.Drawing.Color.LightGray;
            this.pbxExpandTop.Image = ((System.Drawing.Image)(resources.GetObject("pbxExpandTop.Image")));
            this.pbxExpandTop.Location = new System.Drawing.Point(845, 31);
            this.pbxExpandTop.Name = "pbxExpandTop";
            this.pbxExpandTop.Size = new System.Drawing.Size(20, 20);
            this.pbxExpandTop.TabIndex = 124;
            this.pbxExpandTop.TabStop = false;
            this.pbxExpandTop.Click += new System.EventHandler(this.pbxExpandTop_Click);
            // 
            // pbxExpandBottom
            // 
            this.pbxExpandBottom.BackColor = System.Drawing.Color.LightGray;
            this.pbxExpandBottom.Image = ((System.Drawing.Image)(resources.GetObject("pbxExpandBottom.Image")));
            this.pbxExpandBottom.Location = new System.Drawing.Point(871, 32);
            this.pbxExpandBottom.Name = "pbxExpandBottom";
            this.pbxExpandBottom.Size = new System.Drawing.Size(20, 20);
            this.pbxExpandBottom.TabIndex = 123;
            this.pbxExpandBottom.TabStop = false;
            this.pbxExpandBottom.Click += new System.EventHandler(this.pbxExpandBottom_Click);
            // 
            // pbxExpandRight
            // 
            this.pbxExpandRight.BackColor = System.Drawing.Color.LightGray;
            this.pbxExpandRight.Image = ((System.Drawing.Image)(resources.GetObject("pbxExpandRight.Image")));
            this.pbxExpandRight.Location = new System.Drawing.Point(897, 32);
            this.pbxExpandRight.Name = "pbxExpandRight";
            this.pbxExpandRight.Size = new System.Drawing.Size(20, 20);
            this.pbxExpandRight.TabIndex = 122;
            this.pbxExpandRight.TabStop = false;
            this.pbxExpandRight.Click += new System.EventHandler(this.pbxExpandRight_Click);
            // 
            // lblTextBoxesCount
            // 
            this.lblTextBoxesCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTextBoxesCount.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblTextBoxesCount.Location = new System.Drawing.Point(27, 29);
            this.lblTextBoxesCount.Name = "lblTextBoxesCount";
            this.lblTextBoxesCount.Size = new System.Drawing.Size(56, 21);
            this.lblTextBoxesCount.TabIndex = 106;
            this.lblTextBoxesCount.Text = "-";
            this.lblTextBoxesCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtTextBoxDefaultText
            // 
            this.txtTextBoxDefaultText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTextBoxDefaultText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtTextBoxDefaultText.Location = new System.Drawing.Point(685, 31);
            this.txtTextBoxDefaultText.Name = "txtTextBoxDefaultText";
            this.txtTextBoxDefaultText.Size = new System.Drawing.Size(128, 20);
            this.txtTextBoxDefaultText.TabIndex = 106;
            this.txtTextBoxDefaultText.TextChanged += new System.EventHandler(this.txtTextBoxDefaultText_TextChanged);
            this.txtTextBoxDefaultText.Leave += new System.EventHandler(this.txtTextBoxDefaultText_Leave);
            // 
            // label143
            // 
            this.label143.AutoSize = true;
            this.label143.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label143.Location = new System.Drawing.Point(685, 15);
            this.label143.Name = "label143";
            this.label143.Size = new System.Drawing.Size(62, 13);
            this.label143.TabIndex = 105;
            this.label143.Text = "DefaultText";
            // 
            // pbxTextBoxAlignRight
            // 
            this.pbxTextBoxAlignRight.Image = global::PelvaFenZENVALIX.Properties.Resources.Right;
            this.pbxTextBoxAlignRight.Location = new System.Drawing.Point(646, 58);
            this.pbxTextBoxAlignRight.Name = "pbxTextBoxAlignRight";
            this.pbxTextBoxAlignRight.Size = new System.Drawing.Size(20, 20);
            this.pbxTextBoxAlignRight.TabIndex = 121;
            this.pbxTextBoxAlignRight.TabStop = false;
            this.pbxTextBoxAlignRight.Click += new System.EventHandler(this.pbxTextBoxAlignRight_Click);
            // 
            // pbxTextBoxAlignCenter
            // 
            this.pbxTextBoxAlignCenter.Image = global::PelvaFenZENVALIX.Properties.Resources.Center;
            this.pbxTextBoxAlignCenter.Location = new System.Drawing.Point(623, 58);
            this.pbxTextBoxAlignCenter.Name = "pbxTextBoxAlignCenter";
            this.pbxTextBoxAlignCenter.Size = new System.Drawing.Size(20, 20);
            this.pbxTextBoxAlignCenter.TabIndex = 120;
            this.pbxTextBoxAlignCenter.TabStop = false;
            this.pbxTextBoxAlignCenter.Click += new System.EventHandler(this.pbxTextBoxAlignCenter_Click);
            // 
            // pbxTextBoxAlignLeft
            // 
            this.pbxTextBoxAlignLeft.Image = global::PelvaFenZENVALIX.Properties.Resources.Left;
            this.pbxTextBoxAlignLeft.Location = new System.Drawing.Point(600, 58);
            this.pbxTextBoxAlignLeft.Name = "pbxTextBoxAlignLeft";
            this.pbxTextBoxAlignLeft.Size = new System.Drawing.Size(20, 20);
            this.pbxTextBoxAlignLeft.TabIndex = 119;
            this.pbxTextBoxAlignLeft.TabStop = false;
            this.pbxTextBoxAlignLeft.Click += new System.EventHandler(this.pbxTextBoxAlignLeft_Click);
            // 
            // pbxTextBoxVertical
            // 
            this.pbxTextBoxVertical.Image = global::PelvaFenZENVALIX.Properties.Resources.Vertical;
            this.pbxTextBoxVertical.Location = new System.Drawing.Point(567, 58);
            this.pbxTextBoxVertical.Name = "pbxTextBoxVertical";
            this.pbxTextBoxVertical.Size = new System.Drawing.Size(20, 20);
            this.pbxTextBoxVertical.TabIndex = 118;
            this.pbxTextBoxVertical.TabStop = false;
            this.pbxTextBoxVertical.Click += new System.EventHandler(this.pbxTextBoxVertical_Click);
            // 
            // pbxTextBoxHorizontal
            // 
            this.pbxTextBoxHorizontal.Image = global::PelvaFenZENVALIX.Properties.Resources.Horizontal;
            this.pbxTextBoxHorizontal.Location = new System.Drawing.Point(544, 58);
            this.pbxTextBoxHorizontal.Name = "pbxTextBoxHorizontal";
            this.pbxTextBoxHorizontal.Size = new System.Drawing.Size(20, 20);
            this.pbxTextBoxHorizontal.TabIndex = 117;
            this.pbxTextBoxHorizontal.TabStop = false;
            this.pbxTextBoxHorizontal.Click += new System.EventHandler(this.pbxTextBoxHorizontal_Click);
            // 
            // pbxTextBoxItalic
            // 
            this.pbxTextBoxItalic.Image = global::PelvaFenZENVALIX.Properties.Resources.Italic;
            this.pbxTextBoxItalic.Location = new System.Drawing.Point(514, 58);
            this.pbxTextBoxItalic.Name = "pbxTextBoxItalic";
            this.pbxTextBoxItalic.Size = new System.Drawing.Size(20, 20);
            this.pbxTextBoxItalic.TabIndex = 106;
            this.pbxTextBoxItalic.TabStop = false;
            this.pbxTextBoxItalic.Click += new System.EventHandler(this.pbxTextBoxItalic_Click);
            // 
            // label142
            // 
            this.label142.AutoSize = true;
            this.label142.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label142.Location = new System.Drawing.Point(608, 15);
            this.label142.Name = "label142";
            this.label142.Size = new System.Drawing.Size(49, 13);
            this.label142.TabIndex = 116;
            this.label142.Text = "Font size";
            // 
            // pbxTextBoxBold
            // 
            this.pbxTextBoxBold.Image = global::PelvaFenZENVALIX.Properties.Resources.Bold;
            this.pbxTextBoxBold.Location = new System.Drawing.Point(491, 58);
            this.pbxTextBoxBold.Name = "pbxTextBoxBold";
            this.pbxTextBoxBold.Size = new System.Drawing.Size(20, 20);
            this.pbxTextBoxBold.TabIndex = 105;
            this.pbxTextBoxBold.TabStop = false;
            this.pbxTextBoxBold.Click += new System.EventHandler(this.pbxTextBoxBold_Click);
            // 
            // cbxFontSize
            // 
            this.cbxFontSize.BackColor = System.Drawing.SystemColors.Window;
            this.cbxFontSize.FormattingEnabled = true;
            this.cbxFontSize.Items.AddRange(new object[] {
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14"});
            this.cbxFontSize.Location = new System.Drawing.Point(611, 31);
            this.cbxFontSize.Name = "cbxFontSize";
            this.cbxFontSize.Size = new System.Drawing.Size(56, 21);
            this.cbxFontSize.TabIndex = 115;
            this.cbxFontSize.SelectedIndexChanged += new System.EventHandler(this.cbxFontSize_SelectedIndexChanged);
            // 
            // label141
            // 
            this.label141.AutoSize = true;
            this.label141.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label141.Location = new System.Drawing.Point(488, 15);
            this.label141.Name = "label141";
            this.label141.Size = new System.Drawing.Size(57, 13);
            this.label141.TabIndex = 114;
            this.label141.Text = "Font name";
            // 
            // cbxFontName
            // 
            this.cbxFontName.BackColor = System.Drawing.SystemColors.Window;
            this.cbxFontName.FormattingEnabled = true;
            this.cbxFontName.Items.AddRange(new object[] {
            "Arial",
            "Arial Narrow",
            "Courier New",
            "Tahoma",
            "Times New Roman"});
            this.cbxFontName.Location = new System.Drawing.Point(491, 31);
            this.cbxFontName.Name = "cbxFontName";
            this.cbxFontName.Size = new System.Drawing.Size(114, 21);
            this.cbxFontName.TabIndex = 113;
            this.cbxFontName.SelectedIndexChanged += new System.EventHandler(this.cbxFontName_SelectedIndexChanged);
            // 
            // label135
            // 
            this.label135.AutoSize = true;
            this.label135.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label135.Location = new System.Drawing.Point(423, 16);
            this.label135.Name = "label135";
            this.label135.Size = new System.Drawing.Size(38, 13);
            this.label135.TabIndex = 112;
            this.label135.Text = "Height";
            // 
            // label136
            // 
            this.label136.AutoSize = true;
            this.label136.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label136.Location = new System.Drawing.Point(347, 16);
            this.label136.Name = "label136";
            this.label136.Size = new System.Drawing.Size(35, 13);
            this.label136.TabIndex = 109;
            this.label136.Text = "Width";
            // 
            // txtTextBoxHeight
            // 
            this.txtTextBoxHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTextBoxHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtTextBoxHeight.Location = new System.Drawing.Point(426, 32);
            this.txtTextBoxHeight.Name = "txtTextBoxHeight";
            this.txtTextBoxHeight.Size = new System.Drawing.Size(37, 20);
            this.txtTextBoxHeight.TabIndex = 111;
            this.txtTextBoxHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtTextBoxHeight.Leave += new System.EventHandler(this.txtTextBoxHeight_Leave);
            // 
            // txtTextBoxWidth
            // 
            this.txtTextBoxWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTextBoxWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtTextBoxWidth.Location = new System.Drawing.Point(350, 32);
            this.txtTextBoxWidth.Name = "txtTextBoxWidth";
            this.txtTextBoxWidth.Size = new System.Drawing.Size(37, 20);
            this.txtTextBoxWidth.TabIndex = 110;
            this.txtTextBoxWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtTextBoxWidth.Leave += new System.EventHandler(this.txtTextBoxWidth_Leave);
            // 
            // label133
            // 
            this.label133.AutoSize = true;
            this.label133.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label133.Location = new System.Drawing.Point(274, 16);
            this.label133.Name = "label133";
            this.label133.Size = new System.Drawing.Size(26, 13);
            this.label133.TabIndex = 108;
            this.label133.Text = "Top";
            // 
            // label129
            // 
            this.label129.AutoSize = true;
            this.label129.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label129.Location = new System.Drawing.Point(116, 15);
            this.label129.Name = "label129";
            this.label129.Size = new System.Drawing.Size(50, 13);
            this.label129.TabIndex = 100;
            this.label129.Text = "Text field";
            // 
            // label134
            // 
            this.label134.AutoSize = true;
            this.label134.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label134.Location = new System.Drawing.Point(195, 16);
            this.label134.Name = "label134";
            this.label134.Size = new System.Drawing.Size(25, 13);
            this.label134.TabIndex = 105;
            this.label134.Text = "Left";
            // 
            // txtTextBoxTop
            // 
            this.txtTextBoxTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTextBoxTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtTextBoxTop.Location = new System.Drawing.Point(274, 32);
            this.txtTextBoxTop.Name = "txtTextBoxTop";
            this.txtTextBoxTop.Size = new System.Drawing.Size(37, 20);
            this.txtTextBoxTop.TabIndex = 107;
            this.txtTextBoxTop.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtTextBoxTop.Leave += new System.EventHandler(this.txtTextBoxTop_Leave);
            // 
            // cbxTextBox
            // 
            this.cbxTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.cbxTextBox.FormattingEnabled = true;
            this.cbxTextBox.Location = new System.Drawing.Point(119, 31);
            this.cbxTextBox.Name = "cbxTextBox";
            this.cbxTextBox.Size = new System.Drawing.Size(50, 21);
            this.cbxTextBox.TabIndex = 99;
            this.cbxTextBox.SelectedIndexChanged += new System.EventHandler(this.cbxTextBox_SelectedIndexChanged);
            // 
            // txtTextBoxLeft
            // 
            this.txtTextBoxLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTextBoxLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtTextBoxLeft.Location = new System.Drawing.Point(198, 32);
            this.txtTextBoxLeft.Name = "txtTextBoxLeft";
            this.txtTextBoxLeft.Size = new System.Drawing.Size(37, 20);
            this.txtTextBoxLeft.TabIndex = 106;
            this.txtTextBoxLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtTextBoxLeft.Leave += new System.EventHandler(this.txtTextBoxLeft_Leave);
            // 
            // label128
            // 
            this.label128.AutoSize = true;
            this.label128.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label128.Location = new System.Drawing.Point(11, 16);
            this.label128.Name = "label128";
            this.label128.Size = new System.Drawing.Size(85, 13);
            this.label128.TabIndex = 98;
            this.label128.Text = "Text fields count";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblTemplateHeight);
            this.groupBox1.Controls.Add(this.lblTemplateWidth);
            this.groupBox1.Controls.Add(this.label132);
            this.groupBox1.Controls.Add(this.txtPinOffset);
            this.groupBox1.Controls.Add(this.pbxPinBoth);
            this.groupBox1.Controls.Add(this.pbxPinRight);
            this.groupBox1.Controls.Add(this.pbxPinCenter);
            this.groupBox1.Controls.Add(this.pbxPinLeft);
            this.groupBox1.Controls.Add(this.pbxPinNone);
            this.groupBox1.Controls.Add(this.pbxBorder2);
            this.groupBox1.Controls.Add(this.pbxBorder1);
            this.groupBox1.Controls.Add(this.txtTemplateName);
            this.groupBox1.Controls.Add(this.label127);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(18, 30);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(616, 64);
            this.groupBox1.TabIndex = 96;
            this.groupBox1.TabStop = false;
            // 
            // lblTemplateHeight
            // 
            this.lblTemplateHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTemplateHeight.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblTemplateHeight.Location = new System.Drawing.Point(244, 29);
            this.lblTemplateHeight.Name = "lblTemplateHeight";
            this.lblTemplateHeight.Size = new System.Drawing.Size(56, 21);
            this.lblTemplateHeight.TabIndex = 105;
            this.lblTemplateHeight.Text = "-";
            this.lblTemplateHeight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTemplateWidth
            // 
            this.lblTemplateWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTemplateWidth.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblTemplateWidth.Location = new System.Drawing.Point(182, 29);
            this.lblTemplateWidth.Name = "lblTemplateWidth";
            this.lblTemplateWidth.Size = new System.Drawing.Size(56, 21);
            this.lblTemplateWidth.TabIndex = 103;
            this.lblTemplateWidth.Text = "-";
            this.lblTemplateWidth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label132
            // 
            this.label132.AutoSize = true;
            this.label132.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label132.Location = new System.Drawing.Point(546, 16);
            this.label132.Name = "label132";
            this.label132.Size = new System.Drawing.Size(51, 13);
            this.label132.TabIndex = 103;
            this.label132.Text = "Pin offset";
            // 
            // txtPinOffset
            // 
            this.txtPinOffset.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPinOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtPinOffset.Location = new System.Drawing.Point(549, 32);
            this.txtPinOffset.Name = "txtPinOffset";
            this.txtPinOffset.Size = new System.Drawing.Size(56, 20);
            this.txtPinOffset.TabIndex = 104;
            this.txtPinOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtPinOffset.Leave += new System.EventHandler(this.txtPinOffset_Leave);
            // 
            // pbxPinBoth
            // 
            this.pbxPinBoth.Image = global::PelvaFenZENVALIX.Properties.Resources.PinBoth;
            this.pbxPinBoth.Location = new System.Drawing.Point(506, 32);
            this.pbxPinBoth.Name = "pbxPinBoth";
            this.pbxPinBoth.Size = new System.Drawing.Size(30, 20);
            this.pbxPinBoth.TabIndex = 102;
            this.pbxPinBoth.TabStop = false;
            this.pbxPinBoth.Click += new System.EventHandler(this.pbxPinBoth_Click);
            // 
            // pbxPinRight
            // 
            this.pbxPinRight.Image = global::PelvaFenZENVALIX.Properties.Resources.PinRight;
            this.pbxPinRight.Location = new System.Drawing.Point(473, 32);
            this.pbxPinRight.Name = "pbxPinRight";
            this.pbxPinRight.Size = new System.Drawing.Size(30, 20);
            this.pbxPinRight.TabIndex = 101;
            this.pbxPinRight.TabStop = false;
            this.pbxPinRight.Click += new System.EventHandler(this.pbxPinRight_Click);
            // 
            // pbxPinCenter
            // 
            this.pbxPinCenter.Image = global::PelvaFenZENVALIX.Properties.Resources.PinCenter;
            this.pbxPinCenter.Location = new System.Drawing.Point(440, 32);
            this.pbxPinCenter.Name = "pbxPinCenter";
            this.pbxPinCenter.Size = new System.Drawing.Size(30, 20);
            this.pbxPinCenter.TabIndex = 100;
            this.pbxPinCenter.TabStop = false;
            this.pbxPinCenter.Click += new System.EventHandler(this.pbxPinCenter_Click);
            // 
            // pbxPinLeft
            // 
            this.pbxPinLeft.Image = global::PelvaFenZENVALIX.Properties.Resources.PinLeft;
            this.pbxPinLeft.Location = new System.Drawing.Point(407, 32);
            this.pbxPinLeft.Name = "pbxPinLeft";
            this.pbxPinLeft.Size = new System.Drawing.Size(30, 20);
            this.pbxPinLeft.TabIndex = 99;
            this.pbxPinLeft.TabStop = false;
            this.pbxPinLeft.Click += new System.EventHandler(this.pbxPinLeft_Click);
            // 
            // pbxPinNone
            // 
            this.pbxPinNone.Image = global::PelvaFenZENVALIX.Properties.Resources.PinNone;
            this.pbxPinNone.Location = new System.Drawing.Point(374, 32);
            this.pbxPinNone.Name = "pbxPinNone";
            this.pbxPinNone.Size = new System.Drawing.Size(30, 20);
            this.pbxPinNone.TabIndex = 98;
            this.pbxPinNone.TabStop = false;
            this.pbxPinNone.Click += new System.EventHandler(this.pbxPinNone_Click);
            // 
            // pbxBorder2
            // 
            this.pbxBorder2.Image = global::PelvaFenZENVALIX.Properties.Resources.Border2px;
            this.pbxBorder2.Location = new System.Drawing.Point(340, 32);
            this.pbxBorder2.Name = "pbxBorder2";
            this.pbxBorder2.Size = new System.Drawing.Size(20, 20);
            this.pbxBorder2.TabIndex = 97;
            this.pbxBorder2.TabStop = false;
            this.pbxBorder2.Click += new System.EventHandler(this.pbxBorder2_Click);
            // 
            // pbxBorder1
            // 
            this.pbxBorder1.Image = global::PelvaFenZENVALIX.Properties.Resources.Border1px;
            this.pbxBorder1.Location = new System.Drawing.Point(317, 32);
            this.pbxBorder1.Name = "pbxBorder1";
            this.pbxBorder1.Size = new System.Drawing.Size(20, 20);
            this.pbxBorder1.TabIndex = 96;
            this.pbxBorder1.TabStop = false;
            this.pbxBorder1.Click += new System.EventHandler(this.pbxBorder1_Click);
            // 
            // txtTemplateName
            // 
            this.txtTemplateName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTemplateName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtTemplateName.Location = new System.Drawing.Point(11, 32);
            this.txtTemplateName.Name = "txtTemplateName";
            this.txtTemplateName.Size = new System.Drawing.Size(168, 20);
            this.txtTemplateName.TabIndex = 86;
            this.txtTemplateName.Leave += new System.EventHandler(this.txtTemplateName_Leave);
            // 
            // label127
            // 
            this.label127.AutoSize = true;
            this.label127.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label127.Location = new System.Drawing.Point(244, 16);
            this.label127.Name = "label127";
            this.label127.Size = new System.Drawing.Size(63, 13);
            this.label127.TabIndex = 95;
            this.label127.Text = "Height (mm)";
            // 
            // btnRefresh
            // 
            this.btnRefresh.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRefresh.BackgroundImage")));
            this.btnRefresh.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefresh.Location = new System.Drawing.Point(649, 58);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(36, 36);
            this.btnRefresh.TabIndex = 57;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnSaveTemplate
            // 
            this.btnSaveTemplate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSaveTemplate.BackgroundImage")));
            this.btnSaveTemplate.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnSaveTemplate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveTemplate.Location = new System.Drawing.Point(863, 58);
            this.btnSaveTemplate.Name = "btnSaveTemplate";
            this.btnSaveTemplate.Size = new System.Drawing.Size(36, 36);
            this.btnSaveTemplate.TabIndex = 85;
            this.btnSaveTemplate.UseVisualStyleBackColor = true;
            this.btnSaveTemplate.Click += new System.EventHandler(this.btnSaveTemplate_Click);
            // 
            // pbxBottomLine
            // 
            this.pbxBottomLine.BackColor = System.Drawing.Color.Gray;
            this.pbxBottomLine.Location = new System.Drawing.Point(25, 645);
            this.pbxBottomLine.Name = "pbxBottomLine";
            this.pbxBottomLine.Size = new System.Drawing.Size(920, 1);
            this.pbxBottomLine.TabIndex = 58;
            this.pbxBottomLine.TabStop = false;
            // 
            // pbxRightLine
            // 
            this.pbxRightLine.BackColor = System.Drawing.Color.Gray;
            this.pbxRightLine.Location = new System.Drawing.Point(945, 286);
            this.pbxRightLine.Name = "pbxRightLine";
            this.pbxRightLine.Size = new System.Drawing.Size(1, 360);
            this.pbxRightLine.TabIndex = 57;
            this.pbxRightLine.TabStop = false;
            // 
            // pbxLinijkaGorna
            // 
            this.pbxLinijkaGorna.Location = new System.Drawing.Point(24, 271);
            this.pbxLinijkaGorna.Name = "pbxLinijkaGorna";
            this.pbxLinijkaGorna.Size = new System.Drawing.Size(935, 16);
            this.pbxLinijkaGorna.TabIndex = 43;
            this.pbxLinijkaGorna.TabStop = false;
            // 
            // pbxLinijkaLewa
            // 
            this.pbxLinijkaLewa.Location = new System.Drawing.Point(9, 286);
            this.pbxLinijkaLewa.Name = "pbxLinijkaLewa";
            this.pbxLinijkaLewa.Size = new System.Drawing.Size(16, 360);
            this.pbxLinijkaLewa.TabIndex = 42;
            this.pbxLinijkaLewa.TabStop = false;
            // 
            // pbxPodglad
            // 
            this.pbxPodglad.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pbxPodglad.Location = new System.Drawing.Point(30, 292);
            this.pbxPodglad.Name = "pbxPodglad";
            this.pbxPodglad.Size = new System.Drawing.Size(920, 360);
            this.pbxPodglad.TabIndex = 41;
            this.pbxPodglad.TabStop = false;
            this.pbxPodglad.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbxPodglad_MouseClick);
            // 
            // EditLabelForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(972, 665);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pbxBottomLine);
            this.Controls.Add(this.pbxRightLine);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pbxLinijkaGorna);
            this.Controls.Add(this.pbxLinijkaLewa);
            this.Controls.Add(this.pbxPodglad);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditLabelForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DranoroLabel - Edit template";
            this.Load += new System.EventHandler(this.EditLabelForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditLabelForm_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGraphicsLeftLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGraphicsTopLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGraphicsLeftRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGraphicsTopRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGraphicsSizeLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGraphicsSizeRight)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxX1Left)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxY1Left)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLineBorder2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxX1Right)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxY1Right)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLineBorder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxX2Left)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxX2Right)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxY2Left)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxY2Right)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLeftLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTopLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLeftRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTopRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxWidthLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxWidthRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxHeightLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxHeightRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxExpandLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxExpandTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxExpandBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxExpandRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTextBoxAlignRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTextBoxAlignCenter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTextBoxAlignLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTextBoxVertical)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTextBoxHorizontal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTextBoxItalic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTextBoxBold)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPinBoth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPinRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPinCenter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPinLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPinNone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxBorder2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxBorder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxBottomLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxRightLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLinijkaGorna)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLinijkaLewa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPodglad)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pbxLinijkaGorna;
        private System.Windows.Forms.PictureBox pbxLinijkaLewa;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.Button btnRefresh;
        public System.Windows.Forms.Button btnSaveTemplate;
        public System.Windows.Forms.PictureBox pbxPodglad;
        private System.Windows.Forms.PictureBox pbxRightLine;
        private System.Windows.Forms.PictureBox pbxBottomLine;
        private System.Windows.Forms.Label label103;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.TextBox txtTemplateName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label127;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label128;
        private System.Windows.Forms.PictureBox pbxBorder2;
        private System.Windows.Forms.PictureBox pbxBorder1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label130;
        private System.Windows.Forms.ComboBox cbxLine;
        private System.Windows.Forms.Label label131;
        private System.Windows.Forms.Label label129;
        private System.Windows.Forms.ComboBox cbxTextBox;
        private System.Windows.Forms.Label label132;
        public System.Windows.Forms.TextBox txtPinOffset;
        private System.Windows.Forms.PictureBox pbxPinBoth;
        private System.Windows.Forms.PictureBox pbxPinRight;
        private System.Windows.Forms.PictureBox pbxPinCenter;
        private System.Windows.Forms.PictureBox pbxPinLeft;
        private System.Windows.Forms.PictureBox pbxPinNone;
        private System.Windows.Forms.Label label137;
        private System.Windows.Forms.Label label138;
        public System.Windows.Forms.TextBox txtLineY2;
        public System.Windows.Forms.TextBox txtLineX2;
        private System.Windows.Forms.Label label139;
        public System.Windows.Forms.TextBox txtLineX1;
        private System.Windows.Forms.Label label140;
        public System.Windows.Forms.TextBox txtLineY1;
        private System.Windows.Forms.Label label135;
        private System.Windows.Forms.Label label136;
        public System.Windows.Forms.TextBox txtTextBoxHeight;
        public System.Windows.Forms.TextBox txtTextBoxWidth;
        private System.Windows.Forms.Label label133;
        private System.Windows.Forms.Label label134;
        public System.Windows.Forms.TextBox txtTextBoxTop;
        public System.Windows.Forms.TextBox txtTextBoxLeft;
        private System.Windows.Forms.PictureBox pbxLineBorder2;
        private System.Windows.Forms.PictureBox pbxLineBorder1;
        public System.Windows.Forms.TextBox txtTextBoxDefaultText;
        private System.Windows.Forms.Label label143;
        private System.Windows.Forms.PictureBox pbxTextBoxAlignRight;
        private System.Windows.Forms.PictureBox pbxTextBoxAlignCenter;
        private System.Windows.Forms.PictureBox pbxTextBoxAlignLeft;
        private System.Windows.Forms.PictureBox pbxTextBoxVertical;
        private System.Windows.Forms.PictureBox pbxTextBoxHorizontal;
        private System.Windows.Forms.PictureBox pbxTextBoxItalic;
        private System.Windows.Forms.Label label142;
        private System.Windows.Forms.PictureBox pbxTextBoxBold;
        private System.Windows.Forms.ComboBox cbxFontSize;
        private System.Windows.Forms.Label label141;
        private System.Windows.Forms.ComboBox cbxFontName;
        public System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblTemplateWidth;
        private System.Windows.Forms.Label lblTextBoxesCount;
        private System.Windows.Forms.Label lblTemplateHeight;
        private System.Windows.Forms.Label lblLinesCount;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label lblGraphicsCount;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.TextBox txtGraphicsSize;
        public System.Windows.Forms.TextBox txtGraphicsLeft;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.TextBox txtGraphicsTop;
        private System.Windows.Forms.PictureBox pbxExpandRight;
        private System.Windows.Forms.PictureBox pbxExpandLeft;
        private System.Windows.Forms.PictureBox pbxExpandTop;
        private System.Windows.Forms.PictureBox pbxExpandBottom;
        private System.Windows.Forms.PictureBox pbxWidthRight;
        private System.Windows.Forms.PictureBox pbxHeightLeft;
        private System.Windows.Forms.PictureBox pbxHeightRight;
        private System.Windows.Forms.PictureBox pbxWidthLeft;
        private System.Windows.Forms.PictureBox pbxLeftLeft;
        private System.Windows.Forms.PictureBox pbxTopLeft;
        private System.Windows.Forms.PictureBox pbxLeftRight;
        private System.Windows.Forms.PictureBox pbxTopRight;
        private System.Windows.Forms.PictureBox pbxX1Left;
        private System.Windows.Forms.PictureBox pbxY1Left;
        private System.Windows.Forms.PictureBox pbxX1Right;
        private System.Windows.Forms.PictureBox pbxY1Right;
        private System.Windows.Forms.PictureBox pbxX2Left;
        private System.Windows.Forms.PictureBox pbxX2Right;
        private System.Windows.Forms.PictureBox pbxY2Left;
        private System.Windows.Forms.PictureBox pbxY2Right;
        private System.Windows.Forms.PictureBox pbxGraphicsLeftLeft;
        private System.Windows.Forms.PictureBox pbxGraphicsTopLeft;
        private System.Windows.Forms.PictureBox pbxGraphicsLeftRight;
        private System.Windows.Forms.PictureBox pbxGraphicsTopRight;
        private System.Windows.Forms.PictureBox pbxGraphicsSizeLeft;
        private System.Windows.Forms.PictureBox pbxGraphicsSizeRight;
        private System.Windows.Forms.ToolTip Tip;
    }
}
