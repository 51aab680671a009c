namespace BRATEMEX
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class LAC : System.Windows.Forms.Form, System.IDisposable
    {
        /// <summary>
        /// Box rows 1 to 24 sit 19 pixels apart, with row 1 at the top.
        /// </summary>
        private void InitializeComponentPart5()
        {
            this.tabArrayConf.Controls.Add(this.lblFrame2);
            this.tabArrayConf.Controls.Add(this.lblFrame1);
            this.tabArrayConf.Controls.Add(this.lblRev2);
            this.tabArrayConf.Controls.Add(this.lblRev1);
            this.tabArrayConf.Controls.Add(this.btn1degUpA);
            this.tabArrayConf.Controls.Add(this.grbNote);
            this.tabArrayConf.Controls.Add(this.btnSetAll);
            this.tabArrayConf.Controls.Add(this.panelTopFrame);
            this.tabArrayConf.Controls.Add(this.cntMenu);
            this.tabArrayConf.Controls.Add(this.panelGroup);
            this.tabArrayConf.Location = new System.Drawing.Point(4, 36);
            this.tabArrayConf.Margin = new Padding(2);
            this.tabArrayConf.Name = "tabArrayConf";
            this.tabArrayConf.Padding = new Padding(2);
            this.tabArrayConf.Size = new System.Drawing.Size(1013, 640);
            this.tabArrayConf.TabIndex = 0;
            this.tabArrayConf.Text = "Array Configuration";
            this.tabArrayConf.Enter += new System.EventHandler(this.tabArrayConf_Enter);
            this.tabArrayConf.MouseClick += new MouseEventHandler(this.tabArrayConf_MouseClick);
            this.tbPF.Location = new System.Drawing.Point(240, 609);
            this.tbPF.Name = "tbPF";
            this.tbPF.Size = new System.Drawing.Size(46, 20);
            this.tbPF.TabIndex = 969;
            this.tbPF.Visible = false;
            this.tbPF.KeyPress += new KeyPressEventHandler(this.tbPF_KeyPress);
            this.tbPF.Leave += new System.EventHandler(this.tbPF_Leave);
            this.pictureBox1.Location = new System.Drawing.Point(5, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(76, 94);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 966;
            this.pictureBox1.TabStop = false;
            this.cbBox24.DropDownHeight = 1;
            this.cbBox24.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBox24.FormattingEnabled = true;
            this.cbBox24.IntegralHeight = false;
            this.cbBox24.Location = new System.Drawing.Point(52, 600);
            this.cbBox24.Name = "cbBox24";
            this.cbBox24.Size = new System.Drawing.Size(117, 21);
            this.cbBox24.TabIndex = 27;
            this.cbBox24.SelectedIndexChanged += new System.EventHandler(this.cbBox_SelectedIndexChanged);
            this.cbBox24.SelectionChangeCommitted += new System.EventHandler(this.cbBox_SelectionChangeCommitted);
            this.cbBox24.KeyDown += new KeyEventHandler(this.cbBoxA_KeyDown);
            this.cbBox24.KeyPress += new KeyPressEventHandler(this.cbBoxA_KeyPress);
            this.cbBox24.MouseClick += new MouseEventHandler(this.cbBox_MouseClick);
            this.cbBox23.DropDownHeight = 1;
            this.cbBox23.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBox23.FormattingEnabled = true;
            this.cbBox23.IntegralHeight = false;
            this.cbBox23.Location = new System.Drawing.Point(52, 581);
            this.cbBox23.Name = "cbBox23";
            this.cbBox23.Size = new System.Drawing.Size(117, 21);
            this.cbBox23.TabIndex = 26;
            this.cbBox23.SelectedIndexChanged += new System.EventHandler(this.cbBox_SelectedIndexChanged);
            this.cbBox23.SelectionChangeCommitted += new System.EventHandler(this.cbBox_SelectionChangeCommitted);
            this.cbBox23.KeyDown += new KeyEventHandler(this.cbBoxA_KeyDown);
            this.cbBox23.KeyPress += new KeyPressEventHandler(this.cbBoxA_KeyPress);
            this.cbBox23.MouseClick += new MouseEventHandler(this.cbBox_MouseClick);
            this.cbBox22.DropDownHeight = 1;
            this.cbBox22.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBox22.FormattingEnabled = true;
            this.cbBox22.IntegralHeight = false;
            this.cbBox22.Location = new System.Drawing.Point(52, 562);
            this.cbBox22.Name = "cbBox22";
            this.cbBox22.Size = new System.Drawing.Size(117, 21);
            this.cbBox22.TabIndex = 25;
            this.cbBox22.SelectedIndexChanged += new System.EventHandler(this.cbBox_SelectedIndexChanged);
            this.cbBox22.SelectionChangeCommitted += new System.EventHandler(this.cbBox_SelectionChangeCommitted);
            this.cbBox22.KeyDown += new KeyEventHandler(this.cbBoxA_KeyDown);
            this.cbBox22.KeyPress += new KeyPressEventHandler(this.cbBoxA_KeyPress);
            this.cbBox22.MouseClick += new MouseEventHandler(this.cbBox_MouseClick);
            this.cbBox21.DropDownHeight = 1;
            this.cbBox21.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBox21.FormattingEnabled = true;
            this.cbBox21.IntegralHeight = false;
            this.cbBox21.Location = new System.Drawing.Point(52, 543);
            this.cbBox21.Name = "cbBox21";
            this.cbBox21.Size = new System.Drawing.Size(117, 21);
            this.cbBox21.TabIndex = 24;
            this.cbBox21.SelectedIndexChanged += new System.EventHandler(this.cbBox_SelectedIndexChanged);
            this.cbBox21.SelectionChangeCommitted += new System.EventHandler(this.cbBox_SelectionChangeCommitted);
            this.cbBox21.KeyDown += new KeyEventHandler(this.cbBoxA_KeyDown);
            this.cbBox21.KeyPress += new KeyPressEventHandler(this.cbBoxA_KeyPress);
            this.cbBox21.MouseClick += new MouseEventHandler(this.cbBox_MouseClick);
            this.cbBox20.DropDownHeight = 1;
            this.cbBox20.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBox20.FormattingEnabled = true;
            this.cbBox20.IntegralHeight = false;
            this.cbBox20.Location = new System.Drawing.Point(52, 524);
            this.cbBox20.Name = "cbBox20";
            this.cbBox20.Size = new System.Drawing.Size(117, 21);
            this.cbBox20.TabIndex = 23;
            this.cbBox20.SelectedIndexChanged += new System.EventHandler(this.cbBox_SelectedIndexChanged);
            this.cbBox20.SelectionChangeCommitted += new System.EventHandler(this.cbBox_SelectionChangeCommitted);
            this.cbBox20.KeyDown += new KeyEventHandler(this.cbBoxA_KeyDown);
            this.cbBox20.KeyPress += new KeyPressEventHandler(this.cbBoxA_KeyPress);
            this.cbBox20.MouseClick += new MouseEventHandler(this.cbBox_MouseClick);
            this.cbBox19.DropDownHeight = 1;
            this.cbBox19.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBox19.FormattingEnabled = true;
            this.cbBox19.IntegralHeight = false;
            this.cbBox19.Location = new System.Drawing.Point(52, 505);
            this.cbBox19.Name = "cbBox19";
            this.cbBox19.Size = new System.Drawing.Size(117, 21);
            this.cbBox19.TabIndex = 22;
            this.cbBox19.SelectedIndexChanged += new System.EventHandler(this.cbBox_SelectedIndexChanged);
            this.cbBox19.SelectionChangeCommitted += new System.EventHandler(this.cbBox_SelectionChangeCommitted);
            this.cbBox19.KeyDown += new KeyEventHandler(this.cbBoxA_KeyDown);
            this.cbBox19.KeyPress += new KeyPressEventHandler(this.cbBoxA_KeyPress);
            this.cbBox19.MouseClick += new MouseEventHandler(this.cbBox_MouseClick);
            this.cbBox18.DropDownHeight = 1;
            this.cbBox18.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBox18.FormattingEnabled = true;
            this.cbBox18.IntegralHeight = false;
            this.cbBox18.Location = new System.Drawing.Point(52, 486);
            this.cbBox18.Name = "cbBox18";
            this.cbBox18.Size = new System.Drawing.Size(117, 21);
            this.cbBox18.TabIndex = 21;
            this.cbBox18.SelectedIndexChanged += new System.EventHandler(this.cbBox_SelectedIndexChanged);
            this.cbBox18.SelectionChangeCommitted += new System.EventHandler(this.cbBox_SelectionChangeCommitted);
            this.cbBox18.KeyDown += new KeyEventHandler(this.cbBoxA_KeyDown);
            this.cbBox18.KeyPress += new KeyPressEventHandler(this.cbBoxA_KeyPress);
            this.cbBox18.MouseClick += new MouseEventHandler(this.cbBox_MouseClick);
            this.cbBox17.DropDownHeight = 1;
            this.cbBox17.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBox17.FormattingEnabled = true;
            this.cbBox17.IntegralHeight = false;
            this.cbBox17.Location = new System.Drawing.Point(52, 467);
            this.cbBox17.Name = "cbBox17";
            this.cbBox17.Size = new System.Drawing.Size(117, 21);
            this.cbBox17.TabIndex = 20;
            this.cbBox17.SelectedIndexChanged += new System.EventHandler(this.cbBox_SelectedIndexChanged);
            this.cbBox17.SelectionChangeCommitted += new System.EventHandler(this.cbBox_SelectionChangeCommitted);
            this.cbBox17.KeyDown += new KeyEventHandler(this.cbBoxA_KeyDown);
            this.cbBox17.KeyPress += new KeyPressEventHandler(this.cbBoxA_KeyPress);
            this.cbBox17.MouseClick += new MouseEventHandler(this.cbBox_MouseClick);
            this.cbBox16.DropDownHeight = 1;
            this.cbBox16.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBox16.FormattingEnabled = true;
            this.cbBox16.IntegralHeight = false;
            this.cbBox16.Location = new System.Drawing.Point(52, 448);
            this.cbBox16.Name = "cbBox16";
            this.cbBox16.Size = new System.Drawing.Size(117, 21);
            this.cbBox16.TabIndex = 19;
            this.cbBox16.SelectedIndexChanged += new System.EventHandler(this.cbBox_SelectedIndexChanged);
            this.cbBox16.SelectionChangeCommitted += new System.EventHandler(this.cbBox_SelectionChangeCommitted);
            this.cbBox16.KeyDown += new KeyEventHandler(this.cbBoxA_KeyDown);
            this.cbBox16.KeyPress += new KeyPressEventHandler(this.cbBoxA_KeyPress);
            this.cbBox16.MouseClick += new MouseEventHandler(this.cbBox_MouseClick);
            this.cbBox15.DropDownHeight = 1;
            this.cbBox15.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBox15.FormattingEnabled = true;
            this.cbBox15.IntegralHeight = false;
            this.cbBox15.Location = new System.Drawing.Point(52, 429);
            this.cbBox15.Name = "cbBox15";
            this.cbBox15.Size = new System.Drawing.Size(117, 21);
            this.cbBox15.TabIndex = 18;
            this.cbBox15.SelectedIndexChanged += new System.EventHandler(this.cbBox_SelectedIndexChanged);
            this.cbBox15.SelectionChangeCommitted += new System.EventHandler(this.cbBox_SelectionChangeCommitted);
            this.cbBox15.KeyDown += new KeyEventHandler(this.cbBoxA_KeyDown);
            this.cbBox15.KeyPress += new KeyPressEventHandler(this.cbBoxA_KeyPress);
            this.cbBox15.MouseClick += new MouseEventHandler(this.cbBox_MouseClick);
            this.cbBox14.DropDownHeight = 1;
            this.cbBox14.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBox14.FormattingEnabled = true;
            this.cbBox14.IntegralHeight = false;
            this.cbBox14.Location = new System.Drawing.Point(52, 410);
            this.cbBox14.Name = "cbBox14";
            this.cbBox14.Size = new System.Drawing.Size(117, 21);
            this.cbBox14.TabIndex = 17;
            this.cbBox14.SelectedIndexChanged += new System.EventHandler(this.cbBox_SelectedIndexChanged);
            this.cbBox14.SelectionChangeCommitted += new System.EventHandler(this.cbBox_SelectionChangeCommitted);
            this.cbBox14.KeyDown += new KeyEventHandler(this.cbBoxA_KeyDown);
            this.cbBox14.KeyPress += new KeyPressEventHandler(this.cbBoxA_KeyPress);
            this.cbBox14.MouseClick += new MouseEventHandler(this.cbBox_MouseClick);
            this.cbBox13.DropDownHeight = 1;
            this.cbBox13.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBox13.FormattingEnabled = true;
            this.cbBox13.IntegralHeight = false;
            this.cbBox13.Location = new System.Drawing.Point(52, 391);
            this.cbBox13.Name = "cbBox13";
            this.cbBox13.Size = new System.Drawing.Size(117, 21);
            this.cbBox13.TabIndex = 16;
            this.cbBox13.SelectedIndexChanged += new System.EventHandler(this.cbBox_SelectedIndexChanged);
            this.cbBox13.SelectionChangeCommitted += new System.EventHandler(this.cbBox_SelectionChangeCommitted);
            this.cbBox13.KeyDown += new KeyEventHandler(this.cbBoxA_KeyDown);
            this.cbBox13.KeyPress += new KeyPressEventHandler(this.cbBoxA_KeyPress);
            this.cbBox13.MouseClick += new MouseEventHandler(this.cbBox_MouseClick);
            this.cbBox12.DropDownHeight = 1;
            this.cbBox12.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBox12.FormattingEnabled = true;
            this.cbBox12.IntegralHeight = false;
            this.cbBox12.Location = new System.Drawing.Point(52, 372);
            this.cbBox12.Name = "cbBox12";
            this.cbBox12.Size = new System.Drawing.Size(117, 21);
            this.cbBox12.TabIndex = 15;
            this.cbBox12.SelectedIndexChanged += new System.EventHandler(this.cbBox_SelectedIndexChanged);
            this.cbBox12.SelectionChangeCommitted += new System.EventHandler(this.cbBox_SelectionChangeCommitted);
            this.cbBox12.KeyDown += new KeyEventHandler(this.cbBoxA_KeyDown);
            this.cbBox12.KeyPress += new KeyPressEventHandler(this.cbBoxA_KeyPress);
            this.cbBox12.MouseClick += new MouseEventHandler(this.cbBox_MouseClick);
            this.cbBox11.DropDownHeight = 1;
            this.cbBox11.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBox11.FormattingEnabled = true;
            this.cbBox11.IntegralHeight = false;
            this.cbBox11.Location = new System.Drawing.Point(52, 353);
            this.cbBox11.Name = "cbBox11";
            this.cbBox11.Size = new System.Drawing.Size(117, 21);
            this.cbBox11.TabIndex = 14;
            this.cbBox11.SelectedIndexChanged += new System.EventHandler(this.cbBox_SelectedIndexChanged);
            this.cbBox11.SelectionChangeCommitted += new System.EventHandler(this.cbBox_SelectionChangeCommitted);
            this.cbBox11.KeyDown += new KeyEventHandler(this.cbBoxA_KeyDown);
            this.cbBox11.KeyPress += new KeyPressEventHandler(this.cbBoxA_KeyPress);
            this.cbBox11.MouseClick += new MouseEventHandler(this.cbBox_MouseClick);
            this.cbBox10.DropDownHeight = 1;
            this.cbBox10.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBox10.FormattingEnabled = true;
            this.cbBox10.IntegralHeight = false;
            this.cbBox10.Location = new System.Drawing.Point(52, 334);
            this.cbBox10.Name = "cbBox10";
            this.cbBox10.Size = new System.Drawing.Size(117, 21);
            this.cbBox10.TabIndex = 13;
            this.cbBox10.SelectedIndexChanged += new System.EventHandler(this.cbBox_SelectedIndexChanged);
            this.cbBox10.SelectionChangeCommitted += new System.EventHandler(this.cbBox_SelectionChangeCommitted);
            this.cbBox10.KeyDown += new KeyEventHandler(this.cbBoxA_KeyDown);
            this.cbBox10.KeyPress += new KeyPressEventHandler(this.cbBoxA_KeyPress);
            this.cbBox10.MouseClick += new MouseEventHandler(this.cbBox_MouseClick);
            this.cbBox9.DropDownHeight = 1;
            this.cbBox9.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBox9.FormattingEnabled = true;
            this.cbBox9.IntegralHeight = false;
            this.cbBox9.Location = new System.Drawing.Point(52, 315);
            this.cbBox9.Name = "cbBox9";
            this.cbBox9.Size = new System.Drawing.Size(117, 21);
            this.cbBox9.TabIndex = 12;
            this.cbBox9.SelectedIndexChanged += new System.EventHandler(this.cbBox_SelectedIndexChanged);
            this.cbBox9.SelectionChangeCommitted += new System.EventHandler(this.cbBox_SelectionChangeCommitted);
            this.cbBox9.KeyDown += new KeyEventHandler(this.cbBoxA_KeyDown);
            this.cbBox9.KeyPress += new KeyPressEventHandler(this.cbBoxA_KeyPress);
            this.cbBox9.MouseClick += new MouseEventHandler(this.cbBox_MouseClick);
            this.cbBox8.DropDownHeight = 1;
            this.cbBox8.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBox8.FormattingEnabled = true;
            this.cbBox8.IntegralHeight = false;
            this.cbBox8.Location = new System.Drawing.Point(52, 296);
            this.cbBox8.Name = "cbBox8";
            this.cbBox8.Size = new System.Drawing.Size(117, 21);
            this.cbBox8.TabIndex = 11;
            this.cbBox8.SelectedIndexChanged += new System.EventHandler(this.cbBox_SelectedIndexChanged);
            this.cbBox8.SelectionChangeCommitted += new System.EventHandler(this.cbBox_SelectionChangeCommitted);
            this.cbBox8.KeyDown += new KeyEventHandler(this.cbBoxA_KeyDown);
            this.cbBox8.KeyPress += new KeyPressEventHandler(this.cbBoxA_KeyPress);
            this.cbBox8.MouseClick += new MouseEventHandler(this.cbBox_MouseClick);
            this.cbBox7.DropDownHeight = 1;
            this.cbBox7.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBox7.FormattingEnabled = true;
            this.cbBox7.IntegralHeight = false;
            this.cbBox7.Location = new System.Drawing.Point(52, 277);
            this.cbBox7.Name = "cbBox7";
            this.cbBox7.Size = new System.Drawing.Size(117, 21);
            this.cbBox7.TabIndex = 10;
            this.cbBox7.SelectedIndexChanged += new System.EventHandler(this.cbBox_SelectedIndexChanged);
            this.cbBox7.SelectionChangeCommitted += new System.EventHandler(this.cbBox_SelectionChangeCommitted);
            this.cbBox7.KeyDown += new KeyEventHandler(this.cbBoxA_KeyDown);
            this.cbBox7.KeyPress += new KeyPressEventHandler(this.cbBoxA_KeyPress);
            this.cbBox7.MouseClick += new MouseEventHandler(this.cbBox_MouseClick);
            this.cbBox6.DropDownHeight = 1;
            this.cbBox6.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBox6.FormattingEnabled = true;
            this.cbBox6.IntegralHeight = false;
            this.cbBox6.Location = new System.Drawing.Point(52, 258);
            this.cbBox6.Name = "cbBox6";
            this.cbBox6.Size = new System.Drawing.Size(117, 21);
            this.cbBox6.TabIndex = 9;
            this.cbBox6.SelectedIndexChanged += new System.EventHandler(this.cbBox_SelectedIndexChanged);
            this.cbBox6.SelectionChangeCommitted += new System.EventHandler(this.cbBox_SelectionChangeCommitted);
            this.cbBox6.KeyDown += new KeyEventHandler(this.cbBoxA_KeyDown);
            this.cbBox6.KeyPress += new KeyPressEventHandler(this.cbBoxA_KeyPress);
            this.cbBox6.MouseClick += new MouseEventHandler(this.cbBox_MouseClick);
            this.cbBox5.DropDownHeight = 1;
            this.cbBox5.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBox5.FormattingEnabled = true;
            this.cbBox5.IntegralHeight = false;
            this.cbBox5.Location = new System.Drawing.Point(52, 239);
            this.cbBox5.Name = "cbBox5";
            this.cbBox5.Size = new System.Drawing.Size(117, 21);
            this.cbBox5.TabIndex = 8;
            this.cbBox5.SelectedIndexChanged += new System.EventHandler(this.cbBox_SelectedIndexChanged);
            this.cbBox5.SelectionChangeCommitted += new System.EventHandler(this.cbBox_SelectionChangeCommitted);
            this.cbBox5.KeyDown += new KeyEventHandler(this.cbBoxA_KeyDown);
            this.cbBox5.KeyPress += new KeyPressEventHandler(this.cbBoxA_KeyPress);
            this.cbBox5.MouseClick += new MouseEventHandler(this.cbBox_MouseClick);
            this.cbBox4.DropDownHeight = 1;
            this.cbBox4.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBox4.FormattingEnabled = true;
            this.cbBox4.IntegralHeight = false;
            this.cbBox4.Location = new System.Drawing.Point(52, 220);
            this.cbBox4.Name = "cbBox4";
            this.cbBox4.Size = new System.Drawing.Size(117, 21);
            this.cbBox4.TabIndex = 7;
            this.cbBox4.SelectedIndexChanged += new System.EventHandler(this.cbBox_SelectedIndexChanged);
            this.cbBox4.SelectionChangeCommitted += new System.EventHandler(this.cbBox_SelectionChangeCommitted);
            this.cbBox4.KeyDown += new KeyEventHandler(this.cbBoxA_KeyDown);
            this.cbBox4.KeyPress += new KeyPressEventHandler(this.cbBoxA_KeyPress);
            this.cbBox4.MouseClick += new MouseEventHandler(this.cbBox_MouseClick);
            this.cbBox3.DropDownHeight = 1;
            this.cbBox3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBox3.FormattingEnabled = true;
            this.cbBox3.IntegralHeight = false;
            this.cbBox3.Location = new System.Drawing.Point(52, 201);
            this.cbBox3.Name = "cbBox3";
            this.cbBox3.Size = new System.Drawing.Size(117, 21);
            this.cbBox3.TabIndex = 6;
            this.cbBox3.SelectedIndexChanged += new System.EventHandler(this.cbBox_SelectedIndexChanged);
            this.cbBox3.SelectionChangeCommitted += new System.EventHandler(this.cbBox_SelectionChangeCommitted);
            this.cbBox3.KeyDown += new KeyEventHandler(this.cbBoxA_KeyDown);
            this.cbBox3.KeyPress += new KeyPressEventHandler(this.cbBoxA_KeyPress);
            this.cbBox3.MouseClick += new MouseEventHandler(this.cbBox_MouseClick);
            this.cbBox2.DropDownHeight = 1;
            this.cbBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBox2.FormattingEnabled = true;
            this.cbBox2.IntegralHeight = false;
            this.cbBox2.Location = new System.Drawing.Point(52, 182);
            this.cbBox2.Name = "cbBox2";
            this.cbBox2.Size = new System.Drawing.Size(117, 21);
            this.cbBox2.TabIndex = 5;
            this.cbBox2.SelectedIndexChanged += new System.EventHandler(this.cbBox_SelectedIndexChanged);
            this.cbBox2.SelectionChangeCommitted += new System.EventHandler(this.cbBox_SelectionChangeCommitted);
            this.cbBox2.KeyDown += new KeyEventHandler(this.cbBoxA_KeyDown);
            this.cbBox2.KeyPress += new KeyPressEventHandler(this.cbBoxA_KeyPress);
            this.cbBox2.MouseClick += new MouseEventHandler(this.cbBox_MouseClick);
            this.cbBox1.DropDownHeight = 1;
            this.cbBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBox1.FormattingEnabled = true;
            this.cbBox1.IntegralHeight = false;
            this.cbBox1.Location = new System.Drawing.Point(52, 163);
            this.cbBox1.Name = "cbBox1";
            this.cbBox1.Size = new System.Drawing.Size(117, 21);
            this.cbBox1.TabIndex = 4;
            this.cbBox1.SelectedIndexChanged += new System.EventHandler(this.cbBox_SelectedIndexChanged);
            this.cbBox1.SelectionChangeCommitted += new System.EventHandler(this.cbBox_SelectionChangeCommitted);
            this.cbBox1.KeyDown += new KeyEventHandler(this.cbBoxA_KeyDown);
            this.cbBox1.KeyPress += new KeyPressEventHandler(this.cbBoxA_KeyPress);
            this.cbBox1.MouseClick += new MouseEventHandler(this.cbBox_MouseClick);
            this.vsbSA1.Enabled = false;
            this.vsbSA1.Location = new System.Drawing.Point(250, 143);
            this.vsbSA1.Maximum = 10;
            this.vsbSA1.Name = "vsbSA1";
            this.vsbSA1.Size = new System.Drawing.Size(20, 20);
            this.vsbSA1.TabIndex = 968;
            this.vsbSA1.Value = 10;
            this.vsbSA1.Visible = false;
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Font = new Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label5.Location = new System.Drawing.Point(80, 55);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(16, 16);
            this.label5.TabIndex = 967;
            this.label5.Text = "®";
            this.hsbSA1.Location = new System.Drawing.Point(174, 146);
            this.hsbSA1.Maximum = 10;
            this.hsbSA1.Name = "hsbSA1";
            this.hsbSA1.Size = new System.Drawing.Size(24, 16);
            this.hsbSA1.TabIndex = 29;
            this.hsbSA1.Value = 10;
            this.hsbSA1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hsbSA1_Scroll);
            this.btn1degDnA.Font = new Font("Microsoft Sans Serif", 6f, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btn1degDnA.Location = new System.Drawing.Point(159, 146);
            this.btn1degDnA.Name = "btn1degDnA";
            this.btn1degDnA.Size = new System.Drawing.Size(16, 17);
            this.btn1degDnA.TabIndex = 28;
            this.btn1degDnA.TextAlign = ContentAlignment.TopLeft;
            this.btn1degDnA.UseVisualStyleBackColor = true;
            this.btn1degDnA.Click += new System.EventHandler(this.btn1degDnA_Click);
            this.sbSA1.Location = new System.Drawing.Point(139, 126);
            this.sbSA1.Maximum = 369;
            this.sbSA1.Name = "sbSA1";
            this.sbSA1.Size = new System.Drawing.Size(147, 19);
            this.sbSA1.TabIndex = 28;
            this.sbSA1.Value = 180;
            this.sbSA1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.sbSA1_Scroll);
            this.tbProjectA.BackColor = Color.White;
            this.tbProjectA.Location = new System.Drawing.Point(140, 4);
            this.tbProjectA.Multiline = true;
            this.tbProjectA.Name = "tbProjectA";
            this.tbProjectA.Size = new System.Drawing.Size(338, 36);
            this.tbProjectA.TabIndex = 0;
            this.tbProjectA.TextChanged += new System.EventHandler(this.tbProjectA_TextChanged);
            this.tbProjectA.Leave += new System.EventHandler(this.tbProjectA_Leave);
            this.tbBoxNum.Location = new System.Drawing.Point(64, 115);
            this.tbBoxNum.Margin = new Padding(0);
            this.tbBoxNum.Name = "tbBoxNum";
            this.tbBoxNum.Size = new System.Drawing.Size(32, 20);
            this.tbBoxNum.TabIndex = 1;
            this.tbBoxNum.Text = "4";
            this.tbBoxNum.TextAlign = HorizontalAlignment.Center;
            this.tbBoxNum.Enter += new System.EventHandler(this.tbBoxNum_Enter);
            this.tbBoxNum.KeyPress += new KeyPressEventHandler(this.tbBoxNum_KeyPress);
            this.tbBoxNum.Leave += new System.EventHandler(this.tbBoxNum_Leave);
            this.grbUnits.Controls.Add(this.rbMKg);
            this.grbUnits.Controls.Add(this.rbFtLb);
            this.grbUnits.Location = new System.Drawing.Point(491, 2);
            this.grbUnits.Margin = new Padding(2);
            this.grbUnits.Name = "grbUnits";
            this.grbUnits.Padding = new Padding(2);
            this.grbUnits.Size = new System.Drawing.Size(65, 75);
            this.grbUnits.TabIndex = 64;
            this.grbUnits.TabStop = false;
            this.grbUnits.Text = "Units";
            this.rbMKg.AutoSize = true;
            this.rbMKg.Location = new System.Drawing.Point(13, 46);
            this.rbMKg.Margin = new Padding(2);
            this.rbMKg.Name = "rbMKg";
            this.rbMKg.Size = new System.Drawing.Size(50, 17);
            this.rbMKg.TabIndex = 93;
            this.rbMKg.TabStop = true;
            this.rbMKg.Text = "m/kg";
            this.rbMKg.UseVisualStyleBackColor = true;
            this.rbFtLb.AutoSize = true;
            this.rbFtLb.Location = new System.Drawing.Point(13, 21);
            this.rbFtLb.Margin = new Padding(2);
            this.rbFtLb.Name = "rbFtLb";
            this.rbFtLb.Size = new System.Drawing.Size(44, 17);
            this.rbFtLb.TabIndex = 92;
            this.rbFtLb.TabStop = true;
            this.rbFtLb.Text = "ft/lb";
            this.rbFtLb.UseVisualStyleBackColor = true;
            this.rbFtLb.CheckedChanged += new System.EventHandler(this.rbFtLb_CheckedChanged);
            this.lblBoxN.AutoSize = true;
            this.lblBoxN.Location = new System.Drawing.Point(2, 147);
            this.lblBoxN.Name = "lblBoxN";
            this.lblBoxN.Size = new System.Drawing.Size(35, 13);
            this.lblBoxN.TabIndex = 510;
            this.lblBoxN.Text = "Box #";
            this.lblBoxA24.AutoSize = true;
            this.lblBoxA24.Location = new System.Drawing.Point(8, 603);
            this.lblBoxA24.Name = "lblBoxA24";
            this.lblBoxA24.Size = new System.Drawing.Size(19, 13);
            this.lblBoxA24.TabIndex = 534;
            this.lblBoxA24.Text = "24";
            this.lblBoxA24.MouseClick += new MouseEventHandler(this.lblBoxA_MouseClick);
            this.lblBoxA23.AutoSize = true;
            this.lblBoxA23.Location = new System.Drawing.Point(8, 584);
            this.lblBoxA23.Name = "lblBoxA23";
            this.lblBoxA23.Size = new System.Drawing.Size(19, 13);
            this.lblBoxA23.TabIndex = 533;
            this.lblBoxA23.Text = "23";
            this.lblBoxA23.MouseClick += new MouseEventHandler(this.lblBoxA_MouseClick);
            this.lblBoxA22.AutoSize = true;
            this.lblBoxA22.Location = new System.Drawing.Point(8, 565);
            this.lblBoxA22.Name = "lblBoxA22";
            this.lblBoxA22.Size = new System.Drawing.Size(19, 13);
            this.lblBoxA22.TabIndex = 532;
            this.lblBoxA22.Text = "22";
            this.lblBoxA22.MouseClick += new MouseEventHandler(this.lblBoxA_MouseClick);
            this.lblBoxA21.AutoSize = true;
            this.lblBoxA21.Location = new System.Drawing.Point(8, 546);
            this.lblBoxA21.Name = "lblBoxA21";
            this.lblBoxA21.Size = new System.Drawing.Size(19, 13);
            this.lblBoxA21.TabIndex = 531;
            this.lblBoxA21.Text = "21";
            this.lblBoxA21.MouseClick += new MouseEventHandler(this.lblBoxA_MouseClick);
            this.lblBoxA20.AutoSize = true;
            this.lblBoxA20.Location = new System.Drawing.Point(8, 527);
            this.lblBoxA20.Name = "lblBoxA20";
            this.lblBoxA20.Size = new System.Drawing.Size(19, 13);
            this.lblBoxA20.TabIndex = 530;
            this.lblBoxA20.Text = "20";
            this.lblBoxA20.MouseClick += new MouseEventHandler(this.lblBoxA_MouseClick);
            this.lblBoxA19.AutoSize = true;
            this.lblBoxA19.Location = new System.Drawing.Point(8, 508);
            this.lblBoxA19.Name = "lblBoxA19";
            this.lblBoxA19.Size = new System.Drawing.Size(19, 13);
            this.lblBoxA19.TabIndex = 529;
            this.lblBoxA19.Text = "19";
            this.lblBoxA19.MouseClick += new MouseEventHandler(this.lblBoxA_MouseClick);
            this.lblBoxA18.AutoSize = true;
            this.lblBoxA18.Location = new System.Drawing.Point(8, 489);
            this.lblBoxA18.Name = "lblBoxA18";
            this.lblBoxA18.Size = new System.Drawing.Size(19, 13);
            this.lblBoxA18.TabIndex = 528;
            this.lblBoxA18.Text = "18";
            this.lblBoxA18.MouseClick += new MouseEventHandler(this.lblBoxA_MouseClick);
            this.lblBoxA17.AutoSize = true;
            this.lblBoxA17.Location = new System.Drawing.Point(8, 470);
            this.lblBoxA17.Name = "lblBoxA17";
            this.lblBoxA17.Size = new System.Drawing.Size(19, 13);
            this.lblBoxA17.TabIndex = 527;
            this.lblBoxA17.Text = "17";
            this.lblBoxA17.MouseClick += new MouseEventHandler(this.lblBoxA_MouseClick);
            this.lblBoxA16.AutoSize = true;
            this.lblBoxA16.Location = new System.Drawing.Point(8, 451);
            this.lblBoxA16.Name = "lblBoxA16";
            this.lblBoxA16.Size = new System.Drawing.Size(19, 13);
            this.lblBoxA16.TabIndex = 526;
            this.lblBoxA16.Text = "16";
            this.lblBoxA16.MouseClick += new MouseEventHandler(this.lblBoxA_MouseClick);
            this.lblBoxA15.AutoSize = true;
            this.lblBoxA15.Location = new System.Drawing.Point(8, 432);
            this.lblBoxA15.Name = "lblBoxA15";
            this.lblBoxA15.Size = new System.Drawing.Size(19, 13);
            this.lblBoxA15.TabIndex = 525;
            this.lblBoxA15.Text = "15";
            this.lblBoxA15.MouseClick += new MouseEventHandler(this.lblBoxA_MouseClick);
            this.lblBoxA14.AutoSize = true;
            this.lblBoxA14.Location = new System.Drawing.Point(8, 413);
            this.lblBoxA14.Name = "lblBoxA14";
            this.lblBoxA14.Size = new System.Drawing.Size(19, 13);
            this.lblBoxA14.TabIndex = 524;
            this.lblBoxA14.Text = "14";
            this.lblBoxA14.MouseClick += new MouseEventHandler(this.lblBoxA_MouseClick);
            this.lblBoxA13.AutoSize = true;
            this.lblBoxA13.Location = new System.Drawing.Point(8, 394);
            this.lblBoxA13.Name = "lblBoxA13";
            this.lblBoxA13.Size = new System.Drawing.Size(19, 13);
            this.lblBoxA13.TabIndex = 523;
            this.lblBoxA13.Text = "13";
            this.lblBoxA13.MouseClick += new MouseEventHandler(this.lblBoxA_MouseClick);
            this.lblBoxA12.AutoSize = true;
            this.lblBoxA12.Location = new System.Drawing.Point(8, 375);
            this.lblBoxA12.Name = "lblBoxA12";
            this.lblBoxA12.Size = new System.Drawing.Size(19, 13);
            this.lblBoxA12.TabIndex = 522;
            this.lblBoxA12.Text = "12";
            this.lblBoxA12.MouseClick += new MouseEventHandler(this.lblBoxA_MouseClick);
            this.lblBoxA11.AutoSize = true;
            this.lblBoxA11.Location = new System.Drawing.Point(8, 356);
            this.lblBoxA11.Name = "lblBoxA11";
            this.lblBoxA11.Size = new System.Drawing.Size(19, 13);
            this.lblBoxA11.TabIndex = 521;
            this.lblBoxA11.Text = "11";
            this.lblBoxA11.MouseClick += new MouseEventHandler(this.lblBoxA_MouseClick);
            this.lblBoxA10.AutoSize = true;
            this.lblBoxA10.Location = new System.Drawing.Point(8, 337);
            this.lblBoxA10.Name = "lblBoxA10";
            this.lblBoxA10.Size = new System.Drawing.Size(19, 13);
            this.lblBoxA10.TabIndex = 520;
            this.lblBoxA10.Text = "10";
            this.lblBoxA10.MouseClick += new MouseEventHandler(this.lblBoxA_MouseClick);
            this.lblBoxA9.AutoSize = true;
            this.lblBoxA9.Location = new System.Drawing.Point(14, 318);
            this.lblBoxA9.Name = "lblBoxA9";
            this.lblBoxA9.Size = new System.Drawing.Size(13, 13);
            this.lblBoxA9.TabIndex = 519;
            this.lblBoxA9.Text = "9";
            this.lblBoxA9.MouseClick += new MouseEventHandler(this.lblBoxA_MouseClick);
            this.lblBoxA8.AutoSize = true;
            this.lblBoxA8.Location = new System.Drawing.Point(14, 299);
            this.lblBoxA8.Name = "lblBoxA8";
            this.lblBoxA8.Size = new System.Drawing.Size(13, 13);
            this.lblBoxA8.TabIndex = 518;
            this.lblBoxA8.Text = "8";
            this.lblBoxA8.MouseClick += new MouseEventHandler(this.lblBoxA_MouseClick);
            this.lblBoxA7.AutoSize = true;
            this.lblBoxA7.Location = new System.Drawing.Point(14, 280);
            this.lblBoxA7.Name = "lblBoxA7";
            this.lblBoxA7.Size = new System.Drawing.Size(13, 13);
            this.lblBoxA7.TabIndex = 517;
            this.lblBoxA7.Text = "7";
            this.lblBoxA7.MouseClick += new MouseEventHandler(this.lblBoxA_MouseClick);
            this.lblBoxA6.AutoSize = true;
            this.lblBoxA6.Location = new System.Drawing.Point(14, 261);
            this.lblBoxA6.Name = "lblBoxA6";
            this.lblBoxA6.Size = new System.Drawing.Size(13, 13);
            this.lblBoxA6.TabIndex = 516;
            this.lblBoxA6.Text = "6";
            this.lblBoxA6.MouseClick += new MouseEventHandler(this.lblBoxA_MouseClick);
            this.lblBoxA5.AutoSize = true;
            this.lblBoxA5.Location = new System.Drawing.Point(14, 242);
            this.lblBoxA5.Name = "lblBoxA5";
            this.lblBoxA5.Size = new System.Drawing.Size(13, 13);
            this.lblBoxA5.TabIndex = 515;
            this.lblBoxA5.Text = "5";
            this.lblBoxA5.MouseClick += new MouseEventHandler(this.lblBoxA_MouseClick);
            this.lblBoxA4.AutoSize = true;
            this.lblBoxA4.Location = new System.Drawing.Point(14, 223);
            this.lblBoxA4.Name = "lblBoxA4";
            this.lblBoxA4.Size = new System.Drawing.Size(13, 13);
            this.lblBoxA4.TabIndex = 514;
            this.lblBoxA4.Text = "4";
            this.lblBoxA4.MouseClick += new MouseEventHandler(this.lblBoxA_MouseClick);
            this.lblBoxA3.AutoSize = true;
            this.lblBoxA3.Location = new System.Drawing.Point(14, 204);
            this.lblBoxA3.Name = "lblBoxA3";
            this.lblBoxA3.Size = new System.Drawing.Size(13, 13);
            this.lblBoxA3.TabIndex = 513;
            this.lblBoxA3.Text = "3";
            this.lblBoxA3.MouseClick += new MouseEventHandler(this.lblBoxA_MouseClick);
            this.lblBoxA2.AutoSize = true;
            this.lblBoxA2.Location = new System.Drawing.Point(14, 185);
            this.lblBoxA2.Name = "lblBoxA2";
            this.lblBoxA2.Size = new System.Drawing.Size(13, 13);
            this.lblBoxA2.TabIndex = 512;
            this.lblBoxA2.Text = "2";
            this.lblBoxA2.MouseClick += new MouseEventHandler(this.lblBoxA_MouseClick);
            this.lblBoxA1.AutoSize = true;
            this.lblBoxA1.Location = new System.Drawing.Point(14, 166);
            this.lblBoxA1.Name = "lblBoxA1";
            this.lblBoxA1.Size = new System.Drawing.Size(13, 13);
            this.lblBoxA1.TabIndex = 511;
            this.lblBoxA1.Text = "1";
            this.lblBoxA1.MouseClick += new MouseEventHandler(this.lblBoxA_MouseClick);
            this.grbSusp.Controls.Add(this.panelTextA);
            this.grbSusp.Location = new System.Drawing.Point(491, 81);
            this.grbSusp.Margin = new Padding(2);
            this.grbSusp.Name = "grbSusp";
            this.grbSusp.Padding = new Padding(2);
            this.grbSusp.Size = new System.Drawing.Size(515, 549);
            this.grbSusp.TabIndex = 210;
            this.grbSusp.TabStop = false;
            this.grbSusp.Text = "Suspension Detail";
            this.panelTextA.BackColor = Color.Silver;
            this.panelTextA.Controls.Add(this.label1);
            this.panelTextA.Controls.Add(this.vsbScaleA);
            this.panelTextA.Controls.Add(this.panelPlotA);
            this.panelTextA.Controls.Add(this.label49);
            this.panelTextA.Controls.Add(this.label51);
            this.panelTextA.Controls.Add(this.label48);
            this.panelTextA.Controls.Add(this.lblSusp1);
            this.panelTextA.Location = new System.Drawing.Point(5, 16);
            this.panelTextA.Margin = new Padding(2);
            this.panelTextA.Name = "panelTextA";
            this.panelTextA.Size = new System.Drawing.Size(505, 528);
            this.panelTextA.TabIndex = 1;
            this.panelTextA.Paint += new PaintEventHandler(this.panelTextA_Paint);
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 460);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 212;
            this.label1.Text = "Note:";
            this.vsbScaleA.LargeChange = 8;
            this.vsbScaleA.Location = new System.Drawing.Point(11, 25);
            this.vsbScaleA.Maximum = 71;
            this.vsbScaleA.Minimum = 8;
            this.vsbScaleA.Name = "vsbScaleA";
            this.vsbScaleA.Size = new System.Drawing.Size(21, 252);
            this.vsbScaleA.SmallChange = 2;
            this.vsbScaleA.TabIndex = 94;
            this.vsbScaleA.Value = 48;
            this.vsbScaleA.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbScaleA_Scroll);
            this.panelPlotA.BorderStyle = BorderStyle.FixedSingle;
            this.panelPlotA.ContextMenuStrip = this.contMenuSusp;
            this.panelPlotA.Controls.Add(this.tbMess);
            this.panelPlotA.Location = new System.Drawing.Point(74, 20);
            this.panelPlotA.Name = "panelPlotA";
            this.panelPlotA.Size = new System.Drawing.Size(420, 480);
            this.panelPlotA.TabIndex = 0;
            this.panelPlotA.Paint += new PaintEventHandler(this.panelPlotA_Paint);
            this.panelPlotA.MouseDown += new MouseEventHandler(this.panelPlotA_MouseDown);
            this.panelPlotA.MouseMove += new MouseEventHandler(this.panelPlotA_MouseMove);
            this.contMenuSusp.Items.AddRange(new ToolStripItem[1]
            {
                this.copyToClipboardToolStripMenuItem1
            });
            this.contMenuSusp.Name = "contMenuSusp";
            this.contMenuSusp.Size = new System.Drawing.Size(172, 26);
            this.copyToClipboardToolStripMenuItem1.Name = "copyToClipboardToolStripMenuItem1";
            this.copyToClipboardToolStripMenuItem1.Size = new System.Drawing.Size(171, 22);
            this.copyToClipboardToolStripMenuItem1.Text = "Copy to Clipboard";
            this.copyToClipboardToolStripMenuItem1.Click += new System.EventHandler(this.copyToClipboardToolStripMenuItem1_Click);
            this.tbMess.Location = new System.Drawing.Point(116, 447);
            this.tbMess.Name = "tbMess";
            this.tbMess.Size = new System.Drawing.Size(227, 20);
            this.tbMess.TabIndex = 0;
            this.tbMess.Visible = false;
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(2, 316);
            this.label49.Margin = new Padding(2, 0, 2, 0);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(42, 13);
            this.label49.TabIndex = 4;
            this.label49.Text = "(ft or m)";
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(14, 576);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(118, 13);
            this.label51.TabIndex = 211;
            this.label51.Text = "Version 0.015  8/12/09";
            this.label48.BackColor = Color.Transparent;
            this.label48.Location = new System.Drawing.Point(2, 477);
            this.label48.Margin = new Padding(2, 0, 2, 0);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(60, 51);
            this.label48.TabIndex = 2;
            this.label48.Text = "Grey line denotes CG axis.";
            this.lblSusp1.Location = new System.Drawing.Point(1, 283);
            this.lblSusp1.Margin = new Padding(2, 0, 2, 0);
            this.lblSusp1.Name = "lblSusp1";
            this.lblSusp1.Size = new System.Drawing.Size(43, 30);
            this.lblSusp1.TabIndex = 3;
            this.lblSusp1.Text = "Vertical scale";
            this.lblSusp1.TextAlign = ContentAlignment.MiddleLeft;
            this.vsbBoxNum.Location = new System.Drawing.Point(96, 115);
            this.vsbBoxNum.Maximum = 10;
            this.vsbBoxNum.Name = "vsbBoxNum";
            this.vsbBoxNum.Size = new System.Drawing.Size(20, 20);
            this.vsbBoxNum.TabIndex = 2;
            this.vsbBoxNum.Value = 10;
            this.vsbBoxNum.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbBoxNum_Scroll);
            this.vsbSA24.Location = new System.Drawing.Point(201, 600);
            this.vsbSA24.Maximum = 10;
            this.vsbSA24.Name = "vsbSA24";
            this.vsbSA24.Size = new System.Drawing.Size(20, 20);
            this.vsbSA24.TabIndex = 117;
            this.vsbSA24.Value = 10;
            this.vsbSA24.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA2_Scroll);
            this.vsbSA23.Location = new System.Drawing.Point(201, 581);
            this.vsbSA23.Maximum = 10;
            this.vsbSA23.Name = "vsbSA23";
            this.vsbSA23.Size = new System.Drawing.Size(20, 20);
            this.vsbSA23.TabIndex = 116;
            this.vsbSA23.Value = 10;
            this.vsbSA23.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA2_Scroll);
            this.vsbSA22.Location = new System.Drawing.Point(201, 562);
            this.vsbSA22.Maximum = 10;
            this.vsbSA22.Name = "vsbSA22";
            this.vsbSA22.Size = new System.Drawing.Size(20, 20);
            this.vsbSA22.TabIndex = 115;
            this.vsbSA22.Value = 10;
            this.vsbSA22.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA2_Scroll);
            this.vsbSA21.Location = new System.Drawing.Point(201, 543);
            this.vsbSA21.Maximum = 10;
            this.vsbSA21.Name = "vsbSA21";
            this.vsbSA21.Size = new System.Drawing.Size(20, 20);
            this.vsbSA21.TabIndex = 114;
            this.vsbSA21.Value = 10;
            this.vsbSA21.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA2_Scroll);
            this.vsbSA20.Location = new System.Drawing.Point(201, 524);
            this.vsbSA20.Maximum = 10;
            this.vsbSA20.Name = "vsbSA20";
            this.vsbSA20.Size = new System.Drawing.Size(20, 20);
            this.vsbSA20.TabIndex = 113;
            this.vsbSA20.Value = 10;
            this.vsbSA20.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA2_Scroll);
            this.vsbSA19.Location = new System.Drawing.Point(201, 505);
            this.vsbSA19.Maximum = 10;
            this.vsbSA19.Name = "vsbSA19";
            this.vsbSA19.Size = new System.Drawing.Size(20, 20);
            this.vsbSA19.TabIndex = 112;
            this.vsbSA19.Value = 10;
            this.vsbSA19.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA2_Scroll);
            this.vsbSA18.Location = new System.Drawing.Point(201, 486);
            this.vsbSA18.Maximum = 10;
            this.vsbSA18.Name = "vsbSA18";
            this.vsbSA18.Size = new System.Drawing.Size(20, 20);
            this.vsbSA18.TabIndex = 111;
            this.vsbSA18.Value = 10;
            this.vsbSA18.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA2_Scroll);
            this.vsbSA17.Location = new System.Drawing.Point(201, 467);
            this.vsbSA17.Maximum = 10;
            this.vsbSA17.Name = "vsbSA17";
            this.vsbSA17.Size = new System.Drawing.Size(20, 20);
            this.vsbSA17.TabIndex = 110;
            this.vsbSA17.Value = 10;
            this.vsbSA17.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA2_Scroll);
            this.vsbSA16.Location = new System.Drawing.Point(201, 448);
            this.vsbSA16.Maximum = 10;
            this.vsbSA16.Name = "vsbSA16";
            this.vsbSA16.Size = new System.Drawing.Size(20, 20);
            this.vsbSA16.TabIndex = 109;
            this.vsbSA16.Value = 10;
            this.vsbSA16.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA2_Scroll);
            this.vsbSA15.Location = new System.Drawing.Point(201, 429);
            this.vsbSA15.Maximum = 10;
            this.vsbSA15.Name = "vsbSA15";
            this.vsbSA15.Size = new System.Drawing.Size(20, 20);
            this.vsbSA15.TabIndex = 108;
            this.vsbSA15.Value = 10;
            this.vsbSA15.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA2_Scroll);
            this.vsbSA14.Location = new System.Drawing.Point(201, 410);
            this.vsbSA14.Maximum = 10;
            this.vsbSA14.Name = "vsbSA14";
            this.vsbSA14.Size = new System.Drawing.Size(20, 20);
            this.vsbSA14.TabIndex = 107;
            this.vsbSA14.Value = 10;
            this.vsbSA14.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA2_Scroll);
            this.vsbSA13.Location = new System.Drawing.Point(201, 391);
            this.vsbSA13.Maximum = 10;
            this.vsbSA13.Name = "vsbSA13";
            this.vsbSA13.Size = new System.Drawing.Size(20, 20);
            this.vsbSA13.TabIndex = 106;
            this.vsbSA13.Value = 10;
            this.vsbSA13.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA2_Scroll);
            this.vsbSA12.Location = new System.Drawing.Point(201, 372);
            this.vsbSA12.Maximum = 10;
            this.vsbSA12.Name = "vsbSA12";
            this.vsbSA12.Size = new System.Drawing.Size(20, 20);
            this.vsbSA12.TabIndex = 105;
            this.vsbSA12.Value = 10;
            this.vsbSA12.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA2_Scroll);
            this.vsbSA11.Location = new System.Drawing.Point(201, 353);
            this.vsbSA11.Maximum = 10;
            this.vsbSA11.Name = "vsbSA11";
            this.vsbSA11.Size = new System.Drawing.Size(20, 20);
            this.vsbSA11.TabIndex = 104;
            this.vsbSA11.Value = 10;
            this.vsbSA11.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA2_Scroll);
            this.vsbSA10.Location = new System.Drawing.Point(201, 334);
            this.vsbSA10.Maximum = 10;
            this.vsbSA10.Name = "vsbSA10";
            this.vsbSA10.Size = new System.Drawing.Size(20, 20);
            this.vsbSA10.TabIndex = 103;
            this.vsbSA10.Value = 10;
            this.vsbSA10.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA2_Scroll);
            this.vsbSA9.Location = new System.Drawing.Point(201, 315);
            this.vsbSA9.Maximum = 10;
            this.vsbSA9.Name = "vsbSA9";
            this.vsbSA9.Size = new System.Drawing.Size(20, 20);
            this.vsbSA9.TabIndex = 102;
            this.vsbSA9.Value = 10;
            this.vsbSA9.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA2_Scroll);
            this.vsbSA8.Location = new System.Drawing.Point(201, 296);
            this.vsbSA8.Maximum = 10;
            this.vsbSA8.Name = "vsbSA8";
            this.vsbSA8.Size = new System.Drawing.Size(20, 20);
            this.vsbSA8.TabIndex = 101;
            this.vsbSA8.Value = 10;
            this.vsbSA8.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA2_Scroll);
            this.vsbSA7.Location = new System.Drawing.Point(201, 277);
            this.vsbSA7.Maximum = 10;
            this.vsbSA7.Name = "vsbSA7";
            this.vsbSA7.Size = new System.Drawing.Size(20, 20);
            this.vsbSA7.TabIndex = 100;
            this.vsbSA7.Value = 10;
            this.vsbSA7.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA2_Scroll);
            this.vsbSA6.Location = new System.Drawing.Point(201, 258);
            this.vsbSA6.Maximum = 10;
            this.vsbSA6.Name = "vsbSA6";
            this.vsbSA6.Size = new System.Drawing.Size(20, 20);
            this.vsbSA6.TabIndex = 99;
            this.vsbSA6.Value = 10;
            this.vsbSA6.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA2_Scroll);
            this.vsbSA5.Location = new System.Drawing.Point(201, 239);
            this.vsbSA5.Maximum = 10;
            this.vsbSA5.Name = "vsbSA5";
            this.vsbSA5.Size = new System.Drawing.Size(20, 20);
            this.vsbSA5.TabIndex = 98;
            this.vsbSA5.Value = 10;
            this.vsbSA5.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA2_Scroll);
            this.vsbSA4.Location = new System.Drawing.Point(201, 220);
            this.vsbSA4.Maximum = 10;
            this.vsbSA4.Name = "vsbSA4";
            this.vsbSA4.Size = new System.Drawing.Size(20, 20);
            this.vsbSA4.TabIndex = 97;
            this.vsbSA4.Value = 10;
            this.vsbSA4.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA2_Scroll);
            this.vsbSA3.Location = new System.Drawing.Point(201, 201);
            this.vsbSA3.Maximum = 10;
            this.vsbSA3.Name = "vsbSA3";
            this.vsbSA3.Size = new System.Drawing.Size(20, 20);
            this.vsbSA3.TabIndex = 96;
            this.vsbSA3.Value = 10;
            this.vsbSA3.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA2_Scroll);
            this.vsbSA2.Location = new System.Drawing.Point(201, 182);
            this.vsbSA2.Maximum = 10;
            this.vsbSA2.Name = "vsbSA2";
            this.vsbSA2.Size = new System.Drawing.Size(20, 20);
            this.vsbSA2.TabIndex = 95;
            this.vsbSA2.Value = 10;
            this.vsbSA2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA2_Scroll);
            this.cbAdaptFrame23.DropDownHeight = 240;
            this.cbAdaptFrame23.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAdaptFrame23.FormattingEnabled = true;
            this.cbAdaptFrame23.IntegralHeight = false;
            this.cbAdaptFrame23.Items.AddRange(new object[16]
            {
        "VT4889",
        "VT4889-1",
        "VT4889ADP",
        "VT4888",
        "VT4888DP",
        "VT4887",
        "VT4887A",
        "VT4887ADP",
        "VT4880",
        "VT4880A",
        "VT4880ADP",
        "VT4882",
        "VT4882DP",
        "VT4881",
        "VT4881A",
        "VT4881ADP"
            });
            this.cbAdaptFrame23.Location = new System.Drawing.Point(224, 600);
            this.cbAdaptFrame23.Name = "cbAdaptFrame23";
            this.cbAdaptFrame23.Size = new System.Drawing.Size(82, 21);
            this.cbAdaptFrame23.TabIndex = 77;
            this.cbAdaptFrame23.Visible = false;
            this.cbAdaptFrame23.SelectedIndexChanged += new System.EventHandler(this.cbAdaptFrame_SelectedIndexChanged);
            this.cbAdaptFrame22.DropDownHeight = 240;
            this.cbAdaptFrame22.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAdaptFrame22.FormattingEnabled = true;
            this.cbAdaptFrame22.IntegralHeight = false;
            this.cbAdaptFrame22.Items.AddRange(new object[16]
            {
        "VT4889",
        "VT4889-1",
        "VT4889ADP",
        "VT4888",
        "VT4888DP",
        "VT4887",
        "VT4887A",
        "VT4887ADP",
        "VT4880",
        "VT4880A",
        "VT4880ADP",
        "VT4882",
        "VT4882DP",
        "VT4881",
        "VT4881A",
        "VT4881ADP"
            });
            this.cbAdaptFrame22.Location = new System.Drawing.Point(224, 581);
            this.cbAdaptFrame22.Name = "cbAdaptFrame22";
            this.cbAdaptFrame22.Size = new System.Drawing.Size(82, 21);
            this.cbAdaptFrame22.TabIndex = 76;
            this.cbAdaptFrame22.Visible = false;
            this.cbAdaptFrame22.SelectedIndexChanged += new System.EventHandler(this.cbAdaptFrame_SelectedIndexChanged);
            this.cbAdaptFrame21.DropDownHeight = 240;
            this.cbAdaptFrame21.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAdaptFrame21.FormattingEnabled = true;
            this.cbAdaptFrame21.IntegralHeight = false;
            this.cbAdaptFrame21.Items.AddRange(new object[16]
            {
        "VT4889",
        "VT4889-1",
        "VT4889ADP",
        "VT4888",
        "VT4888DP",
        "VT4887",
        "VT4887A",
        "VT4887ADP",
        "VT4880",
        "VT4880A",
        "VT4880ADP",
        "VT4882",
        "VT4882DP",
        "VT4881",
        "VT4881A",
        "VT4881ADP"
            });
            this.cbAdaptFrame21.Location = new System.Drawing.Point(224, 562);
            this.cbAdaptFrame21.Name = "cbAdaptFrame21";
            this.cbAdaptFrame21.Size = new System.Drawing.Size(82, 21);
            this.cbAdaptFrame21.TabIndex = 75;
            this.cbAdaptFrame21.Visible = false;
            this.cbAdaptFrame21.SelectedIndexChanged += new System.EventHandler(this.cbAdaptFrame_SelectedIndexChanged);
            this.cbAdaptFrame20.DropDownHeight = 240;
            this.cbAdaptFrame20.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAdaptFrame20.FormattingEnabled = true;
            this.cbAdaptFrame20.IntegralHeight = false;
            this.cbAdaptFrame20.Items.AddRange(new object[16]
            {
        "VT4889",
        "VT4889-1",
        "VT4889ADP",
        "VT4888",
        "VT4888DP",
        "VT4887",
        "VT4887A",
        "VT4887ADP",
        "VT4880",
        "VT4880A",
        "VT4880ADP",
        "VT4882",
        "VT4882DP",
        "VT4881",
        "VT4881A",
        "VT4881ADP"
            });
            this.cbAdaptFrame20.Location = new System.Drawing.Point(224, 543);
            this.cbAdaptFrame20.Name = "cbAdaptFrame20";
            this.cbAdaptFrame20.Size = new System.Drawing.Size(82, 21);
            this.cbAdaptFrame20.TabIndex = 74;
            this.cbAdaptFrame20.Visible = false;
            this.cbAdaptFrame20.SelectedIndexChanged += new System.EventHandler(this.cbAdaptFrame_SelectedIndexChanged);
            this.cbAdaptFrame19.DropDownHeight = 240;
            this.cbAdaptFrame19.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAdaptFrame19.FormattingEnabled = true;
            this.cbAdaptFrame19.IntegralHeight = false;
            this.cbAdaptFrame19.Items.AddRange(new object[16]
            {
        "VT4889",
        "VT4889-1",
        "VT4889ADP",
        "VT4888",
        "VT4888DP",
        "VT4887",
        "VT4887A",
        "VT4887ADP",
        "VT4880",
        "VT4880A",
        "VT4880ADP",
        "VT4882",
        "VT4882DP",
        "VT4881",
        "VT4881A",
        "VT4881ADP"
            });
            this.cbAdaptFrame19.Location = new System.Drawing.Point(224, 524);
            this.cbAdaptFrame19.Name = "cbAdaptFrame19";
            this.cbAdaptFrame19.Size = new System.Drawing.Size(82, 21);
            this.cbAdaptFrame19.TabIndex = 73;
            this.cbAdaptFrame19.Visible = false;
            this.cbAdaptFrame19.SelectedIndexChanged += new System.EventHandler(this.cbAdaptFrame_SelectedIndexChanged);
            this.cbAdaptFrame18.DropDownHeight = 240;
            this.cbAdaptFrame18.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAdaptFrame18.FormattingEnabled = true;
            this.cbAdaptFrame18.IntegralHeight = false;
            this.cbAdaptFrame18.Items.AddRange(new object[16]
            {
        "VT4889",
        "VT4889-1",
        "VT4889ADP",
        "VT4888",
        "VT4888DP",
        "VT4887",
        "VT4887A",
        "VT4887ADP",
        "VT4880",
        "VT4880A",
        "VT4880ADP",
        "VT4882",
        "VT4882DP",
        "VT4881",
        "VT4881A",
        "VT4881ADP"
            });
            this.cbAdaptFrame18.Location = new System.Drawing.Point(224, 505);
            this.cbAdaptFrame18.Name = "cbAdaptFrame18";
            this.cbAdaptFrame18.Size = new System.Drawing.Size(82, 21);
            this.cbAdaptFrame18.TabIndex = 72;
            this.cbAdaptFrame18.Visible = false;
            this.cbAdaptFrame18.SelectedIndexChanged += new System.EventHandler(this.cbAdaptFrame_SelectedIndexChanged);
            this.tbSA24.Location = new System.Drawing.Point(169, 600);
            this.tbSA24.Margin = new Padding(0);
            this.tbSA24.Name = "tbSA24";
            this.tbSA24.Size = new System.Drawing.Size(32, 20);
            this.tbSA24.TabIndex = 54;
            this.tbSA24.TextAlign = HorizontalAlignment.Center;
            this.tbSA24.TextChanged += new System.EventHandler(this.tbSA2_TextChanged);
            this.tbSA24.Enter += new System.EventHandler(this.tbSA2_Enter);
            this.tbSA24.KeyPress += new KeyPressEventHandler(this.tbSA2_KeyPress);
            this.tbSA24.Leave += new System.EventHandler(this.tbSA2_Leave);
            this.tbSA23.Location = new System.Drawing.Point(169, 581);
            this.tbSA23.Margin = new Padding(0);
            this.tbSA23.Name = "tbSA23";
            this.tbSA23.Size = new System.Drawing.Size(32, 20);
            this.tbSA23.TabIndex = 53;
            this.tbSA23.TextAlign = HorizontalAlignment.Center;
            this.tbSA23.TextChanged += new System.EventHandler(this.tbSA2_TextChanged);
            this.tbSA23.Enter += new System.EventHandler(this.tbSA2_Enter);
            this.tbSA23.KeyPress += new KeyPressEventHandler(this.tbSA2_KeyPress);
            this.tbSA23.Leave += new System.EventHandler(this.tbSA2_Leave);
            this.tbSA22.Location = new System.Drawing.Point(169, 562);
            this.tbSA22.Margin = new Padding(0);
            this.tbSA22.Name = "tbSA22";
            this.tbSA22.Size = new System.Drawing.Size(32, 20);
            this.tbSA22.TabIndex = 52;
            this.tbSA22.TextAlign = HorizontalAlignment.Center;
            this.tbSA22.TextChanged += new System.EventHandler(this.tbSA2_TextChanged);
            this.tbSA22.Enter += new System.EventHandler(this.tbSA2_Enter);
            this.tbSA22.KeyPress += new KeyPressEventHandler(this.tbSA2_KeyPress);
            this.tbSA22.Leave += new System.EventHandler(this.tbSA2_Leave);
            this.tbSA21.Location = new System.Drawing.Point(169, 543);
            this.tbSA21.Margin = new Padding(0);
            this.tbSA21.Name = "tbSA21";
            this.tbSA21.Size = new System.Drawing.Size(32, 20);
            this.tbSA21.TabIndex = 51;
            this.tbSA21.TextAlign = HorizontalAlignment.Center;
            this.tbSA21.TextChanged += new System.EventHandler(this.tbSA2_TextChanged);
            this.tbSA21.Enter += new System.EventHandler(this.tbSA2_Enter);
            this.tbSA21.KeyPress += new KeyPressEventHandler(this.tbSA2_KeyPress);
            this.tbSA21.Leave += new System.EventHandler(this.tbSA2_Leave);
            this.tbSA20.Location = new System.Drawing.Point(169, 524);
            this.tbSA20.Margin = new Padding(0);
            this.tbSA20.Name = "tbSA20";
            this.tbSA20.Size = new System.Drawing.Size(32, 20);
            this.tbSA20.TabIndex = 50;
            this.tbSA20.TextAlign = HorizontalAlignment.Center;
            this.tbSA20.TextChanged += new System.EventHandler(this.tbSA2_TextChanged);
            this.tbSA20.Enter += new System.EventHandler(this.tbSA2_Enter);
        }
    }
}
