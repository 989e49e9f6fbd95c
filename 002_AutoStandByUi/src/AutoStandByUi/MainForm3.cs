/*
 * A window built around a rule tree and many option controls, with an optional MainForm2 owner and
 * an optional Rule to work on. At construction it scales fonts, hooks combo drop-downs and grays
 * out certain tree nodes when MainForm is not running. Three System.Timers timers animate text in
 * the status box and the title combo; they tick on pool threads, so UI writes go through the
 * SetStatusText and SetComboText helpers, which marshal onto the UI thread. On close it may ask
 * for confirmation, then hides and disposes the tooltips and hands control back through
 * controller.ReenableHost. Errors are logged through controller.Host.Logger, so most paths need an
 * owner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using AutoStandByPro;
using Timer = System.Timers.Timer;

namespace AutoStandByUi
{
    public partial class MainForm3 : Form
    {

        /// <summary>
        /// Owning form. Used for logging, for HostAutoSave and for ReenableHost when this form
        /// closes. The parameterless constructor leaves it null.
        /// </summary>
        MainForm2 controller;

        StateTracker stateTracker;

        Thread workerThread;

        Worker scheduler;

        Thread monitorThread;

        /// <summary>
        /// The rule passed in by the owner. clonedRule is a serialized deep copy, so later changes
        /// to rule do not reach it; only the four-argument constructor sets it.
        /// </summary>
        Rule rule;
        Rule clonedRule;

        ApplicationSettings appSettings;

        Notifier notifier;

        Timer titleTimer;

        Timer subtitleTimer;

        Timer textTimer;

        int actionId;

        string lastTitle;

        int selectedIndex;

        string commandText;

        TreeNode selectedNode;
        /// <summary>
        /// Rule label texts taken from Rule's static values at construction; the four-argument
        /// constructor instead takes the active text from the edited rule itself.
        /// </summary>
        string forcedRuleText;
        string confirmRuleText;
        string activeRuleText;

        /// <summary>
        /// Copied from controller.HostAutoSave by the constructors that receive a rule.
        /// </summary>
        bool balloonEnabled;

        /// <summary>
        /// When true, closing shows a Yes/No prompt first. Every constructor leaves it false.
        /// </summary>
        bool askOnClose;

        bool canSubmit;

        /// <summary>
        /// Chooses which confirmation message HandleFormClosing shows when askOnClose is set.
        /// </summary>
        bool requireConfirm;

        bool isBusy;

        bool isRunning;

        string statusMessage;

        /// <summary>
        /// Read by RestoreLayout to decide whether to collapse the details while restoring.
        /// </summary>
        bool layoutSaved;

        bool layoutChanged;

        int portNumber;

        List<string[]> entries;

        string currentText;

        /// <summary>
        /// One counter shared by all three tick handlers. Each handler resets it to 0 when it hits
        /// its own modulus, so running more than one timer at once changes each one's cycle.
        /// </summary>
        int tickCounter;

        string[] pageItems;

        public string Caption;

        public string Description;

        public string Tag;

        bool comboReady;

        bool isRefreshing;

        bool isHidden;

        /// <summary>
        /// Snapshot of control positions and sizes filled by SaveLayout and written back by
        /// RestoreLayout. Until SaveLayout runs they hold Point.Empty and Size.Empty.
        /// </summary>
        Point panelLocation;

        Size panelSize;

        Point logoLocation;

        Point autoStartLocation;

        Point minimizeLocation;

        Point hostTextLocation;

        Point hostComboLocation;

        Point resetButtonLocation;

        Point enableCheckLocation;

        Point disableCheckLocation;

        Point modeComboLocation;

        Point timeMaskLocation;

        Point pathTextLocation;

        Point browseButtonLocation;

        Size scheduleGroupSize;
        Size ruleGroupSize;
        Size dateGroupSize;

        string actionParameter;
        string currentKey;

        bool isLoaded;

        Dictionary<int, bool> rowEnabledMap;

        Bitmap onIcon;
        Bitmap offIcon;

        IContainer components;
        OpenFileDialog importDialog;
        Panel mainPanel;
        Button runButton;
        GroupBox treeGroup;
        TreeView ruleTree;
        GroupBox dateGroup;
        DateTimePicker startDatePicker;
        DateTimePicker endDatePicker;
        GroupBox optionsGroup;
        GroupBox panelGroup;
        Button browseButton;
        MaskedTextBox commandPathInput;
        PictureBox logoBox;
        CheckBox autoStartCheck;
        CheckBox trayCheck;
        ComboBox actionCombo;
        Button addButton;
        GroupBox modeGroup;
        ComboBox titleCombo;
        ComboBox intervalCombo;
        Label intervalLabel;
        TextBox actionDescription;
        GroupBox statusGroup;
        TextBox hoursBox;
        ComboBox messageCombo;
        GroupBox messageGroup;
        TextBox minutesBox;
        ComboBox soundCombo;
        GroupBox soundGroup;
        TextBox durationText;
        ComboBox durationCombo;
        GroupBox durationGroup;
        ComboBox repeatCombo;
        TextBox dayBox;
        ComboBox dayCombo;
        TextBox dayText;
        GroupBox dayGroup;
        ComboBox weekCombo;
        Label weekLabel;
        ComboBox monthCombo;
        GroupBox monthGroup;
        ComboBox yearCombo;
        Label yearLabel;
        ComboBox quarterCombo;
        GroupBox quarterGroup;
        TextBox quarterText;
        ComboBox halfCombo;
        GroupBox halfGroup;
        ComboBox hourCombo;
        TextBox hourText;
        TextBox addressBox;
        Label minuteLabel;
        GroupBox minuteGroup;
        ComboBox secondCombo;
        ComboBox param1Combo;
        TextBox param1Box;
        GroupBox weekdayGroup;
        TextBox subtitleText;
        RichTextBox logBox;
        Button clearButton;
        ComboBox presetCombo;
        GroupBox presetGroup;
        ComboBox profileCombo;
        Button saveButton;
        RichTextBox notesBox;
        TextBox titleText;
        Button testButton;
        TextBox pathText;
        GroupBox pathGroup;
        TextBox fileText;
        TextBox hostText;
        ComboBox hostCombo;
        ComboBox portCombo;
        GroupBox portGroup;
        ComboBox param3Combo;
        TextBox param3Box;
        TextBox passwordText;
        ComboBox authCombo;
        GroupBox authGroup;
        ComboBox encodingCombo;
        TextBox encodingText;
        ComboBox charsetCombo;
        CheckBox enableCheck;
        CheckBox disableCheck;
        Button resetButton;
        ComboBox modeSelectCombo;
        GroupBox modeSelectGroup;
        TextBox modeText;
        ComboBox levelCombo;
        ComboBox priorityCombo;
        TextBox priorityText;
        Label priorityLabel;
        Button exitButton;


        /// <summary>
        /// Standalone form with no owner. controller stays null, so any logging or closing path
        /// that touches controller needs an owner set by another route.
        /// </summary>
        public MainForm3()
        {

            InitializeComponent();
            FontScaler.ApplyFontToForm(this);
            ComboBoxAutoWidth.HookDropDown(this);
            // Must follow InitializeComponent, because it searches ruleTree, which the designer
            // code creates.
            GrayOutNodes();
           FormClosing += HandleFormClosing;
            forcedRuleText = Rule.Forced;
            confirmRuleText = Rule.Confirm;
            activeRuleText = Rule.Active;

        }

        /// <summary>
        /// Owner-only form. Each later overload repeats the same setup and then adds the
        /// rule-specific state.
        /// </summary>
        public MainForm3(MainForm2 owner)
        {

            InitializeComponent();
            FontScaler.ApplyFontToForm(this);
            ComboBoxAutoWidth.HookDropDown(this);
            GrayOutNodes();
           FormClosing += HandleFormClosing;
            controller = owner;
            askOnClose = false;
            forcedRuleText = Rule.Forced;
            confirmRuleText = Rule.Confirm;
            activeRuleText = Rule.Active;

        }

        /// <summary>
        /// Keeps a reference to editRule itself, not a copy, so changes made through rule act on
        /// the caller's object.
        /// </summary>
        public MainForm3(MainForm2 owner, Rule editRule)
        {

            InitializeComponent();
            FontScaler.ApplyFontToForm(this);
            ComboBoxAutoWidth.HookDropDown(this);
            GrayOutNodes();
            FormClosing += HandleFormClosing;
            controller = owner;
            askOnClose = false;
            rule = editRule;
            forcedRuleText = Rule.Forced;
            confirmRuleText = Rule.Confirm;
            activeRuleText = Rule.Active;
            balloonEnabled = controller.HostAutoSave;

        }

        /// <summary>
        /// Like the three-argument constructor, but also keeps an independent clone of the rule and
        /// sets requireConfirm from confirm.
        /// </summary>
        public MainForm3(MainForm2 owner, Rule editRule, bool confirm)
        {

            InitializeComponent();
            FontScaler.ApplyFontToForm(this);
            ComboBoxAutoWidth.HookDropDown(this);
            GrayOutNodes();
            FormClosing += HandleFormClosing;
            controller = owner;
            askOnClose = false;
            rule = editRule;
            forcedRuleText = Rule.Forced;
            confirmRuleText = Rule.Confirm;
            // Calls a method on editRule, so a null editRule throws here before any later field is
            // set.
            activeRuleText = editRule.GetActive();
            requireConfirm = confirm;
            // The clone is made after rule is assigned but from editRule directly. Both point at
            // the same source, so the clone matches the rule as it was on entry.
            clonedRule = CloneRule(editRule);
            balloonEnabled = controller.HostAutoSave;

        }

        /// <summary>
        /// Runs only when MainForm.IsRunning is false. For each of five resolved keys it grays
        /// every matching node anywhere in the tree and appends a marker to its text. Each call
        /// appends again, so it is meant to run once per form.
        /// </summary>
        private void GrayOutNodes()
        {
            if (!MainForm.IsRunning)
            {
                string[] nodeKeys = { Localization.StringTable.ResolveString1540(), Localization.StringTable.ResolveString1541(), Localization.StringTable.ResolveString1542(), Localization.StringTable.ResolveString1543(), Localization.StringTable.ResolveString1544() };

                foreach (string key in nodeKeys)
                {

                    // Find with true searches all descendants, not just the top level. A key with
                    // no match gives an empty array and changes nothing.
                    TreeNode[] nodes = ruleTree.Nodes.Find(key, true);

                    foreach (TreeNode node in nodes)
                    {
                        node.ForeColor = SystemColors.GrayText;
                        node.Text += Localization.StringTable.ResolveString1545();
                    }

                }
            }
        }
        bool primaryEnabled = true;

        bool secondaryEnabled = true;

        bool tertiaryEnabled = true;

        /// <summary>
        /// Base text for the combo animation. OnTextTick resets to this value every tenth tick and
        /// appends to it in between.
        /// </summary>
        string animatedText = Localization.StringTable.ResolveString1546();
        
        string lastTriggerType = Localization.StringTable.DefaultText();

        /// <summary>
        /// Field initializers run before any constructor body, so these tooltips exist before
        /// InitializeComponent. HideTooltips hides and disposes each of them.
        /// </summary>
        ToolTip errorToolTip = new ToolTip();
        ToolTip addressToolTip = new ToolTip();
        ToolTip portToolTip = new ToolTip();
        ToolTip tipDate = new ToolTip();
        ToolTip tipRepeat = new ToolTip();
        ToolTip tipFolder = new ToolTip();
        ToolTip tipStatus = new ToolTip();
        ToolTip tipStart = new ToolTip();
        ToolTip tipStop = new ToolTip();
        ToolTip tipBrowse = new ToolTip();
        ToolTip tipHelp = new ToolTip();
        ToolTip balloonTip = new ToolTip();

        /// <summary>
        /// Records the current location or size of the panel, logo, checks, host controls, group
        /// boxes, buttons and path inputs, so RestoreLayout can put them back exactly.
        /// </summary>
        private void SaveLayout()
        {
            panelLocation = panelGroup.Location;
            panelSize = panelGroup.Size;
            logoLocation = logoBox.Location;
            autoStartLocation = autoStartCheck.Location;
            minimizeLocation = trayCheck.Location;
            hostTextLocation = hostText.Location;
            hostComboLocation = hostCombo.Location;
            scheduleGroupSize = weekdayGroup.Size;
            ruleGroupSize = presetGroup.Size;
            dateGroupSize = dateGroup.Size;
            resetButtonLocation = resetButton.Location;
            enableCheckLocation = enableCheck.Location;
            disableCheckLocation = disableCheck.Location;
            modeComboLocation = modeSelectCombo.Location;
            timeMaskLocation = commandPathInput.Location;
            pathTextLocation = pathText.Location;
            browseButtonLocation = browseButton.Location;
        }
        /// <summary>
        /// Writes back the snapshot from SaveLayout. If layoutSaved is set, it collapses the
        /// details first so the moves happen while hidden. It reopens them only if layoutSaved was
        /// true on entry and is false afterwards.
        /// </summary>
        private void RestoreLayout()
        {
            bool collapsed = false;
            if (layoutSaved)
            {
                HideDetails();
                collapsed = true;
            }
            panelGroup.Location = panelLocation;
            panelGroup.Size = panelSize;
            logoBox.Location = logoLocation;
            autoStartCheck.Location = autoStartLocation;
            trayCheck.Location = minimizeLocation;
            hostText.Location = hostTextLocation;
            hostCombo.Location = hostComboLocation;
            weekdayGroup.Size = scheduleGroupSize;
            presetGroup.Size = ruleGroupSize;
            dateGroup.Size = dateGroupSize;
            resetButton.Location = resetButtonLocation;
            enableCheck.Location = enableCheckLocation;
            disableCheck.Location = disableCheckLocation;
            modeSelectCombo.Location = modeComboLocation;
            commandPathInput.Location = timeMaskLocation;
            pathText.Location = pathTextLocation;
            browseButton.Location = browseButtonLocation; 
            // Both conditions are needed: collapsed shows that this call did the hiding, and
            // !layoutSaved shows the saved state no longer asks for the collapsed view.
            if (collapsed && !layoutSaved) ShowDetails();
        }
 
        /// <summary>
        /// Handler for a cancelable event. It runs PersistSettings and then always cancels the
        /// event, so whatever raised it does not go ahead.
        /// </summary>
        private void CancelShutdown(object sender, CancelEventArgs e) { PersistSettings(); e.Cancel = true; }

        /// <summary>
        /// Logs an info entry and opens MainForm's help for this form. Any exception is logged as
        /// an error plus a debug entry and shown in an error box instead of being rethrown.
        /// </summary>
        private void PersistSettings()
        {
            // Passed only into the debug log line, so that line always carries the default text.
            string context = Localization.StringTable.DefaultText();

            try
            {
                controller.Host.Logger.Log(LogLevel.Info, Localization.StringTable.ResolveString1547());
                MainForm.ShowHelp(this, Localization.StringTable.ResolveString1548());
            }
            catch (Exception ex)
            {
                controller.Host.Logger.Log(LogLevel.Error, Localization.StringTable.ResolveString1549() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.Host.Logger.Log(LogLevel.Debug, Localization.StringTable.ResolveString1550() + context);
                MessageBox.Show(Localization.StringTable.ResolveString1549() + ex.Message + Localization.StringTable.MessageSuffix(), Localization.StringTable.ErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Must run before any timer is started or ResetComboBox is called, since all three fields
        /// stay null until here. Each timer ticks every 500 ms and starts disabled.
        /// </summary>
        private void CreateTimers()
        {
            titleTimer = new Timer(500);
            // Wiring is crossed by name: titleTimer drives OnSubtitleTick (reads subtitleText) and
            // subtitleTimer drives OnTitleTick (reads titleText).
            titleTimer.Elapsed += OnSubtitleTick;
            titleTimer.Enabled = false;
            subtitleTimer = new Timer(500);
            subtitleTimer.Elapsed += OnTitleTick;
            subtitleTimer.Enabled = false;
            textTimer = new Timer(500);
            textTimer.Elapsed += OnTextTick;
            textTimer.Enabled = false;
        }

        /// <summary>
        /// Runs on a timer thread. Every 20th tick it replaces the status box with a message around
        /// titleText. In between it appends one marker to the current status text, so the marker
        /// grows for 19 ticks and then restarts.
        /// </summary>
        private void OnTitleTick(object sender, ElapsedEventArgs e)
        {
            string title = null;

            try
            {
                title = titleText.Text;
                // Caps the shown title at 28 characters plus a suffix. For example, a 40-character
                // title becomes its first 28 characters followed by the truncation suffix.
                if (titleText.Text.Length > 28) 
                {
                    title = titleText.Text.Substring(0, 28) + Localization.StringTable.TruncationSuffix();
                }

                // At 500 ms per tick, the counter goes 0 (message shown, then 1) to 20, so the
                // title message comes back about every 10 seconds.
                if (tickCounter % 20 == 0)
                {
                    tickCounter = 0;
                    SetStatusText(Localization.StringTable.ResolveString1551() + title + Localization.StringTable.ResolveString1552());
                }

                else { SetStatusText(actionDescription.Text + Localization.StringTable.ResolveString1553()); }
                
                tickCounter++;
            }

            catch (Exception ex)
            {
                 controller.Host.Logger.Log(LogLevel.Error, Localization.StringTable.ResolveString1554() + ex.Message + Localization.StringTable.MessageSuffix());
                 controller.Host.Logger.Log(LogLevel.Debug, Localization.StringTable.ResolveString1555() + title + Localization.StringTable.DetailSeparator() + tickCounter.ToString());
            }
            
        }
        
        /// <summary>
        /// Same cycle as OnTitleTick but reads subtitleText and logs under its own message keys. A
        /// failure is logged with the shortened title and the counter value.
        /// </summary>
        private void OnSubtitleTick(object sender, ElapsedEventArgs e)
        {
            string title = null;

            try
            {
                title = subtitleText.Text;
                if (subtitleText.Text.Length > 28)
                {
                    title = subtitleText.Text.Substring(0, 28) + Localization.StringTable.TruncationSuffix();
                }

                if (tickCounter % 20 == 0)
                {
                    tickCounter = 0;
                    SetStatusText(Localization.StringTable.ResolveString1551() + title + Localization.StringTable.ResolveString1552());
                }

                else { SetStatusText(actionDescription.Text + Localization.StringTable.ResolveString1553()); }

                tickCounter++;
            }

            catch (Exception ex)
            {
                controller.Host.Logger.Log(LogLevel.Error, Localization.StringTable.ResolveString1556() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.Host.Logger.Log(LogLevel.Debug, Localization.StringTable.ResolveString1557() + title + Localization.StringTable.DetailSeparator() + tickCounter.ToString());
            }

        }

        /// <summary>
        /// Every 10th tick it resets animatedText to its base value and pushes it to the combo.
        /// Other ticks append one marker, so the combo shows the base text plus 0 to 9 markers,
        /// cycling about every 5 seconds.
        /// </summary>
        private void OnTextTick(object sender, ElapsedEventArgs e)
        {

            try
            {
                if (tickCounter % 10 == 0)
                {
                    tickCounter = 0;
                    animatedText = Localization.StringTable.ResolveString1546();
                    SetComboText(animatedText);
                }

                else { animatedText += Localization.StringTable.ResolveString1553(); SetComboText(animatedText); }
              
                tickCounter++;
            }

            catch (Exception ex)
            {
                controller.Host.Logger.Log(LogLevel.Error, Localization.StringTable.ResolveString1558() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.Host.Logger.Log(LogLevel.Debug, Localization.StringTable.ResolveString1559() + animatedText + Localization.StringTable.DetailSeparator() + tickCounter.ToString());
            }

        }

        /// <summary>
        /// Sets titleCombo's text on the UI thread. When called from another thread it re-invokes
        /// itself through Invoke, which blocks the caller until the UI thread runs it.
        /// </summary>
        public void SetComboText(string text)
        {
            try
            {
                if (titleCombo.InvokeRequired)
                {
                    SetComboTextDelegate callback = new SetComboTextDelegate(SetComboText);
                    // After the Invoke returns, the UI-thread call has already set the text, so
                    // this branch does nothing more.
                    this.Invoke(callback, new object[] { text });
                }

                else { titleCombo.Text = text; }

            }

            catch (Exception ex)
            {
                controller.Host.Logger.Log(LogLevel.Error, Localization.StringTable.ResolveString1558() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.Host.Logger.Log(LogLevel.Debug, Localization.StringTable.ResolveString1560() + animatedText + Localization.StringTable.DetailSeparator() + tickCounter.ToString());
            }

        }

        /// <summary>
        /// Inserts into titleCombo's items on the UI thread, marshalling the same way as
        /// SetComboText. An index below 0 or above the item count throws inside Items.Insert; the
        /// error is logged with the index and item rather than rethrown.
        /// </summary>
        public void InsertComboItem(int index, string item)
        {
            try
            {
                if (titleCombo.InvokeRequired)
                {
                    InsertComboItemDelegate callback = new InsertComboItemDelegate(InsertComboItem);
                    this.Invoke(callback, new object[] { index, item });
                }

                else { titleCombo.Items.Insert(index, item); }

            }

            catch (Exception ex)
            {
                controller.Host.Logger.Log(LogLevel.Error, Localization.StringTable.ResolveString1561() + ex.Message + Localization.StringTable.MessageSuffix());
                controller.Host.Logger.Log(LogLevel.Debug, Localization.StringTable.ResolveString1562() + index.ToString() + Localization.StringTable.DetailSeparator() + item);
            }

        }

        /// <summary>
        /// Stops the text animation, clears the combo, sets an 8-point font, switches it to
        /// editable DropDown style and opens its list, then clears comboReady. Failures are both
        /// logged and shown to the user.
        /// </summary>
        public void ResetComboBox()
        {
            try
            {
                if (titleCombo.InvokeRequired)
                {
                    ResetComboBoxDelegate callback = new ResetComboBoxDelegate(ResetComboBox);
                    this.Invoke(callback);
                }

                else { textTimer.Stop(); titleCombo.Text = Localization.StringTable.DefaultText();
                    titleCombo.Font = new System.Drawing.Font(Localization.StringTable.GetString1226(), 8);
                    titleCombo.DropDownStyle = ComboBoxStyle.DropDown;
                    titleCombo.DroppedDown = true;
                    comboReady = false;
                }

            }

            catch (Exception ex)
            {
                controller.Host.Logger.Log(LogLevel.Error, Localization.StringTable.ResolveString1563() + ex.Message + Localization.StringTable.MessageSuffix());
                MessageBox.Show(Localization.StringTable.ResolveString1563() + ex.Message + Localization.StringTable.MessageSuffix(), Localization.StringTable.ResolveString1564(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Writes the status text box on the UI thread. It is the route the timer handlers use to
        /// reach the control; errors are only logged.
        /// </summary>
        public void SetStatusText(string text)
        {
            try
            {
                if (actionDescription.InvokeRequired)
                {
                    SetStatusTextDelegate callback = new SetStatusTextDelegate(SetStatusText);
                    this.Invoke(callback, new object[] { text });
                }

                else { actionDescription.Text = text; }

            }

            catch (Exception ex)
            {
                controller.Host.Logger.Log(LogLevel.Error, Localization.StringTable.ResolveString1565() + ex.Message + Localization.StringTable.MessageSuffix());
            }

        }

        /// <summary>
        /// Deep copy by a DataContractSerializer round trip through memory: the result shares no
        /// object references with source. Rule must be serializable by this serializer or
        /// WriteObject throws.
        /// </summary>
        public Rule CloneRule(Rule source)
        {

            using (MemoryStream memoryStream = new MemoryStream())
            {

                DataContractSerializer serializer = new DataContractSerializer(typeof(Rule));

                serializer.WriteObject(memoryStream, source);

                // Rewinds after writing; without this, ReadObject would start at the end of the
                // stream and fail.
                memoryStream.Position = 0L;

                return (Rule)serializer.ReadObject(memoryStream);

            }

        }

        /// <summary>
        /// Disposes target when it is not null. The argument must implement IDisposable, or the
        /// cast throws InvalidCastException.
        /// </summary>
        private void DisposeObject(object target)
        {
            if (target != null)
            {
                ((IDisposable)target).Dispose();
            }
            target = null;
        }

        /// <summary>
        /// Hides each tooltip from this form and then disposes it. Hiding comes first so no tip
        /// stays on screen when its component is released.
        /// </summary>
        private void HideTooltips()
        {
            errorToolTip.Hide(this);
            DisposeObject(errorToolTip);
            addressToolTip.Hide(this);
            DisposeObject(addressToolTip);
            portToolTip.Hide(this);
            DisposeObject(portToolTip);
            tipRepeat.Hide(this);
             DisposeObject(tipRepeat);
            tipStatus.Hide(this);
             DisposeObject(tipStatus);
             tipStart.Hide(this);
             DisposeObject(tipStart);
             tipStop.Hide(this);
             DisposeObject(tipStop);
            tipFolder.Hide(this);
             DisposeObject(tipFolder);
             tipBrowse.Hide(this);
             DisposeObject(tipBrowse);
             tipDate.Hide(this);
             DisposeObject(tipDate);
             tipHelp.Hide(this);
             DisposeObject(tipHelp);
             balloonTip.Hide(this);
             DisposeObject(balloonTip);
            }

        /// <summary>
        /// With askOnClose false it cleans up and returns control to the owner at once. Otherwise a
        /// Yes/No prompt decides: Yes cleans up, No sets e.Cancel so the form stays open.
        /// requireConfirm only changes which message is shown and whether the close is logged.
        /// </summary>
        private void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {

                // Prompting happens before cleanup, so a refused close leaves the tooltips and the
                // owner's state untouched.
                if (askOnClose)
                {

                    if (!requireConfirm)
                    {
                        if (MessageBox.Show(Localization.StringTable.ResolveString1566(), Localization.StringTable.ResolveString1567(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            controller.Host.Logger.Log(LogLevel.Info, Localization.StringTable.ResolveString1568());
                            HideTooltips();
                            controller.ReenableHost();
                        }

                        else { e.Cancel = true; }

                    }

                    else
                    {

                        if (MessageBox.Show(Localization.StringTable.ResolveString1569(), Localization.StringTable.ResolveString1570(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {  
                             HideTooltips(); 
                             controller.ReenableHost(); 
                        }

                        else { e.Cancel = true; }

                    }

                }

                else { HideTooltips(); controller.ReenableHost(); }  

            }

            catch (Exception ex)
            {
                controller.Host.Logger.Log(LogLevel.Error, Localization.StringTable.ResolveString1571() + ex.Message + Localization.StringTable.MessageSuffix());
                // The error box is suppressed when MainForm.SilentMode is on; the error is logged
                // either way.
                if(!MainForm.SilentMode)MessageBox.Show(Localization.StringTable.ResolveString1571() + ex.Message + Localization.StringTable.MessageSuffix(), Localization.StringTable.ResolveString1572(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
    }
    
}
