#pragma warning disable 1591

namespace BRATEMEX
{
    partial class LAC
    {
        private void InitializeComponentPart6()
        {
            tbSA20.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA2_KeyPress);
            tbSA20.Leave += new System.EventHandler(this.tbSA2_Leave);
            // 
            // tbSA19
            // 
            tbSA19.Location = new System.Drawing.Point(169, 505);
            tbSA19.Margin = new System.Windows.Forms.Padding(0);
            tbSA19.Name = "tbSA19";
            tbSA19.Size = new System.Drawing.Size(32, 20);
            tbSA19.TabIndex = 49;
            tbSA19.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tbSA19.TextChanged += new System.EventHandler(this.tbSA2_TextChanged);
            tbSA19.Enter += new System.EventHandler(this.tbSA2_Enter);
            tbSA19.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA2_KeyPress);
            tbSA19.Leave += new System.EventHandler(this.tbSA2_Leave);
            // 
            // cbAdaptFrame17
            // 
            cbAdaptFrame17.DropDownHeight = 240;
            cbAdaptFrame17.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbAdaptFrame17.FormattingEnabled = true;
            cbAdaptFrame17.IntegralHeight = false;
            cbAdaptFrame17.Items.AddRange(new object[] {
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
            "VT4881ADP"});
            cbAdaptFrame17.Location = new System.Drawing.Point(224, 486);
            cbAdaptFrame17.Name = "cbAdaptFrame17";
            cbAdaptFrame17.Size = new System.Drawing.Size(82, 21);
            cbAdaptFrame17.TabIndex = 71;
            cbAdaptFrame17.Visible = false;
            cbAdaptFrame17.SelectedIndexChanged += new System.EventHandler(this.cbAdaptFrame_SelectedIndexChanged);
            // 
            // cbAdaptFrame16
            // 
            cbAdaptFrame16.DropDownHeight = 240;
            cbAdaptFrame16.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbAdaptFrame16.FormattingEnabled = true;
            cbAdaptFrame16.IntegralHeight = false;
            cbAdaptFrame16.Items.AddRange(new object[] {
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
            "VT4881ADP"});
            cbAdaptFrame16.Location = new System.Drawing.Point(224, 467);
            cbAdaptFrame16.Name = "cbAdaptFrame16";
            cbAdaptFrame16.Size = new System.Drawing.Size(82, 21);
            cbAdaptFrame16.TabIndex = 70;
            cbAdaptFrame16.Visible = false;
            cbAdaptFrame16.SelectedIndexChanged += new System.EventHandler(this.cbAdaptFrame_SelectedIndexChanged);
            // 
            // cbAdaptFrame15
            // 
            cbAdaptFrame15.DropDownHeight = 240;
            cbAdaptFrame15.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbAdaptFrame15.FormattingEnabled = true;
            cbAdaptFrame15.IntegralHeight = false;
            cbAdaptFrame15.Items.AddRange(new object[] {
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
            "VT4881ADP"});
            cbAdaptFrame15.Location = new System.Drawing.Point(224, 448);
            cbAdaptFrame15.Name = "cbAdaptFrame15";
            cbAdaptFrame15.Size = new System.Drawing.Size(82, 21);
            cbAdaptFrame15.TabIndex = 69;
            cbAdaptFrame15.Visible = false;
            cbAdaptFrame15.SelectedIndexChanged += new System.EventHandler(this.cbAdaptFrame_SelectedIndexChanged);
            // 
            // cbAdaptFrame14
            // 
            cbAdaptFrame14.DropDownHeight = 240;
            cbAdaptFrame14.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbAdaptFrame14.FormattingEnabled = true;
            cbAdaptFrame14.IntegralHeight = false;
            cbAdaptFrame14.Items.AddRange(new object[] {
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
            "VT4881ADP"});
            cbAdaptFrame14.Location = new System.Drawing.Point(224, 429);
            cbAdaptFrame14.Name = "cbAdaptFrame14";
            cbAdaptFrame14.Size = new System.Drawing.Size(82, 21);
            cbAdaptFrame14.TabIndex = 68;
            cbAdaptFrame14.Visible = false;
            cbAdaptFrame14.SelectedIndexChanged += new System.EventHandler(this.cbAdaptFrame_SelectedIndexChanged);
            // 
            // cbAdaptFrame13
            // 
            cbAdaptFrame13.DropDownHeight = 240;
            cbAdaptFrame13.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbAdaptFrame13.FormattingEnabled = true;
            cbAdaptFrame13.IntegralHeight = false;
            cbAdaptFrame13.Items.AddRange(new object[] {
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
            "VT4881ADP"});
            cbAdaptFrame13.Location = new System.Drawing.Point(224, 410);
            cbAdaptFrame13.Name = "cbAdaptFrame13";
            cbAdaptFrame13.Size = new System.Drawing.Size(82, 21);
            cbAdaptFrame13.TabIndex = 67;
            cbAdaptFrame13.Visible = false;
            cbAdaptFrame13.SelectedIndexChanged += new System.EventHandler(this.cbAdaptFrame_SelectedIndexChanged);
            // 
            // cbAdaptFrame12
            // 
            cbAdaptFrame12.DropDownHeight = 240;
            cbAdaptFrame12.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbAdaptFrame12.FormattingEnabled = true;
            cbAdaptFrame12.IntegralHeight = false;
            cbAdaptFrame12.Items.AddRange(new object[] {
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
            "VT4881ADP"});
            cbAdaptFrame12.Location = new System.Drawing.Point(224, 391);
            cbAdaptFrame12.Name = "cbAdaptFrame12";
            cbAdaptFrame12.Size = new System.Drawing.Size(82, 21);
            cbAdaptFrame12.TabIndex = 66;
            cbAdaptFrame12.Visible = false;
            cbAdaptFrame12.SelectedIndexChanged += new System.EventHandler(this.cbAdaptFrame_SelectedIndexChanged);
            // 
            // cbAdaptFrame11
            // 
            cbAdaptFrame11.DropDownHeight = 240;
            cbAdaptFrame11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbAdaptFrame11.FormattingEnabled = true;
            cbAdaptFrame11.IntegralHeight = false;
            cbAdaptFrame11.Items.AddRange(new object[] {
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
            "VT4881ADP"});
            cbAdaptFrame11.Location = new System.Drawing.Point(224, 372);
            cbAdaptFrame11.Name = "cbAdaptFrame11";
            cbAdaptFrame11.Size = new System.Drawing.Size(82, 21);
            cbAdaptFrame11.TabIndex = 65;
            cbAdaptFrame11.Visible = false;
            cbAdaptFrame11.SelectedIndexChanged += new System.EventHandler(this.cbAdaptFrame_SelectedIndexChanged);
            // 
            // cbAdaptFrame10
            // 
            cbAdaptFrame10.DropDownHeight = 240;
            cbAdaptFrame10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbAdaptFrame10.FormattingEnabled = true;
            cbAdaptFrame10.IntegralHeight = false;
            cbAdaptFrame10.Items.AddRange(new object[] {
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
            "VT4881ADP"});
            cbAdaptFrame10.Location = new System.Drawing.Point(224, 353);
            cbAdaptFrame10.Name = "cbAdaptFrame10";
            cbAdaptFrame10.Size = new System.Drawing.Size(82, 21);
            cbAdaptFrame10.TabIndex = 64;
            cbAdaptFrame10.Visible = false;
            cbAdaptFrame10.SelectedIndexChanged += new System.EventHandler(this.cbAdaptFrame_SelectedIndexChanged);
            // 
            // cbAdaptFrame9
            // 
            cbAdaptFrame9.DropDownHeight = 240;
            cbAdaptFrame9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbAdaptFrame9.FormattingEnabled = true;
            cbAdaptFrame9.IntegralHeight = false;
            cbAdaptFrame9.Items.AddRange(new object[] {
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
            "VT4881ADP"});
            cbAdaptFrame9.Location = new System.Drawing.Point(224, 334);
            cbAdaptFrame9.Name = "cbAdaptFrame9";
            cbAdaptFrame9.Size = new System.Drawing.Size(82, 21);
            cbAdaptFrame9.TabIndex = 63;
            cbAdaptFrame9.Visible = false;
            cbAdaptFrame9.SelectedIndexChanged += new System.EventHandler(this.cbAdaptFrame_SelectedIndexChanged);
            // 
            // cbAdaptFrame8
            // 
            cbAdaptFrame8.DropDownHeight = 240;
            cbAdaptFrame8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbAdaptFrame8.FormattingEnabled = true;
            cbAdaptFrame8.IntegralHeight = false;
            cbAdaptFrame8.Items.AddRange(new object[] {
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
            "VT4881ADP"});
            cbAdaptFrame8.Location = new System.Drawing.Point(224, 315);
            cbAdaptFrame8.Name = "cbAdaptFrame8";
            cbAdaptFrame8.Size = new System.Drawing.Size(82, 21);
            cbAdaptFrame8.TabIndex = 62;
            cbAdaptFrame8.Visible = false;
            cbAdaptFrame8.SelectedIndexChanged += new System.EventHandler(this.cbAdaptFrame_SelectedIndexChanged);
            // 
            // cbAdaptFrame7
            // 
            cbAdaptFrame7.DropDownHeight = 240;
            cbAdaptFrame7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbAdaptFrame7.FormattingEnabled = true;
            cbAdaptFrame7.IntegralHeight = false;
            cbAdaptFrame7.Items.AddRange(new object[] {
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
            "VT4881ADP"});
            cbAdaptFrame7.Location = new System.Drawing.Point(224, 296);
            cbAdaptFrame7.Name = "cbAdaptFrame7";
            cbAdaptFrame7.Size = new System.Drawing.Size(82, 21);
            cbAdaptFrame7.TabIndex = 61;
            cbAdaptFrame7.Visible = false;
            cbAdaptFrame7.SelectedIndexChanged += new System.EventHandler(this.cbAdaptFrame_SelectedIndexChanged);
            // 
            // cbAdaptFrame6
            // 
            cbAdaptFrame6.DropDownHeight = 240;
            cbAdaptFrame6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbAdaptFrame6.FormattingEnabled = true;
            cbAdaptFrame6.IntegralHeight = false;
            cbAdaptFrame6.Items.AddRange(new object[] {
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
            "VT4881ADP"});
            cbAdaptFrame6.Location = new System.Drawing.Point(224, 277);
            cbAdaptFrame6.Name = "cbAdaptFrame6";
            cbAdaptFrame6.Size = new System.Drawing.Size(82, 21);
            cbAdaptFrame6.TabIndex = 60;
            cbAdaptFrame6.Visible = false;
            cbAdaptFrame6.SelectedIndexChanged += new System.EventHandler(this.cbAdaptFrame_SelectedIndexChanged);
            // 
            // cbAdaptFrame5
            // 
            cbAdaptFrame5.DropDownHeight = 240;
            cbAdaptFrame5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbAdaptFrame5.FormattingEnabled = true;
            cbAdaptFrame5.IntegralHeight = false;
            cbAdaptFrame5.Items.AddRange(new object[] {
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
            "VT4881ADP"});
            cbAdaptFrame5.Location = new System.Drawing.Point(224, 258);
            cbAdaptFrame5.Name = "cbAdaptFrame5";
            cbAdaptFrame5.Size = new System.Drawing.Size(82, 21);
            cbAdaptFrame5.TabIndex = 59;
            cbAdaptFrame5.Visible = false;
            cbAdaptFrame5.SelectedIndexChanged += new System.EventHandler(this.cbAdaptFrame_SelectedIndexChanged);
            // 
            // cbAdaptFrame4
            // 
            cbAdaptFrame4.DropDownHeight = 240;
            cbAdaptFrame4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbAdaptFrame4.FormattingEnabled = true;
            cbAdaptFrame4.IntegralHeight = false;
            cbAdaptFrame4.Items.AddRange(new object[] {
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
            "VT4881ADP"});
            cbAdaptFrame4.Location = new System.Drawing.Point(224, 239);
            cbAdaptFrame4.Name = "cbAdaptFrame4";
            cbAdaptFrame4.Size = new System.Drawing.Size(82, 21);
            cbAdaptFrame4.TabIndex = 58;
            cbAdaptFrame4.Visible = false;
            cbAdaptFrame4.SelectedIndexChanged += new System.EventHandler(this.cbAdaptFrame_SelectedIndexChanged);
            // 
            // cbAdaptFrame3
            // 
            cbAdaptFrame3.DropDownHeight = 240;
            cbAdaptFrame3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbAdaptFrame3.FormattingEnabled = true;
            cbAdaptFrame3.IntegralHeight = false;
            cbAdaptFrame3.Items.AddRange(new object[] {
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
            "VT4881ADP"});
            cbAdaptFrame3.Location = new System.Drawing.Point(224, 219);
            cbAdaptFrame3.Name = "cbAdaptFrame3";
            cbAdaptFrame3.Size = new System.Drawing.Size(82, 21);
            cbAdaptFrame3.TabIndex = 57;
            cbAdaptFrame3.Visible = false;
            cbAdaptFrame3.SelectedIndexChanged += new System.EventHandler(this.cbAdaptFrame_SelectedIndexChanged);
            // 
            // cbAdaptFrame2
            // 
            cbAdaptFrame2.DropDownHeight = 240;
            cbAdaptFrame2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbAdaptFrame2.FormattingEnabled = true;
            cbAdaptFrame2.IntegralHeight = false;
            cbAdaptFrame2.Items.AddRange(new object[] {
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
            "VT4881ADP"});
            cbAdaptFrame2.Location = new System.Drawing.Point(224, 201);
            cbAdaptFrame2.Name = "cbAdaptFrame2";
            cbAdaptFrame2.Size = new System.Drawing.Size(82, 21);
            cbAdaptFrame2.TabIndex = 56;
            cbAdaptFrame2.Visible = false;
            cbAdaptFrame2.SelectedIndexChanged += new System.EventHandler(this.cbAdaptFrame_SelectedIndexChanged);
            // 
            // cbAdaptFrame1
            // 
            cbAdaptFrame1.DropDownHeight = 240;
            cbAdaptFrame1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbAdaptFrame1.FormattingEnabled = true;
            cbAdaptFrame1.IntegralHeight = false;
            cbAdaptFrame1.Items.AddRange(new object[] {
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
            "VT4881ADP"});
            cbAdaptFrame1.Location = new System.Drawing.Point(224, 182);
            cbAdaptFrame1.Name = "cbAdaptFrame1";
            cbAdaptFrame1.Size = new System.Drawing.Size(82, 21);
            cbAdaptFrame1.TabIndex = 55;
            cbAdaptFrame1.Visible = false;
            cbAdaptFrame1.SelectedIndexChanged += new System.EventHandler(this.cbAdaptFrame_SelectedIndexChanged);
            // 
            // lblProjectAdv
            // 
            lblProjectAdv.AutoSize = true;
            lblProjectAdv.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblProjectAdv.Location = new System.Drawing.Point(87, 8);
            lblProjectAdv.Name = "lblProjectAdv";
            lblProjectAdv.Size = new System.Drawing.Size(51, 15);
            lblProjectAdv.TabIndex = 66;
            lblProjectAdv.Text = "Project:";
            // 
            // tbSA18
            // 
            tbSA18.Location = new System.Drawing.Point(169, 486);
            tbSA18.Margin = new System.Windows.Forms.Padding(0);
            tbSA18.Name = "tbSA18";
            tbSA18.Size = new System.Drawing.Size(32, 20);
            tbSA18.TabIndex = 48;
            tbSA18.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tbSA18.TextChanged += new System.EventHandler(this.tbSA2_TextChanged);
            tbSA18.Enter += new System.EventHandler(this.tbSA2_Enter);
            tbSA18.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA2_KeyPress);
            tbSA18.Leave += new System.EventHandler(this.tbSA2_Leave);
            // 
            // tbSA17
            // 
            tbSA17.Location = new System.Drawing.Point(169, 467);
            tbSA17.Margin = new System.Windows.Forms.Padding(0);
            tbSA17.Name = "tbSA17";
            tbSA17.Size = new System.Drawing.Size(32, 20);
            tbSA17.TabIndex = 47;
            tbSA17.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tbSA17.TextChanged += new System.EventHandler(this.tbSA2_TextChanged);
            tbSA17.Enter += new System.EventHandler(this.tbSA2_Enter);
            tbSA17.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA2_KeyPress);
            tbSA17.Leave += new System.EventHandler(this.tbSA2_Leave);
            // 
            // tbSA16
            // 
            tbSA16.Location = new System.Drawing.Point(169, 448);
            tbSA16.Margin = new System.Windows.Forms.Padding(0);
            tbSA16.Name = "tbSA16";
            tbSA16.Size = new System.Drawing.Size(32, 20);
            tbSA16.TabIndex = 46;
            tbSA16.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tbSA16.TextChanged += new System.EventHandler(this.tbSA2_TextChanged);
            tbSA16.Enter += new System.EventHandler(this.tbSA2_Enter);
            tbSA16.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA2_KeyPress);
            tbSA16.Leave += new System.EventHandler(this.tbSA2_Leave);
            // 
            // tbSA15
            // 
            tbSA15.Location = new System.Drawing.Point(169, 429);
            tbSA15.Margin = new System.Windows.Forms.Padding(0);
            tbSA15.Name = "tbSA15";
            tbSA15.Size = new System.Drawing.Size(32, 20);
            tbSA15.TabIndex = 45;
            tbSA15.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tbSA15.TextChanged += new System.EventHandler(this.tbSA2_TextChanged);
            tbSA15.Enter += new System.EventHandler(this.tbSA2_Enter);
            tbSA15.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA2_KeyPress);
            tbSA15.Leave += new System.EventHandler(this.tbSA2_Leave);
            // 
            // tbSA14
            // 
            tbSA14.Location = new System.Drawing.Point(169, 410);
            tbSA14.Margin = new System.Windows.Forms.Padding(0);
            tbSA14.Name = "tbSA14";
            tbSA14.Size = new System.Drawing.Size(32, 20);
            tbSA14.TabIndex = 44;
            tbSA14.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tbSA14.TextChanged += new System.EventHandler(this.tbSA2_TextChanged);
            tbSA14.Enter += new System.EventHandler(this.tbSA2_Enter);
            tbSA14.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA2_KeyPress);
            tbSA14.Leave += new System.EventHandler(this.tbSA2_Leave);
            // 
            // tbSA13
            // 
            tbSA13.Location = new System.Drawing.Point(169, 391);
            tbSA13.Margin = new System.Windows.Forms.Padding(0);
            tbSA13.Name = "tbSA13";
            tbSA13.Size = new System.Drawing.Size(32, 20);
            tbSA13.TabIndex = 43;
            tbSA13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tbSA13.TextChanged += new System.EventHandler(this.tbSA2_TextChanged);
            tbSA13.Enter += new System.EventHandler(this.tbSA2_Enter);
            tbSA13.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA2_KeyPress);
            tbSA13.Leave += new System.EventHandler(this.tbSA2_Leave);
            // 
            // tbSA12
            // 
            tbSA12.Location = new System.Drawing.Point(169, 372);
            tbSA12.Margin = new System.Windows.Forms.Padding(0);
            tbSA12.Name = "tbSA12";
            tbSA12.Size = new System.Drawing.Size(32, 20);
            tbSA12.TabIndex = 42;
            tbSA12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tbSA12.TextChanged += new System.EventHandler(this.tbSA2_TextChanged);
            tbSA12.Enter += new System.EventHandler(this.tbSA2_Enter);
            tbSA12.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA2_KeyPress);
            tbSA12.Leave += new System.EventHandler(this.tbSA2_Leave);
            // 
            // tbSA11
            // 
            tbSA11.Location = new System.Drawing.Point(169, 353);
            tbSA11.Margin = new System.Windows.Forms.Padding(0);
            tbSA11.Name = "tbSA11";
            tbSA11.Size = new System.Drawing.Size(32, 20);
            tbSA11.TabIndex = 41;
            tbSA11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tbSA11.TextChanged += new System.EventHandler(this.tbSA2_TextChanged);
            tbSA11.Enter += new System.EventHandler(this.tbSA2_Enter);
            tbSA11.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA2_KeyPress);
            tbSA11.Leave += new System.EventHandler(this.tbSA2_Leave);
            // 
            // tbSA10
            // 
            tbSA10.Location = new System.Drawing.Point(169, 334);
            tbSA10.Margin = new System.Windows.Forms.Padding(0);
            tbSA10.Name = "tbSA10";
            tbSA10.Size = new System.Drawing.Size(32, 20);
            tbSA10.TabIndex = 40;
            tbSA10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tbSA10.TextChanged += new System.EventHandler(this.tbSA2_TextChanged);
            tbSA10.Enter += new System.EventHandler(this.tbSA2_Enter);
            tbSA10.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA2_KeyPress);
            tbSA10.Leave += new System.EventHandler(this.tbSA2_Leave);
            // 
            // tbSA9
            // 
            tbSA9.Location = new System.Drawing.Point(169, 315);
            tbSA9.Margin = new System.Windows.Forms.Padding(0);
            tbSA9.Name = "tbSA9";
            tbSA9.Size = new System.Drawing.Size(32, 20);
            tbSA9.TabIndex = 39;
            tbSA9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tbSA9.TextChanged += new System.EventHandler(this.tbSA2_TextChanged);
            tbSA9.Enter += new System.EventHandler(this.tbSA2_Enter);
            tbSA9.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA2_KeyPress);
            tbSA9.Leave += new System.EventHandler(this.tbSA2_Leave);
            // 
            // tbSA8
            // 
            tbSA8.Location = new System.Drawing.Point(169, 296);
            tbSA8.Margin = new System.Windows.Forms.Padding(0);
            tbSA8.Name = "tbSA8";
            tbSA8.Size = new System.Drawing.Size(32, 20);
            tbSA8.TabIndex = 38;
            tbSA8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tbSA8.TextChanged += new System.EventHandler(this.tbSA2_TextChanged);
            tbSA8.Enter += new System.EventHandler(this.tbSA2_Enter);
            tbSA8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA2_KeyPress);
            tbSA8.Leave += new System.EventHandler(this.tbSA2_Leave);
            // 
            // tbSA7
            // 
            tbSA7.Location = new System.Drawing.Point(169, 277);
            tbSA7.Margin = new System.Windows.Forms.Padding(0);
            tbSA7.Name = "tbSA7";
            tbSA7.Size = new System.Drawing.Size(32, 20);
            tbSA7.TabIndex = 37;
            tbSA7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tbSA7.TextChanged += new System.EventHandler(this.tbSA2_TextChanged);
            tbSA7.Enter += new System.EventHandler(this.tbSA2_Enter);
            tbSA7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA2_KeyPress);
            tbSA7.Leave += new System.EventHandler(this.tbSA2_Leave);
            // 
            // tbSA6
            // 
            tbSA6.Location = new System.Drawing.Point(169, 258);
            tbSA6.Margin = new System.Windows.Forms.Padding(0);
            tbSA6.Name = "tbSA6";
            tbSA6.Size = new System.Drawing.Size(32, 20);
            tbSA6.TabIndex = 36;
            tbSA6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tbSA6.TextChanged += new System.EventHandler(this.tbSA2_TextChanged);
            tbSA6.Enter += new System.EventHandler(this.tbSA2_Enter);
            tbSA6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA2_KeyPress);
            tbSA6.Leave += new System.EventHandler(this.tbSA2_Leave);
            // 
            // tbSA5
            // 
            tbSA5.Location = new System.Drawing.Point(169, 239);
            tbSA5.Margin = new System.Windows.Forms.Padding(0);
            tbSA5.Name = "tbSA5";
            tbSA5.Size = new System.Drawing.Size(32, 20);
            tbSA5.TabIndex = 35;
            tbSA5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tbSA5.TextChanged += new System.EventHandler(this.tbSA2_TextChanged);
            tbSA5.Enter += new System.EventHandler(this.tbSA2_Enter);
            tbSA5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA2_KeyPress);
            tbSA5.Leave += new System.EventHandler(this.tbSA2_Leave);
            // 
            // tbSA4
            // 
            tbSA4.Location = new System.Drawing.Point(169, 220);
            tbSA4.Margin = new System.Windows.Forms.Padding(0);
            tbSA4.Name = "tbSA4";
            tbSA4.Size = new System.Drawing.Size(32, 20);
            tbSA4.TabIndex = 34;
            tbSA4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tbSA4.TextChanged += new System.EventHandler(this.tbSA2_TextChanged);
            tbSA4.Enter += new System.EventHandler(this.tbSA2_Enter);
            tbSA4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA2_KeyPress);
            tbSA4.Leave += new System.EventHandler(this.tbSA2_Leave);
            // 
            // tbSA3
            // 
            tbSA3.Location = new System.Drawing.Point(169, 201);
            tbSA3.Margin = new System.Windows.Forms.Padding(0);
            tbSA3.Name = "tbSA3";
            tbSA3.Size = new System.Drawing.Size(32, 20);
            tbSA3.TabIndex = 33;
            tbSA3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tbSA3.TextChanged += new System.EventHandler(this.tbSA2_TextChanged);
            tbSA3.Enter += new System.EventHandler(this.tbSA2_Enter);
            tbSA3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA2_KeyPress);
            tbSA3.Leave += new System.EventHandler(this.tbSA2_Leave);
            // 
            // tbSA2
            // 
            tbSA2.Location = new System.Drawing.Point(169, 182);
            tbSA2.Margin = new System.Windows.Forms.Padding(0);
            tbSA2.Name = "tbSA2";
            tbSA2.Size = new System.Drawing.Size(32, 20);
            tbSA2.TabIndex = 32;
            tbSA2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tbSA2.TextChanged += new System.EventHandler(this.tbSA2_TextChanged);
            tbSA2.Enter += new System.EventHandler(this.tbSA2_Enter);
            tbSA2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA2_KeyPress);
            tbSA2.Leave += new System.EventHandler(this.tbSA2_Leave);
            // 
            // tbSA1
            // 
            tbSA1.Location = new System.Drawing.Point(169, 163);
            tbSA1.Margin = new System.Windows.Forms.Padding(0);
            tbSA1.Name = "tbSA1";
            tbSA1.Size = new System.Drawing.Size(40, 20);
            tbSA1.TabIndex = 31;
            tbSA1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tbSA1.Enter += new System.EventHandler(this.tbSA1_Enter);
            tbSA1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA1_KeyPress);
            tbSA1.Leave += new System.EventHandler(this.tbSA1_Leave);
            // 
            // lblNumBox
            // 
            lblNumBox.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            lblNumBox.Location = new System.Drawing.Point(0, 108);
            lblNumBox.Name = "lblNumBox";
            lblNumBox.Size = new System.Drawing.Size(60, 30);
            lblNumBox.TabIndex = 922;
            lblNumBox.Text = "Number of Boxes";
            lblNumBox.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblFrame
            // 
            lblFrame.AutoSize = true;
            lblFrame.Location = new System.Drawing.Point(219, 166);
            lblFrame.Name = "lblFrame";
            lblFrame.Size = new System.Drawing.Size(84, 13);
            lblFrame.TabIndex = 122;
            lblFrame.Text = "Adapter Frames:";
            // 
            // lblBoxAngle
            // 
            lblBoxAngle.AutoSize = true;
            lblBoxAngle.Location = new System.Drawing.Point(158, 111);
            lblBoxAngle.Name = "lblBoxAngle";
            lblBoxAngle.Size = new System.Drawing.Size(73, 13);
            lblBoxAngle.TabIndex = 920;
            lblBoxAngle.Text = "Box Angles (°)";
            // 
            // grbFrame
            // 
            grbFrame.Controls.Add(this.label11);
            grbFrame.Controls.Add(this.label10);
            grbFrame.Controls.Add(cbFrameBot);
            grbFrame.Controls.Add(cbExtBar);
            grbFrame.Controls.Add(cbRearPoint);
            grbFrame.Controls.Add(lblExtBar);
            grbFrame.Controls.Add(lblRrPnt);
            grbFrame.Controls.Add(cbFrameTop);
            grbFrame.Controls.Add(cbFrontPoint);
            grbFrame.Controls.Add(lblFrPnt);
            grbFrame.Location = new System.Drawing.Point(318, 314);
            grbFrame.Name = "grbFrame";
            grbFrame.Size = new System.Drawing.Size(160, 149);
            grbFrame.TabIndex = 935;
            grbFrame.TabStop = false;
            grbFrame.Text = "Frame Options:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(3, 49);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(26, 13);
            this.label11.TabIndex = 935;
            this.label11.Text = "Bot.";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(2, 23);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(26, 13);
            this.label10.TabIndex = 934;
            this.label10.Text = "Top";
            // 
            // cbFrameBot
            // 
            cbFrameBot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbFrameBot.FormattingEnabled = true;
            cbFrameBot.Items.AddRange(new object[] {
            "No Frame",
            "Array Frame (AF)",
            "Short Frame (SF)",
            "Both (AF + SF)",
            "Both (SF + SF)",
            GS_AF,
            GS_SF});
            cbFrameBot.Location = new System.Drawing.Point(34, 45);
            cbFrameBot.Margin = new System.Windows.Forms.Padding(2);
            cbFrameBot.Name = "cbFrameBot";
            cbFrameBot.Size = new System.Drawing.Size(120, 21);
            cbFrameBot.TabIndex = 933;
            cbFrameBot.SelectedIndexChanged += new System.EventHandler(this.cbFrameBot_SelectedIndexChanged);
            // 
            // cbExtBar
            // 
            cbExtBar.Enabled = false;
            cbExtBar.FormattingEnabled = true;
            cbExtBar.Location = new System.Drawing.Point(110, 124);
            cbExtBar.Margin = new System.Windows.Forms.Padding(2);
            cbExtBar.MaxDropDownItems = 12;
            cbExtBar.Name = "cbExtBar";
            cbExtBar.Size = new System.Drawing.Size(44, 21);
            cbExtBar.TabIndex = 931;
            cbExtBar.SelectedIndexChanged += new System.EventHandler(this.cbExtBar_SelectedIndexChanged);
            // 
            // cbRearPoint
            // 
            cbRearPoint.FormattingEnabled = true;
            cbRearPoint.Items.AddRange(new object[] {
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11"});
            cbRearPoint.Location = new System.Drawing.Point(102, 99);
            cbRearPoint.Margin = new System.Windows.Forms.Padding(2);
            cbRearPoint.MaxDropDownItems = 12;
            cbRearPoint.Name = "cbRearPoint";
            cbRearPoint.Size = new System.Drawing.Size(52, 21);
            cbRearPoint.TabIndex = 91;
            cbRearPoint.SelectedIndexChanged += new System.EventHandler(this.cbRearPoint_SelectedIndexChanged);
            // 
            // lblExtBar
            // 
            lblExtBar.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            lblExtBar.AutoSize = true;
            lblExtBar.Enabled = false;
            lblExtBar.Location = new System.Drawing.Point(3, 126);
            lblExtBar.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblExtBar.Name = "lblExtBar";
            lblExtBar.Size = new System.Drawing.Size(104, 13);
            lblExtBar.TabIndex = 932;
            lblExtBar.Text = "Ext. Bar Attachment:";
            // 
            // lblRrPnt
            // 
            lblRrPnt.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            lblRrPnt.AutoSize = true;
            lblRrPnt.Location = new System.Drawing.Point(3, 101);
            lblRrPnt.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblRrPnt.Name = "lblRrPnt";
            lblRrPnt.Size = new System.Drawing.Size(94, 13);
            lblRrPnt.TabIndex = 930;
            lblRrPnt.Text = "Rear Attach Point:";
            // 
            // cbFrameTop
            // 
            cbFrameTop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbFrameTop.FormattingEnabled = true;
            cbFrameTop.Items.AddRange(new object[] {
            "No Frame",
            "Array Frame (AF)",
            "Short Frame (SF)",
            "Both (AF + SF)",
            "Both (SF + SF)"});
            cbFrameTop.Location = new System.Drawing.Point(34, 19);
            cbFrameTop.Margin = new System.Windows.Forms.Padding(2);
            cbFrameTop.Name = "cbFrameTop";
            cbFrameTop.Size = new System.Drawing.Size(120, 21);
            cbFrameTop.TabIndex = 89;
            cbFrameTop.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbFrame_DrawItem);
            cbFrameTop.SelectedIndexChanged += new System.EventHandler(this.cbFrameTop_SelectedIndexChanged);
            // 
            // cbFrontPoint
            // 
            cbFrontPoint.FormattingEnabled = true;
            cbFrontPoint.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            cbFrontPoint.Location = new System.Drawing.Point(102, 74);
            cbFrontPoint.Margin = new System.Windows.Forms.Padding(2);
            cbFrontPoint.MaxDropDownItems = 11;
            cbFrontPoint.Name = "cbFrontPoint";
            cbFrontPoint.Size = new System.Drawing.Size(52, 21);
            cbFrontPoint.TabIndex = 90;
            cbFrontPoint.SelectedIndexChanged += new System.EventHandler(this.cbFrontPoint_SelectedIndexChanged);
            // 
            // lblFrPnt
            // 
            lblFrPnt.AutoSize = true;
            lblFrPnt.Location = new System.Drawing.Point(2, 77);
            lblFrPnt.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblFrPnt.Name = "lblFrPnt";
            lblFrPnt.Size = new System.Drawing.Size(95, 13);
            lblFrPnt.TabIndex = 928;
            lblFrPnt.Text = "Front Attach Point:";
            // 
            // grbCable
            // 
            grbCable.Controls.Add(tbCableWeight);
            grbCable.Controls.Add(vsbCW);
            grbCable.Controls.Add(lblCableWeight);
            grbCable.Location = new System.Drawing.Point(319, 271);
            grbCable.Name = "grbCable";
            grbCable.Size = new System.Drawing.Size(158, 41);
            grbCable.TabIndex = 934;
            grbCable.TabStop = false;
            grbCable.Text = "Add Cable Weight:";
            // 
            // tbCableWeight
            // 
            tbCableWeight.Location = new System.Drawing.Point(33, 16);
            tbCableWeight.Name = "tbCableWeight";
            tbCableWeight.Size = new System.Drawing.Size(46, 20);
            tbCableWeight.TabIndex = 87;
            tbCableWeight.Text = "0";
            tbCableWeight.Enter += new System.EventHandler(this.tbCableWeight_Enter);
            tbCableWeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCableWeight_KeyPress);
            tbCableWeight.Leave += new System.EventHandler(this.tbCableWeight_Leave);
            // 
            // vsbCW
            // 
            vsbCW.Location = new System.Drawing.Point(79, 16);
            vsbCW.Maximum = 10;
            vsbCW.Name = "vsbCW";
            vsbCW.Size = new System.Drawing.Size(20, 20);
            vsbCW.TabIndex = 88;
            vsbCW.Value = 10;
            vsbCW.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbCW_Scroll);
            // 
            // lblCableWeight
            // 
            lblCableWeight.AutoSize = true;
            lblCableWeight.Location = new System.Drawing.Point(101, 20);
            lblCableWeight.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblCableWeight.Name = "lblCableWeight";
            lblCableWeight.Size = new System.Drawing.Size(26, 13);
            lblCableWeight.TabIndex = 6;
            lblCableWeight.Text = "(lbs)";
            lblCableWeight.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // grbArray
            // 
            grbArray.Controls.Add(lblComprForce);
            grbArray.Controls.Add(lblComprForceLbl);
            grbArray.Controls.Add(lblArrayDepth);
            grbArray.Controls.Add(lblArrayHeight);
            grbArray.Controls.Add(lblFrPntMsg);
            grbArray.Controls.Add(label130);
            grbArray.Controls.Add(lblRigPntSpan);
            grbArray.Controls.Add(label131);
            grbArray.Controls.Add(label121);
            grbArray.Controls.Add(lblTotalWeightSusp);
            grbArray.Controls.Add(label123);
            grbArray.Controls.Add(lblRrFigPntLoad);
            grbArray.Controls.Add(lblRrFigPnt);
            grbArray.Controls.Add(lblFrFigPntLoad);
            grbArray.Controls.Add(lblFrFigPnt);
            grbArray.Controls.Add(label132);
            grbArray.Location = new System.Drawing.Point(318, 465);
            grbArray.Margin = new System.Windows.Forms.Padding(2);
            grbArray.Name = "grbArray";
            grbArray.Padding = new System.Windows.Forms.Padding(2);
            grbArray.Size = new System.Drawing.Size(158, 160);
            grbArray.TabIndex = 933;
            grbArray.TabStop = false;
            grbArray.Text = "Array && Frame Mechanics ";
            // 
            // lblComprForce
            // 
            lblComprForce.AutoSize = true;
            lblComprForce.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblComprForce.ForeColor = System.Drawing.Color.Black;
            lblComprForce.Location = new System.Drawing.Point(99, 77);
            lblComprForce.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblComprForce.Name = "lblComprForce";
            lblComprForce.Size = new System.Drawing.Size(23, 13);
            lblComprForce.TabIndex = 6;
            lblComprForce.Text = "lbs";
            lblComprForce.Visible = false;
            // 
            // lblComprForceLbl
            // 
            lblComprForceLbl.Enabled = false;
            lblComprForceLbl.Location = new System.Drawing.Point(25, 67);
            lblComprForceLbl.Name = "lblComprForceLbl";
            lblComprForceLbl.Size = new System.Drawing.Size(67, 31);
            lblComprForceLbl.TabIndex = 36;
            lblComprForceLbl.Text = "Min. Pull    Back Load:";
            lblComprForceLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblArrayDepth
            // 
            lblArrayDepth.AutoSize = true;
            lblArrayDepth.BackColor = System.Drawing.Color.Transparent;
            lblArrayDepth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblArrayDepth.Location = new System.Drawing.Point(104, 141);
            lblArrayDepth.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblArrayDepth.Name = "lblArrayDepth";
            lblArrayDepth.Size = new System.Drawing.Size(15, 13);
            lblArrayDepth.TabIndex = 35;
            lblArrayDepth.Text = "ft";
            // 
            // lblArrayHeight
            // 
            lblArrayHeight.AutoSize = true;
            lblArrayHeight.BackColor = System.Drawing.Color.Transparent;
            lblArrayHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblArrayHeight.Location = new System.Drawing.Point(104, 124);
            lblArrayHeight.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblArrayHeight.Name = "lblArrayHeight";
            lblArrayHeight.Size = new System.Drawing.Size(15, 13);
            lblArrayHeight.TabIndex = 34;
            lblArrayHeight.Text = "ft";
            // 
            // lblFrPntMsg
            // 
            lblFrPntMsg.AutoSize = true;
            lblFrPntMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblFrPntMsg.ForeColor = System.Drawing.Color.Red;
            lblFrPntMsg.Location = new System.Drawing.Point(9, 24);
            lblFrPntMsg.Name = "lblFrPntMsg";
            lblFrPntMsg.Size = new System.Drawing.Size(23, 13);
            lblFrPntMsg.TabIndex = 8;
            lblFrPntMsg.Text = "lbl1";
            lblFrPntMsg.Visible = false;
            // 
            // label130
            // 
            label130.AutoSize = true;
            label130.BackColor = System.Drawing.Color.Transparent;
            label130.Location = new System.Drawing.Point(35, 141);
            label130.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label130.Name = "label130";
            label130.Size = new System.Drawing.Size(66, 13);
            label130.TabIndex = 33;
            label130.Text = "Array Depth:";
            // 
            // lblRigPntSpan
            // 
            lblRigPntSpan.AutoSize = true;
            lblRigPntSpan.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblRigPntSpan.ForeColor = System.Drawing.Color.Black;
            lblRigPntSpan.Location = new System.Drawing.Point(104, 107);
            lblRigPntSpan.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblRigPntSpan.Name = "lblRigPntSpan";
            lblRigPntSpan.Size = new System.Drawing.Size(15, 13);
            lblRigPntSpan.TabIndex = 7;
            lblRigPntSpan.Text = "ft";
            // 
            // label131
            // 
            label131.AutoSize = true;
            label131.BackColor = System.Drawing.Color.Transparent;
            label131.Location = new System.Drawing.Point(33, 124);
            label131.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label131.Name = "label131";
            label131.Size = new System.Drawing.Size(68, 13);
            label131.TabIndex = 32;
            label131.Text = "Array Height:";
            // 
            // label121
            // 
            label121.AutoSize = true;
            label121.Location = new System.Drawing.Point(5, 107);
            label121.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label121.Name = "label121";
            label121.Size = new System.Drawing.Size(96, 13);
            label121.TabIndex = 6;
            label121.Text = "Attach Point Span:";
            // 
            // lblTotalWeightSusp
            // 
            lblTotalWeightSusp.AutoSize = true;
            lblTotalWeightSusp.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblTotalWeightSusp.ForeColor = System.Drawing.Color.Black;
            lblTotalWeightSusp.Location = new System.Drawing.Point(99, 51);
            lblTotalWeightSusp.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblTotalWeightSusp.Name = "lblTotalWeightSusp";
            lblTotalWeightSusp.Size = new System.Drawing.Size(23, 13);
            lblTotalWeightSusp.TabIndex = 5;
            lblTotalWeightSusp.Text = "lbs";
            // 
            // label123
            // 
            label123.AutoSize = true;
            label123.Location = new System.Drawing.Point(24, 51);
            label123.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label123.Name = "label123";
            label123.Size = new System.Drawing.Size(71, 13);
            label123.TabIndex = 4;
            label123.Text = "Total Weight:";
            label123.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblRrFigPntLoad
            // 
            lblRrFigPntLoad.AutoSize = true;
            lblRrFigPntLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblRrFigPntLoad.ForeColor = System.Drawing.Color.Black;
            lblRrFigPntLoad.Location = new System.Drawing.Point(99, 34);
            lblRrFigPntLoad.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblRrFigPntLoad.Name = "lblRrFigPntLoad";
            lblRrFigPntLoad.Size = new System.Drawing.Size(23, 13);
            lblRrFigPntLoad.TabIndex = 3;
            lblRrFigPntLoad.Text = "lbs";
            // 
            // lblRrFigPnt
            // 
            lblRrFigPnt.AutoSize = true;
            lblRrFigPnt.Location = new System.Drawing.Point(8, 34);
            lblRrFigPnt.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblRrFigPnt.Name = "lblRrFigPnt";
            lblRrFigPnt.Size = new System.Drawing.Size(87, 13);
            lblRrFigPnt.TabIndex = 2;
            lblRrFigPnt.Text = "Rear Point Load:";
            lblRrFigPnt.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblFrFigPntLoad
            // 
            lblFrFigPntLoad.AutoSize = true;
            lblFrFigPntLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblFrFigPntLoad.ForeColor = System.Drawing.Color.Black;
            lblFrFigPntLoad.Location = new System.Drawing.Point(99, 17);
            lblFrFigPntLoad.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblFrFigPntLoad.Name = "lblFrFigPntLoad";
            lblFrFigPntLoad.Size = new System.Drawing.Size(23, 13);
            lblFrFigPntLoad.TabIndex = 1;
            lblFrFigPntLoad.Text = "lbs";
            // 
            // lblFrFigPnt
            // 
            lblFrFigPnt.AutoSize = true;
            lblFrFigPnt.Location = new System.Drawing.Point(7, 17);
            lblFrFigPnt.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblFrFigPnt.Name = "lblFrFigPnt";
            lblFrFigPnt.Size = new System.Drawing.Size(88, 13);
            lblFrFigPnt.TabIndex = 0;
            lblFrFigPnt.Text = "Front Point Load:";
            lblFrFigPnt.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label132
            // 
            label132.AutoSize = true;
            label132.BackColor = System.Drawing.Color.Transparent;
            label132.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label132.ForeColor = System.Drawing.Color.Silver;
            label132.Location = new System.Drawing.Point(10, 90);
            label132.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label132.Name = "label132";
            label132.Size = new System.Drawing.Size(143, 13);
            label132.TabIndex = 31;
            label132.Text = "                                  ";
            label132.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // grbSinglePnt
            // 
            grbSinglePnt.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            grbSinglePnt.Controls.Add(rbSinglePointYes);
            grbSinglePnt.Controls.Add(rbSinglePointNo);
            grbSinglePnt.Location = new System.Drawing.Point(318, 234);
            grbSinglePnt.Margin = new System.Windows.Forms.Padding(2);
            grbSinglePnt.Name = "grbSinglePnt";
            grbSinglePnt.Padding = new System.Windows.Forms.Padding(2);
            grbSinglePnt.Size = new System.Drawing.Size(160, 36);
            grbSinglePnt.TabIndex = 926;
            grbSinglePnt.TabStop = false;
            grbSinglePnt.Text = "Single Point Suspend:";
            // 
            // rbSinglePointYes
            // 
            rbSinglePointYes.AutoSize = true;
            rbSinglePointYes.Location = new System.Drawing.Point(81, 15);
            rbSinglePointYes.Margin = new System.Windows.Forms.Padding(2);
            rbSinglePointYes.Name = "rbSinglePointYes";
            rbSinglePointYes.Size = new System.Drawing.Size(43, 17);
            rbSinglePointYes.TabIndex = 86;
            rbSinglePointYes.TabStop = true;
            rbSinglePointYes.Text = "Yes";
            rbSinglePointYes.UseVisualStyleBackColor = true;
            // 
            // rbSinglePointNo
            // 
            rbSinglePointNo.AutoSize = true;
            rbSinglePointNo.Location = new System.Drawing.Point(37, 15);
            rbSinglePointNo.Margin = new System.Windows.Forms.Padding(2);
            rbSinglePointNo.Name = "rbSinglePointNo";
            rbSinglePointNo.Size = new System.Drawing.Size(39, 17);
            rbSinglePointNo.TabIndex = 85;
            rbSinglePointNo.TabStop = true;
            rbSinglePointNo.Text = "No";
            rbSinglePointNo.UseVisualStyleBackColor = true;
            rbSinglePointNo.CheckedChanged += new System.EventHandler(this.rbSinglePointNo_CheckedChanged);
            // 
            // grbRevTopFr
            // 
            grbRevTopFr.Controls.Add(rbRevTopFrYes);
            grbRevTopFr.Controls.Add(rbRevTopFrNo);
            grbRevTopFr.Location = new System.Drawing.Point(318, 197);
            grbRevTopFr.Margin = new System.Windows.Forms.Padding(2);
            grbRevTopFr.Name = "grbRevTopFr";
            grbRevTopFr.Padding = new System.Windows.Forms.Padding(2);
            grbRevTopFr.Size = new System.Drawing.Size(160, 36);
            grbRevTopFr.TabIndex = 925;
            grbRevTopFr.TabStop = false;
            grbRevTopFr.Text = StrRevTopFr;
            // 
            // rbRevTopFrYes
            // 
            rbRevTopFrYes.AutoSize = true;
            rbRevTopFrYes.Location = new System.Drawing.Point(81, 15);
            rbRevTopFrYes.Margin = new System.Windows.Forms.Padding(2);
            rbRevTopFrYes.Name = "rbRevTopFrYes";
            rbRevTopFrYes.Size = new System.Drawing.Size(43, 17);
            rbRevTopFrYes.TabIndex = 84;
            rbRevTopFrYes.TabStop = true;
            rbRevTopFrYes.Text = "Yes";
            rbRevTopFrYes.UseVisualStyleBackColor = true;
            // 
            // rbRevTopFrNo
            // 
            rbRevTopFrNo.AutoSize = true;
            rbRevTopFrNo.Location = new System.Drawing.Point(37, 15);
            rbRevTopFrNo.Margin = new System.Windows.Forms.Padding(2);
            rbRevTopFrNo.Name = "rbRevTopFrNo";
            rbRevTopFrNo.Size = new System.Drawing.Size(39, 17);
            rbRevTopFrNo.TabIndex = 83;
            rbRevTopFrNo.TabStop = true;
            rbRevTopFrNo.Text = "No";
            rbRevTopFrNo.UseVisualStyleBackColor = true;
            rbRevTopFrNo.CheckedChanged += new System.EventHandler(this.rbRevTopFrNo_CheckedChanged);
            // 
            // grbDFact
            // 
            grbDFact.Controls.Add(rbDF10_1);
            grbDFact.Controls.Add(rbDF7_1);
            grbDFact.Controls.Add(rbDF5_1);
            grbDFact.Location = new System.Drawing.Point(318, 160);
            grbDFact.Name = "grbDFact";
            grbDFact.Size = new System.Drawing.Size(160, 36);
            grbDFact.TabIndex = 924;
            grbDFact.TabStop = false;
            grbDFact.Text = "Design Factor";
            // 
            // rbDF10_1
            // 
            rbDF10_1.AutoSize = true;
            rbDF10_1.Location = new System.Drawing.Point(102, 15);
            rbDF10_1.Name = "rbDF10_1";
            rbDF10_1.Size = new System.Drawing.Size(46, 17);
            rbDF10_1.TabIndex = 82;
            rbDF10_1.TabStop = true;
            rbDF10_1.Text = "10:1";
            rbDF10_1.UseVisualStyleBackColor = true;
            rbDF10_1.CheckedChanged += new System.EventHandler(this.rbDF10_1_CheckedChanged);
            // 
            // rbDF7_1
            // 
            rbDF7_1.AutoSize = true;
            rbDF7_1.Location = new System.Drawing.Point(55, 15);
            rbDF7_1.Name = "rbDF7_1";
            rbDF7_1.Size = new System.Drawing.Size(40, 17);
            rbDF7_1.TabIndex = 81;
            rbDF7_1.TabStop = true;
            rbDF7_1.Text = "7:1";
            rbDF7_1.UseVisualStyleBackColor = true;
            rbDF7_1.CheckedChanged += new System.EventHandler(this.rbDF7_1_CheckedChanged);
            // 
            // rbDF5_1
            // 
            rbDF5_1.AutoSize = true;
            rbDF5_1.Location = new System.Drawing.Point(8, 15);
            rbDF5_1.Name = "rbDF5_1";
            rbDF5_1.Size = new System.Drawing.Size(40, 17);
            rbDF5_1.TabIndex = 80;
            rbDF5_1.TabStop = true;
            rbDF5_1.Text = "5:1";
            rbDF5_1.UseVisualStyleBackColor = true;
            rbDF5_1.CheckedChanged += new System.EventHandler(this.rbDF5_1_CheckedChanged);
            // 
            // grbClust
            // 
            grbClust.Controls.Add(cbClusterType);
            grbClust.Location = new System.Drawing.Point(318, 115);
            grbClust.Margin = new System.Windows.Forms.Padding(2);
            grbClust.Name = "grbClust";
            grbClust.Padding = new System.Windows.Forms.Padding(2);
            grbClust.Size = new System.Drawing.Size(160, 44);
            grbClust.TabIndex = 63;
            grbClust.TabStop = false;
            grbClust.Text = "Cluster Type";
            // 
            // cbClusterType
            // 
            cbClusterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbClusterType.FormattingEnabled = true;
            cbClusterType.Items.AddRange(new object[] {
            "Flown",
            "Ground Stack",
            "Ground Stack On-End"});
            cbClusterType.Location = new System.Drawing.Point(5, 16);
            cbClusterType.Name = "cbClusterType";
            cbClusterType.Size = new System.Drawing.Size(150, 21);
            cbClusterType.TabIndex = 82;
            cbClusterType.SelectedIndexChanged += new System.EventHandler(this.cbClusterType_SelectedIndexChanged);
            // 
            // lblFrame23
            // 
            lblFrame23.AutoSize = true;
            lblFrame23.Location = new System.Drawing.Point(304, 605);
            lblFrame23.Name = "lblFrame23";
            lblFrame23.Size = new System.Drawing.Size(33, 13);
            lblFrame23.TabIndex = 183;
            lblFrame23.Text = "Label";
            lblFrame23.Visible = false;
            // 
            // lblFrame22
            // 
            lblFrame22.AutoSize = true;
            lblFrame22.Location = new System.Drawing.Point(304, 587);
            lblFrame22.Name = "lblFrame22";
            lblFrame22.Size = new System.Drawing.Size(33, 13);
            lblFrame22.TabIndex = 182;
            lblFrame22.Text = "Label";
            lblFrame22.Visible = false;
            // 
            // lblFrame21
            // 
            lblFrame21.AutoSize = true;
            lblFrame21.Location = new System.Drawing.Point(304, 568);
            lblFrame21.Name = "lblFrame21";
            lblFrame21.Size = new System.Drawing.Size(33, 13);
            lblFrame21.TabIndex = 181;
            lblFrame21.Text = "Label";
            lblFrame21.Visible = false;
            // 
            // lblFrame20
            // 
            lblFrame20.AutoSize = true;
            lblFrame20.Location = new System.Drawing.Point(304, 548);
            lblFrame20.Name = "lblFrame20";
            lblFrame20.Size = new System.Drawing.Size(33, 13);
            lblFrame20.TabIndex = 180;
            lblFrame20.Text = "Label";
            lblFrame20.Visible = false;
            // 
            // lblFrame19
            // 
            lblFrame19.AutoSize = true;
            lblFrame19.Location = new System.Drawing.Point(304, 529);
            lblFrame19.Name = "lblFrame19";
            lblFrame19.Size = new System.Drawing.Size(33, 13);
            lblFrame19.TabIndex = 179;
            lblFrame19.Text = "Label";
            lblFrame19.Visible = false;
            // 
            // lblFrame18
            // 
            lblFrame18.AutoSize = true;
            lblFrame18.Location = new System.Drawing.Point(304, 510);
            lblFrame18.Name = "lblFrame18";
            lblFrame18.Size = new System.Drawing.Size(33, 13);
            lblFrame18.TabIndex = 178;
            lblFrame18.Text = "Label";
            lblFrame18.Visible = false;
            // 
            // lblFrame17
            // 
            lblFrame17.AutoSize = true;
            lblFrame17.Location = new System.Drawing.Point(304, 491);
            lblFrame17.Name = "lblFrame17";
            lblFrame17.Size = new System.Drawing.Size(33, 13);
            lblFrame17.TabIndex = 139;
            lblFrame17.Text = "Label";
            lblFrame17.Visible = false;
            // 
            // lblFrame16
            // 
            lblFrame16.AutoSize = true;
            lblFrame16.Location = new System.Drawing.Point(304, 472);
            lblFrame16.Name = "lblFrame16";
            lblFrame16.Size = new System.Drawing.Size(33, 13);
            lblFrame16.TabIndex = 138;
            lblFrame16.Text = "Label";
            lblFrame16.Visible = false;
            // 
            // lblFrame15
            // 
            lblFrame15.AutoSize = true;
            lblFrame15.Location = new System.Drawing.Point(304, 453);
            lblFrame15.Name = "lblFrame15";
            lblFrame15.Size = new System.Drawing.Size(33, 13);
            lblFrame15.TabIndex = 137;
            lblFrame15.Text = "Label";
            lblFrame15.Visible = false;
            // 
            // lblFrame14
            // 
            lblFrame14.AutoSize = true;
            lblFrame14.Location = new System.Drawing.Point(304, 434);
            lblFrame14.Name = "lblFrame14";
            lblFrame14.Size = new System.Drawing.Size(33, 13);
            lblFrame14.TabIndex = 136;
            lblFrame14.Text = "Label";
            lblFrame14.Visible = false;
            // 
            // lblFrame13
            // 
            lblFrame13.AutoSize = true;
            lblFrame13.Location = new System.Drawing.Point(304, 416);
            lblFrame13.Name = "lblFrame13";
            lblFrame13.Size = new System.Drawing.Size(33, 13);
            lblFrame13.TabIndex = 135;
            lblFrame13.Text = "Label";
            lblFrame13.Visible = false;
            // 
            // lblFrame12
            // 
            lblFrame12.AutoSize = true;
            lblFrame12.Location = new System.Drawing.Point(304, 398);
            lblFrame12.Name = "lblFrame12";
            lblFrame12.Size = new System.Drawing.Size(33, 13);
            lblFrame12.TabIndex = 134;
            lblFrame12.Text = "Label";
            lblFrame12.Visible = false;
            // 
            // lblFrame11
            // 
            lblFrame11.AutoSize = true;
            lblFrame11.Location = new System.Drawing.Point(304, 377);
            lblFrame11.Name = "lblFrame11";
            lblFrame11.Size = new System.Drawing.Size(33, 13);
            lblFrame11.TabIndex = 133;
            lblFrame11.Text = "Label";
            lblFrame11.Visible = false;
            // 
            // lblFrame10
            // 
            lblFrame10.AutoSize = true;
            lblFrame10.Location = new System.Drawing.Point(304, 358);
            lblFrame10.Name = "lblFrame10";
            lblFrame10.Size = new System.Drawing.Size(33, 13);
            lblFrame10.TabIndex = 132;
            lblFrame10.Text = "Label";
            lblFrame10.Visible = false;
            // 
            // lblFrame9
            // 
            lblFrame9.AutoSize = true;
            lblFrame9.Location = new System.Drawing.Point(304, 340);
            lblFrame9.Name = "lblFrame9";
            lblFrame9.Size = new System.Drawing.Size(33, 13);
            lblFrame9.TabIndex = 131;
            lblFrame9.Text = "Label";
            lblFrame9.Visible = false;
            // 
            // lblFrame8
            // 
            lblFrame8.AutoSize = true;
            lblFrame8.Location = new System.Drawing.Point(304, 321);
            lblFrame8.Name = "lblFrame8";
            lblFrame8.Size = new System.Drawing.Size(33, 13);
            lblFrame8.TabIndex = 130;
            lblFrame8.Text = "Label";
            lblFrame8.Visible = false;
            // 
            // lblFrame7
            // 
            lblFrame7.AutoSize = true;
            lblFrame7.Location = new System.Drawing.Point(304, 303);
            lblFrame7.Name = "lblFrame7";
            lblFrame7.Size = new System.Drawing.Size(33, 13);
            lblFrame7.TabIndex = 129;
            lblFrame7.Text = "Label";
            lblFrame7.Visible = false;
            // 
            // lblFrame6
            // 
            lblFrame6.AutoSize = true;
            lblFrame6.Location = new System.Drawing.Point(304, 283);
            lblFrame6.Name = "lblFrame6";
            lblFrame6.Size = new System.Drawing.Size(33, 13);
            lblFrame6.TabIndex = 128;
            lblFrame6.Text = "Label";
            lblFrame6.Visible = false;
            // 
            // lblFrame5
            // 
            lblFrame5.AutoSize = true;
            lblFrame5.Location = new System.Drawing.Point(304, 265);
            lblFrame5.Name = "lblFrame5";
            lblFrame5.Size = new System.Drawing.Size(33, 13);
        }
    }
}

#pragma warning restore 1591
