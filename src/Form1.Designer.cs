namespace skyrim自动获取装备代码
{
    partial class Form1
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

        private void InitializeComponent()
        {
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.esp文件 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.作者读罢掩卷ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonok = new System.Windows.Forms.Button();
            this.buttoncancel = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.radioButtondata = new System.Windows.Forms.RadioButton();
            this.radioButtoncurrent = new System.Windows.Forms.RadioButton();
            this.checkBoxARMO = new System.Windows.Forms.CheckBox();
            this.checkBoxWEAP = new System.Windows.Forms.CheckBox();
            this.checkBoxSPEL = new System.Windows.Forms.CheckBox();
            this.checkBoxSHOU = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBoxBOOK = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Multiselect = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.esp文件});
            this.dataGridView1.Location = new System.Drawing.Point(0, 28);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(217, 296);
            this.dataGridView1.TabIndex = 1;
            // 
            // esp文件
            // 
            this.esp文件.HeaderText = "esp";
            this.esp文件.Name = "esp文件";
            this.esp文件.ReadOnly = true;
            this.esp文件.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.AllowUserToResizeColumns = false;
            this.dataGridView2.AllowUserToResizeRows = false;
            this.dataGridView2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1});
            this.dataGridView2.Location = new System.Drawing.Point(223, 28);
            this.dataGridView2.MultiSelect = false;
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.RowHeadersVisible = false;
            this.dataGridView2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView2.Size = new System.Drawing.Size(89, 296);
            this.dataGridView2.TabIndex = 2;
            this.dataGridView2.SelectionChanged += new System.EventHandler(this.dataGridView2_SelectionChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "load order";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadToolStripMenuItem,
            this.作者读罢掩卷ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(312, 25);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // loadToolStripMenuItem
            // 
            this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
            this.loadToolStripMenuItem.Size = new System.Drawing.Size(89, 21);
            this.loadToolStripMenuItem.Text = "载入esp文件";
            this.loadToolStripMenuItem.Click += new System.EventHandler(this.loadToolStripMenuItem_Click);
            // 
            // 作者读罢掩卷ToolStripMenuItem
            // 
            this.作者读罢掩卷ToolStripMenuItem.Name = "作者读罢掩卷ToolStripMenuItem";
            this.作者读罢掩卷ToolStripMenuItem.Size = new System.Drawing.Size(68, 21);
            this.作者读罢掩卷ToolStripMenuItem.Text = "软件信息";
            this.作者读罢掩卷ToolStripMenuItem.Click += new System.EventHandler(this.作者读罢掩卷ToolStripMenuItem_Click);
            // 
            // buttonok
            // 
            this.buttonok.Location = new System.Drawing.Point(0, 424);
            this.buttonok.Name = "buttonok";
            this.buttonok.Size = new System.Drawing.Size(217, 50);
            this.buttonok.TabIndex = 4;
            this.buttonok.Text = "生成";
            this.buttonok.UseVisualStyleBackColor = true;
            this.buttonok.Click += new System.EventHandler(this.buttonok_Click);
            // 
            // buttoncancel
            // 
            this.buttoncancel.Location = new System.Drawing.Point(223, 424);
            this.buttoncancel.Name = "buttoncancel";
            this.buttoncancel.Size = new System.Drawing.Size(89, 50);
            this.buttoncancel.TabIndex = 5;
            this.buttoncancel.Text = "退出";
            this.buttoncancel.UseVisualStyleBackColor = true;
            this.buttoncancel.Click += new System.EventHandler(this.buttoncancel_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(6, 19);
            this.textBox1.Name = "textBox1";
            this.textBox1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.textBox1.Size = new System.Drawing.Size(43, 20);
            this.textBox1.TabIndex = 6;
            this.textBox1.Text = "all";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(55, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = ".txt";
            // 
            // radioButtondata
            // 
            this.radioButtondata.AutoSize = true;
            this.radioButtondata.Checked = true;
            this.radioButtondata.Location = new System.Drawing.Point(6, 18);
            this.radioButtondata.Name = "radioButtondata";
            this.radioButtondata.Size = new System.Drawing.Size(97, 17);
            this.radioButtondata.TabIndex = 9;
            this.radioButtondata.TabStop = true;
            this.radioButtondata.Text = "游戏根目录下";
            this.radioButtondata.UseVisualStyleBackColor = true;
            // 
            // radioButtoncurrent
            // 
            this.radioButtoncurrent.AutoSize = true;
            this.radioButtoncurrent.Location = new System.Drawing.Point(120, 18);
            this.radioButtoncurrent.Name = "radioButtoncurrent";
            this.radioButtoncurrent.Size = new System.Drawing.Size(85, 17);
            this.radioButtoncurrent.TabIndex = 10;
            this.radioButtoncurrent.Text = "当前目录下";
            this.radioButtoncurrent.UseVisualStyleBackColor = true;
            // 
            // checkBoxARMO
            // 
            this.checkBoxARMO.AutoSize = true;
            this.checkBoxARMO.Checked = true;
            this.checkBoxARMO.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxARMO.Location = new System.Drawing.Point(6, 19);
            this.checkBoxARMO.Name = "checkBoxARMO";
            this.checkBoxARMO.Size = new System.Drawing.Size(50, 17);
            this.checkBoxARMO.TabIndex = 13;
            this.checkBoxARMO.Text = "服装";
            this.checkBoxARMO.UseVisualStyleBackColor = true;
            // 
            // checkBoxWEAP
            // 
            this.checkBoxWEAP.AutoSize = true;
            this.checkBoxWEAP.Checked = true;
            this.checkBoxWEAP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxWEAP.Location = new System.Drawing.Point(64, 19);
            this.checkBoxWEAP.Name = "checkBoxWEAP";
            this.checkBoxWEAP.Size = new System.Drawing.Size(50, 17);
            this.checkBoxWEAP.TabIndex = 14;
            this.checkBoxWEAP.Text = "武器";
            this.checkBoxWEAP.UseVisualStyleBackColor = true;
            // 
            // checkBoxSPEL
            // 
            this.checkBoxSPEL.AutoSize = true;
            this.checkBoxSPEL.Location = new System.Drawing.Point(192, 19);
            this.checkBoxSPEL.Name = "checkBoxSPEL";
            this.checkBoxSPEL.Size = new System.Drawing.Size(50, 17);
            this.checkBoxSPEL.TabIndex = 15;
            this.checkBoxSPEL.Text = "魔法";
            this.checkBoxSPEL.UseVisualStyleBackColor = true;
            // 
            // checkBoxSHOU
            // 
            this.checkBoxSHOU.AutoSize = true;
            this.checkBoxSHOU.Location = new System.Drawing.Point(250, 19);
            this.checkBoxSHOU.Name = "checkBoxSHOU";
            this.checkBoxSHOU.Size = new System.Drawing.Size(50, 17);
            this.checkBoxSHOU.TabIndex = 16;
            this.checkBoxSHOU.Text = "龙吼";
            this.checkBoxSHOU.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxBOOK);
            this.groupBox1.Controls.Add(this.checkBoxSHOU);
            this.groupBox1.Controls.Add(this.checkBoxARMO);
            this.groupBox1.Controls.Add(this.checkBoxSPEL);
            this.groupBox1.Controls.Add(this.checkBoxWEAP);
            this.groupBox1.Location = new System.Drawing.Point(0, 382);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(312, 40);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "读取内容";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBox1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Location = new System.Drawing.Point(0, 330);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(89, 46);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "文件名";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioButtondata);
            this.groupBox3.Controls.Add(this.radioButtoncurrent);
            this.groupBox3.Location = new System.Drawing.Point(95, 330);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(217, 46);
            this.groupBox3.TabIndex = 19;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "文件生成在";
            // 
            // checkBoxBOOK
            // 
            this.checkBoxBOOK.AutoSize = true;
            this.checkBoxBOOK.Location = new System.Drawing.Point(120, 19);
            this.checkBoxBOOK.Name = "checkBoxBOOK";
            this.checkBoxBOOK.Size = new System.Drawing.Size(50, 17);
            this.checkBoxBOOK.TabIndex = 17;
            this.checkBoxBOOK.Text = "书本";
            this.checkBoxBOOK.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(312, 475);
            this.Controls.Add(this.buttoncancel);
            this.Controls.Add(this.buttonok);
            this.Controls.Add(this.dataGridView2);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.Text = "skyrim 自动获取装备及魔法代码";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.DataGridViewTextBoxColumn esp文件;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem loadToolStripMenuItem;
        private System.Windows.Forms.Button buttonok;
        private System.Windows.Forms.Button buttoncancel;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripMenuItem 作者读罢掩卷ToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.RadioButton radioButtondata;
        private System.Windows.Forms.RadioButton radioButtoncurrent;
        private System.Windows.Forms.CheckBox checkBoxARMO;
        private System.Windows.Forms.CheckBox checkBoxWEAP;
        private System.Windows.Forms.CheckBox checkBoxSPEL;
        private System.Windows.Forms.CheckBox checkBoxSHOU;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox checkBoxBOOK;
    }
}
