using App.Shortcuts;
using Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace AutoStandByUi
{
    public class ProfileWizardForm : Form
    {
        #region "Variables"

        public static int PowerWaitSeconds = 5;
        public static string IntroPageKey = StringTable.CachedString3255();
        public static string NamePageKey = StringTable.CachedString3256();
        public static string OptionsPageKey = StringTable.CachedString3257();
        public static string RunPageKey = StringTable.CachedString3258();

        private MainForm mainForm;
        private AutoStandByPro.ApplicationSettings appSettings;
        private string profileName;
        private TextBox profileNameTextBox;
        private ComboBox actionCombo;
        private PictureBox actionPicture;
        private bool runCompleted;
        private Thread logThread;
        private Thread cancelThread;
        private Thread runThread;
        private bool cancelRequested;
        private List<AutoStandByPro.Profile> profiles;
        private AutoStandByPro.Profile profile;
        private AutoStandByPro.ApplicationSettings ruleSettings;
        private ActivityMeter meter;

        private Button[] nextButtons;
        private Button[] backButtons;
        private Button[] cancelButtons;

        private TabPage introPage;
        private TabPage namePage;
        private TabPage optionsPage;
        private TabPage runPage;
        private WizardTabControl wizardTabs;

        private RichTextBox instructionsBox;
        private ComboBox triggerCombo;
        private GroupBox optionsGroup;
        private Panel optionsPanel;
        private FlowLayoutPanel logPanel;
        private bool showBalloons;

        private CheckBox remoteNetworkWakeUpCheck;
        private CheckBox computerNetworkSleepCheck;
        private CheckBox computerShutdownCheck;
        private CheckBox computerRestartCheck;
        private CheckBox computerSleepCheck;
        private CheckBox computerHibernateCheck;
        private CheckBox serverConnectionSleepCheck;
        private CheckBox knownProcessSleepCheck;
        private CheckBox computerScreenSaverCheck;
        private CheckBox computerSuspendCheck;
        private CheckBox turnOffMonitorHddCheck;
        private CheckBox remoteSleepCheck;

        private IContainer components;

        private bool confirmClose = true;
        private int pageCount = 4; // Number of wizard pages
        private int lineIndex = 1;
        private string selectedTrigger = StringTable.DefaultText();
        private string selectedAction = StringTable.DefaultText();
        private volatile bool[] animationStopped = new bool[1000];
        private int maxDots = 16;
        private int dotCount = 1;
        private string currentRuleKey = StringTable.DefaultText();

        private ToolTip computerNetworkSleepTip = new ToolTip();
        private ToolTip computerShutdownTip = new ToolTip();
        private ToolTip computerRestartTip = new ToolTip();
        private ToolTip computerSleepTip = new ToolTip();
        private ToolTip computerHibernateTip = new ToolTip();
        private ToolTip remoteNetworkWakeUpTip = new ToolTip();
        private ToolTip serverConnectionSleepTip = new ToolTip();
        private ToolTip knownProcessSleepTip = new ToolTip();
        private ToolTip computerScreenSaverTip = new ToolTip();
        private ToolTip computerSuspendTip = new ToolTip();
        private ToolTip turnOffMonitorHddTip = new ToolTip();
        private ToolTip remoteSleepTip = new ToolTip();
        #endregion

        public ProfileWizardForm(MainForm mainForm, string profileName, bool showBalloons, List<AutoStandByPro.Profile> profiles)
        {
            try
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3060());
                this.mainForm = mainForm;
                this.profileName = profileName;
                this.showBalloons = showBalloons;
                this.profiles = profiles;
                this.ruleSettings = mainForm.GetSettings();
                this.InitializeWizard();
                this.InitializeFormLayout();
                FontScaler.ApplyFontToForm(this);
                ComboBoxAutoWidth.HookDropDown(this);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3061() + err.Message + StringTable.LineEnd());
                if (MainForm.SilentMode == false)
                {
                    MessageBox.Show(StringTable.CachedString3062() + err.Message + StringTable.LineEnd(), StringTable.CachedString3063(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #region "Create Controls"
        void InitializeWizard()
        {
            this.SuspendLayout();
            nextButtons = new Button[pageCount];
            backButtons = new Button[pageCount];
            cancelButtons = new Button[pageCount];
            wizardTabs = new WizardTabControl(this, StringTable.CachedString2958());
            this.Controls.Add(wizardTabs);
            string[] buttonTexts = new string[3];
            bool[] buttonEnables = new bool[3];

            // Introduction page
            buttonTexts[0] = StringTable.CachedString2959();
            buttonTexts[1] = StringTable.CachedString2960();
            buttonTexts[2] = StringTable.GetString2083();
            buttonEnables[0] = false;
            buttonEnables[1] = true;
            buttonEnables[2] = true;
            introPage = CreateTabPage(wizardTabs, IntroPageKey, StringTable.CachedString2961(), StringTable.CachedString2962(), buttonTexts, buttonEnables, IconCache.GetIntroImage(), 0);
            AddInstructions(introPage, StringTable.CachedString2963(), new Size(519, 48), new Point(32, 32), 9d);
            AddInstructions(introPage, StringTable.CachedString2964(), new Size(519, 56), new Point(32, 97), 9d);
            AddInstructions(introPage, StringTable.CachedString2965(), new Size(519, 56), new Point(32, 179), 9d);

            // Name page
            buttonTexts[0] = StringTable.CachedString2959();
            buttonTexts[1] = StringTable.CachedString2960();
            buttonTexts[2] = StringTable.GetString2083();
            buttonEnables[0] = true;
            buttonEnables[1] = true;
            buttonEnables[2] = true;
            namePage = CreateTabPage(wizardTabs, NamePageKey, StringTable.CachedString2966(), StringTable.CachedString2967(), buttonTexts, buttonEnables, IconCache.GetNameImage(), 1);
            AddInstructions(namePage, StringTable.CachedString2968(), new Size(516, 36), new Point(32, 19), 9d);
            GroupBox nameGroup = CreateGroupBox(StringTable.CachedString2969(), StringTable.GetString2234(), new Point(31, 56), new Size(508, 40), 9d);
            namePage.Controls[StringTable.CachedString2970()].Controls.Add(nameGroup);
            profileNameTextBox = new TextBox();
            profileNameTextBox.Name = StringTable.GetString2232();
            profileNameTextBox.Text = profileName;
            profileNameTextBox.Size = new Size(nameGroup.Width - 20, 56);
            profileNameTextBox.Location = new Point(10, 18);
            profileNameTextBox.Font = new Font(StringTable.GetString1226(), 8.5f, FontStyle.Bold | FontStyle.Italic);
            profileNameTextBox.BackColor = nameGroup.BackColor;
            profileNameTextBox.BorderStyle = BorderStyle.None;
            profileNameTextBox.TextAlign = HorizontalAlignment.Center;
            profileNameTextBox.TabStop = true;
            profileNameTextBox.TabIndex = 0;
            namePage.Controls[StringTable.CachedString2970()].Controls[StringTable.CachedString2969()].Controls.Add(profileNameTextBox);
            profileNameTextBox.TextChanged += ProfileName_TextChanged;
            AddInstructions(namePage, StringTable.CachedString2971(), new Size(516, 36), new Point(32, 108), 9d);
            GroupBox ruleGroup = CreateGroupBox(StringTable.CachedString2972(), StringTable.CachedString2973(), new Point(31, 144), new Size(508, 60), 9d);
            namePage.Controls[StringTable.CachedString2970()].Controls.Add(ruleGroup);
            triggerCombo = new ComboBox();
            triggerCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            triggerCombo.Name = StringTable.CachedString2974();
            triggerCombo.Items.AddRange(new object[] { StringTable.CachedString2975(), StringTable.CachedString2976(), StringTable.CachedString2977(), StringTable.CachedString2978() });
            triggerCombo.SelectedIndexChanged += triggerCombo_SelectedIndexChanged;
            triggerCombo.SelectedIndex = 1;
            triggerCombo.Font = new Font(StringTable.GetString1226(), 9f);
            triggerCombo.Location = new Point(15, 24);
            triggerCombo.Size = new Size(320, 24);
            namePage.Controls[StringTable.CachedString2970()].Controls[StringTable.CachedString2972()].Controls.Add(triggerCombo);
            actionPicture = new PictureBox();
            actionPicture.Anchor = AnchorStyles.None;
            actionPicture.BackgroundImageLayout = ImageLayout.Stretch;
            actionPicture.InitialImage = null;
            actionPicture.Margin = new Padding(3, 2, 3, 2);
            actionPicture.Name = StringTable.GetString2074();
            actionPicture.Size = new Size(22, 22);
            actionPicture.SizeMode = PictureBoxSizeMode.StretchImage;
            actionPicture.TabIndex = 10;
            actionPicture.TabStop = false;
            actionPicture.Location = new Point(338, 24);
            namePage.Controls[StringTable.CachedString2970()].Controls[StringTable.CachedString2972()].Controls.Add(actionPicture);
            actionCombo = new ComboBox();
            actionCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            actionCombo.Font = new Font(StringTable.GetString1226(), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)161);
            actionCombo.FormattingEnabled = true;
            actionCombo.Items.AddRange(new object[] { StringTable.GetString971(), StringTable.CachedString2979(), StringTable.GetString1014(), StringTable.GetString1021() });
            actionCombo.Name = StringTable.CachedString2980();
            actionCombo.Size = new Size(135, 24);
            actionCombo.TabIndex = 3;
            actionCombo.Location = new Point(363, 24);
            actionCombo.SelectedIndexChanged += actionCombo_SelectedIndexChanged;
            actionCombo.SelectedIndex = 0;
            namePage.Controls[StringTable.CachedString2970()].Controls[StringTable.CachedString2972()].Controls.Add(actionCombo);
            AddInstructions(namePage, StringTable.CachedString2965(), new Size(516, 56), new Point(32, 215), 9d);

            // Options page
            buttonTexts[0] = StringTable.CachedString2959();
            buttonTexts[1] = StringTable.CachedString2960();
            buttonTexts[2] = StringTable.GetString2083();
            buttonEnables[0] = true;
            buttonEnables[1] = true;
            buttonEnables[2] = true;
            optionsPage = CreateTabPage(wizardTabs, OptionsPageKey, StringTable.CachedString2981(), StringTable.CachedString2982(), buttonTexts, buttonEnables, IconCache.GetOptionsImage(), 2);
            instructionsBox = CreateInstructionsBox(StringTable.CachedString2983(), new Size(516, 56), new Point(32, 24), 9d);
            optionsPage.Controls[StringTable.CachedString2970()].Controls.Add(instructionsBox);
            optionsGroup = CreateGroupBox(StringTable.CachedString2984(), StringTable.CachedString2985(), new Point(31, 90), new Size(508, 110), 8d);
            optionsPage.Controls[StringTable.CachedString2970()].Controls.Add(optionsGroup);
            optionsPanel = new Panel();
            optionsPanel.Location = new Point(0, 0);
            optionsPanel.Size = new Size(498, 120);
            optionsPanel.AutoScroll = true;
            optionsPanel.BackColor = Color.Transparent;
            this.CreateOptionCheckBoxes();
            optionsPage.Controls[StringTable.CachedString2970()].Controls[StringTable.CachedString2984()].Controls.Add(optionsPanel);
            AddInstructions(optionsPage, StringTable.CachedString2965(), new Size(516, 56), new Point(32, 215), 9d);

            // Run page
            buttonTexts[0] = StringTable.CachedString2959();
            buttonTexts[1] = StringTable.CachedString2986();
            buttonTexts[2] = StringTable.GetString2083();
            buttonEnables[0] = true;
            buttonEnables[1] = false;
            buttonEnables[2] = true;
            runPage = CreateTabPage(wizardTabs, RunPageKey, StringTable.CachedString2987(), StringTable.CachedString2988(), buttonTexts, buttonEnables, IconCache.GetRunImage(), 3);
            AddInstructions(runPage, StringTable.CachedString2989(), new Size(516, 36), new Point(32, 21), 9d);
            GroupBox logGroup = CreateGroupBox(StringTable.CachedString2990(), StringTable.CachedString2991(), new Point(31, 62), new Size(508, 142), 8d);
            runPage.Controls[StringTable.CachedString2970()].Controls.Add(logGroup);
            this.CreateLogPanel(logGroup);
            AddInstructions(runPage, StringTable.CachedString2992(), new Size(516, 56), new Point(32, 215), 9d);
            this.ResumeLayout(false);
        }

        Button CreateButton(string text, Point location, Size size, bool enabled)
        {
            Button ret = new Button();
            ret.Text = text;
            ret.Location = location;
            ret.Size = size;
            ret.Enabled = enabled;
            return ret;
        }

        Panel CreatePanel(string name, Point location, Size size)
        {
            Panel ret = new Panel();
            ret.Name = name;
            ret.Location = location;
            ret.Size = size;
            return ret;
        }

        GroupBox CreateGroupBox(string name, string text, Point location, Size size, double fontSize)
        {
            GroupBox ret = new GroupBox();
            ret.Name = name;
            ret.Font = new Font(StringTable.GetString1226(), (float)fontSize, FontStyle.Bold);
            ret.Text = text;
            ret.Location = location;
            ret.Size = size;
            return ret;
        }

        Label CreateLabel(string text, Point location)
        {
            Label ret = new Label();
            ret.Text = text;
            ret.Font = new Font(StringTable.GetString1226(), 10.5f, FontStyle.Bold);
            ret.Location = location;
            ret.Size = new Size(400, 20);
            return ret;
        }

        TextBox CreateTextBox(string text, Point location)
        {
            TextBox ret = new TextBox();
            ret.Text = text;
            ret.Location = location;
            ret.Font = new Font(StringTable.GetString1226(), 9.5f);
            ret.ReadOnly = true;
            ret.BackColor = Color.White;
            ret.BorderStyle = BorderStyle.None;
            ret.Size = new Size(418, 800);
            ret.Multiline = true;
            ret.TabStop = false;
            return ret;
        }

        PictureBox CreatePictureBox(Image image, Point location)
        {
            PictureBox ret = new PictureBox();
            ret.Image = image;
            ret.BackgroundImageLayout = ImageLayout.Stretch;
            ret.SizeMode = PictureBoxSizeMode.StretchImage;
            ret.Location = location;
            ret.Size = new Size(48, 48);
            return ret;
        }

        TabPage CreateTabPage(WizardTabControl tabControl, string tabName, string tabHeading, string tabSubHeading, string[] buttonTexts, bool[] buttonEnables, Image image, int index)
        {
            TabPage ret = new TabPage();
            ret.Name = tabName;
            tabControl.Controls.Add(ret);
            Panel tabHeader = CreatePanel(StringTable.CachedString3064(), new Point(0, 0), new Size(563, 71));
            tabHeader.BackColor = Color.White;
            ret.Controls.Add(tabHeader);
            Label lbl = CreateLabel(tabHeading, new Point(25, 15));
            tabHeader.Controls.Add(lbl);
            TextBox txt = CreateTextBox(tabSubHeading, new Point(60, 35));
            tabHeader.Controls.Add(txt);
            PictureBox picture = CreatePictureBox(image, new Point(491, 15));
            tabHeader.Controls.Add(picture);
            Panel tabContent = CreatePanel(StringTable.CachedString2970(), new Point(0, 71), new Size(563, 247));
            tabContent.BorderStyle = BorderStyle.FixedSingle;
            ret.Controls.Add(tabContent);
            backButtons[index] = CreateButton(buttonTexts[0], new Point(248, 329), new Size(95, 30), buttonEnables[0]);
            ret.Controls.Add(backButtons[index]);
            nextButtons[index] = CreateButton(buttonTexts[1], new Point(345, 329), new Size(95, 30), buttonEnables[1]);
            ret.Controls.Add(nextButtons[index]);
            cancelButtons[index] = CreateButton(buttonTexts[2], new Point(456, 329), new Size(95, 30), buttonEnables[2]);
            ret.Controls.Add(cancelButtons[index]);
            backButtons[index].TabIndex = 2;
            nextButtons[index].TabIndex = 3;
            cancelButtons[index].TabIndex = 4;
            nextButtons[index].Click += nextButton_Click;
            backButtons[index].Click += backButton_Click;
            cancelButtons[index].Click += cancelButton_Click;
            return ret;
        }

        void AddInstructions(TabPage tabPage, string rtf, Size size, Point location, double fontSize)
        {
            RichTextBox txt = CreateInstructionsBox(rtf, size, location, fontSize);
            tabPage.Controls[StringTable.CachedString2970()].Controls.Add(txt);
        }

        RichTextBox CreateInstructionsBox(string rtf, Size size, Point location, double fontSize)
        {
            RichTextBox ret = new RichTextBox();
            ret.Name = StringTable.CachedString3065();
            ret.Font = new Font(StringTable.GetString1226(), (float)fontSize);
            ret.Rtf = rtf;
            ret.Size = size;
            ret.Location = location;
            ret.BackColor = this.BackColor;
            ret.BorderStyle = BorderStyle.None;
            ret.Multiline = true;
            ret.ReadOnly = true;
            return ret;
        }
        #endregion

        #region "Base Methods"
        private void ProfileWizardForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.FormClosing += ProfileWizardForm_FormClosing;
                this.appSettings = this.mainForm.GetAppSettings();
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3066());
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3067() + err.Message + StringTable.LineEnd());
            }
        }

        void ProfileWizardForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            try
            {
                this.ShowWizardHelp();
                e.Cancel = true;
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3068() + err.Message + StringTable.LineEnd());
            }
        }

        void ProfileWizardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (this.confirmClose)
                {
                    if (MessageBox.Show(StringTable.CachedString3069(), StringTable.CachedString3070(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        this.DisposeTooltips();
                    else
                        e.Cancel = true;
                }
                else { this.DisposeTooltips(); }
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3071() + err.Message + StringTable.LineEnd());
                if (MainForm.SilentMode == false)
                {
                    MessageBox.Show(StringTable.CachedString3072() + err.Message + StringTable.LineEnd(), StringTable.ResolveString1572(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void ProfileWizardForm_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                    this.Close();
                if (e.KeyCode == Keys.F1)
                    this.ShowWizardHelp();
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3073() + err.Message + StringTable.LineEnd());
            }
        }

        void ShowWizardHelp()
        {
            string url = StringTable.DefaultText();
            try
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3074());
                MainForm.ShowHelpTopic(this, StringTable.CachedString3075());
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3076() + err.Message + StringTable.LineEnd());
                LogLevel.Write(MainForm.logFilePath, LogLevel.Debug, StringTable.CachedString3077() + url);
                MessageBox.Show(StringTable.CachedString3076() + err.Message + StringTable.LineEnd(), StringTable.GetString334(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region "Controls Events Handling: Rule Wizard Nav"
        private void nextButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (wizardTabs.SelectedIndex < wizardTabs.TabCount)
                {
                    this.HideAllTooltips();
                    if (object.ReferenceEquals(wizardTabs.SelectedTab, wizardTabs.TabPages[OptionsPageKey]))
                    {
                        if (MessageBox.Show(StringTable.CachedString3078(), StringTable.CachedString3079(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                        {
                            UiLock.Lock(this);
                            this.ResetRun();
                            wizardTabs.SelectedIndex = wizardTabs.SelectedIndex + 1;
                            UiLock.Unlock(this);
                            this.runThread = new Thread(this.ParseRules);
                            this.runThread.Name = StringTable.CachedString3080();
                            this.runThread.IsBackground = true;
                            this.runThread.Start();
                        }
                    }
                    else if (object.ReferenceEquals(wizardTabs.SelectedTab, wizardTabs.TabPages[NamePageKey]))
                    {
                        if (AutoStandByPro.Profile.Exists(this.profiles, this.profileNameTextBox.Text, true))
                            MessageBox.Show(StringTable.CachedString3081() + this.profileNameTextBox.Text + StringTable.CachedString3082(), StringTable.CachedString3083(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                        {
                            this.profileNameTextBox.Text = this.profileNameTextBox.Text.Trim();
                            if (mainForm.VerboseLogging)
                                LogLevel.Write(MainForm.logFilePath, LogLevel.Debug, StringTable.CachedString3084());
                            int lastId = this.profiles.Count == 0 ? 0 : this.profiles.Max((s) => s.GetID());
                            if (mainForm.VerboseLogging)
                                LogLevel.Write(MainForm.logFilePath, LogLevel.Debug, StringTable.CachedString3085());
                            profile = new AutoStandByPro.Profile(this.profileNameTextBox.Text, lastId + 1, new List<AutoStandByPro.Rule>());
                            wizardTabs.SelectedIndex = wizardTabs.SelectedIndex + 1;
                        }
                    }
                    else if (object.ReferenceEquals(wizardTabs.SelectedTab, wizardTabs.TabPages[RunPageKey]))
                    {
                        this.nextButtons[3].Enabled = false;
                        if (this.mainForm.AddOrEnableProfile(this.profile.GetName(), this.profile, false))
                        {
                            MessageBox.Show(StringTable.CachedString3086() + this.profileNameTextBox.Text + StringTable.CachedString3087() + MainForm.ErrorDetails + StringTable.CachedString3088(), StringTable.CachedString3089(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3090() + this.profileNameTextBox.Text + StringTable.CachedString3091());
                            if (appSettings.DisplayMessageWizard)
                            {
                                MessageBox.Show(StringTable.CachedString3092(), StringTable.CachedString3089(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3090() + this.profileNameTextBox.Text + StringTable.CachedString3091());
                                mainForm.RefreshProfiles();
                            }

                            //Close the Profile wizard.
                            this.confirmClose = false;
                            Close();
                        }
                        this.nextButtons[3].Enabled = true;
                    }
                    else
                        wizardTabs.SelectedIndex = wizardTabs.SelectedIndex + 1;
                }
                nextButtons[0].Focus();
                nextButtons[1].Focus();
                nextButtons[2].Focus();
                nextButtons[3].Focus();
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3093() + err.Message + StringTable.LineEnd());
                MessageBox.Show(StringTable.CachedString3093() + err.Message + StringTable.LineEnd(), StringTable.CachedString3063(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (wizardTabs.SelectedIndex > 0)
                {
                    this.HideAllTooltips();
                    // If the tab is the final execution tab the running execution gets cancelled
                    if (object.ReferenceEquals(wizardTabs.SelectedTab, wizardTabs.TabPages[RunPageKey]))
                    {
                        if (MessageBox.Show(StringTable.CachedString3219(), StringTable.GetString2207(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            this.cancelThread = new Thread(new ParameterizedThreadStart(this.CancelRun));
                            this.cancelThread.Name = StringTable.CachedString3220();
                            this.cancelThread.IsBackground = true;
                            if (mainForm.VerboseLogging)
                                LogLevel.Write(MainForm.logFilePath, LogLevel.Debug, StringTable.CachedString3221());
                            this.cancelThread.Start(this);
                        }
                    }
                    else
                    {
                        wizardTabs.SelectedIndex = wizardTabs.SelectedIndex - 1;
                    }
                }
                backButtons[0].Focus();
                backButtons[1].Focus();
                backButtons[2].Focus();
                backButtons[3].Focus();
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3222() + err.Message + StringTable.LineEnd());
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (object.ReferenceEquals(wizardTabs.SelectedTab, wizardTabs.TabPages[RunPageKey]))
                {
                    DialogResult msg_def = DialogResult.No;
                    if (runCompleted)
                    {
                        msg_def = MessageBox.Show(StringTable.CachedString3223(), StringTable.CachedString3224(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    }
                    else
                    {
                        msg_def = MessageBox.Show(StringTable.CachedString3225(), StringTable.GetString597(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    }

                    if (msg_def == DialogResult.Yes)
                    {
                        confirmClose = false; // so close won't prompt again
                        Close();
                    }
                }
                else
                {
                    Close();
                }
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3226() + err.Message + StringTable.LineEnd());
            }
        }
        #endregion

        #region "Rule Parsing methods"
        void ResetRun()
        {
            try
            {
                if (this.InvokeRequired) { this.BeginInvoke(new ResetRunStateDelegate(ResetRun)); }
                else
                {
                    // Reset the profile wizard rule execution
                    this.StopAllAnimations(lineIndex);
                    this.lineIndex = 1;
                    this.cancelRequested = false;
                    this.StopAnimations();
                    logPanel.Controls.Clear();
                    this.profile.SetRules(new List<AutoStandByPro.Rule>());
                }
            }
            catch (Exception ee)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3094() + ee.Message + StringTable.LineEnd());
            }
        }

        void StopAllAnimations(int n)
        {
            try
            {
                for (int i = 0; i < this.animationStopped.Length; i++)
                {
                    this.MarkAnimationDone(i);
                }
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3095() + err.Message + StringTable.LineEnd());
            }
        }

        bool ParseRuleShutdown()
        {
            double userProcessScreenTimeout = ActivityMeter.DefaultSleepTimeout;
            bool ret = false;
            try
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3096());
                this.LoadControl();
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3097(), Color.Orange);
                meter = new ActivityMeter(this.mainForm);
                userProcessScreenTimeout = 0.8 * (meter.SampleSleepTimeout() + meter.SampleSleepTimeout() + meter.SampleSleepTimeout()) / 3;
                if (userProcessScreenTimeout >= 64d)
                {
                    userProcessScreenTimeout = 64d;
                }
                userProcessScreenTimeout = Math.Round(userProcessScreenTimeout, 0, MidpointRounding.ToEven);
                if (this.cancelRequested) { return true; }
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3098(), Color.Green);
                this.LoadControl();
                if (this.cancelRequested) { return true; }
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3099(), Color.Orange);
                if (this.cancelRequested) { return true; }
                {
                    var withBlock = this.profile.GetRules();
                    AutoStandByPro.Rule newRule = new AutoStandByPro.Rule(withBlock.Count + 1);
                    newRule.SetRule(AutoStandByPro.Trigger.computeractivity, AutoStandByPro.Action.PreventSleepHibernation, StringTable.ResolveString1635(), StringTable.LoadString1748() + userProcessScreenTimeout.ToString() + StringTable.CachedString3100(), StringTable.DefaultText(), StringTable.DefaultText(), StringTable.CachedString3101(), false, this.ruleSettings);
                    newRule.SetStatus(AutoStandByPro.Rule.Forced, AutoStandByPro.Rule.Confirm, AutoStandByPro.Rule.Active, false, false, false);
                    newRule.SetAsPrevenintgType(true);
                    newRule.TriggerSettings.SetComputerActivity(Convert.ToString(userProcessScreenTimeout), StringTable.ResolveString1590(), StringTable.ResolveString1587(), StringTable.LoadString1755(), StringTable.ResolveString1579());
                    withBlock.Add(newRule);
                    this.profile.SetRules(withBlock);
                }
                if (this.cancelRequested) { return true; }
                Thread.Sleep(500);
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3098(), Color.Green);
                if (this.cancelRequested) { return true; }
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3102());
                ret = true;
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3103() + err.Message + StringTable.LineEnd());
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3104(), Color.Red);
            }
            return ret;
        }

        void LoadControl()
        {
            try
            {
                this.currentRuleKey = StringTable.CachedString3105() + this.lineIndex.ToString();
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3106() + err.Message + StringTable.LineEnd());
            }
        }

        bool ParseRuleShutdownScreenSaver()
        {
            double userProcessScreenTimeout = ActivityMeter.DefaultScreenTimeout;
            bool ret = false;
            try
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3107());
                this.LoadControl();
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3108(), Color.Orange);
                meter = new ActivityMeter(this.mainForm);
                userProcessScreenTimeout = 0.8 * (meter.SampleScreenTimeout() + meter.SampleScreenTimeout() + meter.SampleScreenTimeout()) / 3;
                if (userProcessScreenTimeout >= ActivityMeter.MaxTimeout)
                {
                    userProcessScreenTimeout = ActivityMeter.MaxTimeout;
                }
                userProcessScreenTimeout = Math.Round(userProcessScreenTimeout, 0, MidpointRounding.ToEven);
                if (this.cancelRequested) { return true; }
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3098(), Color.Green);
                this.LoadControl();
                if (this.cancelRequested) { return true; }
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3109(), Color.Orange);
                if (this.cancelRequested) { return true; }
                {
                    var withBlock = this.profile.GetRules();
                    AutoStandByPro.Rule newRule = new AutoStandByPro.Rule(withBlock.Count + 1);
                    newRule.SetRule(AutoStandByPro.Trigger.computeractivity, AutoStandByPro.Action.PreventSleepHibernation, StringTable.ResolveString1635(), StringTable.LoadString1748() + userProcessScreenTimeout.ToString() + StringTable.CachedString3110(), StringTable.DefaultText(), StringTable.DefaultText(), StringTable.CachedString3111(), false, this.ruleSettings);
                    newRule.SetStatus(AutoStandByPro.Rule.Forced, AutoStandByPro.Rule.Confirm, AutoStandByPro.Rule.Active, false, false, false);
                    newRule.SetAsPrevenintgType(true);
                    newRule.TriggerSettings.SetComputerActivity(Convert.ToString(userProcessScreenTimeout), StringTable.ResolveString1590(), StringTable.ResolveString1588(), StringTable.LoadString1755(), StringTable.ResolveString1579());
                    withBlock.Add(newRule);
                    this.profile.SetRules(withBlock);
                    Thread.Sleep(1000);
                }
                if (this.cancelRequested) { return true; }
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3098(), Color.Green);
                if (this.cancelRequested) { return true; }
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3112());

                ret = true;
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3113() + err.Message + StringTable.LineEnd());
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3104(), Color.Red);
            }
            return ret;
        }

        bool ParseRuleSleepHibernate()
        {
            double userProcessScreenTimeout = 15d;

            bool ret = false;
            try
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3114());
                this.LoadControl();
                if (this.cancelRequested) { return true; }
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3115(), Color.Orange);
                if (this.cancelRequested) { return true; }
                {
                    var withBlock = this.profile.GetRules();
                    AutoStandByPro.Rule newRule = new AutoStandByPro.Rule(withBlock.Count + 1);
                    newRule.SetRule(AutoStandByPro.Trigger.computeractivity, AutoStandByPro.Action.PreventSleepHibernation, StringTable.ResolveString1635(), StringTable.LoadString1748() + userProcessScreenTimeout.ToString() + StringTable.CachedString3116(), StringTable.DefaultText(), StringTable.DefaultText(), StringTable.GetString2372(), false, this.ruleSettings);
                    newRule.SetStatus(AutoStandByPro.Rule.Forced, AutoStandByPro.Rule.Confirm, AutoStandByPro.Rule.Active, false, false, false);
                    newRule.SetAsPrevenintgType(true);
                    newRule.TriggerSettings.SetComputerActivity(Convert.ToString(userProcessScreenTimeout), StringTable.ResolveString1589(), StringTable.ResolveString1585(), StringTable.LoadString1755(), StringTable.ResolveString1579());
                    withBlock.Add(newRule);
                    this.profile.SetRules(withBlock);
                }
                if (this.cancelRequested) { return true; }
                Thread.Sleep(500);
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3098(), Color.Green);
                if (this.cancelRequested) { return true; }
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3117());
                ret = true;
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3118() + err.Message + StringTable.LineEnd());
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3104(), Color.Red);
            }
            return ret;
        }

        bool ParseRulePCRestart()
        {
            double userProcessScreenTimeout = (ActivityMeter.MinTimeout + ActivityMeter.MaxTimeout) / 2d;
            bool ret = false;
            try
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3119());
                this.LoadControl();
                if (this.cancelRequested) { return true; }
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3120(), Color.Orange);
                if (this.cancelRequested) { return true; }
                {
                    var withBlock = this.profile.GetRules();
                    AutoStandByPro.Rule newRule = new AutoStandByPro.Rule(withBlock.Count + 1);
                    newRule.SetRule(AutoStandByPro.Trigger.computeractivity, AutoStandByPro.Action.PreventSleepHibernation, StringTable.ResolveString1635(), StringTable.LoadString1748() + userProcessScreenTimeout.ToString() + StringTable.CachedString3121(), StringTable.DefaultText(), StringTable.DefaultText(), StringTable.GetString2381(), false, this.ruleSettings);
                    newRule.SetStatus(AutoStandByPro.Rule.Forced, AutoStandByPro.Rule.Confirm, AutoStandByPro.Rule.Active, false, false, false);
                    newRule.SetAsPrevenintgType(true);
                    newRule.TriggerSettings.SetComputerActivity(Convert.ToString(userProcessScreenTimeout), StringTable.ResolveString1590(), StringTable.ResolveString1586(), StringTable.LoadString1755(), StringTable.ResolveString1579());
                    withBlock.Add(newRule);
                    this.profile.SetRules(withBlock);
                }
                if (this.cancelRequested) { return true; }
                Thread.Sleep(500);
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3098(), Color.Green);
                if (this.cancelRequested) { return true; }
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3122());
                ret = true;
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3123() + err.Message + StringTable.LineEnd());
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3104(), Color.Red);
            }
            return ret;
        }

        bool ParseRuleDisplay()
        {
            bool ret = false;
            try
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3124());
                this.LoadControl();
                if (this.cancelRequested) { return true; }
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3125(), Color.Orange);
                PowerManager2.WaitForPowerState(PowerWaitSeconds);
                Thread.Sleep(500);
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3098(), Color.Green);
                if (this.cancelRequested) { return true; }
                this.LoadControl();
                if (this.cancelRequested) { return true; }
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3126(), Color.Orange);
                if (this.cancelRequested) { return true; }
                {
                    var withBlock = this.profile.GetRules();
                    AutoStandByPro.Rule nr = new AutoStandByPro.Rule(withBlock.Count + 1);
                    nr.SetRule(AutoStandByPro.Trigger.ComputerDisplay, AutoStandByPro.Action.PreventSleepHibernation, StringTable.ResolveString1635(), StringTable.CachedString3127(), StringTable.DefaultText(), StringTable.DefaultText(), StringTable.LoadString2046(), false, this.ruleSettings);
                    nr.SetStatus(AutoStandByPro.Rule.Forced, AutoStandByPro.Rule.Confirm, AutoStandByPro.Rule.Active, false, false, false);
                    nr.SetAsPrevenintgType(true);
                    nr.TriggerSettings.SetComputerDisplay(StringTable.ResolveString1606(), StringTable.LoadString1755(), StringTable.ResolveString1579());
                    withBlock.Add(nr);
                    this.profile.SetRules(withBlock);
                }
                if (this.cancelRequested) { return true; }
                Thread.Sleep(500);
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3098(), Color.Green);
                if (this.cancelRequested) { return true; }
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3128());
                ret = true;
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3129() + err.Message + StringTable.LineEnd());
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3104(), Color.Red);
            }
            return ret;
        }

        bool ParseRulePCShutdown()
        {
            double userProcessScreenTimeout = 50d;
            bool ret = false;
            try
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3130());
                this.LoadControl();
                if (this.cancelRequested) { return true; }
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3131(), Color.Orange);
                if (this.cancelRequested) { return true; }
                {
                    var withBlock = this.profile.GetRules();
                    AutoStandByPro.Rule newRule = new AutoStandByPro.Rule(withBlock.Count + 1);
                    newRule.SetRule(AutoStandByPro.Trigger.computeractivity, AutoStandByPro.Action.PreventSleepHibernation, StringTable.ResolveString1635(), StringTable.LoadString1748() + userProcessScreenTimeout.ToString() + StringTable.CachedString3132(), StringTable.DefaultText(), StringTable.DefaultText(), StringTable.GetString2370(), false, this.ruleSettings);
                    newRule.SetStatus(AutoStandByPro.Rule.Forced, AutoStandByPro.Rule.Confirm, AutoStandByPro.Rule.Active, false, false, false);
                    newRule.SetAsPrevenintgType(true);
                    newRule.TriggerSettings.SetComputerActivity(Convert.ToString(userProcessScreenTimeout), StringTable.ResolveString1589(), StringTable.ResolveString1584(), StringTable.LoadString1755(), StringTable.ResolveString1579());
                    withBlock.Add(newRule);
                    this.profile.SetRules(withBlock);
                }
                if (this.cancelRequested) { return true; }
                Thread.Sleep(500);
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3098(), Color.Green);
                if (this.cancelRequested) { return true; }
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3133());
                ret = true;
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3134() + err.Message + StringTable.LineEnd());
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3104(), Color.Red);
            }
            return ret;
        }

        bool ParseRuleRemoteNetworkSleep()
        {
            bool ret = false;
            try
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3135());
                this.LoadControl();
                if (this.cancelRequested) { return true; }
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3136(), Color.Orange);
                if (this.cancelRequested) { return true; }
                {
                    var withBlock = this.profile.GetRules();
                    AutoStandByPro.Rule nr = new AutoStandByPro.Rule(withBlock.Count + 1);
                    nr.TriggerSettings.SetNetworkConnection(Dns.GetHostName(), StringTable.CachedString3137(), StringTable.ResolveString1603());
                    nr.SetRule(AutoStandByPro.Trigger.NetworkConnections, AutoStandByPro.Action.PreventSleepHibernation, StringTable.ResolveString1635(), StringTable.CachedString3138(), StringTable.DefaultText(), StringTable.DefaultText(), StringTable.CachedString3139(), true, this.ruleSettings);
                    nr.SetStatus(AutoStandByPro.Rule.Forced, AutoStandByPro.Rule.Confirm, AutoStandByPro.Rule.Active, false, false, false);
                    nr.SetAsPrevenintgType(true);
                    withBlock.Add(nr);
                    this.profile.SetRules(withBlock);
                }
                if (this.cancelRequested) { return true; }
                Thread.Sleep(500);

                this.AppendLog(this.currentRuleKey, StringTable.CachedString3098(), Color.Green);
                if (this.cancelRequested) { return true; }
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3140());
                ret = true;
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3141() + err.Message + StringTable.LineEnd());
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3104(), Color.Red);
            }
            return ret;
        }

        bool ParseRuleServerConnectionSleep()
        {
            bool ret = false;
            try
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3135());
                this.LoadControl();
                if (this.cancelRequested) { return true; }
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3142(), Color.Orange);
                if (this.cancelRequested) { return true; }
                {
                    var withBlock = this.profile.GetRules();
                    AutoStandByPro.Rule nr = new AutoStandByPro.Rule(withBlock.Count + 1);
                    nr.TriggerSettings.SetNetworkConnection(Dns.GetHostName(), StringTable.CachedString3143(), StringTable.ResolveString1603());
                    nr.SetRule(AutoStandByPro.Trigger.NetworkConnections, AutoStandByPro.Action.PreventSleepHibernation, StringTable.ResolveString1635(), StringTable.CachedString3144(), StringTable.DefaultText(), StringTable.DefaultText(), StringTable.CachedString3059(), true, this.ruleSettings);
                    nr.SetStatus(AutoStandByPro.Rule.Forced, AutoStandByPro.Rule.Confirm, AutoStandByPro.Rule.Active, false, false, false);
                    nr.SetAsPrevenintgType(true);
                    withBlock.Add(nr);
                    this.profile.SetRules(withBlock);
                }
                if (this.cancelRequested) { return true; }

                Thread.Sleep(500);
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3098(), Color.Green);
                if (this.cancelRequested) { return true; }
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3145());
                ret = true;
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3146() + err.Message + StringTable.LineEnd());
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3104(), Color.Red);
            }
            return ret;
        }

        bool ParseRuleHTTPGetSleep()
        {
            bool ret = false;
            try
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3147());
                this.LoadControl();
                if (this.cancelRequested) { return true; }
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3148(), Color.Orange);
                if (this.cancelRequested) { return true; }
                {
                    var withBlock = this.profile.GetRules();
                    AutoStandByPro.Rule nr = new AutoStandByPro.Rule(withBlock.Count + 1);
                    string hNm = Dns.GetHostName();
                    hNm = StringTable.CachedString3149() + hNm + StringTable.CachedString3150();

                    nr.SetRule(AutoStandByPro.Trigger.HttpGet, AutoStandByPro.Action.PreventSleepHibernation, StringTable.ResolveString1635(), StringTable.LoadString1824() + hNm.Substring(0, 28) + StringTable.LoadString1825(), StringTable.DefaultText(), StringTable.DefaultText(), StringTable.CachedString3151(), true, this.ruleSettings);

                    nr.SetStatus(AutoStandByPro.Rule.Forced, AutoStandByPro.Rule.Confirm, AutoStandByPro.Rule.Active, false, false, false);
                    nr.SetAsPrevenintgType(true);
                    nr.TriggerSettings.SetHttpGet(hNm, StringTable.CachedString3152(), StringTable.ResolveString1610());
                    withBlock.Add(nr);
                    this.profile.SetRules(withBlock);
                }
                if (this.cancelRequested) { return true; }

                Thread.Sleep(500);
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3098(), Color.Green);
                if (this.cancelRequested) { return true; }
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3153());
                ret = true;
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3154() + err.Message + StringTable.LineEnd());
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3104(), Color.Red);
            }
            return ret;
        }

        bool ParseRuleKnownProcess()
        {
            bool ret = false;
            try
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3155());
                this.LoadControl();
                if (this.cancelRequested) { return true; }
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3156(), Color.Orange);
                if (this.cancelRequested) { return true; }
                {
                    var withBlock = this.profile.GetRules();
                    AutoStandByPro.Rule nr = new AutoStandByPro.Rule(withBlock.Count + 1);
                    nr.SetRule(AutoStandByPro.Trigger.UserProcess, AutoStandByPro.Action.PreventSleepHibernation, StringTable.ResolveString1635(), StringTable.CachedString3157(), StringTable.DefaultText(), StringTable.DefaultText(), StringTable.CachedString3158(), true, this.ruleSettings);
                    nr.SetStatus(AutoStandByPro.Rule.Forced, AutoStandByPro.Rule.Confirm, AutoStandByPro.Rule.Active, false, false, false);
                    nr.SetAsPrevenintgType(true);
                    nr.TriggerSettings.SetUserProcess(StringTable.CachedString3159(), StringTable.ResolveString1576());
                    withBlock.Add(nr);
                    this.profile.SetRules(withBlock);
                }
                if (this.cancelRequested) { return true; }

                Thread.Sleep(500);
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3098(), Color.Green);
                if (this.cancelRequested) { return true; }
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3160());
                ret = true;
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3161() + err.Message + StringTable.LineEnd());
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3104(), Color.Red);
            }
            return ret;
        }

        bool ParseRuleTurnOff()
        {
            string assistant = StringTable.DefaultText();
            string input_periodType = StringTable.DefaultText();
            string input_periodValue = StringTable.DefaultText();
            bool ret = false;
            try
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3162());
                this.LoadControl();
                if (this.cancelRequested) { return true; }
                string trigger = this.selectedTrigger;
                if (trigger == StringTable.CachedString2975())
                {
                    input_periodType = StringTable.LoadString1755();
                    input_periodValue = StringTable.GetString880();
                }
                else if (trigger == StringTable.CachedString2976())
                {
                    input_periodType = StringTable.CachedString3163();
                    input_periodValue = StringTable.GetString880();
                }
                else if (trigger == StringTable.CachedString2977())
                {
                    input_periodType = StringTable.GetString881();
                    input_periodValue = StringTable.GetString880();
                }
                else if (trigger == StringTable.CachedString2978())
                {
                    input_periodType = StringTable.GetString882();
                    input_periodValue = StringTable.GetString875();
                }

                if (this.cancelRequested) { return true; }

                var withBlock = this.profile.GetRules();
                AutoStandByPro.Rule nr = new AutoStandByPro.Rule(withBlock.Count + 1);
                string action = this.selectedAction;
                if (action == StringTable.GetString971())
                {
                    assistant = StringTable.CachedString3164();
                    this.AppendLog(this.currentRuleKey, StringTable.CachedString3165() + assistant + StringTable.CachedString3166(), Color.Orange);
                    nr.SetRule(AutoStandByPro.Trigger.UserInput, AutoStandByPro.Action.Sleep, assistant, StringTable.ResolveString1727() + input_periodType + StringTable.GetString451() + input_periodValue, StringTable.DefaultText(), StringTable.DefaultText(), StringTable.LoadString2040(), true, this.ruleSettings);
                }
                else if (action == StringTable.CachedString2979())
                {
                    assistant = StringTable.CachedString3167();
                    this.AppendLog(this.currentRuleKey, StringTable.CachedString3165() + assistant + StringTable.CachedString3166(), Color.Orange);
                    nr.SetRule(AutoStandByPro.Trigger.UserInput, AutoStandByPro.Action.Hibernate, assistant, StringTable.ResolveString1727() + input_periodType + StringTable.GetString451() + input_periodValue, StringTable.DefaultText(), StringTable.DefaultText(), StringTable.LoadString2040(), true, this.ruleSettings);
                }
                else if (action == StringTable.GetString1014())
                {
                    assistant = StringTable.CachedString3168();
                    this.AppendLog(this.currentRuleKey, StringTable.CachedString3165() + assistant + StringTable.CachedString3166(), Color.Orange);
                    nr.SetRule(AutoStandByPro.Trigger.UserInput, AutoStandByPro.Action.Restart, assistant, StringTable.ResolveString1727() + input_periodType + StringTable.GetString451() + input_periodValue, StringTable.DefaultText(), StringTable.DefaultText(), StringTable.LoadString2040(), true, this.ruleSettings);
                }
                else if (action == StringTable.GetString1021())
                {
                    assistant = StringTable.CachedString3169();
                    this.AppendLog(this.currentRuleKey, StringTable.CachedString3165() + assistant + StringTable.CachedString3166(), Color.Orange);
                    nr.SetRule(AutoStandByPro.Trigger.UserInput, AutoStandByPro.Action.Shutdown, assistant, StringTable.ResolveString1727() + input_periodType + StringTable.GetString451() + input_periodValue, StringTable.DefaultText(), StringTable.DefaultText(), StringTable.LoadString2040(), true, this.ruleSettings);
                }

                if (this.cancelRequested) { return true; }

                nr.SetStatus(AutoStandByPro.Rule.Forced, AutoStandByPro.Rule.Confirm, AutoStandByPro.Rule.Active, true, false, false);
                nr.SetAsPrevenintgType(false);
                nr.TriggerSettings.SetUserInput(input_periodType, input_periodValue);
                withBlock.Add(nr);
                this.profile.SetRules(withBlock);
                if (this.cancelRequested) { return ret; }
                Thread.Sleep(500);
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3098(), Color.Green);
                if (this.cancelRequested) { return true; }
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, assistant + StringTable.CachedString3170());
                ret = true;
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3171() + err.Message + StringTable.LineEnd());
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3104(), Color.Red);
            }
            return ret;
        }

        bool ParseRuleRemoteBlockSleep()
        {
            bool ret = false;
            try
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3172());
                this.LoadControl();
                if (this.cancelRequested) { return true; }
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3173(), Color.Orange);
                if (this.cancelRequested) { return true; }
                {
                    var withBlock = this.profile.GetRules();
                    AutoStandByPro.Rule nr = new AutoStandByPro.Rule(withBlock.Count + 1);
                    string hNm = Dns.GetHostName();
                    hNm = StringTable.CachedString3149() + hNm + StringTable.CachedString3174();
                    nr.SetRule(AutoStandByPro.Trigger.HttpGet, AutoStandByPro.Action.PreventSleepHibernation, StringTable.ResolveString1635(), StringTable.LoadString1824() + hNm.Substring(0, 28) + StringTable.LoadString1825(), StringTable.DefaultText(), StringTable.DefaultText(), StringTable.CachedString3175(), true, this.ruleSettings);
                    nr.SetStatus(AutoStandByPro.Rule.Forced, AutoStandByPro.Rule.Confirm, AutoStandByPro.Rule.Active, false, false, false);
                    nr.SetAsPrevenintgType(true);
                    nr.TriggerSettings.SetHttpGet(hNm, StringTable.CachedString3152(), StringTable.ResolveString1610());
                    withBlock.Add(nr);
                    this.profile.SetRules(withBlock);
                }
                if (this.cancelRequested) { return true; }

                Thread.Sleep(500);
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3098(), Color.Green);
                if (this.cancelRequested) { return true; }
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3176());
                ret = true;
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3177() + err.Message + StringTable.LineEnd());
                this.AppendLog(this.currentRuleKey, StringTable.CachedString3104(), Color.Red);
            }
            return ret;
        }

        void ParseRules()
        {
            try
            {
                this.currentRuleKey = StringTable.DefaultText();
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3178());
                if (this.cancelRequested) return;

                if (this.ParseRuleTurnOff() == false) { throw new Exception(StringTable.CachedString3179()); }
                if (this.cancelRequested) return;
                if (this.computerSleepCheck.Checked && this.ParseRuleShutdown() == false) { throw new Exception(StringTable.CachedString3180()); }
                if (this.cancelRequested) return;
                if (this.computerShutdownCheck.Checked && this.ParseRuleShutdownScreenSaver() == false) { throw new Exception(StringTable.CachedString3181()); }
                if (this.cancelRequested) return;
                if (this.computerNetworkSleepCheck.Checked && this.ParseRuleDisplay() == false) { throw new Exception(StringTable.CachedString3182()); }
                if (this.cancelRequested) return;
                if (this.computerHibernateCheck.Checked && this.ParseRuleSleepHibernate() == false) { throw new Exception(StringTable.CachedString3183()); }
                if (this.cancelRequested) return;
                if (this.computerRestartCheck.Checked && this.ParseRulePCRestart() == false) { throw new Exception(StringTable.CachedString3184()); }
                if (this.cancelRequested) return;
                if (this.remoteNetworkWakeUpCheck.Checked && this.ParseRuleRemoteNetworkSleep() == false) { throw new Exception(StringTable.CachedString3185()); }
                if (this.cancelRequested) return;
                if (this.computerSuspendCheck.Checked && this.ParseRulePCShutdown() == false) { throw new Exception(StringTable.CachedString3186()); }
                if (this.cancelRequested) return;
                if (this.turnOffMonitorHddCheck.Checked && this.ParseRuleKnownProcess() == false) { throw new Exception(StringTable.CachedString3187()); }
                if (this.cancelRequested) return;
                if (this.serverConnectionSleepCheck.Checked && this.ParseRuleHTTPGetSleep() == false) { throw new Exception(StringTable.CachedString3188()); }
                if (this.cancelRequested) return;
                if (this.knownProcessSleepCheck.Checked && this.ParseRuleRemoteBlockSleep() == false) { throw new Exception(StringTable.CachedString3189()); }
                if (this.cancelRequested) return;
                if (this.remoteSleepCheck.Checked && this.ParseRuleServerConnectionSleep() == false) { throw new Exception(StringTable.CachedString3190()); }
                if (this.cancelRequested) return;

                profile.SetProfileWizard(true);
                this.EnableFinish();
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3191() + err.Message + StringTable.LineEnd());
                this.SetBackButtonEnabled(false); // Disable the back button as there is no point stopping after the error
                MessageBox.Show(StringTable.CachedString3192() + err.Message + StringTable.CachedString3193() + MainForm.ErrorLogPath + StringTable.ErrorSeparator() + MainForm.ErrorDetails + StringTable.CachedString3194(), StringTable.GetString69(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region "LOG updation methods"
        void AppendLog(string logKey, string logMessage, Color color)
        {
            RichTextBox txt = null;
            string padLeftText = StringTable.CachedString3195();
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new AppendLogDelegate(AppendLog), logKey, logMessage, color);
                }
                else
                {
                    txt = this.logPanel.Controls[logKey] as RichTextBox;
                    if (txt == null)
                    {
                        // create only if not exists
                        txt = new RichTextBox();
                        {
                            var withBlock = txt;
                            withBlock.AutoSize = true;
                            withBlock.Font = new Font(StringTable.GetString1226(), 8.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)161);
                            withBlock.Location = new Point(7, 21 * (this.lineIndex - 1));
                            withBlock.BorderStyle = BorderStyle.None;
                            withBlock.Name = logKey;
                            withBlock.Size = new Size(logPanel.Width - 50, 20);
                            withBlock.ReadOnly = true;
                            withBlock.Rtf = padLeftText + ToRtfColor(color) + logMessage;
                            logPanel.Controls.Add(txt);
                        }

                        string text = txt.Text;
                        int lineNumber = this.lineIndex;
                        this.MarkAnimationRunning(lineNumber);
                        logThread = new Thread(() => AnimateLog(text, logKey, lineNumber));
                        logThread.Name = StringTable.CachedString3196() + this.lineIndex.ToString();
                        logThread.IsBackground = true;
                        logThread.Start();
                        this.lineIndex += 1;
                    }
                    else
                    {
                        StopAnimationById(logKey);
                        string existingMessage = txt.Text;
                        for (int i = 0; i < maxDots - dotCount; i++)
                        {
                            existingMessage += StringTable.ProgressPadding();
                        }

                        txt.Rtf = padLeftText + ToRtfColor(color) + existingMessage + logMessage;
                    }
                }
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3191() + err.Message + StringTable.LineEnd());
            }
        }

        void AppendLogInBackground(string logKey, string message, Color color)
        {
            RichTextBox txt = null;
            string padLeftText = StringTable.CachedString3195();
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new AppendLogInBackgroundDelegate(AppendLogInBackground), logKey, message, color);
                }
                else
                {
                    txt = this.logPanel.Controls[logKey] as RichTextBox;
                    if (txt == null)
                    {
                        // create only if not exists
                        txt = new RichTextBox();
                        {
                            var withBlock1 = txt;
                            withBlock1.AutoSize = true;
                            withBlock1.Font = new Font(StringTable.GetString1226(), 8.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)161);
                            withBlock1.Location = new Point(7, 21 * (this.lineIndex - 1));
                            withBlock1.BorderStyle = BorderStyle.None;
                            withBlock1.Name = logKey;
                            withBlock1.Size = new Size(logPanel.Width - 50, 20);
                            withBlock1.ReadOnly = true;
                            withBlock1.Rtf = padLeftText + ToRtfColor(color) + message;
                            logPanel.Controls.Add(txt);
                        }

                        string text = txt.Text;
                        int lineNumber = this.lineIndex;
                        this.MarkAnimationRunning(lineNumber);
                        logThread = new Thread(() => AnimateLog(text, logKey, lineNumber));
                        logThread.Name = StringTable.CachedString3196() + this.lineIndex.ToString();
                        logThread.IsBackground = true;
                        logThread.Start();
                        this.lineIndex += 1;
                    }
                    else
                    {
                        StopAnimationById(logKey);
                        string existingMessage = txt.Text;
                        for (int i = 0; i < maxDots - dotCount; i++)
                        {
                            existingMessage += StringTable.ProgressPadding();
                        }

                        txt.Rtf = padLeftText + ToRtfColor(color) + existingMessage + message;
                    }
                }
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3191() + err.Message + StringTable.LineEnd());
            }
        }

        void StopAnimations()
        {
            try
            {
                for (int i = 0; i < this.animationStopped.Length; i++)
                {
                    this.animationStopped[i] = true;
                }
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3197() + err.Message + StringTable.LineEnd());
            }
        }

        private void AnimateLog(string message, string logKey, int lineNumber)
        {
            try
            {
                dotCount = 1;
                while (this.animationStopped[lineNumber] == false)
                {
                    SetLogText(message + StringTable.ProgressPadding().PadRight(dotCount, '.'), logKey);

                    if (dotCount == maxDots)
                    {
                        SetLogText(message, logKey);
                        dotCount = 0;
                    }

                    dotCount += 1;

                    Thread.Sleep(200);
                }
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3198() + err.Message + StringTable.LineEnd());
            }
        }

        private void SetLogText(string logMessage, string logKey)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new SetLogTextDelegate(SetLogText), logMessage, logKey);
                }
                else
                {
                    (this.logPanel.Controls[logKey] as RichTextBox).Text = logMessage;
                }
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3199() + err.Message + StringTable.LineEnd());
            }
        }

        public void StopAnimationById(string logKey)
        {
            int index = 0;
            try
            {
                index = Convert.ToInt32(logKey.Substring(4, logKey.Length - 4));
                MarkAnimationDone(index);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3200() + err.Message + StringTable.LineEnd());
            }
        }

        public void MarkAnimationDone(int index)
        {
            animationStopped[index] = true;
        }

        public void MarkAnimationRunning(int index)
        {
            animationStopped[index] = false;
        }
        #endregion

        int GetAverageLineLength(Control ct)
        {
            float aw = 0;
            int strL = 80; // average
            try
            {
                aw = ct.ClientSize.Width;
                using (Graphics g = this.CreateGraphics())
                {
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias; // better quality
                    SizeF avgStrLSize = g.MeasureString(StringTable.CachedString3201(), ct.Font, new PointF(0.0f, 0.0f), StringFormat.GenericTypographic);
                    strL = (int)(aw / avgStrLSize.Width);
                }
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3202() + err.Message + StringTable.LineEnd());
                LogLevel.Write(MainForm.logFilePath, LogLevel.Debug, StringTable.CachedString3203() + ct.Name + StringTable.GetString208() + aw.ToString() + StringTable.GetString208() + strL.ToString());
            }
            return strL;
        }

        #region "CLR Color to RTF Color"
        string ToRtfColor(Color color)
        {
            try
            {
                string colorName = color.ToString();
                if (colorName == StringTable.CachedString3204())
                    return StringTable.CachedString3207();
                else if (colorName == StringTable.CachedString3205())
                    return StringTable.CachedString3208();
                else if (colorName == StringTable.CachedString3206())
                    return StringTable.CachedString3209();
                else
                    return StringTable.CachedString3210();
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3211() + err.Message + StringTable.LineEnd());
                return StringTable.CachedString3210();
            }
        }
        #endregion

        #region "Important Threads"
        void EnableFinish()
        {
            try
            {
                if (this.InvokeRequired)
                { this.BeginInvoke(new EnableFinishDelegate(EnableFinish)); }
                else
                {
                    runCompleted = true; // Enable closing of the wizard
                    backButtons[3].Enabled = false; // Disable back button once completed
                    nextButtons[3].Enabled = true; //Enable complete button
                    nextButtons[3].Focus();
                }
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3212() + err.Message + StringTable.LineEnd());
            }
        }

        void SetBackButtonEnabled(bool enabled)
        {
            try
            {
                if (this.InvokeRequired) { BeginInvoke(new SetBackButtonDelegate(SetBackButtonEnabled), enabled); }
                else
                { backButtons[3].Enabled = enabled; }
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3213() + err.Message + StringTable.LineEnd());
            }
        }

        void ReturnToPreviousPage(ProfileWizardForm frm)
        {
            try
            {
                if (this.InvokeRequired)
                { BeginInvoke(new ReturnToPreviousPageDelegate(ReturnToPreviousPage), frm); }
                else
                {
                    UiLock.Lock(frm);
                    this.ResetRun();
                    wizardTabs.SelectedIndex = wizardTabs.SelectedIndex - 1;
                    UiLock.Unlock(frm);
                }
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3214() + err.Message + StringTable.LineEnd());
            }
        }

        void CancelRun(object state)
        {
            try
            {
                ProfileWizardForm wizard = (ProfileWizardForm)state;
                SetBackButtonEnabled(false);
                LoadControl();
                AppendLogInBackground(StringTable.CachedString3215(), StringTable.CachedString3216(), Color.Red);
                this.cancelRequested = true;
                this.runThread.Join(); // wait
                AppendLogInBackground(StringTable.CachedString3215(), StringTable.CachedString3217(), Color.Red);
                ReturnToPreviousPage(wizard);
                SetBackButtonEnabled(true);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3218() + err.Message + StringTable.LineEnd());
            }
        }
        #endregion

        #region "Controls Events Handling: Rule Tab Wizard"
        private void triggerCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.CachedString3227() + triggerCombo.Text + StringTable.LineEnd());
                confirmClose = true; // the user has been active
                selectedTrigger = triggerCombo.Text.ToString();
                this.LoadRuleRow();
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.ResolveString1658() + err.Message + StringTable.LineEnd());
                LogLevel.Write(MainForm.logFilePath, LogLevel.Debug, StringTable.ResolveString1649() + actionCombo.Text.ToString());
                MessageBox.Show(StringTable.ResolveString1658() + err.Message + StringTable.LineEnd(), StringTable.CachedString3228(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void actionCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Info, StringTable.ResolveString1651() + actionCombo.Text + StringTable.ResolveString1647());
                confirmClose = true; // the user has been active
                string action = actionCombo.Text.ToString();
                if (action == StringTable.GetString971())
                {
                    actionPicture.Image = IconCache.GetSleepImage();
                    if (!this.CheckSleepSupported()) { actionCombo.SelectedIndex = 3; }
                    else if (optionsGroup != null) { optionsGroup.Text = StringTable.CachedString2985(); }
                }
                else if (action == StringTable.CachedString2979())
                {
                    actionPicture.Image = IconCache.GetHibernateImage();
                    if (!this.CheckHibernateSupported()) { actionCombo.SelectedIndex = 3; }
                    else if (optionsGroup != null) { optionsGroup.Text = StringTable.CachedString3230(); }
                }
                else if (action == StringTable.GetString886())
                {
                    actionPicture.Image = IconCache.GetWakeImage();
                }
                else if (action == StringTable.GetString1014())
                {
                    actionPicture.Image = IconCache.GetRestartImage();
                    if (optionsGroup != null) { optionsGroup.Text = StringTable.CachedString3231(); }
                }
                else if (action == StringTable.GetString1021())
                {
                    actionPicture.Image = IconCache.GetShutdownImage();
                    if (optionsGroup != null) { optionsGroup.Text = StringTable.CachedString3232(); }
                }
                else if (action == StringTable.CachedString3229())
                {
                    actionPicture.Image = IconCache.GetTerminateImage();
                }

                selectedAction = actionCombo.Text.ToString();
                this.LoadRuleRow();
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.ResolveString1658() + err.Message + StringTable.LineEnd());
                LogLevel.Write(MainForm.logFilePath, LogLevel.Debug, StringTable.ResolveString1649() + actionCombo.Text.ToString());
                MessageBox.Show(StringTable.ResolveString1658() + err.Message + StringTable.LineEnd(), StringTable.CachedString3228(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void LoadRuleRow()
        {
            try
            {
                if (triggerCombo != null && instructionsBox != null && actionCombo != null)
                {
                    string trigger = triggerCombo.Text.ToString();
                    if (trigger == StringTable.CachedString2975())
                    {
                        string action = actionCombo.Text.ToString();
                        if (action == StringTable.GetString971())
                            instructionsBox.Rtf = StringTable.CachedString3233();
                        else if (action == StringTable.CachedString2979())
                            instructionsBox.Rtf = StringTable.CachedString3234();
                        else if (action == StringTable.GetString1014())
                            instructionsBox.Rtf = StringTable.CachedString3235();
                        else if (action == StringTable.GetString1021())
                            instructionsBox.Rtf = StringTable.CachedString3236();
                    }
                    else if (trigger == StringTable.CachedString2976())
                    {
                        string action = actionCombo.Text.ToString();
                        if (action == StringTable.GetString971())
                            instructionsBox.Rtf = StringTable.CachedString3237();
                        else if (action == StringTable.CachedString2979())
                            instructionsBox.Rtf = StringTable.CachedString3238();
                        else if (action == StringTable.GetString1014())
                            instructionsBox.Rtf = StringTable.CachedString3239();
                        else if (action == StringTable.GetString1021())
                            instructionsBox.Rtf = StringTable.CachedString3240();
                    }
                    else if (trigger == StringTable.CachedString2977())
                    {
                        string action = actionCombo.Text.ToString();
                        if (action == StringTable.GetString971())
                            instructionsBox.Rtf = StringTable.CachedString3241();
                        else if (action == StringTable.CachedString2979())
                            instructionsBox.Rtf = StringTable.CachedString3242();
                        else if (action == StringTable.GetString1014())
                            instructionsBox.Rtf = StringTable.CachedString3243();
                        else if (action == StringTable.GetString1021())
                            instructionsBox.Rtf = StringTable.CachedString3244();
                    }
                    else if (trigger == StringTable.CachedString2978())
                    {
                        string action = actionCombo.Text.ToString();
                        if (action == StringTable.GetString971())
                            instructionsBox.Rtf = StringTable.CachedString3245();
                        else if (action == StringTable.CachedString2979())
                            instructionsBox.Rtf = StringTable.CachedString3246();
                        else if (action == StringTable.GetString1014())
                            instructionsBox.Rtf = StringTable.CachedString3247();
                        else if (action == StringTable.GetString1021())
                            instructionsBox.Rtf = StringTable.CachedString3248();
                    }
                    else
                    {
                        instructionsBox.Rtf = StringTable.CachedString3249();
                    }
                }
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3250() + err.Message + StringTable.LineEnd());
                LogLevel.Write(MainForm.logFilePath, LogLevel.Debug, StringTable.ResolveString1649() + actionCombo.Text.ToString());
            }
        }
        #endregion

        #region "Rule Validations"
        bool CheckSleepSupported()
        {
            var powerFlags = mainForm.GetPowerPolicy();
            if (!powerFlags.SupportsStandbyS1 && !powerFlags.SupportsStandbyS2 && !powerFlags.SupportsStandbyS3 && !powerFlags.SupportsAwayMode)
            {
                MessageBox.Show(StringTable.ResolveString1659(), StringTable.ResolveString1660(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        bool CheckHibernateSupported()
        {
            try
            {
                // check against the system and club hibernate if enabled
                if (mainForm.GetPowerPolicy().SupportsHibernate == false)
                {
                    MessageBox.Show(StringTable.ResolveString1661(), StringTable.ResolveString1662(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (PowerManager2.IsHibernateEnabled() == false)
                {
                    if (MessageBox.Show(StringTable.ResolveString1663(), StringTable.GetString979(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        uint setting_hibernateAC = 0;
                        uint setting_hibernateDC = 0;
                        if (PowerManager2.EnableHibernate(ref setting_hibernateAC, ref setting_hibernateDC))
                        {
                            {
                                var withBlock = this.appSettings;
                                withBlock.HibernateCurrentTimeInSecondsAC = setting_hibernateAC;
                                withBlock.HibernateCurrentTimeInSecondsDC = setting_hibernateDC;
                                withBlock.Save();
                                mainForm.LoadSettings();
                            }

                            MessageBox.Show(StringTable.ResolveString1664(), StringTable.GetString988(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return true;
                        }
                        else
                        {
                            MessageBox.Show(StringTable.ResolveString1665(), StringTable.GetString983(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    else
                    {
                        MessageBox.Show(StringTable.ResolveString1666(), StringTable.GetString983(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                return true;
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3251() + err.Message + StringTable.LineEnd());
                MessageBox.Show(StringTable.CachedString3251() + err.Message + StringTable.LineEnd(), StringTable.GetString996(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion

        #region "Auto Save text logic"
        private void ProfileName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (profileNameTextBox.Text.Trim().Length == 0)
                    nextButtons[1].Enabled = false;
                else
                    nextButtons[1].Enabled = true;
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3252() + err.Message + StringTable.LineEnd());
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        void InitializeFormLayout()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(552, 363);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.CachedString3253();
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringTable.CachedString3254();
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ProfileWizardForm_HelpButtonClicked);
            this.Load += new System.EventHandler(this.ProfileWizardForm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ProfileWizardForm_KeyUp);
            this.computerNetworkSleepCheck.CheckedChanged += new System.EventHandler(this.ComputerNetworkSleep_CheckedChanged);
            this.computerShutdownCheck.CheckedChanged += new System.EventHandler(this.ComputerShutdown_CheckedChanged);
            this.computerRestartCheck.CheckedChanged += new System.EventHandler(this.ComputerRestart_CheckedChanged);
            this.computerSleepCheck.CheckedChanged += new System.EventHandler(this.ComputerSleep_CheckedChanged);
            this.computerHibernateCheck.CheckedChanged += new System.EventHandler(this.ComputerHibernate_CheckedChanged);
            this.remoteNetworkWakeUpCheck.CheckedChanged += new System.EventHandler(this.RemoteNetworkWakeUp_CheckedChanged);
            this.serverConnectionSleepCheck.CheckedChanged += new System.EventHandler(this.ServerConnectionSleep_CheckedChanged);
            this.knownProcessSleepCheck.CheckedChanged += new System.EventHandler(this.KnownProcessSleep_CheckedChanged);
            this.computerScreenSaverCheck.CheckedChanged += new System.EventHandler(this.ComputerScreenSaver_CheckedChanged);
            this.computerSuspendCheck.CheckedChanged += new System.EventHandler(this.ComputerSuspend_CheckedChanged);
            this.turnOffMonitorHddCheck.CheckedChanged += new System.EventHandler(this.TurnOffMonitorHdd_CheckedChanged);
            this.remoteSleepCheck.CheckedChanged += new System.EventHandler(this.RemoteSleep_CheckedChanged);
            this.computerNetworkSleepCheck.MouseEnter += new System.EventHandler(this.ComputerNetworkSleep_MouseEnter);
            this.computerShutdownCheck.MouseEnter += new System.EventHandler(this.ComputerShutdown_MouseEnter);
            this.computerRestartCheck.MouseEnter += new System.EventHandler(this.ComputerRestart_MouseEnter);
            this.computerSleepCheck.MouseEnter += new System.EventHandler(this.ComputerSleep_MouseEnter);
            this.computerHibernateCheck.MouseEnter += new System.EventHandler(this.ComputerHibernate_MouseEnter);
            this.remoteNetworkWakeUpCheck.MouseEnter += new System.EventHandler(this.RemoteNetworkWakeUp_MouseEnter);
            this.serverConnectionSleepCheck.MouseEnter += new System.EventHandler(this.ServerConnectionSleep_MouseEnter);
            this.knownProcessSleepCheck.MouseEnter += new System.EventHandler(this.KnownProcessSleep_MouseEnter);
            this.computerScreenSaverCheck.MouseEnter += new System.EventHandler(this.ComputerScreenSaver_MouseEnter);
            this.computerSuspendCheck.MouseEnter += new System.EventHandler(this.ComputerSuspend_MouseEnter);
            this.turnOffMonitorHddCheck.MouseEnter += new System.EventHandler(this.TurnOffMonitorHdd_MouseEnter);
            this.remoteSleepCheck.MouseEnter += new System.EventHandler(this.RemoteSleep_MouseEnter);
            this.computerNetworkSleepCheck.MouseLeave += new System.EventHandler(this.ComputerNetworkSleep_MouseLeave);
            this.computerShutdownCheck.MouseLeave += new System.EventHandler(this.ComputerShutdown_MouseLeave);
            this.computerRestartCheck.MouseLeave += new System.EventHandler(this.ComputerRestart_MouseLeave);
            this.computerSleepCheck.MouseLeave += new System.EventHandler(this.ComputerSleep_MouseLeave);
            this.computerHibernateCheck.MouseLeave += new System.EventHandler(this.ComputerHibernate_MouseLeave);
            this.remoteNetworkWakeUpCheck.MouseLeave += new System.EventHandler(this.RemoteNetworkWakeUp_MouseLeave);
            this.serverConnectionSleepCheck.MouseLeave += new System.EventHandler(this.ServerConnectionSleep_MouseLeave);
            this.knownProcessSleepCheck.MouseLeave += new System.EventHandler(this.KnownProcessSleep_MouseLeave);
            this.computerScreenSaverCheck.MouseLeave += new System.EventHandler(this.ComputerScreenSaver_MouseLeave);
            this.computerSuspendCheck.MouseLeave += new System.EventHandler(this.ComputerSuspend_MouseLeave);
            this.turnOffMonitorHddCheck.MouseLeave += new System.EventHandler(this.TurnOffMonitorHdd_MouseLeave);
            this.remoteSleepCheck.MouseLeave += new System.EventHandler(this.RemoteSleep_MouseLeave);
            this.ResumeLayout(false);
        }

        private void LogPanel_ControlAdded(object sender, ControlEventArgs e)
        {
            logPanel.ScrollControlIntoView(e.Control);
        }

        private void CreateLogPanel(GroupBox groupbox)
        {
            logPanel = new FlowLayoutPanel();
            {
                var withBlock = logPanel;
                withBlock.Name = StringTable.CachedString2993();
                withBlock.Location = new Point(5, 20);
                withBlock.Size = new Size(498, 120);
                withBlock.AutoScroll = true;
                withBlock.BackColor = Color.Transparent;
                withBlock.TabIndex = 0;
                withBlock.ControlAdded += LogPanel_ControlAdded;
                withBlock.Scroll += LogPanel_Scroll;
                groupbox.TabIndex = 10;
                groupbox.Controls.Add(logPanel);
            }
        }

        private void LogPanel_Scroll(object sender, ScrollEventArgs e)
        {
        }

        private GroupBox DetachPanel(Panel panel)
        {
            GroupBox groupbox = null;
            try
            {
                groupbox = panel.Parent as GroupBox;
                groupbox.Controls.Remove(panel);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString2994() + err.Message + StringTable.LineEnd());
            }

            return groupbox;
        }

        private void DisposeTooltips()
        {
            computerNetworkSleepTip.Hide(this);
            DisposeObject(computerNetworkSleepTip);
            computerShutdownTip.Hide(this);
            DisposeObject(computerShutdownTip);
            computerRestartTip.Hide(this);
            DisposeObject(computerRestartTip);
            computerSleepTip.Hide(this);
            DisposeObject(computerSleepTip);
            computerHibernateTip.Hide(this);
            DisposeObject(computerHibernateTip);
            remoteNetworkWakeUpTip.Hide(this);
            DisposeObject(remoteNetworkWakeUpTip);
            serverConnectionSleepTip.Hide(this);
            DisposeObject(serverConnectionSleepTip);
            knownProcessSleepTip.Hide(this);
            DisposeObject(knownProcessSleepTip);
            computerScreenSaverTip.Hide(this);
            DisposeObject(computerScreenSaverTip);
            computerSuspendTip.Hide(this);
            DisposeObject(computerSuspendTip);
            turnOffMonitorHddTip.Hide(this);
            DisposeObject(turnOffMonitorHddTip);
            remoteSleepTip.Hide(this);
            DisposeObject(remoteSleepTip);
        }

        private void DisposeObject(object target)
        {
            if (target != null)
            {
                ((IDisposable)target).Dispose();
            }
            target = null;
        }

        private void ComputerNetworkSleep_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void ComputerShutdown_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void ComputerRestart_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void ComputerSleep_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void ComputerHibernate_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void RemoteNetworkWakeUp_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void ServerConnectionSleep_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void KnownProcessSleep_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void ComputerScreenSaver_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void ComputerSuspend_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void TurnOffMonitorHdd_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void RemoteSleep_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void CBHelpToolShow(ToolTip mt, string messageSet, Control p_ctrl)
        {
            try
            {
                if (this.showBalloons == true)
                {
                    mt.IsBalloon = true;
                }
                else
                {
                    mt.IsBalloon = false;
                }

                mt.SetToolTip(p_ctrl, messageSet);
                mt.Show(messageSet, p_ctrl, p_ctrl.Width / 2, p_ctrl.Height, 7000);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString2995() + err.Message + StringTable.LineEnd());
            }
        }

        private void ComputerNetworkSleep_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // Load help tooltip
                this.CBHelpToolShow(computerNetworkSleepTip, StringTable.CachedString2996(), computerNetworkSleepCheck);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString2997() + err.Message + StringTable.LineEnd());
            }
        }

        private void ComputerShutdown_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // Load help tooltip
                this.CBHelpToolShow(computerShutdownTip, StringTable.CachedString2998(), computerShutdownCheck);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString2999() + err.Message + StringTable.LineEnd());
            }
        }

        private void ComputerRestart_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // Load help tooltip
                this.CBHelpToolShow(computerRestartTip, StringTable.CachedString3000(), computerRestartCheck);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3001() + err.Message + StringTable.LineEnd());
            }
        }

        private void ComputerSleep_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // Load help tooltip
                this.CBHelpToolShow(computerSleepTip, StringTable.CachedString3002(), computerSleepCheck);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3003() + err.Message + StringTable.LineEnd());
            }
        }

        private void ComputerHibernate_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // Load help tooltip
                this.CBHelpToolShow(computerHibernateTip, StringTable.CachedString3004(), computerHibernateCheck);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3005() + err.Message + StringTable.LineEnd());
            }
        }

        private void RemoteNetworkWakeUp_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // Load help tooltip
                this.CBHelpToolShow(remoteNetworkWakeUpTip, StringTable.CachedString3006(), remoteNetworkWakeUpCheck);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3007() + err.Message + StringTable.LineEnd());
            }
        }

        private void ServerConnectionSleep_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // Load help tooltip
                this.CBHelpToolShow(serverConnectionSleepTip, StringTable.CachedString3008(), serverConnectionSleepCheck);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3009() + err.Message + StringTable.LineEnd());
            }
        }

        private void KnownProcessSleep_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // Load help tooltip
                this.CBHelpToolShow(knownProcessSleepTip, StringTable.CachedString3010(), knownProcessSleepCheck);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3011() + err.Message + StringTable.LineEnd());
            }
        }

        private void ComputerScreenSaver_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // Load help tooltip
                this.CBHelpToolShow(computerScreenSaverTip, StringTable.CachedString3012(), computerScreenSaverCheck);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3013() + err.Message + StringTable.LineEnd());
            }
        }

        private void ComputerSuspend_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // Load help tooltip
                this.CBHelpToolShow(computerSuspendTip, StringTable.CachedString3014(), computerSuspendCheck);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3015() + err.Message + StringTable.LineEnd());
            }
        }

        private void TurnOffMonitorHdd_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                if (Environment.UserName != null)
                    this.CBHelpToolShow(turnOffMonitorHddTip, StringTable.CachedString3016() + Environment.UserName + StringTable.LineEnd(), turnOffMonitorHddCheck);
                else
                    this.CBHelpToolShow(turnOffMonitorHddTip, StringTable.CachedString3017(), turnOffMonitorHddCheck);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3018() + err.Message + StringTable.LineEnd());
            }
        }

        private void RemoteSleep_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // Load help tooltip
                this.CBHelpToolShow(remoteSleepTip, StringTable.CachedString3019(), remoteSleepCheck);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3020() + err.Message + StringTable.LineEnd());
            }
        }

        private void ComputerNetworkSleep_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                computerNetworkSleepTip.Hide(this);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3021() + err.Message + StringTable.LineEnd());
            }
        }

        private void ComputerShutdown_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                computerShutdownTip.Hide(this);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3022() + err.Message + StringTable.LineEnd());
            }
        }

        private void ComputerRestart_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                computerRestartTip.Hide(this);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3023() + err.Message + StringTable.LineEnd());
            }
        }

        private void ComputerSleep_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                computerSleepTip.Hide(this);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3024() + err.Message + StringTable.LineEnd());
            }
        }

        private void ComputerHibernate_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                computerHibernateTip.Hide(this);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3025() + err.Message + StringTable.LineEnd());
            }
        }

        private void RemoteNetworkWakeUp_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                remoteNetworkWakeUpTip.Hide(this);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3026() + err.Message + StringTable.LineEnd());
            }
        }

        private void ServerConnectionSleep_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                serverConnectionSleepTip.Hide(this);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3027() + err.Message + StringTable.LineEnd());
            }
        }

        private void KnownProcessSleep_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                knownProcessSleepTip.Hide(this);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3028() + err.Message + StringTable.LineEnd());
            }
        }

        private void ComputerScreenSaver_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                computerScreenSaverTip.Hide(this);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3029() + err.Message + StringTable.LineEnd());
            }
        }

        private void ComputerSuspend_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                computerSuspendTip.Hide(this);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3030() + err.Message + StringTable.LineEnd());
            }
        }

        private void TurnOffMonitorHdd_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                turnOffMonitorHddTip.Hide(this);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3031() + err.Message + StringTable.LineEnd());
            }
        }

        private void RemoteSleep_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                remoteSleepTip.Hide(this);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3032() + err.Message + StringTable.LineEnd());
            }
        }

        private void HideAllTooltips()
        {
            try
            {
                computerNetworkSleepTip.Hide(this);
                computerShutdownTip.Hide(this);
                computerRestartTip.Hide(this);
                computerSleepTip.Hide(this);
                computerHibernateTip.Hide(this);
                remoteNetworkWakeUpTip.Hide(this);
                serverConnectionSleepTip.Hide(this);
                knownProcessSleepTip.Hide(this);
                computerScreenSaverTip.Hide(this);
                computerSuspendTip.Hide(this);
                turnOffMonitorHddTip.Hide(this);
                remoteSleepTip.Hide(this);
            }
            catch (Exception err)
            {
                LogLevel.Write(MainForm.logFilePath, LogLevel.Error, StringTable.CachedString3033() + err.Message + StringTable.LineEnd());
            }
        }

        private void CreateOptionCheckBoxes()
        {
            this.computerNetworkSleepCheck = new CheckBox();
            this.computerShutdownCheck = new CheckBox();
            this.computerRestartCheck = new CheckBox();
            this.computerSleepCheck = new CheckBox();
            this.computerHibernateCheck = new CheckBox();
            this.remoteNetworkWakeUpCheck = new CheckBox();
            this.serverConnectionSleepCheck = new CheckBox();
            this.knownProcessSleepCheck = new CheckBox();
            this.computerScreenSaverCheck = new CheckBox();
            this.computerSuspendCheck = new CheckBox();
            this.turnOffMonitorHddCheck = new CheckBox();
            this.remoteSleepCheck = new CheckBox();
            // 
            // RemoteNetworkWakeUp
            // 
            this.remoteNetworkWakeUpCheck.AutoSize = true;
            this.remoteNetworkWakeUpCheck.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.remoteNetworkWakeUpCheck.Location = new System.Drawing.Point(335, 42);
            this.remoteNetworkWakeUpCheck.Margin = new System.Windows.Forms.Padding(2);
            this.remoteNetworkWakeUpCheck.Name = StringTable.CachedString3034();
            this.remoteNetworkWakeUpCheck.Size = new System.Drawing.Size(162, 17);
            this.remoteNetworkWakeUpCheck.TabIndex = 7;
            this.remoteNetworkWakeUpCheck.Text = StringTable.CachedString3035();
            this.remoteNetworkWakeUpCheck.UseVisualStyleBackColor = true;
            // 
            // ComputerNetworkSleep
            // 
            this.computerNetworkSleepCheck.AutoSize = true;
            this.computerNetworkSleepCheck.Checked = true;
            this.computerNetworkSleepCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.computerNetworkSleepCheck.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.computerNetworkSleepCheck.Location = new System.Drawing.Point(335, 21);
            this.computerNetworkSleepCheck.Margin = new System.Windows.Forms.Padding(2);
            this.computerNetworkSleepCheck.Name = StringTable.CachedString3036();
            this.computerNetworkSleepCheck.Size = new System.Drawing.Size(90, 17);
            this.computerNetworkSleepCheck.TabIndex = 5;
            this.computerNetworkSleepCheck.Text = StringTable.CachedString3037();
            this.computerNetworkSleepCheck.UseVisualStyleBackColor = true;
            // 
            // ComputerShutdown
            // 
            this.computerShutdownCheck.AutoSize = true;
            this.computerShutdownCheck.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.computerShutdownCheck.Location = new System.Drawing.Point(172, 21);
            this.computerShutdownCheck.Margin = new System.Windows.Forms.Padding(2);
            this.computerShutdownCheck.Name = StringTable.CachedString3038();
            this.computerShutdownCheck.Size = new System.Drawing.Size(98, 17);
            this.computerShutdownCheck.TabIndex = 4;
            this.computerShutdownCheck.Text = StringTable.CachedString3039();
            this.computerShutdownCheck.UseVisualStyleBackColor = true;
            // 
            // ComputerRestart
            // 
            this.computerRestartCheck.AutoSize = true;
            this.computerRestartCheck.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.computerRestartCheck.Location = new System.Drawing.Point(172, 42);
            this.computerRestartCheck.Margin = new System.Windows.Forms.Padding(2);
            this.computerRestartCheck.Name = StringTable.CachedString3040();
            this.computerRestartCheck.Size = new System.Drawing.Size(96, 17);
            this.computerRestartCheck.TabIndex = 3;
            this.computerRestartCheck.Text = StringTable.CachedString3041();
            this.computerRestartCheck.UseVisualStyleBackColor = true;
            // 
            // ComputerSleep
            // 
            this.computerSleepCheck.AutoSize = true;
            this.computerSleepCheck.Checked = true;
            this.computerSleepCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.computerSleepCheck.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.computerSleepCheck.Location = new System.Drawing.Point(7, 21);
            this.computerSleepCheck.Margin = new System.Windows.Forms.Padding(2);
            this.computerSleepCheck.Name = StringTable.CachedString3042();
            this.computerSleepCheck.Size = new System.Drawing.Size(112, 17);
            this.computerSleepCheck.TabIndex = 1;
            this.computerSleepCheck.Text = StringTable.CachedString3043();
            this.computerSleepCheck.UseVisualStyleBackColor = true;
            // 
            // ComputerHibernate
            // 
            this.computerHibernateCheck.AutoSize = true;
            this.computerHibernateCheck.Checked = true;
            this.computerHibernateCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.computerHibernateCheck.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.computerHibernateCheck.Location = new System.Drawing.Point(7, 42);
            this.computerHibernateCheck.Margin = new System.Windows.Forms.Padding(2);
            this.computerHibernateCheck.Name = StringTable.CachedString3044();
            this.computerHibernateCheck.Size = new System.Drawing.Size(88, 17);
            this.computerHibernateCheck.TabIndex = 0;
            this.computerHibernateCheck.Text = StringTable.CachedString3045();
            this.computerHibernateCheck.UseVisualStyleBackColor = true;
            // 
            // ComputerSuspend
            // 
            this.computerSuspendCheck.AutoSize = true;
            this.computerSuspendCheck.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.computerSuspendCheck.Location = new System.Drawing.Point(7, 63);
            this.computerSuspendCheck.Margin = new System.Windows.Forms.Padding(2);
            this.computerSuspendCheck.Name = StringTable.CachedString3046();
            this.computerSuspendCheck.Size = new System.Drawing.Size(88, 17);
            this.computerSuspendCheck.TabIndex = 0;
            this.computerSuspendCheck.Text = StringTable.CachedString3047();
            this.computerSuspendCheck.UseVisualStyleBackColor = true;
            // 
            // TurnOffMonitorHdd
            // 
            this.turnOffMonitorHddCheck.AutoSize = true;
            this.turnOffMonitorHddCheck.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.turnOffMonitorHddCheck.Location = new System.Drawing.Point(172, 63);
            this.turnOffMonitorHddCheck.Margin = new System.Windows.Forms.Padding(2);
            this.turnOffMonitorHddCheck.Name = StringTable.CachedString3048();
            this.turnOffMonitorHddCheck.Size = new System.Drawing.Size(88, 17);
            this.turnOffMonitorHddCheck.TabIndex = 0;
            this.turnOffMonitorHddCheck.Text = StringTable.CachedString3049();
            this.turnOffMonitorHddCheck.UseVisualStyleBackColor = true;
            // 
            // ComputerScreenSaver
            // 
            this.computerScreenSaverCheck.AutoSize = true;
            this.computerScreenSaverCheck.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.computerScreenSaverCheck.Location = new System.Drawing.Point(335, 84);
            this.computerScreenSaverCheck.Margin = new System.Windows.Forms.Padding(2);
            this.computerScreenSaverCheck.Name = StringTable.CachedString3050();
            this.computerScreenSaverCheck.Size = new System.Drawing.Size(88, 17);
            this.computerScreenSaverCheck.TabIndex = 0;
            this.computerScreenSaverCheck.Text = StringTable.CachedString3051();
            this.computerScreenSaverCheck.UseVisualStyleBackColor = true;
            // 
            // ServerConnectionSleep
            // 
            this.serverConnectionSleepCheck.AutoSize = true;
            this.serverConnectionSleepCheck.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.serverConnectionSleepCheck.Location = new System.Drawing.Point(7, 84);
            this.serverConnectionSleepCheck.Margin = new System.Windows.Forms.Padding(2);
            this.serverConnectionSleepCheck.Name = StringTable.CachedString3052();
            this.serverConnectionSleepCheck.Size = new System.Drawing.Size(88, 17);
            this.serverConnectionSleepCheck.TabIndex = 0;
            this.serverConnectionSleepCheck.Text = StringTable.CachedString3053();
            this.serverConnectionSleepCheck.UseVisualStyleBackColor = true;
            // 
            // KnownProcessSleep
            // 
            this.knownProcessSleepCheck.AutoSize = true;
            this.knownProcessSleepCheck.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.knownProcessSleepCheck.Location = new System.Drawing.Point(172, 84);
            this.knownProcessSleepCheck.Margin = new System.Windows.Forms.Padding(2);
            this.knownProcessSleepCheck.Name = StringTable.CachedString3054();
            this.knownProcessSleepCheck.Size = new System.Drawing.Size(88, 17);
            this.knownProcessSleepCheck.TabIndex = 0;
            this.knownProcessSleepCheck.Text = StringTable.CachedString3055();
            this.knownProcessSleepCheck.UseVisualStyleBackColor = true;
            if (!MainForm.IsRunning)
            {
                this.serverConnectionSleepCheck.Enabled = false;
                this.serverConnectionSleepCheck.Text = StringTable.CachedString3056();
                this.knownProcessSleepCheck.Enabled = false;
                this.knownProcessSleepCheck.Text = StringTable.CachedString3057();
            }
            // 
            // RemoteSleep
            // 
            this.remoteSleepCheck.AutoSize = true;
            this.remoteSleepCheck.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.remoteSleepCheck.Location = new System.Drawing.Point(335, 63);
            this.remoteSleepCheck.Margin = new System.Windows.Forms.Padding(2);
            this.remoteSleepCheck.Name = StringTable.CachedString3058();
            this.remoteSleepCheck.Size = new System.Drawing.Size(88, 17);
            this.remoteSleepCheck.TabIndex = 0;
            this.remoteSleepCheck.Text = StringTable.CachedString3059();
            this.remoteSleepCheck.UseVisualStyleBackColor = true;
            // 
            // optionsPanel
            // 
            optionsPanel.Controls.Add(remoteNetworkWakeUpCheck);
            optionsPanel.Controls.Add(computerShutdownCheck);
            optionsPanel.Controls.Add(computerNetworkSleepCheck);
            optionsPanel.Controls.Add(computerRestartCheck);
            optionsPanel.Controls.Add(computerSleepCheck);
            optionsPanel.Controls.Add(computerHibernateCheck);
            optionsPanel.Controls.Add(computerSuspendCheck);
            optionsPanel.Controls.Add(turnOffMonitorHddCheck);
            optionsPanel.Controls.Add(remoteSleepCheck);
            optionsPanel.Controls.Add(serverConnectionSleepCheck);
            optionsPanel.Controls.Add(knownProcessSleepCheck);
        }

        private delegate void ResetRunStateDelegate();
        private delegate void AppendLogInBackgroundDelegate(string logKey, string message, Color color);
        private delegate void EnableFinishDelegate();
        private delegate void ReturnToPreviousPageDelegate(ProfileWizardForm form);
        private delegate void AppendLogDelegate(string logKey, string message, Color color);
        private delegate void SetLogTextDelegate(string message, string logKey);
        private delegate void SetBackButtonDelegate(bool enabled);
    }
}
