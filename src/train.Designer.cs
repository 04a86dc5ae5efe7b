namespace Gem_box
{
    partial class train
    {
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(train));
            this.bunifuTextBox1 = new Bunifu.UI.WinForms.BunifuTextBox();
            this.bunifuDatepicker1 = new Bunifu.Framework.UI.BunifuDatepicker();
            this.bunifuCheckbox1 = new Bunifu.Framework.UI.BunifuCheckbox();
            this.bunifuLabel1 = new Bunifu.UI.WinForms.BunifuLabel();
            this.bunifuCheckbox2 = new Bunifu.Framework.UI.BunifuCheckbox();
            this.bunifuLabel4 = new Bunifu.UI.WinForms.BunifuLabel();
            this.bunifuButton1 = new Bunifu.UI.WinForms.BunifuButton.BunifuButton();
            this.bunifuImageButton1 = new Bunifu.Framework.UI.BunifuImageButton();
            this.listView1 = new System.Windows.Forms.ListView();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.bunifuLabel2 = new Bunifu.UI.WinForms.BunifuLabel();
            this.bunifuLabel3 = new Bunifu.UI.WinForms.BunifuLabel();
            this.bunifuTextBox3 = new Bunifu.UI.WinForms.BunifuTextBox();
            this.bunifuTextBox2 = new Bunifu.UI.WinForms.BunifuTextBox();
            this.bunifuSeparator1 = new Bunifu.Framework.UI.BunifuSeparator();
            this.bunifuTextBox4 = new Bunifu.UI.WinForms.BunifuTextBox();
            this.bunifuTextBox5 = new Bunifu.UI.WinForms.BunifuTextBox();
            this.bunifuTextBox6 = new Bunifu.UI.WinForms.BunifuTextBox();
            this.bunifuTextBox7 = new Bunifu.UI.WinForms.BunifuTextBox();
            this.bunifuTextBox8 = new Bunifu.UI.WinForms.BunifuTextBox();
            this.bunifuButton2 = new Bunifu.UI.WinForms.BunifuButton.BunifuButton();
            this.bunifuButton3 = new Bunifu.UI.WinForms.BunifuButton.BunifuButton();
            this.bunifuProgressBar1 = new Bunifu.UI.WinForms.BunifuProgressBar();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.bunifuTransition1 = new BunifuAnimatorNS.BunifuTransition();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // bunifuTextBox1
            // 
            this.bunifuTextBox1.Location = new System.Drawing.Point(12, 12);
            this.bunifuTextBox1.Name = "bunifuTextBox1";
            this.bunifuTextBox1.Size = new System.Drawing.Size(130, 24);
            this.bunifuTextBox1.TextChanged += new System.EventHandler(this.bunifuTextBox1_TextChanged);
            // 
            // bunifuDatepicker1
            // 
            this.bunifuDatepicker1.Location = new System.Drawing.Point(150, 12);
            this.bunifuDatepicker1.Name = "bunifuDatepicker1";
            this.bunifuDatepicker1.Size = new System.Drawing.Size(160, 24);
            this.bunifuDatepicker1.onValueChanged += new System.EventHandler(this.bunifuDatepicker1_onValueChanged);
            // 
            // bunifuCheckbox1
            // 
            this.bunifuCheckbox1.Location = new System.Drawing.Point(12, 46);
            this.bunifuCheckbox1.Name = "bunifuCheckbox1";
            this.bunifuCheckbox1.Size = new System.Drawing.Size(20, 20);
            this.bunifuCheckbox1.OnChange += new System.EventHandler(this.bunifuCheckbox1_OnChange);
            // 
            // bunifuLabel1
            // 
            this.bunifuLabel1.Text = "کورل";
            this.bunifuLabel1.Location = new System.Drawing.Point(34, 48);
            this.bunifuLabel1.Name = "bunifuLabel1";
            this.bunifuLabel1.Size = new System.Drawing.Size(50, 18);
            // 
            // bunifuCheckbox2
            // 
            this.bunifuCheckbox2.Location = new System.Drawing.Point(90, 46);
            this.bunifuCheckbox2.Name = "bunifuCheckbox2";
            this.bunifuCheckbox2.Size = new System.Drawing.Size(20, 20);
            this.bunifuCheckbox2.OnChange += new System.EventHandler(this.bunifuCheckbox2_OnChange);
            // 
            // bunifuLabel4
            // 
            this.bunifuLabel4.Text = "قلم";
            this.bunifuLabel4.Location = new System.Drawing.Point(112, 48);
            this.bunifuLabel4.Name = "bunifuLabel4";
            this.bunifuLabel4.Size = new System.Drawing.Size(50, 18);
            // 
            // bunifuButton1
            // 
            this.bunifuButton1.Text = "جستجو";
            this.bunifuButton1.Location = new System.Drawing.Point(170, 42);
            this.bunifuButton1.Name = "bunifuButton1";
            this.bunifuButton1.Size = new System.Drawing.Size(70, 28);
            this.bunifuButton1.Click += new System.EventHandler(this.bunifuButton1_Click_1);
            // 
            // bunifuImageButton1
            // 
            this.bunifuImageButton1.Text = "بازنشانی";
            this.bunifuImageButton1.Visible = false;
            this.bunifuImageButton1.Location = new System.Drawing.Point(246, 42);
            this.bunifuImageButton1.Name = "bunifuImageButton1";
            this.bunifuImageButton1.Size = new System.Drawing.Size(64, 28);
            this.bunifuImageButton1.Click += new System.EventHandler(this.bunifuImageButton1_Click);
            // 
            // listView1
            // 
            this.listView1.LargeImageList = this.imageList1;
            this.listView1.Location = new System.Drawing.Point(12, 80);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(298, 410);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.Location = new System.Drawing.Point(324, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(200, 150);
            // 
            // bunifuLabel2
            // 
            this.bunifuLabel2.Location = new System.Drawing.Point(534, 12);
            this.bunifuLabel2.Name = "bunifuLabel2";
            this.bunifuLabel2.Size = new System.Drawing.Size(250, 20);
            // 
            // bunifuLabel3
            // 
            this.bunifuLabel3.Location = new System.Drawing.Point(534, 40);
            this.bunifuLabel3.Name = "bunifuLabel3";
            this.bunifuLabel3.Size = new System.Drawing.Size(250, 20);
            // 
            // bunifuTextBox3
            // 
            this.bunifuTextBox3.Multiline = true;
            this.bunifuTextBox3.Location = new System.Drawing.Point(324, 170);
            this.bunifuTextBox3.Name = "bunifuTextBox3";
            this.bunifuTextBox3.Size = new System.Drawing.Size(460, 50);
            // 
            // bunifuTextBox2
            // 
            this.bunifuTextBox2.Multiline = true;
            this.bunifuTextBox2.Location = new System.Drawing.Point(324, 226);
            this.bunifuTextBox2.Name = "bunifuTextBox2";
            this.bunifuTextBox2.Size = new System.Drawing.Size(460, 40);
            // 
            // bunifuSeparator1
            // 
            this.bunifuSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bunifuSeparator1.Location = new System.Drawing.Point(324, 274);
            this.bunifuSeparator1.Name = "bunifuSeparator1";
            this.bunifuSeparator1.Size = new System.Drawing.Size(460, 2);
            // 
            // bunifuTextBox4
            // 
            this.bunifuTextBox4.Enabled = false;
            this.bunifuTextBox4.Multiline = true;
            this.bunifuTextBox4.Location = new System.Drawing.Point(324, 284);
            this.bunifuTextBox4.Name = "bunifuTextBox4";
            this.bunifuTextBox4.Size = new System.Drawing.Size(226, 40);
            // 
            // bunifuTextBox5
            // 
            this.bunifuTextBox5.Enabled = false;
            this.bunifuTextBox5.Multiline = true;
            this.bunifuTextBox5.Location = new System.Drawing.Point(558, 284);
            this.bunifuTextBox5.Name = "bunifuTextBox5";
            this.bunifuTextBox5.Size = new System.Drawing.Size(226, 40);
            // 
            // bunifuTextBox6
            // 
            this.bunifuTextBox6.Enabled = false;
            this.bunifuTextBox6.Multiline = true;
            this.bunifuTextBox6.Location = new System.Drawing.Point(324, 330);
            this.bunifuTextBox6.Name = "bunifuTextBox6";
            this.bunifuTextBox6.Size = new System.Drawing.Size(226, 40);
            // 
            // bunifuTextBox7
            // 
            this.bunifuTextBox7.Enabled = false;
            this.bunifuTextBox7.Multiline = true;
            this.bunifuTextBox7.Location = new System.Drawing.Point(558, 330);
            this.bunifuTextBox7.Name = "bunifuTextBox7";
            this.bunifuTextBox7.Size = new System.Drawing.Size(226, 40);
            // 
            // bunifuTextBox8
            // 
            this.bunifuTextBox8.Enabled = false;
            this.bunifuTextBox8.Multiline = true;
            this.bunifuTextBox8.Location = new System.Drawing.Point(324, 380);
            this.bunifuTextBox8.Name = "bunifuTextBox8";
            this.bunifuTextBox8.Size = new System.Drawing.Size(360, 40);
            // 
            // bunifuButton2
            // 
            this.bunifuButton2.Enabled = false;
            this.bunifuButton2.Text = "ثبت خرابی";
            this.bunifuButton2.Location = new System.Drawing.Point(690, 380);
            this.bunifuButton2.Name = "bunifuButton2";
            this.bunifuButton2.Size = new System.Drawing.Size(94, 40);
            this.bunifuButton2.Click += new System.EventHandler(this.bunifuButton2_Click);
            // 
            // bunifuButton3
            // 
            this.bunifuButton3.Text = "دانلود";
            this.bunifuButton3.Visible = false;
            this.bunifuButton3.Location = new System.Drawing.Point(324, 440);
            this.bunifuButton3.Name = "bunifuButton3";
            this.bunifuButton3.Size = new System.Drawing.Size(94, 32);
            this.bunifuButton3.Click += new System.EventHandler(this.bunifuButton3_Click);
            // 
            // bunifuProgressBar1
            // 
            this.bunifuProgressBar1.Location = new System.Drawing.Point(426, 446);
            this.bunifuProgressBar1.Name = "bunifuProgressBar1";
            this.bunifuProgressBar1.Size = new System.Drawing.Size(358, 20);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.Images.Add("corel.png", ((System.Drawing.Image)(resources.GetObject("corel.png"))));
            this.imageList1.Images.Add("coreloff.png", ((System.Drawing.Image)(resources.GetObject("coreloff.png"))));
            this.imageList1.Images.Add("corelerr.png", ((System.Drawing.Image)(resources.GetObject("corelerr.png"))));
            this.imageList1.Images.Add("ghalam.png", ((System.Drawing.Image)(resources.GetObject("ghalam.png"))));
            this.imageList1.Images.Add("ghalamoff.png", ((System.Drawing.Image)(resources.GetObject("ghalamoff.png"))));
            this.imageList1.Images.Add("ghalamerr.png", ((System.Drawing.Image)(resources.GetObject("ghalamerr.png"))));
            // 
            // train
            // 
            this.Controls.Add(this.bunifuTextBox1);
            this.Controls.Add(this.bunifuDatepicker1);
            this.Controls.Add(this.bunifuCheckbox1);
            this.Controls.Add(this.bunifuLabel1);
            this.Controls.Add(this.bunifuCheckbox2);
            this.Controls.Add(this.bunifuLabel4);
            this.Controls.Add(this.bunifuButton1);
            this.Controls.Add(this.bunifuImageButton1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.bunifuLabel2);
            this.Controls.Add(this.bunifuLabel3);
            this.Controls.Add(this.bunifuTextBox3);
            this.Controls.Add(this.bunifuTextBox2);
            this.Controls.Add(this.bunifuSeparator1);
            this.Controls.Add(this.bunifuTextBox4);
            this.Controls.Add(this.bunifuTextBox5);
            this.Controls.Add(this.bunifuTextBox6);
            this.Controls.Add(this.bunifuTextBox7);
            this.Controls.Add(this.bunifuTextBox8);
            this.Controls.Add(this.bunifuButton2);
            this.Controls.Add(this.bunifuButton3);
            this.Controls.Add(this.bunifuProgressBar1);
            this.Name = "train";
            this.Size = new System.Drawing.Size(800, 500);
            this.Load += new System.EventHandler(this.train_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
