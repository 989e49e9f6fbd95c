namespace AutoStandByUi
{
    using System;
    using System.ServiceProcess;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Drawing;
    using System.ComponentModel;
    using Microsoft.WindowsAPICodePack.Dialogs;
    public partial class MainForm3 : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode firstCategoryItem1 = new System.Windows.Forms.TreeNode(global::Localization.StringTable.LoadString2040());
            System.Windows.Forms.TreeNode firstCategoryItem2 = new System.Windows.Forms.TreeNode(global::Localization.StringTable.LoadString2041());
            System.Windows.Forms.TreeNode firstCategoryItem3 = new System.Windows.Forms.TreeNode(global::Localization.StringTable.LoadString2042());
            System.Windows.Forms.TreeNode firstCategoryItem4 = new System.Windows.Forms.TreeNode(global::Localization.StringTable.LoadString2043());
            System.Windows.Forms.TreeNode firstCategoryItem5 = new System.Windows.Forms.TreeNode(global::Localization.StringTable.LoadString2044());
            System.Windows.Forms.TreeNode firstCategoryNode = new System.Windows.Forms.TreeNode(global::Localization.StringTable.ResolveString1629(), new System.Windows.Forms.TreeNode[] {
            firstCategoryItem1,
            firstCategoryItem2,
            firstCategoryItem3,
            firstCategoryItem4,
            firstCategoryItem5});
            System.Windows.Forms.TreeNode secondCategoryItem1 = new System.Windows.Forms.TreeNode(global::Localization.StringTable.LoadString2045());
            System.Windows.Forms.TreeNode secondCategoryItem2 = new System.Windows.Forms.TreeNode(global::Localization.StringTable.LoadString2046());
            System.Windows.Forms.TreeNode secondCategoryItem3 = new System.Windows.Forms.TreeNode(global::Localization.StringTable.LoadString2047());
            System.Windows.Forms.TreeNode secondCategoryItem4 = new System.Windows.Forms.TreeNode(global::Localization.StringTable.LoadString2048());
            System.Windows.Forms.TreeNode secondCategoryItem5 = new System.Windows.Forms.TreeNode(global::Localization.StringTable.LoadString2049());
            System.Windows.Forms.TreeNode secondCategoryItem6 = new System.Windows.Forms.TreeNode(global::Localization.StringTable.LoadString2050());
            System.Windows.Forms.TreeNode secondCategoryNode = new System.Windows.Forms.TreeNode(global::Localization.StringTable.ResolveString1630(), new System.Windows.Forms.TreeNode[] {
            secondCategoryItem1,
            secondCategoryItem2,
            secondCategoryItem3,
            secondCategoryItem4,
            secondCategoryItem5,
            secondCategoryItem6});
            System.Windows.Forms.TreeNode thirdCategoryItem1 = new System.Windows.Forms.TreeNode(global::Localization.StringTable.LoadString2051());
            System.Windows.Forms.TreeNode thirdCategoryItem2 = new System.Windows.Forms.TreeNode(global::Localization.StringTable.LoadString2052());
            System.Windows.Forms.TreeNode thirdCategoryNode = new System.Windows.Forms.TreeNode(global::Localization.StringTable.LoadString2017(), new System.Windows.Forms.TreeNode[] {
            thirdCategoryItem1,
            thirdCategoryItem2});
            System.Windows.Forms.TreeNode fourthCategoryItem1 = new System.Windows.Forms.TreeNode(global::Localization.StringTable.LoadString2053());
            System.Windows.Forms.TreeNode fourthCategoryItem2 = new System.Windows.Forms.TreeNode(global::Localization.StringTable.LoadString2054());
            System.Windows.Forms.TreeNode fourthCategoryItem3 = new System.Windows.Forms.TreeNode(global::Localization.StringTable.LoadString2055());
            System.Windows.Forms.TreeNode fourthCategoryNode = new System.Windows.Forms.TreeNode(global::Localization.StringTable.ResolveString1632(), new System.Windows.Forms.TreeNode[] {
            fourthCategoryItem1,
            fourthCategoryItem2,
            fourthCategoryItem3});
            this.importDialog = new System.Windows.Forms.OpenFileDialog();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.panelGroup = new System.Windows.Forms.GroupBox();
            this.resetButton = new System.Windows.Forms.Button();
            this.disableCheck = new System.Windows.Forms.CheckBox();
            this.modeSelectCombo = new System.Windows.Forms.ComboBox();
            this.hostCombo = new System.Windows.Forms.ComboBox();
            this.enableCheck = new System.Windows.Forms.CheckBox();
            this.hostText = new System.Windows.Forms.TextBox();
            this.pathText = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.commandPathInput = new System.Windows.Forms.MaskedTextBox();
            this.logoBox = new System.Windows.Forms.PictureBox();
            this.autoStartCheck = new System.Windows.Forms.CheckBox();
            this.trayCheck = new System.Windows.Forms.CheckBox();
            this.actionCombo = new System.Windows.Forms.ComboBox();
            this.pathGroup = new System.Windows.Forms.GroupBox();
            this.fileText = new System.Windows.Forms.TextBox();
            this.addButton = new System.Windows.Forms.Button();
            this.runButton = new System.Windows.Forms.Button();
            this.treeGroup = new System.Windows.Forms.GroupBox();
            this.ruleTree = new System.Windows.Forms.TreeView();
            this.optionsGroup = new System.Windows.Forms.GroupBox();
            this.actionDescription = new System.Windows.Forms.TextBox();
            this.dateGroup = new System.Windows.Forms.GroupBox();
            this.exitButton = new System.Windows.Forms.Button();
            this.priorityLabel = new System.Windows.Forms.Label();
            this.priorityCombo = new System.Windows.Forms.ComboBox();
            this.endDatePicker = new System.Windows.Forms.DateTimePicker();
            this.priorityText = new System.Windows.Forms.TextBox();
            this.startDatePicker = new System.Windows.Forms.DateTimePicker();
            this.halfGroup = new System.Windows.Forms.GroupBox();
            this.minuteLabel = new System.Windows.Forms.Label();
            this.hourCombo = new System.Windows.Forms.ComboBox();
            this.hourText = new System.Windows.Forms.TextBox();
            this.addressBox = new System.Windows.Forms.TextBox();
            this.authGroup = new System.Windows.Forms.GroupBox();
            this.encodingCombo = new System.Windows.Forms.ComboBox();
            this.encodingText = new System.Windows.Forms.TextBox();
            this.charsetCombo = new System.Windows.Forms.ComboBox();
            this.portGroup = new System.Windows.Forms.GroupBox();
            this.param3Combo = new System.Windows.Forms.ComboBox();
            this.param3Box = new System.Windows.Forms.TextBox();
            this.passwordText = new System.Windows.Forms.TextBox();
            this.authCombo = new System.Windows.Forms.ComboBox();
            this.durationGroup = new System.Windows.Forms.GroupBox();
            this.portCombo = new System.Windows.Forms.ComboBox();
            this.dayCombo = new System.Windows.Forms.ComboBox();
            this.dayText = new System.Windows.Forms.TextBox();
            this.dayBox = new System.Windows.Forms.TextBox();
            this.repeatCombo = new System.Windows.Forms.ComboBox();
            this.monthGroup = new System.Windows.Forms.GroupBox();
            this.yearCombo = new System.Windows.Forms.ComboBox();
            this.yearLabel = new System.Windows.Forms.Label();
            this.box = new System.Windows.Forms.ComboBox();
            this.presetGroup = new System.Windows.Forms.GroupBox();
            this.testButton = new System.Windows.Forms.Button();
            this.profileCombo = new System.Windows.Forms.ComboBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.notesBox = new System.Windows.Forms.RichTextBox();
            this.titleText = new System.Windows.Forms.TextBox();
            this.weekdayGroup = new System.Windows.Forms.GroupBox();
            this.presetCombo = new System.Windows.Forms.ComboBox();
            this.clearButton = new System.Windows.Forms.Button();
            this.logBox = new System.Windows.Forms.RichTextBox();
            this.subtitleText = new System.Windows.Forms.TextBox();
            this.minuteGroup = new System.Windows.Forms.GroupBox();
            this.param1Box = new System.Windows.Forms.TextBox();
            this.param1Combo = new System.Windows.Forms.ComboBox();
            this.secondCombo = new System.Windows.Forms.ComboBox();
            this.dayGroup = new System.Windows.Forms.GroupBox();
            this.weekCombo = new System.Windows.Forms.ComboBox();
            this.weekLabel = new System.Windows.Forms.Label();
            this.monthCombo = new System.Windows.Forms.ComboBox();
            this.quarterGroup = new System.Windows.Forms.GroupBox();
            this.quarterText = new System.Windows.Forms.TextBox();
            this.halfCombo = new System.Windows.Forms.ComboBox();
            this.modeGroup = new System.Windows.Forms.GroupBox();
            this.titleCombo = new System.Windows.Forms.ComboBox();
            this.intervalCombo = new System.Windows.Forms.ComboBox();
            this.intervalLabel = new System.Windows.Forms.Label();
            this.messageGroup = new System.Windows.Forms.GroupBox();
            this.minutesBox = new System.Windows.Forms.TextBox();
            this.soundCombo = new System.Windows.Forms.ComboBox();
            this.soundGroup = new System.Windows.Forms.GroupBox();
            this.durationText = new System.Windows.Forms.TextBox();
            this.durationCombo = new System.Windows.Forms.ComboBox();
            this.modeSelectGroup = new System.Windows.Forms.GroupBox();
            this.modeText = new System.Windows.Forms.TextBox();
            this.levelCombo = new System.Windows.Forms.ComboBox();
            this.statusGroup = new System.Windows.Forms.GroupBox();
            this.hoursBox = new System.Windows.Forms.TextBox();
            this.messageCombo = new System.Windows.Forms.ComboBox();
            this.mainPanel.SuspendLayout();
            this.panelGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoBox)).BeginInit();
            this.pathGroup.SuspendLayout();
            this.treeGroup.SuspendLayout();
            this.optionsGroup.SuspendLayout();
            this.dateGroup.SuspendLayout();
            this.halfGroup.SuspendLayout();
            this.authGroup.SuspendLayout();
            this.portGroup.SuspendLayout();
            this.durationGroup.SuspendLayout();
            this.monthGroup.SuspendLayout();
            this.presetGroup.SuspendLayout();
            this.weekdayGroup.SuspendLayout();
            this.minuteGroup.SuspendLayout();
            this.dayGroup.SuspendLayout();
            this.quarterGroup.SuspendLayout();
            this.modeGroup.SuspendLayout();
            this.messageGroup.SuspendLayout();
            this.soundGroup.SuspendLayout();
            this.modeSelectGroup.SuspendLayout();
            this.statusGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // importDialog
            // 
            this.importDialog.FileName = global::Localization.StringTable.LoadString2056();
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.SystemColors.Window;
            this.mainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mainPanel.Controls.Add(this.panelGroup);
            this.mainPanel.Controls.Add(this.pathGroup);
            this.mainPanel.Controls.Add(this.addButton);
            this.mainPanel.Controls.Add(this.runButton);
            this.mainPanel.Controls.Add(this.treeGroup);
            this.mainPanel.Controls.Add(this.optionsGroup);
            this.mainPanel.Controls.Add(this.statusGroup);
            this.mainPanel.Controls.Add(this.dateGroup);
            this.mainPanel.Controls.Add(this.halfGroup);
            this.mainPanel.Controls.Add(this.authGroup);
            this.mainPanel.Controls.Add(this.portGroup);
            this.mainPanel.Controls.Add(this.durationGroup);
            this.mainPanel.Controls.Add(this.monthGroup);
            this.mainPanel.Controls.Add(this.presetGroup);
            this.mainPanel.Controls.Add(this.weekdayGroup);
            this.mainPanel.Controls.Add(this.minuteGroup);
            this.mainPanel.Controls.Add(this.dayGroup);
            this.mainPanel.Controls.Add(this.quarterGroup);
            this.mainPanel.Controls.Add(this.modeGroup);
            this.mainPanel.Controls.Add(this.messageGroup);
            this.mainPanel.Controls.Add(this.soundGroup);
            this.mainPanel.Controls.Add(this.modeSelectGroup);
            this.mainPanel.Location = new System.Drawing.Point(4, 4);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(2);
            this.mainPanel.Name = global::Localization.StringTable.LoadString2057();
            this.mainPanel.Size = new System.Drawing.Size(467, 281);
            this.mainPanel.TabIndex = 0;
            // 
            // panelGroup
            // 
            this.panelGroup.Controls.Add(this.resetButton);
            this.panelGroup.Controls.Add(this.disableCheck);
            this.panelGroup.Controls.Add(this.modeSelectCombo);
            this.panelGroup.Controls.Add(this.hostCombo);
            this.panelGroup.Controls.Add(this.enableCheck);
            this.panelGroup.Controls.Add(this.hostText);
            this.panelGroup.Controls.Add(this.pathText);
            this.panelGroup.Controls.Add(this.browseButton);
            this.panelGroup.Controls.Add(this.commandPathInput);
            this.panelGroup.Controls.Add(this.logoBox);
            this.panelGroup.Controls.Add(this.autoStartCheck);
            this.panelGroup.Controls.Add(this.trayCheck);
            this.panelGroup.Controls.Add(this.actionCombo);
            this.panelGroup.Location = new System.Drawing.Point(176, 51);
            this.panelGroup.Name = global::Localization.StringTable.LoadString2058();
            this.panelGroup.Size = new System.Drawing.Size(283, 173);
            this.panelGroup.TabIndex = 23;
            this.panelGroup.TabStop = false;
            this.panelGroup.Text = global::Localization.StringTable.gr();
            this.panelGroup.Visible = false;
            // 
            // resetButton
            // 
            this.resetButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.resetButton.Image = global::App.Shortcuts.a.d();
            this.resetButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.resetButton.Location = new System.Drawing.Point(215, 84);
            this.resetButton.Margin = new System.Windows.Forms.Padding(2);
            this.resetButton.Name = global::Localization.StringTable.LoadString2059();
            this.resetButton.Size = new System.Drawing.Size(63, 24);
            this.resetButton.TabIndex = 17;
            this.resetButton.Text = global::Localization.StringTable.LoadString2013();
            this.resetButton.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new System.EventHandler(this.OnResetButtonClick);
            // 
            // disableCheck
            // 
            this.disableCheck.AutoSize = true;
            this.disableCheck.Location = new System.Drawing.Point(9, 106);
            this.disableCheck.Margin = new System.Windows.Forms.Padding(2);
            this.disableCheck.Name = global::Localization.StringTable.LoadString2060();
            this.disableCheck.Size = new System.Drawing.Size(264, 17);
            this.disableCheck.TabIndex = 16;
            this.disableCheck.Text = global::Localization.StringTable.LoadString2061();
            this.disableCheck.UseVisualStyleBackColor = true;
            this.disableCheck.CheckedChanged += new System.EventHandler(this.OnDisableCheckChanged);
            // 
            // modeSelectCombo
            // 
            this.modeSelectCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.modeSelectCombo.Enabled = false;
            this.modeSelectCombo.FormattingEnabled = true;
            this.modeSelectCombo.Items.AddRange(new object[] {
            global::Localization.StringTable.LoadString1905(),
            global::Localization.StringTable.LoadString2062()});
            this.modeSelectCombo.Location = new System.Drawing.Point(143, 123);
            this.modeSelectCombo.Name = global::Localization.StringTable.LoadString2063();
            this.modeSelectCombo.Size = new System.Drawing.Size(83, 21);
            this.modeSelectCombo.TabIndex = 21;
            this.modeSelectCombo.SelectedIndexChanged += new System.EventHandler(this.OnModeSelectChanged);
            // 
            // hostCombo
            // 
            this.hostCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.hostCombo.FormattingEnabled = true;
            this.hostCombo.Items.AddRange(new object[] {
            global::Localization.StringTable.GetString1076(),
            global::Localization.StringTable.LoadString2064()});
            this.hostCombo.Location = new System.Drawing.Point(166, 146);
            this.hostCombo.Margin = new System.Windows.Forms.Padding(2);
            this.hostCombo.Name = global::Localization.StringTable.LoadString2065();
            this.hostCombo.Size = new System.Drawing.Size(83, 21);
            this.hostCombo.TabIndex = 14;
            this.hostCombo.SelectedIndexChanged += new System.EventHandler(this.OnHostComboChanged);
            // 
            // enableCheck
            // 
            this.enableCheck.AutoSize = true;
            this.enableCheck.Location = new System.Drawing.Point(9, 125);
            this.enableCheck.Margin = new System.Windows.Forms.Padding(2);
            this.enableCheck.Name = global::Localization.StringTable.LoadString2066();
            this.enableCheck.Size = new System.Drawing.Size(131, 17);
            this.enableCheck.TabIndex = 15;
            this.enableCheck.Text = global::Localization.StringTable.LoadString2067();
            this.enableCheck.UseVisualStyleBackColor = true;
            this.enableCheck.CheckedChanged += new System.EventHandler(this.OnEnableCheckChanged);
            // 
            // hostText
            // 
            this.hostText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.hostText.Location = new System.Drawing.Point(13, 149);
            this.hostText.Margin = new System.Windows.Forms.Padding(2);
            this.hostText.Name = global::Localization.StringTable.GetString2068();
            this.hostText.Size = new System.Drawing.Size(150, 13);
            this.hostText.TabIndex = 13;
            this.hostText.Text = global::Localization.StringTable.GetString2069();
            // 
            // pathText
            // 
            this.pathText.Font = new System.Drawing.Font(global::Localization.StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.pathText.Location = new System.Drawing.Point(165, 44);
            this.pathText.Margin = new System.Windows.Forms.Padding(2);
            this.pathText.Name = global::Localization.StringTable.GetString2070();
            this.pathText.Size = new System.Drawing.Size(55, 21);
            this.pathText.TabIndex = 12;
            this.pathText.Text = global::Localization.StringTable.ResolveString1617();
            this.pathText.GotFocus += new System.EventHandler(this.OnPathTextGotFocus);
            this.pathText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnPathTextKeyUp);
            this.pathText.MouseLeave += new System.EventHandler(this.OnPathTextMouseLeave);
            this.pathText.MouseHover += new System.EventHandler(this.OnPathTextMouseHover);
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(222, 43);
            this.browseButton.Margin = new System.Windows.Forms.Padding(2);
            this.browseButton.Name = global::Localization.StringTable.GetString2071();
            this.browseButton.Size = new System.Drawing.Size(56, 20);
            this.browseButton.TabIndex = 11;
            this.browseButton.Text = global::Localization.StringTable.GetString2072();
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.OnBrowseClick);
            // 
            // commandPathInput
            // 
            this.commandPathInput.Font = new System.Drawing.Font(global::Localization.StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.commandPathInput.Location = new System.Drawing.Point(8, 44);
            this.commandPathInput.Margin = new System.Windows.Forms.Padding(2);
            this.commandPathInput.Name = global::Localization.StringTable.GetString2073();
            this.commandPathInput.Size = new System.Drawing.Size(154, 21);
            this.commandPathInput.TabIndex = 10;
            this.commandPathInput.Text = global::Localization.StringTable.ResolveString1690();
            this.commandPathInput.DoubleClick += new System.EventHandler(this.OnSelectFileClick);
            this.commandPathInput.GotFocus += new System.EventHandler(this.ClearHostPlaceholder);
            this.commandPathInput.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnCommandPathKeyUp);
            this.commandPathInput.LostFocus += new System.EventHandler(this.OnCommandPathLostFocus);
            this.commandPathInput.MouseLeave += new System.EventHandler(this.OnCommandPathMouseLeave);
            this.commandPathInput.MouseHover += new System.EventHandler(this.OnCommandPathMouseHover);
            // 
            // logoBox
            // 
            this.logoBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.logoBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.logoBox.InitialImage = null;
            this.logoBox.Location = new System.Drawing.Point(5, 16);
            this.logoBox.Margin = new System.Windows.Forms.Padding(2);
            this.logoBox.Name = global::Localization.StringTable.GetString2074();
            this.logoBox.Size = new System.Drawing.Size(20, 20);
            this.logoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.logoBox.TabIndex = 9;
            this.logoBox.TabStop = false;
            // 
            // autoStartCheck
            // 
            this.autoStartCheck.AutoSize = true;
            this.autoStartCheck.Checked = true;
            this.autoStartCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.autoStartCheck.Location = new System.Drawing.Point(9, 70);
            this.autoStartCheck.Margin = new System.Windows.Forms.Padding(2);
            this.autoStartCheck.Name = global::Localization.StringTable.GetString2075();
            this.autoStartCheck.Size = new System.Drawing.Size(152, 17);
            this.autoStartCheck.TabIndex = 2;
            this.autoStartCheck.Text = global::Localization.StringTable.GetString2076();
            this.autoStartCheck.UseVisualStyleBackColor = true;
            this.autoStartCheck.CheckedChanged += new System.EventHandler(this.OnPrimaryToggled);
            // 
            // trayCheck
            // 
            this.trayCheck.AutoSize = true;
            this.trayCheck.Location = new System.Drawing.Point(9, 88);
            this.trayCheck.Margin = new System.Windows.Forms.Padding(2);
            this.trayCheck.Name = global::Localization.StringTable.GetString2077();
            this.trayCheck.Size = new System.Drawing.Size(142, 17);
            this.trayCheck.TabIndex = 1;
            this.trayCheck.Text = global::Localization.StringTable.GetString2078();
            this.trayCheck.UseVisualStyleBackColor = true;
            this.trayCheck.CheckedChanged += new System.EventHandler(this.OnSecondaryToggled);
            // 
            // actionCombo
            // 
            this.actionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.actionCombo.FormattingEnabled = true;
            this.actionCombo.Items.AddRange(new object[] {
            global::Localization.StringTable.gG(),
            global::Localization.StringTable.hX(),
            global::Localization.StringTable.ResolveString1652(),
            global::Localization.StringTable.iB(),
            global::Localization.StringTable.iA(),
            global::Localization.StringTable.ia(),
            global::Localization.StringTable.ResolveString1634(),
            global::Localization.StringTable.ResolveString1635(),
            global::Localization.StringTable.ResolveString1654()});
            this.actionCombo.Location = new System.Drawing.Point(28, 15);
            this.actionCombo.Name = global::Localization.StringTable.GetString2079();
            this.actionCombo.Size = new System.Drawing.Size(251, 21);
            this.actionCombo.TabIndex = 0;
            this.actionCombo.SelectedIndexChanged += new System.EventHandler(this.OnModeChanged);
            // 
            // pathGroup
            // 
            this.pathGroup.Controls.Add(this.fileText);
            this.pathGroup.Location = new System.Drawing.Point(7, 5);
            this.pathGroup.Name = global::Localization.StringTable.GetString2080();
            this.pathGroup.Size = new System.Drawing.Size(164, 37);
            this.pathGroup.TabIndex = 5;
            this.pathGroup.TabStop = false;
            this.pathGroup.Text = global::Localization.StringTable.GetString1076();
            // 
            // fileText
            // 
            this.fileText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fileText.Font = new System.Drawing.Font(global::Localization.StringTable.GetString1226(), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.fileText.Location = new System.Drawing.Point(7, 15);
            this.fileText.Name = global::Localization.StringTable.GetString2081();
            this.fileText.Size = new System.Drawing.Size(149, 15);
            this.fileText.TabIndex = 30;
            this.fileText.TabStop = false;
            this.fileText.Text = global::Localization.StringTable.ResolveString1688();
            this.fileText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.fileText.TextChanged += new System.EventHandler(this.OnFileTextChanged);
            this.fileText.Enter += new System.EventHandler(this.OnFileTextEnter);
            this.fileText.Leave += new System.EventHandler(this.OnFileTextLeave);
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(396, 251);
            this.addButton.Margin = new System.Windows.Forms.Padding(2);
            this.addButton.Name = global::Localization.StringTable.GetString2082();
            this.addButton.Size = new System.Drawing.Size(64, 23);
            this.addButton.TabIndex = 25;
            this.addButton.Text = global::Localization.StringTable.GetString2083();
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.OnApplyClick);
            // 
            // runButton
            // 
            this.runButton.Location = new System.Drawing.Point(396, 227);
            this.runButton.Margin = new System.Windows.Forms.Padding(2);
            this.runButton.Name = global::Localization.StringTable.GetString1274();
            this.runButton.Size = new System.Drawing.Size(64, 23);
            this.runButton.TabIndex = 20;
            this.runButton.Text = global::Localization.StringTable.GetString2084();
            this.runButton.UseVisualStyleBackColor = true;
            this.runButton.Click += new System.EventHandler(this.OnSaveButtonClick);
            // 
            // treeGroup
            // 
            this.treeGroup.Controls.Add(this.ruleTree);
            this.treeGroup.Location = new System.Drawing.Point(7, 41);
            this.treeGroup.Margin = new System.Windows.Forms.Padding(2);
            this.treeGroup.Name = global::Localization.StringTable.GetString2085();
            this.treeGroup.Padding = new System.Windows.Forms.Padding(2);
            this.treeGroup.Size = new System.Drawing.Size(164, 184);
            this.treeGroup.TabIndex = 22;
            this.treeGroup.TabStop = false;
            this.treeGroup.Text = global::Localization.StringTable.GetString2086();
            // 
            // ruleTree
            // 
            this.ruleTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ruleTree.HideSelection = false;
            this.ruleTree.Location = new System.Drawing.Point(2, 17);
            this.ruleTree.Margin = new System.Windows.Forms.Padding(2);
            this.ruleTree.Name = global::Localization.StringTable.GetString2087();
            firstCategoryItem1.Name = global::Localization.StringTable.ResolveString1636();
            firstCategoryItem1.Text = global::Localization.StringTable.LoadString2040();
            firstCategoryItem2.Name = global::Localization.StringTable.ResolveString1637();
            firstCategoryItem2.Text = global::Localization.StringTable.LoadString2041();
            firstCategoryItem3.Name = global::Localization.StringTable.ResolveString1540();
            firstCategoryItem3.Text = global::Localization.StringTable.LoadString2042();
            firstCategoryItem4.Name = global::Localization.StringTable.ResolveString1541();
            firstCategoryItem4.Text = global::Localization.StringTable.LoadString2043();
            firstCategoryItem5.Name = global::Localization.StringTable.ResolveString1620();
            firstCategoryItem5.Text = global::Localization.StringTable.LoadString2044();
            firstCategoryNode.Name = global::Localization.StringTable.ResolveString1629();
            firstCategoryNode.Text = global::Localization.StringTable.ResolveString1629();
            secondCategoryItem1.Name = global::Localization.StringTable.ResolveString1638();
            secondCategoryItem1.Text = global::Localization.StringTable.LoadString2045();
            secondCategoryItem2.Name = global::Localization.StringTable.ResolveString1644();
            secondCategoryItem2.Text = global::Localization.StringTable.LoadString2046();
            secondCategoryItem3.Name = global::Localization.StringTable.ResolveString1639();
            secondCategoryItem3.Text = global::Localization.StringTable.LoadString2047();
            secondCategoryItem4.Name = global::Localization.StringTable.ResolveString1640();
            secondCategoryItem4.Text = global::Localization.StringTable.LoadString2048();
            secondCategoryItem5.Name = global::Localization.StringTable.ResolveString1642();
            secondCategoryItem5.Text = global::Localization.StringTable.LoadString2049();
            secondCategoryItem6.Name = global::Localization.StringTable.ResolveString1643();
            secondCategoryItem6.Text = global::Localization.StringTable.LoadString2050();
            secondCategoryNode.Name = global::Localization.StringTable.ResolveString1630();
            secondCategoryNode.Text = global::Localization.StringTable.ResolveString1630();
            thirdCategoryItem1.Name = global::Localization.StringTable.ResolveString1633();
            thirdCategoryItem1.Text = global::Localization.StringTable.LoadString2051();
            thirdCategoryItem2.Name = global::Localization.StringTable.ResolveString1641();
            thirdCategoryItem2.Text = global::Localization.StringTable.LoadString2052();
            thirdCategoryNode.Name = global::Localization.StringTable.ResolveString1631();
            thirdCategoryNode.Text = global::Localization.StringTable.LoadString2017();
            fourthCategoryItem1.Name = global::Localization.StringTable.ResolveString1542();
            fourthCategoryItem1.Text = global::Localization.StringTable.LoadString2053();
            fourthCategoryItem2.Name = global::Localization.StringTable.ResolveString1543();
            fourthCategoryItem2.Text = global::Localization.StringTable.LoadString2054();
            fourthCategoryItem3.Name = global::Localization.StringTable.ResolveString1544();
            fourthCategoryItem3.Text = global::Localization.StringTable.LoadString2055();
            fourthCategoryNode.Name = global::Localization.StringTable.ResolveString1632();
            fourthCategoryNode.Text = global::Localization.StringTable.ResolveString1632();
            this.ruleTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            firstCategoryNode,
            secondCategoryNode,
            thirdCategoryNode,
            fourthCategoryNode});
            this.ruleTree.Size = new System.Drawing.Size(158, 159);
            this.ruleTree.TabIndex = 4;
            this.ruleTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.AfterNodeSelect);
            // 
            // optionsGroup
            // 
            this.optionsGroup.Controls.Add(this.actionDescription);
            this.optionsGroup.Location = new System.Drawing.Point(7, 224);
            this.optionsGroup.Margin = new System.Windows.Forms.Padding(2);
            this.optionsGroup.Name = global::Localization.StringTable.GetString2088();
            this.optionsGroup.Padding = new System.Windows.Forms.Padding(2);
            this.optionsGroup.Size = new System.Drawing.Size(385, 50);
            this.optionsGroup.TabIndex = 24;
            this.optionsGroup.TabStop = false;
            this.optionsGroup.Text = global::Localization.StringTable.GetString2089();
            // 
            // actionDescription
            // 
            this.actionDescription.BackColor = System.Drawing.SystemColors.Window;
            this.actionDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.actionDescription.Font = new System.Drawing.Font(global::Localization.StringTable.GetString1226(), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.actionDescription.ForeColor = System.Drawing.Color.Purple;
            this.actionDescription.Location = new System.Drawing.Point(4, 15);
            this.actionDescription.Margin = new System.Windows.Forms.Padding(2);
            this.actionDescription.Multiline = true;
            this.actionDescription.Name = global::Localization.StringTable.GetString2090();
            this.actionDescription.ReadOnly = true;
            this.actionDescription.Size = new System.Drawing.Size(376, 31);
            this.actionDescription.TabIndex = 0;
            // 
            // dateGroup
            // 
            this.dateGroup.Controls.Add(this.exitButton);
            this.dateGroup.Controls.Add(this.priorityLabel);
            this.dateGroup.Controls.Add(this.priorityCombo);
            this.dateGroup.Controls.Add(this.endDatePicker);
            this.dateGroup.Controls.Add(this.priorityText);
            this.dateGroup.Controls.Add(this.startDatePicker);
            this.dateGroup.Location = new System.Drawing.Point(176, 4);
            this.dateGroup.Margin = new System.Windows.Forms.Padding(2);
            this.dateGroup.Name = global::Localization.StringTable.GetString2091();
            this.dateGroup.Padding = new System.Windows.Forms.Padding(2);
            this.dateGroup.Size = new System.Drawing.Size(283, 47);
            this.dateGroup.TabIndex = 21;
            this.dateGroup.TabStop = false;
            this.dateGroup.Text = global::Localization.StringTable.GetString2092();
            this.dateGroup.Visible = false;
            // 
            // exitButton
            // 
            this.exitButton.Location = new System.Drawing.Point(192, 43);
            this.exitButton.Name = global::Localization.StringTable.GetString2093();
            this.exitButton.Size = new System.Drawing.Size(88, 23);
            this.exitButton.TabIndex = 24;
            this.exitButton.Text = global::Localization.StringTable.GetString2094();
            this.exitButton.UseVisualStyleBackColor = true;
            this.exitButton.Click += new System.EventHandler(this.OnExitButtonClick);
            // 
            // priorityLabel
            // 
            this.priorityLabel.AutoSize = true;
            this.priorityLabel.Location = new System.Drawing.Point(7, 47);
            this.priorityLabel.Name = global::Localization.StringTable.GetString2095();
            this.priorityLabel.Size = new System.Drawing.Size(68, 13);
            this.priorityLabel.TabIndex = 23;
            this.priorityLabel.Text = global::Localization.StringTable.GetString2096();
            this.priorityLabel.Visible = false;
            // 
            // priorityCombo
            // 
            this.priorityCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.priorityCombo.FormattingEnabled = true;
            this.priorityCombo.Items.AddRange(new object[] {
            global::Localization.StringTable.ResolveString1626(),
            global::Localization.StringTable.IY(),
            global::Localization.StringTable.Iv(),
            global::Localization.StringTable.ResolveString1580(),
            global::Localization.StringTable.ResolveString1627()});
            this.priorityCombo.Location = new System.Drawing.Point(121, 44);
            this.priorityCombo.Name = global::Localization.StringTable.GetString2097();
            this.priorityCombo.Size = new System.Drawing.Size(67, 21);
            this.priorityCombo.TabIndex = 22;
            this.priorityCombo.SelectedIndexChanged += new System.EventHandler(this.OnPriorityComboChanged);
            // 
            // endDatePicker
            // 
            this.endDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.endDatePicker.Location = new System.Drawing.Point(196, 18);
            this.endDatePicker.Margin = new System.Windows.Forms.Padding(2);
            this.endDatePicker.Name = global::Localization.StringTable.GetString2098();
            this.endDatePicker.ShowUpDown = true;
            this.endDatePicker.Size = new System.Drawing.Size(85, 20);
            this.endDatePicker.TabIndex = 5;
            this.endDatePicker.Value = new System.DateTime(2013, 10, 24, 12, 26, 0, 0);
            this.endDatePicker.ValueChanged += new System.EventHandler(this.ApplyTriggerPlaceholder);
            // 
            // priorityText
            // 
            this.priorityText.Location = new System.Drawing.Point(76, 45);
            this.priorityText.Name = global::Localization.StringTable.GetString2099();
            this.priorityText.Size = new System.Drawing.Size(40, 20);
            this.priorityText.TabIndex = 7;
            this.priorityText.Text = global::Localization.StringTable.IZ();
            this.priorityText.Visible = false;
            this.priorityText.TextChanged += new System.EventHandler(this.OnPriorityTextChanged);
            this.priorityText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnPriorityTextKeyUp);
            // 
            // startDatePicker
            // 
            this.startDatePicker.Location = new System.Drawing.Point(8, 18);
            this.startDatePicker.Margin = new System.Windows.Forms.Padding(2);
            this.startDatePicker.Name = global::Localization.StringTable.GetString2100();
            this.startDatePicker.Size = new System.Drawing.Size(183, 20);
            this.startDatePicker.TabIndex = 4;
            this.startDatePicker.ValueChanged += new System.EventHandler(this.ApplyProcessPlaceholder);
            // 
            // halfGroup
            // 
            this.halfGroup.Controls.Add(this.minuteLabel);
            this.halfGroup.Controls.Add(this.hourCombo);
            this.halfGroup.Controls.Add(this.hourText);
            this.halfGroup.Controls.Add(this.addressBox);
            this.halfGroup.Location = new System.Drawing.Point(176, 4);
            this.halfGroup.Margin = new System.Windows.Forms.Padding(2);
            this.halfGroup.Name = global::Localization.StringTable.GetString2101();
            this.halfGroup.Padding = new System.Windows.Forms.Padding(2);
            this.halfGroup.Size = new System.Drawing.Size(283, 47);
            this.halfGroup.TabIndex = 24;
            this.halfGroup.TabStop = false;
            this.halfGroup.Text = global::Localization.StringTable.LoadString2049();
            this.halfGroup.Visible = false;
            // 
            // minuteLabel
            // 
            this.minuteLabel.AutoSize = true;
            this.minuteLabel.Font = new System.Drawing.Font(global::Localization.StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.minuteLabel.Location = new System.Drawing.Point(163, 21);
            this.minuteLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.minuteLabel.Name = global::Localization.StringTable.GetString2102();
            this.minuteLabel.Size = new System.Drawing.Size(10, 13);
            this.minuteLabel.TabIndex = 6;
            this.minuteLabel.Text = global::Localization.StringTable.GetString2103();
            // 
            // hourCombo
            // 
            this.hourCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.hourCombo.FormattingEnabled = true;
            this.hourCombo.Items.AddRange(new object[] {
            global::Localization.StringTable.ResolveString1603(),
            global::Localization.StringTable.ResolveString1604()});
            this.hourCombo.Location = new System.Drawing.Point(213, 18);
            this.hourCombo.Margin = new System.Windows.Forms.Padding(2);
            this.hourCombo.Name = global::Localization.StringTable.GetString2104();
            this.hourCombo.Size = new System.Drawing.Size(65, 21);
            this.hourCombo.TabIndex = 5;
            this.hourCombo.Visible = false;
            this.hourCombo.SelectedIndexChanged += new System.EventHandler(this.OnPortTextChanged);
            // 
            // hourText
            // 
            this.hourText.Font = new System.Drawing.Font(global::Localization.StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.hourText.Location = new System.Drawing.Point(170, 18);
            this.hourText.Margin = new System.Windows.Forms.Padding(2);
            this.hourText.MaxLength = 5;
            this.hourText.Name = global::Localization.StringTable.GetString2105();
            this.hourText.Size = new System.Drawing.Size(40, 21);
            this.hourText.TabIndex = 4;
            this.hourText.Text = global::Localization.StringTable.LoadString1773();
            this.hourText.Visible = false;
            this.hourText.Enter += new System.EventHandler(this.ShowPortTip);
            this.hourText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ValidatePortKeyDown);
            this.hourText.LostFocus += new System.EventHandler(this.HidePortBalloon);
            // 
            // addressBox
            // 
            this.addressBox.Font = new System.Drawing.Font(global::Localization.StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.addressBox.Location = new System.Drawing.Point(7, 18);
            this.addressBox.Margin = new System.Windows.Forms.Padding(2);
            this.addressBox.Name = global::Localization.StringTable.GetString2106();
            this.addressBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.addressBox.Size = new System.Drawing.Size(158, 21);
            this.addressBox.TabIndex = 3;
            this.addressBox.Text = global::Localization.StringTable.LoadString1772();
            this.addressBox.Visible = false;
            this.addressBox.Enter += new System.EventHandler(this.ShowAddressTip);
            this.addressBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnHostKeyDown);
            this.addressBox.LostFocus += new System.EventHandler(this.HideHostBalloon);
            // 
            // authGroup
            // 
            this.authGroup.Controls.Add(this.encodingCombo);
            this.authGroup.Controls.Add(this.encodingText);
            this.authGroup.Controls.Add(this.charsetCombo);
            this.authGroup.Location = new System.Drawing.Point(176, 4);
            this.authGroup.Margin = new System.Windows.Forms.Padding(2);
            this.authGroup.Name = global::Localization.StringTable.GetString2107();
            this.authGroup.Padding = new System.Windows.Forms.Padding(2);
            this.authGroup.Size = new System.Drawing.Size(283, 47);
            this.authGroup.TabIndex = 25;
            this.authGroup.TabStop = false;
            this.authGroup.Text = global::Localization.StringTable.LoadString2055();
            this.authGroup.Visible = false;
            // 
            // encodingCombo
            // 
            this.encodingCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.encodingCombo.FormattingEnabled = true;
            this.encodingCombo.Items.AddRange(new object[] {
            global::Localization.StringTable.ResolveString1579(),
            global::Localization.StringTable.IY(),
            global::Localization.StringTable.Iv(),
            global::Localization.StringTable.ResolveString1580()});
            this.encodingCombo.Location = new System.Drawing.Point(206, 19);
            this.encodingCombo.Margin = new System.Windows.Forms.Padding(2);
            this.encodingCombo.Name = global::Localization.StringTable.GetString2108();
            this.encodingCombo.Size = new System.Drawing.Size(73, 21);
            this.encodingCombo.TabIndex = 5;
            this.encodingCombo.Visible = false;
            this.encodingCombo.SelectedIndexChanged += new System.EventHandler(this.OnEncodingComboChanged);
            // 
            // encodingText
            // 
            this.encodingText.Font = new System.Drawing.Font(global::Localization.StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.encodingText.Location = new System.Drawing.Point(111, 19);
            this.encodingText.Margin = new System.Windows.Forms.Padding(2);
            this.encodingText.Name = global::Localization.StringTable.GetString2109();
            this.encodingText.Size = new System.Drawing.Size(94, 21);
            this.encodingText.TabIndex = 4;
            this.encodingText.Text = global::Localization.StringTable.LoadString1744();
            this.encodingText.Visible = false;
            this.encodingText.Enter += new System.EventHandler(this.OnEncodingTextEnter);
            this.encodingText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnEncodingTextKeyUp);
            // 
            // charsetCombo
            // 
            this.charsetCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.charsetCombo.FormattingEnabled = true;
            this.charsetCombo.Items.AddRange(new object[] {
            global::Localization.StringTable.ResolveString1614(),
            global::Localization.StringTable.ResolveString1615(),
            global::Localization.StringTable.ResolveString1616()});
            this.charsetCombo.Location = new System.Drawing.Point(7, 19);
            this.charsetCombo.Margin = new System.Windows.Forms.Padding(2);
            this.charsetCombo.Name = global::Localization.StringTable.GetString2110();
            this.charsetCombo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.charsetCombo.Size = new System.Drawing.Size(103, 21);
            this.charsetCombo.TabIndex = 2;
            this.charsetCombo.Visible = false;
            this.charsetCombo.SelectedIndexChanged += new System.EventHandler(this.OnCharsetComboChanged);
            // 
            // portGroup
            // 
            this.portGroup.Controls.Add(this.param3Combo);
            this.portGroup.Controls.Add(this.param3Box);
            this.portGroup.Controls.Add(this.passwordText);
            this.portGroup.Controls.Add(this.authCombo);
            this.portGroup.Location = new System.Drawing.Point(176, 4);
            this.portGroup.Margin = new System.Windows.Forms.Padding(2);
            this.portGroup.Name = global::Localization.StringTable.GetString2111();
            this.portGroup.Padding = new System.Windows.Forms.Padding(2);
            this.portGroup.Size = new System.Drawing.Size(283, 47);
            this.portGroup.TabIndex = 24;
            this.portGroup.TabStop = false;
            this.portGroup.Text = global::Localization.StringTable.LoadString2050();
            this.portGroup.Visible = false;
            // 
            // param3Combo
            // 
            this.param3Combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.param3Combo.FormattingEnabled = true;
            this.param3Combo.Items.AddRange(new object[] {
            global::Localization.StringTable.ResolveString1579(),
            global::Localization.StringTable.IY(),
            global::Localization.StringTable.Iv(),
            global::Localization.StringTable.ResolveString1580()});
            this.param3Combo.Location = new System.Drawing.Point(209, 20);
            this.param3Combo.Margin = new System.Windows.Forms.Padding(2);
            this.param3Combo.Name = global::Localization.StringTable.GetString2112();
            this.param3Combo.Size = new System.Drawing.Size(70, 21);
            this.param3Combo.TabIndex = 5;
            this.param3Combo.Visible = false;
            this.param3Combo.SelectedIndexChanged += new System.EventHandler(this.OnParam3ComboChanged);
            // 
            // param3Box
            // 
            this.param3Box.Font = new System.Drawing.Font(global::Localization.StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.param3Box.Location = new System.Drawing.Point(150, 20);
            this.param3Box.Margin = new System.Windows.Forms.Padding(2);
            this.param3Box.Name = global::Localization.StringTable.GetString2113();
            this.param3Box.Size = new System.Drawing.Size(57, 21);
            this.param3Box.TabIndex = 4;
            this.param3Box.Text = global::Localization.StringTable.LoadString1744();
            this.param3Box.Visible = false;
            this.param3Box.Enter += new System.EventHandler(this.OnParam3BoxEnter);
            this.param3Box.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnParam3BoxKeyUp);
            // 
            // passwordText
            // 
            this.passwordText.Font = new System.Drawing.Font(global::Localization.StringTable.GetString1226(), 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.passwordText.Location = new System.Drawing.Point(7, 20);
            this.passwordText.Margin = new System.Windows.Forms.Padding(2);
            this.passwordText.Name = global::Localization.StringTable.GetString2114();
            this.passwordText.Size = new System.Drawing.Size(83, 22);
            this.passwordText.TabIndex = 3;
            this.passwordText.Text = global::Localization.StringTable.LoadString1772();
            this.passwordText.Visible = false;
            this.passwordText.Enter += new System.EventHandler(this.OnPasswordTextEnter);
            this.passwordText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnPasswordTextKeyUp);
            // 
            // authCombo
            // 
            this.authCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.authCombo.FormattingEnabled = true;
            this.authCombo.Items.AddRange(new object[] {
            global::Localization.StringTable.GetString1386(),
            global::Localization.StringTable.ResolveString1613()});
            this.authCombo.Location = new System.Drawing.Point(92, 20);
            this.authCombo.Margin = new System.Windows.Forms.Padding(2);
            this.authCombo.Name = global::Localization.StringTable.GetString2115();
            this.authCombo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.authCombo.Size = new System.Drawing.Size(56, 21);
            this.authCombo.TabIndex = 2;
            this.authCombo.Visible = false;
            this.authCombo.SelectedIndexChanged += new System.EventHandler(this.OnAuthComboChanged);
            // 
            // durationGroup
            // 
            this.durationGroup.Controls.Add(this.portCombo);
            this.durationGroup.Controls.Add(this.dayCombo);
            this.durationGroup.Controls.Add(this.dayText);
            this.durationGroup.Controls.Add(this.dayBox);
            this.durationGroup.Controls.Add(this.repeatCombo);
            this.durationGroup.Location = new System.Drawing.Point(176, 4);
            this.durationGroup.Margin = new System.Windows.Forms.Padding(2);
            this.durationGroup.Name = global::Localization.StringTable.GetString2116();
            this.durationGroup.Padding = new System.Windows.Forms.Padding(2);
            this.durationGroup.Size = new System.Drawing.Size(283, 47);
            this.durationGroup.TabIndex = 23;
            this.durationGroup.TabStop = false;
            this.durationGroup.Text = global::Localization.StringTable.LoadString2045();
            this.durationGroup.Visible = false;
            // 
            // portCombo
            // 
            this.portCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.portCombo.FormattingEnabled = true;
            this.portCombo.Items.AddRange(new object[] {
            global::Localization.StringTable.ResolveString1589(),
            global::Localization.StringTable.ResolveString1590(),
            global::Localization.StringTable.ResolveString1591(),
            global::Localization.StringTable.ResolveString1592(),
            global::Localization.StringTable.ResolveString1593(),
            global::Localization.StringTable.ResolveString1594(),
            global::Localization.StringTable.ResolveString1595()});
            this.portCombo.Location = new System.Drawing.Point(42, 19);
            this.portCombo.Name = global::Localization.StringTable.GetString2117();
            this.portCombo.Size = new System.Drawing.Size(47, 21);
            this.portCombo.TabIndex = 6;
            this.portCombo.SelectedIndexChanged += new System.EventHandler(this.OnPortComboChanged);
            // 
            // dayCombo
            // 
            this.dayCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dayCombo.FormattingEnabled = true;
            this.dayCombo.Items.AddRange(new object[] {
            global::Localization.StringTable.ResolveString1579(),
            global::Localization.StringTable.IY(),
            global::Localization.StringTable.Iv(),
            global::Localization.StringTable.ResolveString1580()});
            this.dayCombo.Location = new System.Drawing.Point(209, 19);
            this.dayCombo.Margin = new System.Windows.Forms.Padding(2);
            this.dayCombo.Name = global::Localization.StringTable.GetString2118();
            this.dayCombo.Size = new System.Drawing.Size(70, 21);
            this.dayCombo.TabIndex = 5;
            this.dayCombo.Visible = false;
            this.dayCombo.SelectedIndexChanged += new System.EventHandler(this.ApplyTriggerDefault);
            // 
            // dayText
            // 
            this.dayText.Font = new System.Drawing.Font(global::Localization.StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.dayText.Location = new System.Drawing.Point(159, 19);
            this.dayText.Margin = new System.Windows.Forms.Padding(2);
            this.dayText.Name = global::Localization.StringTable.GetString2119();
            this.dayText.Size = new System.Drawing.Size(49, 21);
            this.dayText.TabIndex = 4;
            this.dayText.Text = global::Localization.StringTable.LoadString1744();
            this.dayText.Visible = false;
            this.dayText.Enter += new System.EventHandler(this.ClearMonthPlaceholder);
            this.dayText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ValidateMonthKeyUp);
            // 
            // dayBox
            // 
            this.dayBox.Font = new System.Drawing.Font(global::Localization.StringTable.GetString1226(), 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.dayBox.Location = new System.Drawing.Point(7, 19);
            this.dayBox.Margin = new System.Windows.Forms.Padding(2);
            this.dayBox.Name = global::Localization.StringTable.GetString2120();
            this.dayBox.Size = new System.Drawing.Size(34, 22);
            this.dayBox.TabIndex = 3;
            this.dayBox.Text = global::Localization.StringTable.LoadString1743();
            this.dayBox.Visible = false;
            this.dayBox.Enter += new System.EventHandler(this.ClearDayPlaceholder);
            this.dayBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ValidateDayKeyUp);
            // 
            // repeatCombo
            // 
            this.repeatCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.repeatCombo.FormattingEnabled = true;
            this.repeatCombo.Items.AddRange(new object[] {
            global::Localization.StringTable.ResolveString1584(),
            global::Localization.StringTable.ResolveString1585(),
            global::Localization.StringTable.ResolveString1586(),
            global::Localization.StringTable.ResolveString1587(),
            global::Localization.StringTable.ResolveString1588()});
            this.repeatCombo.Location = new System.Drawing.Point(90, 19);
            this.repeatCombo.Margin = new System.Windows.Forms.Padding(2);
            this.repeatCombo.Name = global::Localization.StringTable.GetString2121();
            this.repeatCombo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.repeatCombo.Size = new System.Drawing.Size(68, 21);
            this.repeatCombo.TabIndex = 2;
            this.repeatCombo.Visible = false;
            this.repeatCombo.SelectedIndexChanged += new System.EventHandler(this.OnTriggerTypeChanged);
            // 
            // monthGroup
            // 
            this.monthGroup.Controls.Add(this.yearCombo);
            this.monthGroup.Controls.Add(this.yearLabel);
            this.monthGroup.Controls.Add(this.box);
            this.monthGroup.Location = new System.Drawing.Point(176, 4);
            this.monthGroup.Margin = new System.Windows.Forms.Padding(2);
            this.monthGroup.Name = global::Localization.StringTable.GetString2122();
            this.monthGroup.Padding = new System.Windows.Forms.Padding(2);
            this.monthGroup.Size = new System.Drawing.Size(283, 47);
            this.monthGroup.TabIndex = 24;
            this.monthGroup.TabStop = false;
            this.monthGroup.Text = global::Localization.StringTable.LoadString2048();
            this.monthGroup.Visible = false;
            // 
            // yearCombo
            // 
            this.yearCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.yearCombo.FormattingEnabled = true;
            this.yearCombo.Items.AddRange(new object[] {
            global::Localization.StringTable.ResolveString1599(),
            global::Localization.StringTable.ResolveString1600()});
            this.yearCombo.Location = new System.Drawing.Point(211, 17);
            this.yearCombo.Margin = new System.Windows.Forms.Padding(2);
            this.yearCombo.Name = global::Localization.StringTable.GetString2123();
            this.yearCombo.Size = new System.Drawing.Size(67, 21);
            this.yearCombo.TabIndex = 2;
            this.yearCombo.Visible = false;
            this.yearCombo.SelectedIndexChanged += new System.EventHandler(this.ApplyServiceDefault);
            // 
            // yearLabel
            // 
            this.yearLabel.AutoSize = true;
            this.yearLabel.Location = new System.Drawing.Point(188, 20);
            this.yearLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.yearLabel.Name = global::Localization.StringTable.GetString2124();
            this.yearLabel.Size = new System.Drawing.Size(24, 13);
            this.yearLabel.TabIndex = 1;
            this.yearLabel.Text = global::Localization.StringTable.GetString2125();
            // 
            // box
            // 
            this.box.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.box.Font = new System.Drawing.Font(global::Localization.StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.box.FormattingEnabled = true;
            this.box.Items.AddRange(new object[] {
            global::Localization.StringTable.ResolveString1598()});
            this.box.Location = new System.Drawing.Point(7, 17);
            this.box.Margin = new System.Windows.Forms.Padding(2);
            this.box.Name = global::Localization.StringTable.GetString2126();
            this.box.Size = new System.Drawing.Size(180, 20);
            this.box.TabIndex = 0;
            this.box.Text = global::Localization.StringTable.ResolveString1598();
            this.box.Visible = false;
            this.box.SelectedIndexChanged += new System.EventHandler(this.ResetServiceMessage);
            this.box.Enter += new System.EventHandler(this.OnServiceBoxRefresh);
            // 
            // presetGroup
            // 
            this.presetGroup.Controls.Add(this.testButton);
            this.presetGroup.Controls.Add(this.profileCombo);
            this.presetGroup.Controls.Add(this.saveButton);
            this.presetGroup.Controls.Add(this.notesBox);
            this.presetGroup.Controls.Add(this.titleText);
            this.presetGroup.Location = new System.Drawing.Point(176, 4);
            this.presetGroup.Margin = new System.Windows.Forms.Padding(2);
            this.presetGroup.Name = global::Localization.StringTable.GetString2127();
            this.presetGroup.Padding = new System.Windows.Forms.Padding(2);
            this.presetGroup.Size = new System.Drawing.Size(283, 47);
            this.presetGroup.TabIndex = 27;
            this.presetGroup.TabStop = false;
            this.presetGroup.Text = global::Localization.StringTable.LoadString2054();
            this.presetGroup.Visible = false;
            // 
            // testButton
            // 
            this.testButton.Enabled = false;
            this.testButton.Location = new System.Drawing.Point(181, 14);
            this.testButton.Margin = new System.Windows.Forms.Padding(2);
            this.testButton.Name = global::Localization.StringTable.GetString2128();
            this.testButton.Size = new System.Drawing.Size(56, 23);
            this.testButton.TabIndex = 8;
            this.testButton.Text = global::Localization.StringTable.GetString2129();
            this.testButton.UseVisualStyleBackColor = true;
            this.testButton.Click += new System.EventHandler(this.OnTestButtonClick);
            // 
            // profileCombo
            // 
            this.profileCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.profileCombo.FormattingEnabled = true;
            this.profileCombo.Items.AddRange(new object[] {
            global::Localization.StringTable.ResolveString1609(),
            global::Localization.StringTable.ResolveString1610()});
            this.profileCombo.Location = new System.Drawing.Point(222, 41);
            this.profileCombo.Name = global::Localization.StringTable.GetString2130();
            this.profileCombo.Size = new System.Drawing.Size(57, 21);
            this.profileCombo.TabIndex = 7;
            this.profileCombo.SelectedIndexChanged += new System.EventHandler(this.RefreshSecondaryStatus);
            // 
            // saveButton
            // 
            this.saveButton.Enabled = false;
            this.saveButton.Location = new System.Drawing.Point(237, 14);
            this.saveButton.Name = global::Localization.StringTable.GetString2131();
            this.saveButton.Size = new System.Drawing.Size(42, 23);
            this.saveButton.TabIndex = 6;
            this.saveButton.Text = global::Localization.StringTable.GetString2132();
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.OnSaveNotesClick);
            // 
            // notesBox
            // 
            this.notesBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.notesBox.Font = new System.Drawing.Font(global::Localization.StringTable.GetString1226(), 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.notesBox.Location = new System.Drawing.Point(8, 40);
            this.notesBox.Name = global::Localization.StringTable.GetString2133();
            this.notesBox.Size = new System.Drawing.Size(212, 24);
            this.notesBox.TabIndex = 5;
            this.notesBox.Text = global::Localization.StringTable.LoadString1821();
            this.notesBox.Click += new System.EventHandler(this.ClearNotePlaceholder);
            this.notesBox.TextChanged += new System.EventHandler(this.OnNotesTextChanged);
            this.notesBox.Enter += new System.EventHandler(this.OnNotesEnter);
            this.notesBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnNoteKeyDown);
            this.notesBox.MouseEnter += new System.EventHandler(this.ShowNoteTip);
            this.notesBox.MouseLeave += new System.EventHandler(this.HideNoteTip);
            // 
            // titleText
            // 
            this.titleText.Font = new System.Drawing.Font(global::Localization.StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.titleText.Location = new System.Drawing.Point(8, 16);
            this.titleText.Margin = new System.Windows.Forms.Padding(2);
            this.titleText.Name = global::Localization.StringTable.GetString2134();
            this.titleText.Size = new System.Drawing.Size(170, 21);
            this.titleText.TabIndex = 4;
            this.titleText.Text = global::Localization.StringTable.LoadString1820();
            this.titleText.Click += new System.EventHandler(this.ClearSecondaryLabelPlaceholder);
            this.titleText.TextChanged += new System.EventHandler(this.OnTitleTextChanged);
            this.titleText.Enter += new System.EventHandler(this.OnTitleTextEnter);
            this.titleText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnSecondaryKeyDown);
            this.titleText.MouseEnter += new System.EventHandler(this.OnTitleTextMouseEnter);
            this.titleText.MouseLeave += new System.EventHandler(this.OnTitleTextMouseLeave);
            // 
            // weekdayGroup
            // 
            this.weekdayGroup.Controls.Add(this.presetCombo);
            this.weekdayGroup.Controls.Add(this.clearButton);
            this.weekdayGroup.Controls.Add(this.logBox);
            this.weekdayGroup.Controls.Add(this.subtitleText);
            this.weekdayGroup.Location = new System.Drawing.Point(176, 4);
            this.weekdayGroup.Margin = new System.Windows.Forms.Padding(2);
            this.weekdayGroup.Name = global::Localization.StringTable.GetString2135();
            this.weekdayGroup.Padding = new System.Windows.Forms.Padding(2);
            this.weekdayGroup.Size = new System.Drawing.Size(283, 47);
            this.weekdayGroup.TabIndex = 26;
            this.weekdayGroup.TabStop = false;
            this.weekdayGroup.Text = global::Localization.StringTable.LoadString2053();
            this.weekdayGroup.Visible = false;
            // 
            // presetCombo
            // 
            this.presetCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.presetCombo.FormattingEnabled = true;
            this.presetCombo.Items.AddRange(new object[] {
            global::Localization.StringTable.ResolveString1609(),
            global::Localization.StringTable.ResolveString1610()});
            this.presetCombo.Location = new System.Drawing.Point(222, 41);
            this.presetCombo.Name = global::Localization.StringTable.GetString2136();
            this.presetCombo.Size = new System.Drawing.Size(57, 21);
            this.presetCombo.TabIndex = 7;
            this.presetCombo.SelectedIndexChanged += new System.EventHandler(this.ResetStatusText);
            // 
            // clearButton
            // 
            this.clearButton.Enabled = false;
            this.clearButton.Location = new System.Drawing.Point(232, 14);
            this.clearButton.Name = global::Localization.StringTable.GetString2137();
            this.clearButton.Size = new System.Drawing.Size(48, 23);
            this.clearButton.TabIndex = 6;
            this.clearButton.Text = global::Localization.StringTable.GetString2132();
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.OnStartClick);
            // 
            // logBox
            // 
            this.logBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.logBox.Font = new System.Drawing.Font(global::Localization.StringTable.GetString1226(), 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.logBox.Location = new System.Drawing.Point(8, 40);
            this.logBox.Name = global::Localization.StringTable.GetString2138();
            this.logBox.Size = new System.Drawing.Size(212, 24);
            this.logBox.TabIndex = 5;
            this.logBox.Text = global::Localization.StringTable.LoadString1821();
            this.logBox.Click += new System.EventHandler(this.ClearNamePlaceholder);
            this.logBox.TextChanged += new System.EventHandler(this.RefreshStatus);
            this.logBox.Enter += new System.EventHandler(this.ClearDescriptionPlaceholder);
            this.logBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnDescriptionKeyDown);
            this.logBox.MouseEnter += new System.EventHandler(this.ShowDescriptionTip);
            this.logBox.MouseLeave += new System.EventHandler(this.HideDescriptionTip);
            // 
            // subtitleText
            // 
            this.subtitleText.Font = new System.Drawing.Font(global::Localization.StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.subtitleText.Location = new System.Drawing.Point(8, 16);
            this.subtitleText.Margin = new System.Windows.Forms.Padding(2);
            this.subtitleText.Name = global::Localization.StringTable.GetString2139();
            this.subtitleText.Size = new System.Drawing.Size(222, 21);
            this.subtitleText.TabIndex = 4;
            this.subtitleText.Text = global::Localization.StringTable.LoadString1820();
            this.subtitleText.Click += new System.EventHandler(this.ClearPortPlaceholder);
            this.subtitleText.TextChanged += new System.EventHandler(this.OnLabelValidated);
            this.subtitleText.Enter += new System.EventHandler(this.ClearLabelPlaceholder);
            this.subtitleText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnLabelKeyDown);
            this.subtitleText.MouseEnter += new System.EventHandler(this.ShowLabelTip);
            this.subtitleText.MouseLeave += new System.EventHandler(this.HideLabelTip);
            // 
            // minuteGroup
            // 
            this.minuteGroup.Controls.Add(this.param1Box);
            this.minuteGroup.Controls.Add(this.param1Combo);
            this.minuteGroup.Controls.Add(this.secondCombo);
            this.minuteGroup.Location = new System.Drawing.Point(176, 4);
            this.minuteGroup.Margin = new System.Windows.Forms.Padding(2);
            this.minuteGroup.Name = global::Localization.StringTable.GetString2140();
            this.minuteGroup.Padding = new System.Windows.Forms.Padding(2);
            this.minuteGroup.Size = new System.Drawing.Size(283, 47);
            this.minuteGroup.TabIndex = 25;
            this.minuteGroup.TabStop = false;
            this.minuteGroup.Text = global::Localization.StringTable.LoadString2046();
            this.minuteGroup.Visible = false;
            // 
            // param1Box
            // 
            this.param1Box.Font = new System.Drawing.Font(global::Localization.StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.param1Box.Location = new System.Drawing.Point(47, 17);
            this.param1Box.Margin = new System.Windows.Forms.Padding(2);
            this.param1Box.Name = global::Localization.StringTable.GetString2141();
            this.param1Box.Size = new System.Drawing.Size(155, 21);
            this.param1Box.TabIndex = 4;
            this.param1Box.Text = global::Localization.StringTable.LoadString1764();
            this.param1Box.Enter += new System.EventHandler(this.ClearPathPlaceholder);
            this.param1Box.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnAddressKeyDown);
            // 
            // param1Combo
            // 
            this.param1Combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.param1Combo.FormattingEnabled = true;
            this.param1Combo.Items.AddRange(new object[] {
            global::Localization.StringTable.ResolveString1579(),
            global::Localization.StringTable.IY(),
            global::Localization.StringTable.Iv(),
            global::Localization.StringTable.ResolveString1580()});
            this.param1Combo.Location = new System.Drawing.Point(205, 17);
            this.param1Combo.Margin = new System.Windows.Forms.Padding(2);
            this.param1Combo.Name = global::Localization.StringTable.GetString2142();
            this.param1Combo.Size = new System.Drawing.Size(74, 21);
            this.param1Combo.TabIndex = 3;
            this.param1Combo.SelectedIndexChanged += new System.EventHandler(this.OnAddressChanged);
            // 
            // secondCombo
            // 
            this.secondCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.secondCombo.FormattingEnabled = true;
            this.secondCombo.Items.AddRange(new object[] {
            global::Localization.StringTable.ResolveString1606(),
            global::Localization.StringTable.ResolveString1607()});
            this.secondCombo.Location = new System.Drawing.Point(4, 17);
            this.secondCombo.Margin = new System.Windows.Forms.Padding(2);
            this.secondCombo.Name = global::Localization.StringTable.GetString2143();
            this.secondCombo.Size = new System.Drawing.Size(40, 21);
            this.secondCombo.TabIndex = 2;
            this.secondCombo.Visible = false;
            this.secondCombo.SelectedIndexChanged += new System.EventHandler(this.OnAddressValidated);
            // 
            // dayGroup
            // 
            this.dayGroup.Controls.Add(this.weekCombo);
            this.dayGroup.Controls.Add(this.weekLabel);
            this.dayGroup.Controls.Add(this.monthCombo);
            this.dayGroup.Location = new System.Drawing.Point(176, 4);
            this.dayGroup.Margin = new System.Windows.Forms.Padding(2);
            this.dayGroup.Name = global::Localization.StringTable.GetString2144();
            this.dayGroup.Padding = new System.Windows.Forms.Padding(2);
            this.dayGroup.Size = new System.Drawing.Size(283, 47);
            this.dayGroup.TabIndex = 23;
            this.dayGroup.TabStop = false;
            this.dayGroup.Text = global::Localization.StringTable.LoadString2047();
            this.dayGroup.Visible = false;
            // 
            // weekCombo
            // 
            this.weekCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.weekCombo.FormattingEnabled = true;
            this.weekCombo.Items.AddRange(new object[] {
            global::Localization.StringTable.ResolveString1576(),
            global::Localization.StringTable.ResolveString1577()});
            this.weekCombo.Location = new System.Drawing.Point(186, 18);
            this.weekCombo.Margin = new System.Windows.Forms.Padding(2);
            this.weekCombo.Name = global::Localization.StringTable.GetString2145();
            this.weekCombo.Size = new System.Drawing.Size(52, 21);
            this.weekCombo.TabIndex = 2;
            this.weekCombo.SelectedIndexChanged += new System.EventHandler(this.ApplyProcessDefault);
            // 
            // weekLabel
            // 
            this.weekLabel.AutoSize = true;
            this.weekLabel.Location = new System.Drawing.Point(237, 21);
            this.weekLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.weekLabel.Name = global::Localization.StringTable.GetString2146();
            this.weekLabel.Size = new System.Drawing.Size(42, 13);
            this.weekLabel.TabIndex = 1;
            this.weekLabel.Text = global::Localization.StringTable.GetString2147();
            // 
            // monthCombo
            // 
            this.monthCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.monthCombo.Font = new System.Drawing.Font(global::Localization.StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.monthCombo.FormattingEnabled = true;
            this.monthCombo.Items.AddRange(new object[] {
            global::Localization.StringTable.ResolveString1678()});
            this.monthCombo.Location = new System.Drawing.Point(7, 18);
            this.monthCombo.Margin = new System.Windows.Forms.Padding(2);
            this.monthCombo.Name = global::Localization.StringTable.GetString2148();
            this.monthCombo.Size = new System.Drawing.Size(176, 20);
            this.monthCombo.TabIndex = 0;
            this.monthCombo.Text = global::Localization.StringTable.ResolveString1678();
            this.monthCombo.DropDown += new System.EventHandler(this.OnProcessBoxSelected);
            this.monthCombo.SelectedIndexChanged += new System.EventHandler(this.ApplyProcessMessage);
            this.monthCombo.Enter += new System.EventHandler(this.OnProcessBoxDropDown);
            this.monthCombo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ProcessNameKeyDown);
            // 
            // quarterGroup
            // 
            this.quarterGroup.Controls.Add(this.quarterText);
            this.quarterGroup.Controls.Add(this.halfCombo);
            this.quarterGroup.Location = new System.Drawing.Point(176, 4);
            this.quarterGroup.Margin = new System.Windows.Forms.Padding(2);
            this.quarterGroup.Name = global::Localization.StringTable.GetString2149();
            this.quarterGroup.Padding = new System.Windows.Forms.Padding(2);
            this.quarterGroup.Size = new System.Drawing.Size(283, 47);
            this.quarterGroup.TabIndex = 23;
            this.quarterGroup.TabStop = false;
            this.quarterGroup.Text = global::Localization.StringTable.GetString2150();
            this.quarterGroup.Visible = false;
            // 
            // quarterText
            // 
            this.quarterText.Font = new System.Drawing.Font(global::Localization.StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.quarterText.Location = new System.Drawing.Point(7, 18);
            this.quarterText.Margin = new System.Windows.Forms.Padding(2);
            this.quarterText.Name = global::Localization.StringTable.GetString2151();
            this.quarterText.Size = new System.Drawing.Size(194, 21);
            this.quarterText.TabIndex = 3;
            this.quarterText.Text = global::Localization.StringTable.LoadString1761();
            this.quarterText.Enter += new System.EventHandler(this.ClearYearPlaceholder);
            this.quarterText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ValidateYearKeyUp);
            // 
            // halfCombo
            // 
            this.halfCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.halfCombo.FormattingEnabled = true;
            this.halfCombo.Items.AddRange(new object[] {
            global::Localization.StringTable.ResolveString1579(),
            global::Localization.StringTable.IY(),
            global::Localization.StringTable.Iv(),
            global::Localization.StringTable.ResolveString1580()});
            this.halfCombo.Location = new System.Drawing.Point(205, 17);
            this.halfCombo.Margin = new System.Windows.Forms.Padding(2);
            this.halfCombo.Name = global::Localization.StringTable.GetString2152();
            this.halfCombo.Size = new System.Drawing.Size(74, 21);
            this.halfCombo.TabIndex = 2;
            this.halfCombo.SelectedIndexChanged += new System.EventHandler(this.ValidateYearLeave);
            // 
            // modeGroup
            // 
            this.modeGroup.Controls.Add(this.titleCombo);
            this.modeGroup.Controls.Add(this.intervalCombo);
            this.modeGroup.Controls.Add(this.intervalLabel);
            this.modeGroup.Location = new System.Drawing.Point(176, 4);
            this.modeGroup.Margin = new System.Windows.Forms.Padding(2);
            this.modeGroup.Name = global::Localization.StringTable.GetString2153();
            this.modeGroup.Padding = new System.Windows.Forms.Padding(2);
            this.modeGroup.Size = new System.Drawing.Size(283, 47);
            this.modeGroup.TabIndex = 22;
            this.modeGroup.TabStop = false;
            this.modeGroup.Text = global::Localization.StringTable.LoadString2044();
            this.modeGroup.Visible = false;
            // 
            // titleCombo
            // 
            this.titleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.titleCombo.Font = new System.Drawing.Font(global::Localization.StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.titleCombo.FormattingEnabled = true;
            this.titleCombo.Items.AddRange(new object[] {
            global::Localization.StringTable.ResolveString1678()});
            this.titleCombo.Location = new System.Drawing.Point(7, 18);
            this.titleCombo.Margin = new System.Windows.Forms.Padding(2);
            this.titleCombo.Name = global::Localization.StringTable.GetString2154();
            this.titleCombo.Size = new System.Drawing.Size(176, 20);
            this.titleCombo.TabIndex = 0;
            this.titleCombo.Text = global::Localization.StringTable.ResolveString1678();
            this.titleCombo.DropDown += new System.EventHandler(this.OnUserProcessBoxRefresh);
            this.titleCombo.SelectedIndexChanged += new System.EventHandler(this.ApplyUserProcessDefault);
            this.titleCombo.Enter += new System.EventHandler(this.StartMonitorThread);
            this.titleCombo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UserProcessKeyDown);
            // 
            // intervalCombo
            // 
            this.intervalCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.intervalCombo.FormattingEnabled = true;
            this.intervalCombo.Items.AddRange(new object[] {
            global::Localization.StringTable.ResolveString1576(),
            global::Localization.StringTable.ResolveString1577()});
            this.intervalCombo.Location = new System.Drawing.Point(186, 18);
            this.intervalCombo.Margin = new System.Windows.Forms.Padding(2);
            this.intervalCombo.Name = global::Localization.StringTable.GetString2155();
            this.intervalCombo.Size = new System.Drawing.Size(52, 21);
            this.intervalCombo.TabIndex = 2;
            this.intervalCombo.SelectedIndexChanged += new System.EventHandler(this.ApplyEmptyState);
            // 
            // intervalLabel
            // 
            this.intervalLabel.AutoSize = true;
            this.intervalLabel.Location = new System.Drawing.Point(237, 21);
            this.intervalLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.intervalLabel.Name = global::Localization.StringTable.ResolveString1527();
            this.intervalLabel.Size = new System.Drawing.Size(42, 13);
            this.intervalLabel.TabIndex = 1;
            this.intervalLabel.Text = global::Localization.StringTable.GetString2147();
            // 
            // messageGroup
            // 
            this.messageGroup.Controls.Add(this.minutesBox);
            this.messageGroup.Controls.Add(this.soundCombo);
            this.messageGroup.Location = new System.Drawing.Point(176, 4);
            this.messageGroup.Margin = new System.Windows.Forms.Padding(2);
            this.messageGroup.Name = global::Localization.StringTable.GetString2156();
            this.messageGroup.Padding = new System.Windows.Forms.Padding(2);
            this.messageGroup.Size = new System.Drawing.Size(283, 47);
            this.messageGroup.TabIndex = 23;
            this.messageGroup.TabStop = false;
            this.messageGroup.Text = global::Localization.StringTable.GetString2157();
            this.messageGroup.Visible = false;
            // 
            // minutesBox
            // 
            this.minutesBox.Font = new System.Drawing.Font(global::Localization.StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.minutesBox.Location = new System.Drawing.Point(7, 17);
            this.minutesBox.Margin = new System.Windows.Forms.Padding(2);
            this.minutesBox.Name = global::Localization.StringTable.GetString2158();
            this.minutesBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.minutesBox.Size = new System.Drawing.Size(194, 21);
            this.minutesBox.TabIndex = 1;
            this.minutesBox.Text = global::Localization.StringTable.ResolveString1730();
            this.minutesBox.Visible = false;
            this.minutesBox.Enter += new System.EventHandler(this.ClearMinutesPlaceholder);
            this.minutesBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ValidateMinutesKeyUp);
            // 
            // soundCombo
            // 
            this.soundCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.soundCombo.FormattingEnabled = true;
            this.soundCombo.Items.AddRange(new object[] {
            global::Localization.StringTable.ResolveString1579(),
            global::Localization.StringTable.IY(),
            global::Localization.StringTable.Iv(),
            global::Localization.StringTable.ResolveString1580()});
            this.soundCombo.Location = new System.Drawing.Point(204, 17);
            this.soundCombo.Margin = new System.Windows.Forms.Padding(2);
            this.soundCombo.Name = global::Localization.StringTable.GetString2159();
            this.soundCombo.Size = new System.Drawing.Size(75, 21);
            this.soundCombo.TabIndex = 0;
            this.soundCombo.Visible = false;
            this.soundCombo.SelectedIndexChanged += new System.EventHandler(this.ValidateMinutesLeave);
            // 
            // soundGroup
            // 
            this.soundGroup.Controls.Add(this.durationText);
            this.soundGroup.Controls.Add(this.durationCombo);
            this.soundGroup.Location = new System.Drawing.Point(176, 4);
            this.soundGroup.Margin = new System.Windows.Forms.Padding(2);
            this.soundGroup.Name = global::Localization.StringTable.GetString2160();
            this.soundGroup.Padding = new System.Windows.Forms.Padding(2);
            this.soundGroup.Size = new System.Drawing.Size(283, 47);
            this.soundGroup.TabIndex = 24;
            this.soundGroup.TabStop = false;
            this.soundGroup.Text = global::Localization.StringTable.GetString2161();
            this.soundGroup.Visible = false;
            // 
            // durationText
            // 
            this.durationText.Font = new System.Drawing.Font(global::Localization.StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.durationText.Location = new System.Drawing.Point(7, 17);
            this.durationText.Margin = new System.Windows.Forms.Padding(2);
            this.durationText.Name = global::Localization.StringTable.GetString2162();
            this.durationText.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.durationText.Size = new System.Drawing.Size(194, 21);
            this.durationText.TabIndex = 1;
            this.durationText.Text = global::Localization.StringTable.ResolveString1730();
            this.durationText.Visible = false;
            this.durationText.Enter += new System.EventHandler(this.ClearSecondsPlaceholder);
            this.durationText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ValidateSecondsKeyUp);
            // 
            // durationCombo
            // 
            this.durationCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.durationCombo.FormattingEnabled = true;
            this.durationCombo.Items.AddRange(new object[] {
            global::Localization.StringTable.ResolveString1579(),
            global::Localization.StringTable.IY(),
            global::Localization.StringTable.Iv(),
            global::Localization.StringTable.ResolveString1580()});
            this.durationCombo.Location = new System.Drawing.Point(204, 17);
            this.durationCombo.Margin = new System.Windows.Forms.Padding(2);
            this.durationCombo.Name = global::Localization.StringTable.GetString2163();
            this.durationCombo.Size = new System.Drawing.Size(75, 21);
            this.durationCombo.TabIndex = 0;
            this.durationCombo.Visible = false;
            this.durationCombo.SelectedIndexChanged += new System.EventHandler(this.ValidateSecondsLeave);
            // 
            // modeSelectGroup
            // 
            this.modeSelectGroup.Controls.Add(this.modeText);
            this.modeSelectGroup.Controls.Add(this.levelCombo);
            this.modeSelectGroup.Location = new System.Drawing.Point(176, 4);
            this.modeSelectGroup.Margin = new System.Windows.Forms.Padding(2);
            this.modeSelectGroup.Name = global::Localization.StringTable.GetString2164();
            this.modeSelectGroup.Padding = new System.Windows.Forms.Padding(2);
            this.modeSelectGroup.Size = new System.Drawing.Size(283, 47);
            this.modeSelectGroup.TabIndex = 23;
            this.modeSelectGroup.TabStop = false;
            this.modeSelectGroup.Text = global::Localization.StringTable.GetString2165();
            this.modeSelectGroup.Visible = false;
            // 
            // modeText
            // 
            this.modeText.Font = new System.Drawing.Font(global::Localization.StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.modeText.Location = new System.Drawing.Point(7, 17);
            this.modeText.Margin = new System.Windows.Forms.Padding(2);
            this.modeText.Name = global::Localization.StringTable.GetString2166();
            this.modeText.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.modeText.Size = new System.Drawing.Size(194, 21);
            this.modeText.TabIndex = 1;
            this.modeText.Text = global::Localization.StringTable.ResolveString1730();
            this.modeText.Visible = false;
            this.modeText.Enter += new System.EventHandler(this.OnModeTextEnter);
            this.modeText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnModeTextKeyUp);
            // 
            // levelCombo
            // 
            this.levelCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.levelCombo.FormattingEnabled = true;
            this.levelCombo.Items.AddRange(new object[] {
            global::Localization.StringTable.ResolveString1579(),
            global::Localization.StringTable.IY(),
            global::Localization.StringTable.Iv(),
            global::Localization.StringTable.ResolveString1580()});
            this.levelCombo.Location = new System.Drawing.Point(204, 17);
            this.levelCombo.Margin = new System.Windows.Forms.Padding(2);
            this.levelCombo.Name = global::Localization.StringTable.GetString2167();
            this.levelCombo.Size = new System.Drawing.Size(75, 21);
            this.levelCombo.TabIndex = 0;
            this.levelCombo.Visible = false;
            this.levelCombo.SelectedIndexChanged += new System.EventHandler(this.ValidateModeLeave);
            // 
            // statusGroup
            // 
            this.statusGroup.Controls.Add(this.hoursBox);
            this.statusGroup.Controls.Add(this.messageCombo);
            this.statusGroup.Location = new System.Drawing.Point(176, 4);
            this.statusGroup.Margin = new System.Windows.Forms.Padding(2);
            this.statusGroup.Name = global::Localization.StringTable.GetString2168();
            this.statusGroup.Padding = new System.Windows.Forms.Padding(2);
            this.statusGroup.Size = new System.Drawing.Size(283, 47);
            this.statusGroup.TabIndex = 22;
            this.statusGroup.TabStop = false;
            this.statusGroup.Text = global::Localization.StringTable.GetString2169();
            this.statusGroup.Visible = false;
            // 
            // hoursBox
            // 
            this.hoursBox.Font = new System.Drawing.Font(global::Localization.StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.hoursBox.Location = new System.Drawing.Point(7, 17);
            this.hoursBox.Margin = new System.Windows.Forms.Padding(2);
            this.hoursBox.Name = global::Localization.StringTable.ResolveString1636();
            this.hoursBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.hoursBox.Size = new System.Drawing.Size(194, 21);
            this.hoursBox.TabIndex = 1;
            this.hoursBox.Text = global::Localization.StringTable.ResolveString1725();
            this.hoursBox.Visible = false;
            this.hoursBox.Enter += new System.EventHandler(this.ClearHoursPlaceholder);
            this.hoursBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ValidateHoursKeyUp);
            // 
            // messageCombo
            // 
            this.messageCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.messageCombo.FormattingEnabled = true;
            this.messageCombo.Items.AddRange(new object[] {
            global::Localization.StringTable.ResolveString1579(),
            global::Localization.StringTable.IY(),
            global::Localization.StringTable.Iv(),
            global::Localization.StringTable.ResolveString1580()});
            this.messageCombo.Location = new System.Drawing.Point(204, 17);
            this.messageCombo.Margin = new System.Windows.Forms.Padding(2);
            this.messageCombo.Name = global::Localization.StringTable.GetString2170();
            this.messageCombo.Size = new System.Drawing.Size(75, 21);
            this.messageCombo.TabIndex = 0;
            this.messageCombo.Visible = false;
            this.messageCombo.SelectedIndexChanged += new System.EventHandler(this.ValidateHoursLeave);
            // 
            // MainForm3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(474, 289);
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = global::Localization.StringTable.GetString2171();
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = global::Localization.StringTable.GetString2172();
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.CancelShutdown);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnFormKeyUp);
            this.mainPanel.ResumeLayout(false);
            this.panelGroup.ResumeLayout(false);
            this.panelGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoBox)).EndInit();
            this.pathGroup.ResumeLayout(false);
            this.pathGroup.PerformLayout();
            this.treeGroup.ResumeLayout(false);
            this.optionsGroup.ResumeLayout(false);
            this.optionsGroup.PerformLayout();
            this.dateGroup.ResumeLayout(false);
            this.dateGroup.PerformLayout();
            this.halfGroup.ResumeLayout(false);
            this.halfGroup.PerformLayout();
            this.authGroup.ResumeLayout(false);
            this.authGroup.PerformLayout();
            this.portGroup.ResumeLayout(false);
            this.portGroup.PerformLayout();
            this.durationGroup.ResumeLayout(false);
            this.durationGroup.PerformLayout();
            this.monthGroup.ResumeLayout(false);
            this.monthGroup.PerformLayout();
            this.presetGroup.ResumeLayout(false);
            this.presetGroup.PerformLayout();
            this.weekdayGroup.ResumeLayout(false);
            this.weekdayGroup.PerformLayout();
            this.minuteGroup.ResumeLayout(false);
            this.minuteGroup.PerformLayout();
            this.dayGroup.ResumeLayout(false);
            this.dayGroup.PerformLayout();
            this.quarterGroup.ResumeLayout(false);
            this.quarterGroup.PerformLayout();
            this.modeGroup.ResumeLayout(false);
            this.modeGroup.PerformLayout();
            this.messageGroup.ResumeLayout(false);
            this.messageGroup.PerformLayout();
            this.soundGroup.ResumeLayout(false);
            this.soundGroup.PerformLayout();
            this.modeSelectGroup.ResumeLayout(false);
            this.modeSelectGroup.PerformLayout();
            this.statusGroup.ResumeLayout(false);
            this.statusGroup.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
