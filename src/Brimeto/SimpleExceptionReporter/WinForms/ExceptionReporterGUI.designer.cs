namespace Brimeto.SimpleExceptionReporter.WinForms
{
    partial class ExceptionReporterGUI
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.reportContainer = new System.Windows.Forms.TableLayoutPanel();
            this.tBoxDescription = new System.Windows.Forms.TextBox();
            this.lUserExplanation = new System.Windows.Forms.Label();
            this.reportTabMailContainer = new System.Windows.Forms.FlowLayoutPanel();
            this.lUserEmail = new System.Windows.Forms.Label();
            this.tBoxEmail = new System.Windows.Forms.TextBox();
            this.sendButton = new System.Windows.Forms.Button();
            this.tabContainer = new System.Windows.Forms.TabControl();
            this.ReportTab = new System.Windows.Forms.TabPage();
            this.AttachmentsTab = new System.Windows.Forms.TabPage();
            this.AttachmentsTabContainer = new System.Windows.Forms.TableLayoutPanel();
            this.AttachmentsGV = new System.Windows.Forms.DataGridView();
            this.doSend = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Filename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileDir = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Reason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.attachFileButton = new System.Windows.Forms.Button();
            this.ContactTab = new System.Windows.Forms.TabPage();
            this.contactTabContainer = new System.Windows.Forms.TableLayoutPanel();
            this.lCompanyName = new System.Windows.Forms.Label();
            this.lContactTop = new System.Windows.Forms.Label();
            this.contactTabInnerContainer = new System.Windows.Forms.TableLayoutPanel();
            this.lCompanyLogo = new System.Windows.Forms.Label();
            this.contactTabCompanyContainer = new System.Windows.Forms.TableLayoutPanel();
            this.labelFax = new System.Windows.Forms.Label();
            this.labelWeb = new System.Windows.Forms.Label();
            this.lCompanyWeb = new System.Windows.Forms.LinkLabel();
            this.labelCompanyEmail = new System.Windows.Forms.Label();
            this.lCompanyEmail = new System.Windows.Forms.LinkLabel();
            this.labelPhone = new System.Windows.Forms.Label();
            this.tBoxCompanyFax = new System.Windows.Forms.TextBox();
            this.tBoxCompanyPhone = new System.Windows.Forms.TextBox();
            this.DebugTab = new System.Windows.Forms.TabPage();
            this.debugBox = new System.Windows.Forms.TextBox();
            this.outerContainer = new System.Windows.Forms.TableLayoutPanel();
            this.reportTitleContainer = new System.Windows.Forms.TableLayoutPanel();
            this.lTitle = new System.Windows.Forms.Label();
            this.tBoxException = new System.Windows.Forms.TextBox();
            this.FooterContainer = new System.Windows.Forms.TableLayoutPanel();
            this.processContainer = new System.Windows.Forms.FlowLayoutPanel();
            this.pBar = new System.Windows.Forms.ProgressBar();
            this.lProcess = new System.Windows.Forms.Label();
            this.reportContainer.SuspendLayout();
            this.reportTabMailContainer.SuspendLayout();
            this.tabContainer.SuspendLayout();
            this.ReportTab.SuspendLayout();
            this.AttachmentsTab.SuspendLayout();
            this.AttachmentsTabContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AttachmentsGV)).BeginInit();
            this.ContactTab.SuspendLayout();
            this.contactTabContainer.SuspendLayout();
            this.contactTabInnerContainer.SuspendLayout();
            this.contactTabCompanyContainer.SuspendLayout();
            this.DebugTab.SuspendLayout();
            this.outerContainer.SuspendLayout();
            this.reportTitleContainer.SuspendLayout();
            this.FooterContainer.SuspendLayout();
            this.processContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // reportContainer
            // 
            this.reportContainer.AutoSize = true;
            this.reportContainer.ColumnCount = 1;
            this.reportContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.reportContainer.Controls.Add(this.tBoxDescription, 0, 1);
            this.reportContainer.Controls.Add(this.lUserExplanation, 0, 0);
            this.reportContainer.Controls.Add(this.reportTabMailContainer, 0, 2);
            this.reportContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportContainer.Location = new System.Drawing.Point(0, 0);
            this.reportContainer.Name = "reportContainer";
            this.reportContainer.RowCount = 4;
            this.reportContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.reportContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.reportContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.reportContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.reportContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.reportContainer.Size = new System.Drawing.Size(476, 185);
            this.reportContainer.TabIndex = 1;
            // 
            // tBoxDescription
            // 
            this.tBoxDescription.BackColor = System.Drawing.Color.Cornsilk;
            this.tBoxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tBoxDescription.Location = new System.Drawing.Point(3, 19);
            this.tBoxDescription.Multiline = true;
            this.tBoxDescription.Name = "tBoxDescription";
            this.tBoxDescription.Size = new System.Drawing.Size(470, 137);
            this.tBoxDescription.TabIndex = 2;
            // 
            // lUserExplanation
            // 
            this.lUserExplanation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lUserExplanation.AutoSize = true;
            this.lUserExplanation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lUserExplanation.Location = new System.Drawing.Point(3, 0);
            this.lUserExplanation.Name = "lUserExplanation";
            this.lUserExplanation.Size = new System.Drawing.Size(161, 16);
            this.lUserExplanation.TabIndex = 3;
            this.lUserExplanation.Text = "UserExplanationLabel";
            // 
            // reportTabMailContainer
            // 
            this.reportTabMailContainer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.reportTabMailContainer.AutoSize = true;
            this.reportTabMailContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.reportTabMailContainer.Controls.Add(this.lUserEmail);
            this.reportTabMailContainer.Controls.Add(this.tBoxEmail);
            this.reportTabMailContainer.Location = new System.Drawing.Point(0, 159);
            this.reportTabMailContainer.Margin = new System.Windows.Forms.Padding(0);
            this.reportTabMailContainer.Name = "reportTabMailContainer";
            this.reportTabMailContainer.Size = new System.Drawing.Size(301, 26);
            this.reportTabMailContainer.TabIndex = 4;
            // 
            // lUserEmail
            // 
            this.lUserEmail.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lUserEmail.AutoSize = true;
            this.lUserEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lUserEmail.Location = new System.Drawing.Point(3, 5);
            this.lUserEmail.Name = "lUserEmail";
            this.lUserEmail.Size = new System.Drawing.Size(119, 16);
            this.lUserEmail.TabIndex = 5;
            this.lUserEmail.Text = "UserEmailLabel";
            // 
            // tBoxEmail
            // 
            this.tBoxEmail.BackColor = System.Drawing.Color.Cornsilk;
            this.tBoxEmail.Location = new System.Drawing.Point(128, 3);
            this.tBoxEmail.Name = "tBoxEmail";
            this.tBoxEmail.Size = new System.Drawing.Size(170, 20);
            this.tBoxEmail.TabIndex = 6;
            // 
            // sendButton
            // 
            this.sendButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.sendButton.AutoSize = true;
            this.sendButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.sendButton.Location = new System.Drawing.Point(221, 3);
            this.sendButton.Name = "sendButton";
            this.sendButton.Size = new System.Drawing.Size(42, 23);
            this.sendButton.TabIndex = 5;
            this.sendButton.Text = "Send";
            this.sendButton.UseVisualStyleBackColor = true;
            this.sendButton.Click += new System.EventHandler(this.send_Click);
            // 
            // tabContainer
            // 
            this.tabContainer.Controls.Add(this.ReportTab);
            this.tabContainer.Controls.Add(this.AttachmentsTab);
            this.tabContainer.Controls.Add(this.ContactTab);
            this.tabContainer.Controls.Add(this.DebugTab);
            this.tabContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabContainer.Location = new System.Drawing.Point(0, 141);
            this.tabContainer.Margin = new System.Windows.Forms.Padding(0);
            this.tabContainer.Name = "tabContainer";
            this.tabContainer.SelectedIndex = 0;
            this.tabContainer.Size = new System.Drawing.Size(484, 211);
            this.tabContainer.TabIndex = 2;
            // 
            // ReportTab
            // 
            this.ReportTab.Controls.Add(this.reportContainer);
            this.ReportTab.Location = new System.Drawing.Point(4, 22);
            this.ReportTab.Margin = new System.Windows.Forms.Padding(0);
            this.ReportTab.Name = "ReportTab";
            this.ReportTab.Size = new System.Drawing.Size(476, 185);
            this.ReportTab.TabIndex = 0;
            this.ReportTab.Text = "ReportTab";
            this.ReportTab.UseVisualStyleBackColor = true;
            // 
            // AttachmentsTab
            // 
            this.AttachmentsTab.Controls.Add(this.AttachmentsTabContainer);
            this.AttachmentsTab.Location = new System.Drawing.Point(4, 22);
            this.AttachmentsTab.Margin = new System.Windows.Forms.Padding(0);
            this.AttachmentsTab.Name = "AttachmentsTab";
            this.AttachmentsTab.Size = new System.Drawing.Size(476, 185);
            this.AttachmentsTab.TabIndex = 3;
            this.AttachmentsTab.Text = "AttachmentsTab";
            this.AttachmentsTab.UseVisualStyleBackColor = true;
            // 
            // AttachmentsTabContainer
            // 
            this.AttachmentsTabContainer.ColumnCount = 1;
            this.AttachmentsTabContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.AttachmentsTabContainer.Controls.Add(this.AttachmentsGV, 0, 0);
            this.AttachmentsTabContainer.Controls.Add(this.attachFileButton, 0, 1);
            this.AttachmentsTabContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AttachmentsTabContainer.Location = new System.Drawing.Point(0, 0);
            this.AttachmentsTabContainer.Margin = new System.Windows.Forms.Padding(0);
            this.AttachmentsTabContainer.Name = "AttachmentsTabContainer";
            this.AttachmentsTabContainer.RowCount = 2;
            this.AttachmentsTabContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.AttachmentsTabContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.AttachmentsTabContainer.Size = new System.Drawing.Size(476, 185);
            this.AttachmentsTabContainer.TabIndex = 0;
            // 
            // AttachmentsGV
            // 
            this.AttachmentsGV.AllowUserToAddRows = false;
            this.AttachmentsGV.AllowUserToDeleteRows = false;
            this.AttachmentsGV.AllowUserToResizeRows = false;
            this.AttachmentsGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.AttachmentsGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.doSend,
            this.Filename,
            this.FileDir,
            this.Reason});
            this.AttachmentsGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AttachmentsGV.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.AttachmentsGV.Location = new System.Drawing.Point(0, 0);
            this.AttachmentsGV.Margin = new System.Windows.Forms.Padding(0);
            this.AttachmentsGV.Name = "AttachmentsGV";
            this.AttachmentsGV.RowHeadersVisible = false;
            this.AttachmentsGV.Size = new System.Drawing.Size(476, 156);
            this.AttachmentsGV.TabIndex = 0;
            // 
            // doSend
            // 
            this.doSend.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.doSend.HeaderText = "Send";
            this.doSend.Name = "doSend";
            this.doSend.Width = 38;
            // 
            // Filename
            // 
            this.Filename.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Filename.FillWeight = 30F;
            this.Filename.HeaderText = "FileName";
            this.Filename.Name = "Filename";
            this.Filename.ReadOnly = true;
            // 
            // FileDir
            // 
            this.FileDir.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.FileDir.FillWeight = 30F;
            this.FileDir.HeaderText = "Directory";
            this.FileDir.Name = "FileDir";
            this.FileDir.ReadOnly = true;
            // 
            // Reason
            // 
            this.Reason.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Reason.FillWeight = 40F;
            this.Reason.HeaderText = "ReasonAdded";
            this.Reason.Name = "Reason";
            this.Reason.ReadOnly = true;
            // 
            // attachFileButton
            // 
            this.attachFileButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.attachFileButton.AutoSize = true;
            this.attachFileButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.attachFileButton.Location = new System.Drawing.Point(198, 159);
            this.attachFileButton.Name = "attachFileButton";
            this.attachFileButton.Size = new System.Drawing.Size(79, 23);
            this.attachFileButton.TabIndex = 1;
            this.attachFileButton.Text = "AttachButton";
            this.attachFileButton.UseVisualStyleBackColor = true;
            this.attachFileButton.Click += new System.EventHandler(this.attach_Click);
            // 
            // ContactTab
            // 
            this.ContactTab.Controls.Add(this.contactTabContainer);
            this.ContactTab.Location = new System.Drawing.Point(4, 22);
            this.ContactTab.Margin = new System.Windows.Forms.Padding(0);
            this.ContactTab.Name = "ContactTab";
            this.ContactTab.Size = new System.Drawing.Size(476, 185);
            this.ContactTab.TabIndex = 1;
            this.ContactTab.Text = "ContactTab";
            this.ContactTab.UseVisualStyleBackColor = true;
            // 
            // contactTabContainer
            // 
            this.contactTabContainer.ColumnCount = 1;
            this.contactTabContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.contactTabContainer.Controls.Add(this.lCompanyName, 0, 0);
            this.contactTabContainer.Controls.Add(this.lContactTop, 0, 1);
            this.contactTabContainer.Controls.Add(this.contactTabInnerContainer, 0, 2);
            this.contactTabContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contactTabContainer.Location = new System.Drawing.Point(0, 0);
            this.contactTabContainer.Margin = new System.Windows.Forms.Padding(0);
            this.contactTabContainer.Name = "contactTabContainer";
            this.contactTabContainer.RowCount = 3;
            this.contactTabContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.contactTabContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.contactTabContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.contactTabContainer.Size = new System.Drawing.Size(476, 185);
            this.contactTabContainer.TabIndex = 0;
            // 
            // lCompanyName
            // 
            this.lCompanyName.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lCompanyName.AutoSize = true;
            this.lCompanyName.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lCompanyName.Location = new System.Drawing.Point(150, 0);
            this.lCompanyName.Name = "lCompanyName";
            this.lCompanyName.Size = new System.Drawing.Size(176, 25);
            this.lCompanyName.TabIndex = 0;
            this.lCompanyName.Text = "lCompanyName";
            // 
            // lContactTop
            // 
            this.lContactTop.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lContactTop.AutoSize = true;
            this.lContactTop.Location = new System.Drawing.Point(3, 25);
            this.lContactTop.Name = "lContactTop";
            this.lContactTop.Size = new System.Drawing.Size(106, 13);
            this.lContactTop.TabIndex = 1;
            this.lContactTop.Text = "ContactMessageTop";
            // 
            // contactTabInnerContainer
            // 
            this.contactTabInnerContainer.ColumnCount = 2;
            this.contactTabInnerContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.contactTabInnerContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 260));
            this.contactTabInnerContainer.Controls.Add(this.lCompanyLogo, 1, 0);
            this.contactTabInnerContainer.Controls.Add(this.contactTabCompanyContainer, 0, 0);
            this.contactTabInnerContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contactTabInnerContainer.Location = new System.Drawing.Point(0, 38);
            this.contactTabInnerContainer.Margin = new System.Windows.Forms.Padding(0);
            this.contactTabInnerContainer.Name = "contactTabInnerContainer";
            this.contactTabInnerContainer.RowCount = 2;
            this.contactTabInnerContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.contactTabInnerContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.contactTabInnerContainer.Size = new System.Drawing.Size(476, 147);
            this.contactTabInnerContainer.TabIndex = 2;
            // 
            // lCompanyLogo
            // 
            this.lCompanyLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lCompanyLogo.Image = global::Brimeto.SimpleExceptionReporter.WinForms.Properties.Resources.brimeto;
            this.lCompanyLogo.Location = new System.Drawing.Point(219, 0);
            this.lCompanyLogo.Name = "lCompanyLogo";
            this.lCompanyLogo.Size = new System.Drawing.Size(254, 171);
            this.lCompanyLogo.TabIndex = 0;
            // 
            // contactTabCompanyContainer
            // 
            this.contactTabCompanyContainer.ColumnCount = 2;
            this.contactTabCompanyContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.contactTabCompanyContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.contactTabCompanyContainer.Controls.Add(this.labelFax, 0, 5);
            this.contactTabCompanyContainer.Controls.Add(this.labelWeb, 0, 2);
            this.contactTabCompanyContainer.Controls.Add(this.lCompanyWeb, 1, 2);
            this.contactTabCompanyContainer.Controls.Add(this.labelCompanyEmail, 0, 1);
            this.contactTabCompanyContainer.Controls.Add(this.lCompanyEmail, 1, 1);
            this.contactTabCompanyContainer.Controls.Add(this.labelPhone, 0, 4);
            this.contactTabCompanyContainer.Controls.Add(this.tBoxCompanyFax, 1, 5);
            this.contactTabCompanyContainer.Controls.Add(this.tBoxCompanyPhone, 1, 4);
            this.contactTabCompanyContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contactTabCompanyContainer.Location = new System.Drawing.Point(0, 0);
            this.contactTabCompanyContainer.Margin = new System.Windows.Forms.Padding(0);
            this.contactTabCompanyContainer.Name = "contactTabCompanyContainer";
            this.contactTabCompanyContainer.RowCount = 7;
            this.contactTabCompanyContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.contactTabCompanyContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.contactTabCompanyContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.contactTabCompanyContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.contactTabCompanyContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.contactTabCompanyContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.contactTabCompanyContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.contactTabCompanyContainer.Size = new System.Drawing.Size(216, 171);
            this.contactTabCompanyContainer.TabIndex = 1;
            // 
            // labelFax
            // 
            this.labelFax.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelFax.AutoSize = true;
            this.labelFax.Location = new System.Drawing.Point(3, 127);
            this.labelFax.Name = "labelFax";
            this.labelFax.Size = new System.Drawing.Size(50, 13);
            this.labelFax.TabIndex = 6;
            this.labelFax.Text = "FaxLabel";
            // 
            // labelWeb
            // 
            this.labelWeb.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelWeb.AutoSize = true;
            this.labelWeb.Location = new System.Drawing.Point(3, 36);
            this.labelWeb.Name = "labelWeb";
            this.labelWeb.Size = new System.Drawing.Size(56, 13);
            this.labelWeb.TabIndex = 2;
            this.labelWeb.Text = "WebLabel";
            // 
            // lCompanyWeb
            // 
            this.lCompanyWeb.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lCompanyWeb.AutoSize = true;
            this.lCompanyWeb.Location = new System.Drawing.Point(73, 36);
            this.lCompanyWeb.Name = "lCompanyWeb";
            this.lCompanyWeb.Size = new System.Drawing.Size(64, 13);
            this.lCompanyWeb.TabIndex = 3;
            this.lCompanyWeb.TabStop = true;
            this.lCompanyWeb.Text = "example.org";
            // 
            // labelCompanyEmail
            // 
            this.labelCompanyEmail.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelCompanyEmail.AutoSize = true;
            this.labelCompanyEmail.Location = new System.Drawing.Point(3, 23);
            this.labelCompanyEmail.Name = "labelCompanyEmail";
            this.labelCompanyEmail.Size = new System.Drawing.Size(58, 13);
            this.labelCompanyEmail.TabIndex = 0;
            this.labelCompanyEmail.Text = "EmailLabel";
            // 
            // lCompanyEmail
            // 
            this.lCompanyEmail.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lCompanyEmail.AutoSize = true;
            this.lCompanyEmail.Location = new System.Drawing.Point(73, 23);
            this.lCompanyEmail.Name = "lCompanyEmail";
            this.lCompanyEmail.Size = new System.Drawing.Size(104, 13);
            this.lCompanyEmail.TabIndex = 1;
            this.lCompanyEmail.TabStop = true;
            this.lCompanyEmail.Text = "email@example.com";
            // 
            // labelPhone
            // 
            this.labelPhone.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelPhone.AutoSize = true;
            this.labelPhone.Location = new System.Drawing.Point(3, 101);
            this.labelPhone.Name = "labelPhone";
            this.labelPhone.Size = new System.Drawing.Size(64, 13);
            this.labelPhone.TabIndex = 4;
            this.labelPhone.Text = "PhoneLabel";
            // 
            // tBoxCompanyFax
            // 
            this.tBoxCompanyFax.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tBoxCompanyFax.Location = new System.Drawing.Point(73, 124);
            this.tBoxCompanyFax.Name = "tBoxCompanyFax";
            this.tBoxCompanyFax.ReadOnly = true;
            this.tBoxCompanyFax.Size = new System.Drawing.Size(123, 20);
            this.tBoxCompanyFax.TabIndex = 8;
            this.tBoxCompanyFax.Text = "(+47) 123 456 7890";
            // 
            // tBoxCompanyPhone
            // 
            this.tBoxCompanyPhone.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tBoxCompanyPhone.Location = new System.Drawing.Point(73, 98);
            this.tBoxCompanyPhone.Name = "tBoxCompanyPhone";
            this.tBoxCompanyPhone.ReadOnly = true;
            this.tBoxCompanyPhone.Size = new System.Drawing.Size(126, 20);
            this.tBoxCompanyPhone.TabIndex = 7;
            this.tBoxCompanyPhone.Text = "(+47) 123 456 7890";
            // 
            // DebugTab
            // 
            this.DebugTab.Controls.Add(this.debugBox);
            this.DebugTab.Location = new System.Drawing.Point(4, 22);
            this.DebugTab.Name = "DebugTab";
            this.DebugTab.Padding = new System.Windows.Forms.Padding(3);
            this.DebugTab.Size = new System.Drawing.Size(476, 185);
            this.DebugTab.TabIndex = 2;
            this.DebugTab.Text = "debug";
            this.DebugTab.UseVisualStyleBackColor = true;
            // 
            // debugBox
            // 
            this.debugBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.debugBox.Location = new System.Drawing.Point(3, 3);
            this.debugBox.Multiline = true;
            this.debugBox.Name = "debugBox";
            this.debugBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.debugBox.Size = new System.Drawing.Size(470, 179);
            this.debugBox.TabIndex = 1;
            // 
            // outerContainer
            // 
            this.outerContainer.ColumnCount = 1;
            this.outerContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.outerContainer.Controls.Add(this.reportTitleContainer, 0, 0);
            this.outerContainer.Controls.Add(this.tabContainer, 0, 1);
            this.outerContainer.Controls.Add(this.FooterContainer, 0, 2);
            this.outerContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outerContainer.Location = new System.Drawing.Point(0, 0);
            this.outerContainer.Margin = new System.Windows.Forms.Padding(0);
            this.outerContainer.Name = "outerContainer";
            this.outerContainer.RowCount = 3;
            this.outerContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.outerContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.outerContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.outerContainer.Size = new System.Drawing.Size(484, 382);
            this.outerContainer.TabIndex = 3;
            // 
            // reportTitleContainer
            // 
            this.reportTitleContainer.AutoSize = true;
            this.reportTitleContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.reportTitleContainer.ColumnCount = 1;
            this.reportTitleContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.reportTitleContainer.Controls.Add(this.lTitle, 0, 0);
            this.reportTitleContainer.Controls.Add(this.tBoxException, 0, 1);
            this.reportTitleContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportTitleContainer.Location = new System.Drawing.Point(0, 0);
            this.reportTitleContainer.Margin = new System.Windows.Forms.Padding(0);
            this.reportTitleContainer.Name = "reportTitleContainer";
            this.reportTitleContainer.RowCount = 2;
            this.reportTitleContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.reportTitleContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.reportTitleContainer.Size = new System.Drawing.Size(484, 141);
            this.reportTitleContainer.TabIndex = 1;
            // 
            // lTitle
            // 
            this.lTitle.AutoSize = true;
            this.lTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTitle.Location = new System.Drawing.Point(3, 0);
            this.lTitle.Name = "lTitle";
            this.lTitle.Size = new System.Drawing.Size(207, 29);
            this.lTitle.TabIndex = 0;
            this.lTitle.Text = "CustomMessage";
            // 
            // tBoxException
            // 
            this.tBoxException.BackColor = System.Drawing.Color.MistyRose;
            this.tBoxException.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tBoxException.Location = new System.Drawing.Point(3, 32);
            this.tBoxException.Multiline = true;
            this.tBoxException.Name = "tBoxException";
            this.tBoxException.ReadOnly = true;
            this.tBoxException.Size = new System.Drawing.Size(478, 106);
            this.tBoxException.TabIndex = 1;
            // 
            // FooterContainer
            // 
            this.FooterContainer.AutoSize = true;
            this.FooterContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.FooterContainer.ColumnCount = 3;
            this.FooterContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.FooterContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.FooterContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.FooterContainer.Controls.Add(this.sendButton, 1, 0);
            this.FooterContainer.Controls.Add(this.processContainer, 2, 0);
            this.FooterContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FooterContainer.Location = new System.Drawing.Point(0, 352);
            this.FooterContainer.Margin = new System.Windows.Forms.Padding(0);
            this.FooterContainer.Name = "FooterContainer";
            this.FooterContainer.RowCount = 1;
            this.FooterContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.FooterContainer.Size = new System.Drawing.Size(484, 30);
            this.FooterContainer.TabIndex = 7;
            // 
            // processContainer
            // 
            this.processContainer.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.processContainer.AutoSize = true;
            this.processContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.processContainer.Controls.Add(this.pBar);
            this.processContainer.Controls.Add(this.lProcess);
            this.processContainer.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.processContainer.Location = new System.Drawing.Point(283, 0);
            this.processContainer.Margin = new System.Windows.Forms.Padding(0);
            this.processContainer.Name = "processContainer";
            this.processContainer.Size = new System.Drawing.Size(201, 29);
            this.processContainer.TabIndex = 6;
            this.processContainer.Visible = false;
            this.processContainer.WrapContents = false;
            // 
            // pBar
            // 
            this.pBar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pBar.Location = new System.Drawing.Point(96, 3);
            this.pBar.Name = "pBar";
            this.pBar.Size = new System.Drawing.Size(102, 23);
            this.pBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pBar.TabIndex = 1;
            // 
            // lProcess
            // 
            this.lProcess.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lProcess.AutoSize = true;
            this.lProcess.Location = new System.Drawing.Point(3, 8);
            this.lProcess.Name = "lProcess";
            this.lProcess.Size = new System.Drawing.Size(87, 13);
            this.lProcess.TabIndex = 0;
            this.lProcess.Text = "SendingProgress";
            // 
            // ExceptionReporterGUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 382);
            this.Controls.Add(this.outerContainer);
            this.MinimumSize = new System.Drawing.Size(500, 420);
            this.Name = "ExceptionReporterGUI";
            this.Text = "TitleText";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExceptionReporterGUI_FormClosing);
            this.reportContainer.ResumeLayout(false);
            this.reportContainer.PerformLayout();
            this.reportTabMailContainer.ResumeLayout(false);
            this.reportTabMailContainer.PerformLayout();
            this.tabContainer.ResumeLayout(false);
            this.ReportTab.ResumeLayout(false);
            this.ReportTab.PerformLayout();
            this.AttachmentsTab.ResumeLayout(false);
            this.AttachmentsTabContainer.ResumeLayout(false);
            this.AttachmentsTabContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AttachmentsGV)).EndInit();
            this.ContactTab.ResumeLayout(false);
            this.contactTabContainer.ResumeLayout(false);
            this.contactTabContainer.PerformLayout();
            this.contactTabInnerContainer.ResumeLayout(false);
            this.contactTabCompanyContainer.ResumeLayout(false);
            this.contactTabCompanyContainer.PerformLayout();
            this.DebugTab.ResumeLayout(false);
            this.DebugTab.PerformLayout();
            this.outerContainer.ResumeLayout(false);
            this.outerContainer.PerformLayout();
            this.reportTitleContainer.ResumeLayout(false);
            this.reportTitleContainer.PerformLayout();
            this.FooterContainer.ResumeLayout(false);
            this.FooterContainer.PerformLayout();
            this.processContainer.ResumeLayout(false);
            this.processContainer.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel reportContainer;
        private System.Windows.Forms.TabControl tabContainer;
        private System.Windows.Forms.TabPage ReportTab;
        private System.Windows.Forms.TabPage ContactTab;
        private System.Windows.Forms.TabPage DebugTab;
        private System.Windows.Forms.TextBox debugBox;
        private System.Windows.Forms.TableLayoutPanel contactTabContainer;
        private System.Windows.Forms.Label lCompanyName;
        private System.Windows.Forms.Label lContactTop;
        private System.Windows.Forms.TableLayoutPanel contactTabInnerContainer;
        private System.Windows.Forms.Label lCompanyLogo;
        private System.Windows.Forms.TableLayoutPanel contactTabCompanyContainer;
        private System.Windows.Forms.Label labelFax;
        private System.Windows.Forms.Label labelWeb;
        private System.Windows.Forms.LinkLabel lCompanyWeb;
        private System.Windows.Forms.Label labelCompanyEmail;
        private System.Windows.Forms.LinkLabel lCompanyEmail;
        private System.Windows.Forms.Label labelPhone;
        private System.Windows.Forms.TextBox tBoxCompanyFax;
        private System.Windows.Forms.TextBox tBoxCompanyPhone;
        private System.Windows.Forms.TextBox tBoxDescription;
        private System.Windows.Forms.Label lUserExplanation;
        private System.Windows.Forms.FlowLayoutPanel reportTabMailContainer;
        private System.Windows.Forms.Label lUserEmail;
        private System.Windows.Forms.TextBox tBoxEmail;
        private System.Windows.Forms.Button sendButton;
        private System.Windows.Forms.TabPage AttachmentsTab;
        private System.Windows.Forms.TableLayoutPanel AttachmentsTabContainer;
        private System.Windows.Forms.DataGridView AttachmentsGV;
        private System.Windows.Forms.Button attachFileButton;
        private System.Windows.Forms.TableLayoutPanel outerContainer;
        private System.Windows.Forms.TableLayoutPanel FooterContainer;
        private System.Windows.Forms.FlowLayoutPanel processContainer;
        private System.Windows.Forms.Label lProcess;
        private System.Windows.Forms.ProgressBar pBar;
        private System.Windows.Forms.DataGridViewCheckBoxColumn doSend;
        private System.Windows.Forms.DataGridViewTextBoxColumn Filename;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileDir;
        private System.Windows.Forms.DataGridViewTextBoxColumn Reason;
        private System.Windows.Forms.TableLayoutPanel reportTitleContainer;
        private System.Windows.Forms.Label lTitle;
        private System.Windows.Forms.TextBox tBoxException;
    }
}
