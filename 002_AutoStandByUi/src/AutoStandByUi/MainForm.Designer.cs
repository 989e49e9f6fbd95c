using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Management;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Web.Script.Serialization;
using System.Timers;
using Localization;
// ReSharper disable ConditionIsAlwaysTrueOrFalse
// ReSharper disable IdentifierTypo
// ReSharper disable CommentTypo
// ReSharper disable StringLiteralTypo

namespace AutoStandByUi {
    public partial class MainForm : Form {
        private void InitializeComponent() {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.legacyMenu = new ToolStripMenuItem();
            this.legacyNewItem = new ToolStripMenuItem();
            this.legacyItemTwo = new ToolStripMenuItem();
            this.legacySeparatorOne = new ToolStripSeparator();
            this.legacyItemThree = new ToolStripMenuItem();
            this.legacySeparatorTwo = new ToolStripSeparator();
            this.legacyExitItem = new ToolStripMenuItem();
            this.trayIcon = new NotifyIcon(this.components);
            this.trayContextMenu = new ContextMenuStrip(this.components);
            this.trayTitleItem = new ToolStripMenuItem();
            this.traySeparatorOne = new ToolStripSeparator();
            this.trayAddRuleMenu = new ToolStripMenuItem();
            this.trayRuleGroupOne = new ToolStripMenuItem();
            this.shutdownMenuItem = new ToolStripMenuItem();
            this.scheduleOffMenuItem = new ToolStripMenuItem();
            this.groupOneSeparatorOne = new ToolStripSeparator();
            this.groupOneDefaultItem = new ToolStripMenuItem();
            this.groupOneIdleItem = new ToolStripMenuItem();
            this.groupOneSeparatorTwo = new ToolStripSeparator();
            this.groupOneResumeItem = new ToolStripMenuItem();
            this.groupOneUnlockItem = new ToolStripMenuItem();
            this.trayRuleGroupTwo = new ToolStripMenuItem();
            this.shutdownTrayMenuItem = new ToolStripMenuItem();
            this.idleMenuItem = new ToolStripMenuItem();
            this.groupTwoSeparatorOne = new ToolStripSeparator();
            this.groupTwoDefaultItem = new ToolStripMenuItem();
            this.groupTwoIdleItem = new ToolStripMenuItem();
            this.groupTwoSeparatorTwo = new ToolStripSeparator();
            this.groupTwoResumeItem = new ToolStripMenuItem();
            this.groupTwoUnlockItem = new ToolStripMenuItem();
            this.traySeparatorGroups = new ToolStripSeparator();
            this.trayRuleGroupThree = new ToolStripMenuItem();
            this.lockMenuItem = new ToolStripMenuItem();
            this.lockOffMenuItem = new ToolStripMenuItem();
            this.groupThreeSeparatorOne = new ToolStripSeparator();
            this.groupThreeDefaultItem = new ToolStripMenuItem();
            this.groupThreeIdleItem = new ToolStripMenuItem();
            this.groupThreeSeparatorTwo = new ToolStripSeparator();
            this.groupThreeResumeItem = new ToolStripMenuItem();
            this.groupThreeUnlockItem = new ToolStripMenuItem();
            this.trayRuleGroupFour = new ToolStripMenuItem();
            this.lockTrayMenuItem = new ToolStripMenuItem();
            this.idleOffMenuItem = new ToolStripMenuItem();
            this.groupFourSeparatorOne = new ToolStripSeparator();
            this.groupFourDefaultItem = new ToolStripMenuItem();
            this.groupFourIdleItem = new ToolStripMenuItem();
            this.groupFourSeparatorTwo = new ToolStripSeparator();
            this.groupFourResumeItem = new ToolStripMenuItem();
            this.groupFourUnlockItem = new ToolStripMenuItem();
            this.trayNewItem = new ToolStripMenuItem();
            this.trayOpenItem = new ToolStripMenuItem();
            this.traySeparatorTwo = new ToolStripSeparator();
            this.profileMenuTray = new ToolStripMenuItem();
            this.traySeparatorThree = new ToolStripSeparator();
            this.trayActionMenu = new ToolStripMenuItem();
            this.sleepTrayMenuItem = new ToolStripMenuItem();
            this.scheduleTrayMenuItem = new ToolStripMenuItem();
            this.trayActionSeparatorOne = new ToolStripSeparator();
            this.trayPromptHibernateItem = new ToolStripMenuItem();
            this.traySleepItem = new ToolStripMenuItem();
            this.trayActionSeparatorTwo = new ToolStripSeparator();
            this.trayPromptSleepItem = new ToolStripMenuItem();
            this.trayPromptStandbyItem = new ToolStripMenuItem();
            this.traySeparatorFour = new ToolStripSeparator();
            this.resumeMenuItem = new ToolStripMenuItem();
            this.disableAllMenuItem = new ToolStripMenuItem();
            this.keepAwakeMenuItem = new ToolStripMenuItem();
            this.pauseAllMenuItem = new ToolStripMenuItem();
            this.sleepMenuItem2 = new ToolStripMenuItem();
            this.shutdownMenuItem2 = new ToolStripMenuItem();
            this.trayTimerSeparatorOne = new ToolStripSeparator();
            this.hibernateMenuItem = new ToolStripMenuItem();
            this.logMenuItem = new ToolStripMenuItem();
            this.exitMenuItem = new ToolStripMenuItem();
            this.trayTimerSeparatorTwo = new ToolStripSeparator();
            this.logOffDelayMenuItem = new ToolStripMenuItem();
            this.menuRestart = new ToolStripMenuItem();
            this.hibernateMenuItem2 = new ToolStripMenuItem();
            this.lockMenuItem2 = new ToolStripMenuItem();
            this.traySeparatorFive = new ToolStripSeparator();
            this.trayHelpItem = new ToolStripMenuItem();
            this.traySeparatorSix = new ToolStripSeparator();
            this.trayExitItem = new ToolStripMenuItem();
            this.mainMenu = new MenuStrip();
            this.fileMenu = new ToolStripMenuItem();
            this.fileNewItem = new ToolStripMenuItem();
            this.fileOpenItem = new ToolStripMenuItem();
            this.fileSeparatorOne = new ToolStripSeparator();
            this.profileMenuMain = new ToolStripMenuItem();
            this.defaultProfileItem = new ToolStripMenuItem();
            this.fileSeparatorTwo = new ToolStripSeparator();
            this.pauseMenuItem = new ToolStripMenuItem();
            this.dailyWakeMenuItem = new ToolStripMenuItem();
            this.cancelMenuItem = new ToolStripMenuItem();
            this.hourlyWakeMenuItem = new ToolStripMenuItem();
            this.fiveMinuteMenuItem = new ToolStripMenuItem();
            this.shutdownDelayMenuItem = new ToolStripMenuItem();
            this.timerSeparatorOne = new ToolStripSeparator();
            this.hibernateDelayMenuItem = new ToolStripMenuItem();
            this.oneHourMenuItem = new ToolStripMenuItem();
            this.aboutMenuItem = new ToolStripMenuItem();
            this.timerSeparatorTwo = new ToolStripSeparator();
            this.idleMenuItem2 = new ToolStripMenuItem();
            this.menuDisplayOff = new ToolStripMenuItem();
            this.twoHourMenuItem = new ToolStripMenuItem();
            this.fiveHourMenuItem = new ToolStripMenuItem();
            this.fileSeparatorThree = new ToolStripSeparator();
            this.fileExitItem = new ToolStripMenuItem();
            this.actionMenu = new ToolStripMenuItem();
            this.sleepMenuItem = new ToolStripMenuItem();
            this.scheduleMenuItem = new ToolStripMenuItem();
            this.actionSeparatorOne = new ToolStripSeparator();
            this.actionPromptHibernateItem = new ToolStripMenuItem();
            this.actionSleepItem = new ToolStripMenuItem();
            this.actionSeparatorTwo = new ToolStripSeparator();
            this.actionPromptSleepItem = new ToolStripMenuItem();
            this.actionPromptStandbyItem = new ToolStripMenuItem();
            this.toolsMenu = new ToolStripMenuItem();
            this.clearListItem = new ToolStripMenuItem();
            this.toolsSeparatorOne = new ToolStripSeparator();
            this.powerSaveMenuItem = new ToolStripMenuItem();
            this.timerSetupItem = new ToolStripMenuItem();
            this.toolsSeparatorTwo = new ToolStripSeparator();
            this.startTaskItem = new ToolStripMenuItem();
            this.licenseSettingsItem = new ToolStripMenuItem();
            this.helpMenu = new ToolStripMenuItem();
            this.helpItem = new ToolStripMenuItem();
            this.helpSeparatorOne = new ToolStripSeparator();
            this.launchApplicationItem = new ToolStripMenuItem();
            this.contextMenuItemOne = new ToolStripMenuItem();
            this.infoItem = new ToolStripMenuItem();
            this.importLicenseItem = new ToolStripMenuItem();
            this.infoOptionItem = new ToolStripMenuItem();
            this.contextMenuItemTwo = new ToolStripMenuItem();
            this.licenseInfoItem = new ToolStripMenuItem();
            this.contextMenuSeparator = new ToolStripSeparator();
            this.registrationItem = new ToolStripMenuItem();
            this.registrationSeparator = new ToolStripSeparator();
            this.webLinkOneItem = new ToolStripMenuItem();
            this.webLinkTwoItem = new ToolStripMenuItem();
            this.webLinkThreeItem = new ToolStripMenuItem();
            this.helpSeparatorTwo = new ToolStripSeparator();
            this.supportItem = new ToolStripMenuItem();
            this.powerStateItem = new ToolStripMenuItem();
            this.helpSeparatorThree = new ToolStripSeparator();
            this.settingsItem = new ToolStripMenuItem();
            this.optionsGroup = new global::System.Windows.Forms.GroupBox();
            this.eventsGrid = new global::System.Windows.Forms.DataGridView();
            this.applyButton = new global::System.Windows.Forms.Button();
            this.rulesGroup = new global::System.Windows.Forms.GroupBox();
            this.statusLabel = new global::System.Windows.Forms.Label();
            this.rulesGrid = new global::System.Windows.Forms.DataGridView();
            this.trayContextMenu.SuspendLayout();
            this.mainMenu.SuspendLayout();
            this.optionsGroup.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.eventsGrid)).BeginInit();
            this.rulesGroup.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.rulesGrid)).BeginInit();
            this.SuspendLayout();

            this.legacyMenu.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.legacyNewItem,
            this.legacyItemTwo,
            this.legacySeparatorOne,
            this.legacyItemThree,
            this.legacySeparatorTwo,
            this.legacyExitItem});
            this.legacyMenu.Name = StringTable.GetString1209();
            this.legacyMenu.Size = new global::System.Drawing.Size(44, 24);
            this.legacyMenu.Text = StringTable.GetString1210();
            this.legacyNewItem.Name = StringTable.GetString1211();
            this.legacyNewItem.Size = new global::System.Drawing.Size(138, 22);
            this.legacyNewItem.Text = StringTable.GetString1212();
            this.legacyItemTwo.Name = StringTable.GetString1213();
            this.legacyItemTwo.Size = new global::System.Drawing.Size(138, 22);
            this.legacyItemTwo.Text = StringTable.GetString1214();
            this.legacySeparatorOne.Name = StringTable.GetString1215();
            this.legacySeparatorOne.Size = new global::System.Drawing.Size(135, 6);
            this.legacyItemThree.Name = StringTable.GetString1216();
            this.legacyItemThree.Size = new global::System.Drawing.Size(138, 22);
            this.legacyItemThree.Text = StringTable.GetString1217();
            this.legacySeparatorTwo.Name = StringTable.GetString1218();
            this.legacySeparatorTwo.Size = new global::System.Drawing.Size(135, 6);
            this.legacyExitItem.Name = StringTable.GetString1219();
            this.legacyExitItem.Size = new global::System.Drawing.Size(138, 22);
            this.legacyExitItem.Text = StringTable.GetString1220();

            this.trayIcon.BalloonTipIcon = global::System.Windows.Forms.ToolTipIcon.Info;
            this.trayIcon.BalloonTipText = StringTable.GetString1221();
            this.trayIcon.BalloonTipTitle = StringTable.GetString1222();
            this.trayIcon.ContextMenuStrip = this.trayContextMenu;
            this.trayIcon.Icon = (global::System.Drawing.Icon)resources.GetObject(StringTable.GetString1223());
            this.trayIcon.Text = StringTable.GetString1224();
            this.trayIcon.MouseClick += new global::System.Windows.Forms.MouseEventHandler(this.OnTrayIconMouseClick);
            this.trayIcon.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(this.OnTrayMouseClick);

            this.trayContextMenu.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.trayTitleItem,
            this.traySeparatorOne,
            this.trayAddRuleMenu,
            this.trayNewItem,
            this.trayOpenItem,
            this.traySeparatorTwo,
            this.profileMenuTray,
            this.traySeparatorThree,
            this.trayActionMenu,
            this.traySeparatorFour,
            this.resumeMenuItem,
            this.disableAllMenuItem,
            this.traySeparatorFive,
            this.trayHelpItem,
            this.traySeparatorSix,
            this.trayExitItem});
            this.trayContextMenu.Name = StringTable.GetString1225();
            this.trayContextMenu.Size = new global::System.Drawing.Size(173, 260);
            this.trayTitleItem.Font = new global::System.Drawing.Font(StringTable.GetString1226(), 9F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 161);
            this.trayTitleItem.Name = StringTable.GetString1227();
            this.trayTitleItem.Size = new global::System.Drawing.Size(172, 22);
            this.trayTitleItem.Text = StringTable.GetString1224();
            this.trayTitleItem.Click += new global::System.EventHandler(this.OnShowWindowClick);
            this.traySeparatorOne.Name = StringTable.GetString1228();
            this.traySeparatorOne.Size = new global::System.Drawing.Size(169, 6);

            this.trayAddRuleMenu.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.trayRuleGroupOne,
            this.trayRuleGroupTwo,
            this.traySeparatorGroups,
            this.trayRuleGroupThree,
            this.trayRuleGroupFour});
            this.trayAddRuleMenu.Name = StringTable.GetString1229();
            this.trayAddRuleMenu.Size = new global::System.Drawing.Size(172, 22);
            this.trayAddRuleMenu.Text = StringTable.GetString1230();

            this.trayRuleGroupOne.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.shutdownMenuItem,
            this.scheduleOffMenuItem,
            this.groupOneSeparatorOne,
            this.groupOneDefaultItem,
            this.groupOneIdleItem,
            this.groupOneSeparatorTwo,
            this.groupOneResumeItem,
            this.groupOneUnlockItem});
            this.trayRuleGroupOne.Name = StringTable.GetString1231();
            this.trayRuleGroupOne.Size = new global::System.Drawing.Size(161, 22);
            this.trayRuleGroupOne.Text = StringTable.GetString1232();
            this.shutdownMenuItem.Image = global::App.Shortcuts.ImageResources.ActionImageOne();
            this.shutdownMenuItem.Name = StringTable.GetString1233();
            this.shutdownMenuItem.Size = new global::System.Drawing.Size(128, 22);
            this.shutdownMenuItem.Text = StringTable.GetString688();
            this.shutdownMenuItem.Click += new global::System.EventHandler(this.OnAddStartRuleOneClicked);
            this.scheduleOffMenuItem.Image = global::App.Shortcuts.ImageResources.ActionImageTwo();
            this.scheduleOffMenuItem.Name = StringTable.GetString1234();
            this.scheduleOffMenuItem.Size = new global::System.Drawing.Size(128, 22);
            this.scheduleOffMenuItem.Text = StringTable.GetString826();
            this.scheduleOffMenuItem.Click += new global::System.EventHandler(this.OnAddLogonRuleOneClicked);
            this.groupOneSeparatorOne.Name = StringTable.GetString1235();
            this.groupOneSeparatorOne.Size = new global::System.Drawing.Size(125, 6);
            this.groupOneDefaultItem.Image = global::App.Shortcuts.ImageResources.ActionImageThree();
            this.groupOneDefaultItem.Name = StringTable.GetString1236();
            this.groupOneDefaultItem.Size = new global::System.Drawing.Size(128, 22);
            this.groupOneDefaultItem.Text = StringTable.GetString1237();
            this.groupOneDefaultItem.Click += new global::System.EventHandler(this.OnAddDefaultRuleClicked);
            this.groupOneIdleItem.Image = global::App.Shortcuts.ImageResources.ActionImageFour();
            this.groupOneIdleItem.Name = StringTable.GetString1238();
            this.groupOneIdleItem.Size = new global::System.Drawing.Size(128, 22);
            this.groupOneIdleItem.Text = StringTable.GetString1239();
            this.groupOneIdleItem.Click += new global::System.EventHandler(this.OnAddIdleRuleOneClicked);
            this.groupOneSeparatorTwo.Name = StringTable.GetString1240();
            this.groupOneSeparatorTwo.Size = new global::System.Drawing.Size(125, 6);
            this.groupOneResumeItem.Image = global::App.Shortcuts.ImageResources.ActionImageFive();
            this.groupOneResumeItem.Name = StringTable.GetString1241();
            this.groupOneResumeItem.Size = new global::System.Drawing.Size(128, 22);
            this.groupOneResumeItem.Text = StringTable.GetString884();
            this.groupOneResumeItem.Click += new global::System.EventHandler(this.OnAddResumeRuleOneClicked);
            this.groupOneUnlockItem.Image = global::App.Shortcuts.ImageResources.ActionImageSix();
            this.groupOneUnlockItem.Name = StringTable.GetString1242();
            this.groupOneUnlockItem.Size = new global::System.Drawing.Size(128, 22);
            this.groupOneUnlockItem.Text = StringTable.GetString885();
            this.groupOneUnlockItem.Click += new global::System.EventHandler(this.OnAddUnlockRuleOneClicked);

            this.trayRuleGroupTwo.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.shutdownTrayMenuItem,
            this.idleMenuItem,
            this.groupTwoSeparatorOne,
            this.groupTwoDefaultItem,
            this.groupTwoIdleItem,
            this.groupTwoSeparatorTwo,
            this.groupTwoResumeItem,
            this.groupTwoUnlockItem});
            this.trayRuleGroupTwo.Name = StringTable.GetString1243();
            this.trayRuleGroupTwo.Size = new global::System.Drawing.Size(161, 22);
            this.trayRuleGroupTwo.Text = StringTable.GetString1244();
            this.shutdownTrayMenuItem.Image = global::App.Shortcuts.ImageResources.ActionImageOne();
            this.shutdownTrayMenuItem.Name = StringTable.GetString1245();
            this.shutdownTrayMenuItem.Size = new global::System.Drawing.Size(128, 22);
            this.shutdownTrayMenuItem.Text = StringTable.GetString688();
            this.shutdownTrayMenuItem.Click += new global::System.EventHandler(this.OnAddStartRuleTwoClicked);
            this.idleMenuItem.Image = global::App.Shortcuts.ImageResources.ActionImageTwo();
            this.idleMenuItem.Name = StringTable.GetString1246();
            this.idleMenuItem.Size = new global::System.Drawing.Size(128, 22);
            this.idleMenuItem.Text = StringTable.GetString826();
            this.idleMenuItem.Click += new global::System.EventHandler(this.OnAddLogonRuleTwoClicked);
            this.groupTwoSeparatorOne.Name = StringTable.GetString1247();
            this.groupTwoSeparatorOne.Size = new global::System.Drawing.Size(125, 6);
            this.groupTwoDefaultItem.Image = global::App.Shortcuts.ImageResources.ActionImageThree();
            this.groupTwoDefaultItem.Name = StringTable.GetString1248();
            this.groupTwoDefaultItem.Size = new global::System.Drawing.Size(128, 22);
            this.groupTwoDefaultItem.Text = StringTable.GetString1237();
            this.groupTwoDefaultItem.Click += new global::System.EventHandler(this.OnAddDefaultRuleTwoClicked);
            this.groupTwoIdleItem.Image = global::App.Shortcuts.ImageResources.ActionImageFour();
            this.groupTwoIdleItem.Name = StringTable.GetString1249();
            this.groupTwoIdleItem.Size = new global::System.Drawing.Size(128, 22);
            this.groupTwoIdleItem.Text = StringTable.GetString1239();
            this.groupTwoIdleItem.Click += new global::System.EventHandler(this.OnAddIdleRuleTwoClicked);
            this.groupTwoSeparatorTwo.Name = StringTable.GetString1250();
            this.groupTwoSeparatorTwo.Size = new global::System.Drawing.Size(125, 6);
            this.groupTwoResumeItem.Image = global::App.Shortcuts.ImageResources.ActionImageFive();
            this.groupTwoResumeItem.Name = StringTable.GetString1251();
            this.groupTwoResumeItem.Size = new global::System.Drawing.Size(128, 22);
            this.groupTwoResumeItem.Text = StringTable.GetString884();
            this.groupTwoResumeItem.Click += new global::System.EventHandler(this.OnAddResumeRuleTwoClicked);
            this.groupTwoUnlockItem.Image = global::App.Shortcuts.ImageResources.ActionImageSix();
            this.groupTwoUnlockItem.Name = StringTable.GetString1252();
            this.groupTwoUnlockItem.Size = new global::System.Drawing.Size(128, 22);
            this.groupTwoUnlockItem.Text = StringTable.GetString885();
            this.groupTwoUnlockItem.Click += new global::System.EventHandler(this.OnAddUnlockRuleTwoClicked);
            this.traySeparatorGroups.Name = StringTable.GetString1253();
            this.traySeparatorGroups.Size = new global::System.Drawing.Size(158, 6);

            this.trayRuleGroupThree.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.lockMenuItem,
            this.lockOffMenuItem,
            this.groupThreeSeparatorOne,
            this.groupThreeDefaultItem,
            this.groupThreeIdleItem,
            this.groupThreeSeparatorTwo,
            this.groupThreeResumeItem,
            this.groupThreeUnlockItem});
            this.trayRuleGroupThree.Name = StringTable.GetString1254();
            this.trayRuleGroupThree.Size = new global::System.Drawing.Size(161, 22);
            this.trayRuleGroupThree.Text = StringTable.GetString1255();
            this.lockMenuItem.Image = global::App.Shortcuts.ImageResources.ActionImageOne();
            this.lockMenuItem.Name = StringTable.GetString1256();
            this.lockMenuItem.Size = new global::System.Drawing.Size(128, 22);
            this.lockMenuItem.Text = StringTable.GetString688();
            this.lockMenuItem.Click += new global::System.EventHandler(this.OnAddStartRuleThreeClicked);
            this.lockOffMenuItem.Image = global::App.Shortcuts.ImageResources.ActionImageTwo();
            this.lockOffMenuItem.Name = StringTable.GetString1257();
            this.lockOffMenuItem.Size = new global::System.Drawing.Size(128, 22);
            this.lockOffMenuItem.Text = StringTable.GetString826();
            this.lockOffMenuItem.Click += new global::System.EventHandler(this.OnAddLogonRuleThreeClicked);
            this.groupThreeSeparatorOne.Name = StringTable.GetString1258();
            this.groupThreeSeparatorOne.Size = new global::System.Drawing.Size(125, 6);
            this.groupThreeDefaultItem.Image = global::App.Shortcuts.ImageResources.ActionImageThree();
            this.groupThreeDefaultItem.Name = StringTable.GetString1259();
            this.groupThreeDefaultItem.Size = new global::System.Drawing.Size(128, 22);
            this.groupThreeDefaultItem.Text = StringTable.GetString1237();
            this.groupThreeDefaultItem.Click += new global::System.EventHandler(this.OnAddDefaultRuleThreeClicked);
            this.groupThreeIdleItem.Image = global::App.Shortcuts.ImageResources.ActionImageFour();
            this.groupThreeIdleItem.Name = StringTable.GetString1260();
            this.groupThreeIdleItem.Size = new global::System.Drawing.Size(128, 22);
            this.groupThreeIdleItem.Text = StringTable.GetString1239();
            this.groupThreeIdleItem.Click += new global::System.EventHandler(this.OnAddIdleRuleThreeClicked);
            this.groupThreeSeparatorTwo.Name = StringTable.GetString1261();
            this.groupThreeSeparatorTwo.Size = new global::System.Drawing.Size(125, 6);
            this.groupThreeResumeItem.Image = global::App.Shortcuts.ImageResources.ActionImageFive();
            this.groupThreeResumeItem.Name = StringTable.GetString1262();
            this.groupThreeResumeItem.Size = new global::System.Drawing.Size(128, 22);
            this.groupThreeResumeItem.Text = StringTable.GetString884();
            this.groupThreeResumeItem.Click += new global::System.EventHandler(this.OnAddResumeRuleThreeClicked);
            this.groupThreeUnlockItem.Image = global::App.Shortcuts.ImageResources.ActionImageSix();
            this.groupThreeUnlockItem.Name = StringTable.GetString1263();
            this.groupThreeUnlockItem.Size = new global::System.Drawing.Size(128, 22);
            this.groupThreeUnlockItem.Text = StringTable.GetString885();
            this.groupThreeUnlockItem.Click += new global::System.EventHandler(this.OnAddUnlockRuleThreeClicked);

            this.trayRuleGroupFour.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.lockTrayMenuItem,
            this.idleOffMenuItem,
            this.groupFourSeparatorOne,
            this.groupFourDefaultItem,
            this.groupFourIdleItem,
            this.groupFourSeparatorTwo,
            this.groupFourResumeItem,
            this.groupFourUnlockItem});
            this.trayRuleGroupFour.Name = StringTable.GetString1264();
            this.trayRuleGroupFour.Size = new global::System.Drawing.Size(161, 22);
            this.trayRuleGroupFour.Text = StringTable.GetString1265();
            this.lockTrayMenuItem.Image = global::App.Shortcuts.ImageResources.ActionImageOne();
            this.lockTrayMenuItem.Name = StringTable.GetString1266();
            this.lockTrayMenuItem.Size = new global::System.Drawing.Size(128, 22);
            this.lockTrayMenuItem.Text = StringTable.GetString688();
            this.lockTrayMenuItem.Click += new global::System.EventHandler(this.OnAddStartRuleFourClicked);
            this.idleOffMenuItem.Image = global::App.Shortcuts.ImageResources.ActionImageTwo();
            this.idleOffMenuItem.Name = StringTable.GetString1267();
            this.idleOffMenuItem.Size = new global::System.Drawing.Size(128, 22);
            this.idleOffMenuItem.Text = StringTable.GetString826();
            this.idleOffMenuItem.Click += new global::System.EventHandler(this.OnAddLogonRuleFourClicked);
            this.groupFourSeparatorOne.Name = StringTable.GetString1268();
            this.groupFourSeparatorOne.Size = new global::System.Drawing.Size(125, 6);
            this.groupFourDefaultItem.Image = global::App.Shortcuts.ImageResources.ActionImageThree();
            this.groupFourDefaultItem.Name = StringTable.GetString1269();
            this.groupFourDefaultItem.Size = new global::System.Drawing.Size(128, 22);
            this.groupFourDefaultItem.Text = StringTable.GetString1237();
            this.groupFourDefaultItem.Click += new global::System.EventHandler(this.OnAddDefaultRuleFourClicked);
            this.groupFourIdleItem.Image = global::App.Shortcuts.ImageResources.ActionImageFour();
            this.groupFourIdleItem.Name = StringTable.GetString1270();
            this.groupFourIdleItem.Size = new global::System.Drawing.Size(128, 22);
            this.groupFourIdleItem.Text = StringTable.GetString1239();
            this.groupFourIdleItem.Click += new global::System.EventHandler(this.OnAddIdleRuleFourClicked);
            this.groupFourSeparatorTwo.Name = StringTable.GetString1271();
            this.groupFourSeparatorTwo.Size = new global::System.Drawing.Size(125, 6);
            this.groupFourResumeItem.Image = global::App.Shortcuts.ImageResources.ActionImageFive();
            this.groupFourResumeItem.Name = StringTable.GetString1272();
            this.groupFourResumeItem.Size = new global::System.Drawing.Size(128, 22);
            this.groupFourResumeItem.Text = StringTable.GetString884();
            this.groupFourResumeItem.Click += new global::System.EventHandler(this.OnAddResumeRuleFourClicked);
            this.groupFourUnlockItem.Image = global::App.Shortcuts.ImageResources.ActionImageSix();
            this.groupFourUnlockItem.Name = StringTable.GetString1273();
            this.groupFourUnlockItem.Size = new global::System.Drawing.Size(128, 22);
            this.groupFourUnlockItem.Text = StringTable.GetString885();
            this.groupFourUnlockItem.Click += new global::System.EventHandler(this.OnAddUnlockRuleFourClicked);

            this.trayNewItem.Name = StringTable.GetString1274();
            this.trayNewItem.Size = new global::System.Drawing.Size(172, 22);
            this.trayNewItem.Text = StringTable.GetString1212();
            this.trayNewItem.Click += new global::System.EventHandler(this.OnDialogClosed);
            this.trayOpenItem.Name = StringTable.GetString1275();
            this.trayOpenItem.Size = new global::System.Drawing.Size(172, 22);
            this.trayOpenItem.Text = StringTable.GetString1276();
            this.trayOpenItem.Click += new global::System.EventHandler(this.OnDialogClosedSimple);
            this.traySeparatorTwo.Name = StringTable.GetString1277();
            this.traySeparatorTwo.Size = new global::System.Drawing.Size(169, 6);
            this.profileMenuTray.Name = StringTable.GetString1278();
            this.profileMenuTray.Size = new global::System.Drawing.Size(172, 22);
            this.profileMenuTray.Text = StringTable.GetString595();
            this.traySeparatorThree.Name = StringTable.GetString1279();
            this.traySeparatorThree.Size = new global::System.Drawing.Size(169, 6);

            this.trayActionMenu.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.sleepTrayMenuItem,
            this.scheduleTrayMenuItem,
            this.trayActionSeparatorOne,
            this.trayPromptHibernateItem,
            this.traySleepItem,
            this.trayActionSeparatorTwo,
            this.trayPromptSleepItem,
            this.trayPromptStandbyItem});
            this.trayActionMenu.Name = StringTable.GetString1280();
            this.trayActionMenu.Size = new global::System.Drawing.Size(172, 22);
            this.trayActionMenu.Text = StringTable.GetString1281();
            this.sleepTrayMenuItem.Image = global::App.Shortcuts.ImageResources.ActionImageOne();
            this.sleepTrayMenuItem.Name = StringTable.GetString1282();
            this.sleepTrayMenuItem.Size = new global::System.Drawing.Size(128, 22);
            this.sleepTrayMenuItem.Text = StringTable.GetString688();
            this.sleepTrayMenuItem.Click += new global::System.EventHandler(this.OnHibernateMenuClick);
            this.scheduleTrayMenuItem.Image = global::App.Shortcuts.ImageResources.ActionImageTwo();
            this.scheduleTrayMenuItem.Name = StringTable.GetString1283();
            this.scheduleTrayMenuItem.Size = new global::System.Drawing.Size(128, 22);
            this.scheduleTrayMenuItem.Text = StringTable.GetString826();
            this.scheduleTrayMenuItem.Click += new global::System.EventHandler(this.OnShutdownMenuClick2);
            this.trayActionSeparatorOne.Name = StringTable.GetString1284();
            this.trayActionSeparatorOne.Size = new global::System.Drawing.Size(125, 6);
            this.trayPromptHibernateItem.Image = global::App.Shortcuts.ImageResources.ActionImageThree();
            this.trayPromptHibernateItem.Name = StringTable.GetString1285();
            this.trayPromptHibernateItem.Size = new global::System.Drawing.Size(128, 22);
            this.trayPromptHibernateItem.Text = StringTable.GetString1237();
            this.trayPromptHibernateItem.Click += new global::System.EventHandler(this.OnPromptHibernateMenuClick);
            this.traySleepItem.Image = global::App.Shortcuts.ImageResources.ActionImageFour();
            this.traySleepItem.Name = StringTable.GetString1286();
            this.traySleepItem.Size = new global::System.Drawing.Size(128, 22);
            this.traySleepItem.Text = StringTable.GetString1239();
            this.traySleepItem.Click += new global::System.EventHandler(this.OnSleepMenuClick2);
            this.trayActionSeparatorTwo.Name = StringTable.GetString1287();
            this.trayActionSeparatorTwo.Size = new global::System.Drawing.Size(125, 6);
            this.trayPromptSleepItem.Image = global::App.Shortcuts.ImageResources.ActionImageFive();
            this.trayPromptSleepItem.Name = StringTable.GetString1288();
            this.trayPromptSleepItem.Size = new global::System.Drawing.Size(128, 22);
            this.trayPromptSleepItem.Text = StringTable.GetString884();
            this.trayPromptSleepItem.Click += new global::System.EventHandler(this.OnPromptSleepMenuClick);
            this.trayPromptStandbyItem.Image = global::App.Shortcuts.ImageResources.ActionImageSix();
            this.trayPromptStandbyItem.Name = StringTable.GetString1289();
            this.trayPromptStandbyItem.Size = new global::System.Drawing.Size(128, 22);
            this.trayPromptStandbyItem.Text = StringTable.GetString885();
            this.trayPromptStandbyItem.Click += new global::System.EventHandler(this.OnPromptStandbyMenuClick);
            this.traySeparatorFour.Name = StringTable.GetString1290();
            this.traySeparatorFour.Size = new global::System.Drawing.Size(169, 6);
            this.resumeMenuItem.Enabled = false;
            this.resumeMenuItem.Name = StringTable.GetString1291();
            this.resumeMenuItem.Size = new global::System.Drawing.Size(172, 22);
            this.resumeMenuItem.Text = StringTable.GetString1292();
            this.resumeMenuItem.Click += new global::System.EventHandler(this.OnKeepAwakeMenuClick);

            this.disableAllMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.keepAwakeMenuItem,
            this.menuRestart});
            this.disableAllMenuItem.Name = StringTable.GetString1293();
            this.disableAllMenuItem.Size = new global::System.Drawing.Size(172, 22);
            this.disableAllMenuItem.Text = StringTable.GetString1294();
            this.keepAwakeMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.pauseAllMenuItem,
            this.sleepMenuItem2,
            this.shutdownMenuItem2,
            this.trayTimerSeparatorOne,
            this.hibernateMenuItem,
            this.logMenuItem,
            this.exitMenuItem,
            this.trayTimerSeparatorTwo,
            this.logOffDelayMenuItem});
            this.keepAwakeMenuItem.Name = StringTable.GetString1295();
            this.keepAwakeMenuItem.Size = new global::System.Drawing.Size(99, 22);
            this.keepAwakeMenuItem.Text = StringTable.GetString1296();
            this.pauseAllMenuItem.Name = StringTable.GetString1297();
            this.pauseAllMenuItem.Size = new global::System.Drawing.Size(141, 22);
            this.pauseAllMenuItem.Text = StringTable.GetString1298();
            this.pauseAllMenuItem.Click += new global::System.EventHandler(this.OnPauseClicked);
            this.sleepMenuItem2.Name = StringTable.GetString1299();
            this.sleepMenuItem2.Size = new global::System.Drawing.Size(141, 22);
            this.sleepMenuItem2.Text = StringTable.GetString1300();
            this.sleepMenuItem2.Click += new global::System.EventHandler(this.OnSleepClick);
            this.shutdownMenuItem2.Name = StringTable.GetString1301();
            this.shutdownMenuItem2.Size = new global::System.Drawing.Size(141, 22);
            this.shutdownMenuItem2.Text = StringTable.GetString1302();
            this.shutdownMenuItem2.Click += new global::System.EventHandler(this.OnShutdownClick2);
            this.trayTimerSeparatorOne.Name = StringTable.GetString1303();
            this.trayTimerSeparatorOne.Size = new global::System.Drawing.Size(138, 6);
            this.hibernateMenuItem.Name = StringTable.GetString1304();
            this.hibernateMenuItem.Size = new global::System.Drawing.Size(141, 22);
            this.hibernateMenuItem.Text = StringTable.GetString1305();
            this.hibernateMenuItem.Click += new global::System.EventHandler(this.OnHibernateClick);
            this.logMenuItem.Name = StringTable.GetString1306();
            this.logMenuItem.Size = new global::System.Drawing.Size(141, 22);
            this.logMenuItem.Text = StringTable.GetString1307();
            this.logMenuItem.Click += new global::System.EventHandler(this.OnRestartClick);
            this.exitMenuItem.Name = StringTable.GetString1308();
            this.exitMenuItem.Size = new global::System.Drawing.Size(141, 22);
            this.exitMenuItem.Text = StringTable.GetString1309();
            this.exitMenuItem.Click += new global::System.EventHandler(this.OnLockClick);
            this.trayTimerSeparatorTwo.Name = StringTable.GetString1310();
            this.trayTimerSeparatorTwo.Size = new global::System.Drawing.Size(138, 6);
            this.logOffDelayMenuItem.Name = StringTable.GetString1311();
            this.logOffDelayMenuItem.Size = new global::System.Drawing.Size(141, 22);
            this.logOffDelayMenuItem.Text = StringTable.GetString1312();
            this.logOffDelayMenuItem.Click += new global::System.EventHandler(this.OnLogOffMenuClick);
            this.menuRestart.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.hibernateMenuItem2,
            this.lockMenuItem2});
            this.menuRestart.Name = StringTable.GetString1313();
            this.menuRestart.Size = new global::System.Drawing.Size(99, 22);
            this.menuRestart.Text = StringTable.GetString1314();
            this.hibernateMenuItem2.Name = StringTable.GetString1315();
            this.hibernateMenuItem2.Size = new global::System.Drawing.Size(174, 22);
            this.hibernateMenuItem2.Text = StringTable.GetString88();
            this.hibernateMenuItem2.Click += new global::System.EventHandler(this.OnWakeTimerClick);
            this.lockMenuItem2.Name = StringTable.GetString1316();
            this.lockMenuItem2.Size = new global::System.Drawing.Size(174, 22);
            this.lockMenuItem2.Text = StringTable.GetString621();
            this.lockMenuItem2.Click += new global::System.EventHandler(this.OnWakeOnRuleClick);
            this.traySeparatorFive.Name = StringTable.GetString1317();
            this.traySeparatorFive.Size = new global::System.Drawing.Size(169, 6);
            this.trayHelpItem.Name = StringTable.GetString1318();
            this.trayHelpItem.Size = new global::System.Drawing.Size(172, 22);
            this.trayHelpItem.Text = StringTable.GetString1319();
            this.trayHelpItem.Click += new global::System.EventHandler(this.OnTrayHelpClick);
            this.traySeparatorSix.Name = StringTable.GetString1320();
            this.traySeparatorSix.Size = new global::System.Drawing.Size(169, 6);
            this.trayExitItem.Name = StringTable.GetString1321();
            this.trayExitItem.Size = new global::System.Drawing.Size(172, 22);
            this.trayExitItem.Text = StringTable.GetString1220();
            this.trayExitItem.Click += new global::System.EventHandler(this.OnExitMenuClick);

            this.mainMenu.Font = new global::System.Drawing.Font(StringTable.GetString1226(), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 161);
            this.mainMenu.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.fileMenu,
            this.actionMenu,
            this.toolsMenu,
            this.helpMenu});
            this.mainMenu.Location = new global::System.Drawing.Point(0, 0);
            this.mainMenu.Name = StringTable.GetString1322();
            this.mainMenu.Padding = new global::System.Windows.Forms.Padding(4, 2, 0, 2);
            this.mainMenu.Size = new global::System.Drawing.Size(622, 24);
            this.mainMenu.TabIndex = 8;
            this.mainMenu.Text = StringTable.GetString1323();

            this.fileMenu.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.fileNewItem,
            this.fileOpenItem,
            this.fileSeparatorOne,
            this.profileMenuMain,
            this.fileSeparatorTwo,
            this.pauseMenuItem,
            this.dailyWakeMenuItem,
            this.fileSeparatorThree,
            this.fileExitItem});
            this.fileMenu.Name = StringTable.GetString1324();
            this.fileMenu.Size = new global::System.Drawing.Size(47, 20);
            this.fileMenu.Text = StringTable.GetShortString38();
            this.fileNewItem.Name = StringTable.GetString1325();
            this.fileNewItem.ShortcutKeyDisplayString = StringTable.GetString1326();
            this.fileNewItem.ShortcutKeys = global::System.Windows.Forms.Keys.N | global::System.Windows.Forms.Keys.Control;
            this.fileNewItem.Size = new global::System.Drawing.Size(193, 22);
            this.fileNewItem.Text = StringTable.GetString1212();
            this.fileNewItem.Click += new global::System.EventHandler(this.OnDialogClosing);
            this.fileOpenItem.Name = StringTable.GetString1327();
            this.fileOpenItem.ShortcutKeyDisplayString = StringTable.GetShortString34();
            this.fileOpenItem.ShortcutKeys = global::System.Windows.Forms.Keys.M | global::System.Windows.Forms.Keys.Control;
            this.fileOpenItem.Size = new global::System.Drawing.Size(193, 22);
            this.fileOpenItem.Text = StringTable.GetString1276();
            this.fileOpenItem.Click += new global::System.EventHandler(this.OnDialogClosingSimple);
            this.fileSeparatorOne.Name = StringTable.GetString1328();
            this.fileSeparatorOne.Size = new global::System.Drawing.Size(190, 6);
            this.profileMenuMain.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.defaultProfileItem});
            this.profileMenuMain.Name = StringTable.GetString1329();
            this.profileMenuMain.Size = new global::System.Drawing.Size(193, 22);
            this.profileMenuMain.Text = StringTable.GetString595();
            this.defaultProfileItem.Checked = true;
            this.defaultProfileItem.CheckState = global::System.Windows.Forms.CheckState.Checked;
            this.defaultProfileItem.Name = StringTable.GetString1330();
            this.defaultProfileItem.Size = new global::System.Drawing.Size(112, 22);
            this.defaultProfileItem.Text = StringTable.GetShortString46();
            this.fileSeparatorTwo.Name = StringTable.GetString1331();
            this.fileSeparatorTwo.Size = new global::System.Drawing.Size(190, 6);
            this.pauseMenuItem.Enabled = false;
            this.pauseMenuItem.Name = StringTable.GetString1332();
            this.pauseMenuItem.ShortcutKeyDisplayString = StringTable.GetString1333();
            this.pauseMenuItem.Size = new global::System.Drawing.Size(193, 22);
            this.pauseMenuItem.Text = StringTable.GetString1292();
            this.pauseMenuItem.Click += new global::System.EventHandler(this.OnKeepAwakeClick);
            this.dailyWakeMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.cancelMenuItem,
            this.menuDisplayOff});
            this.dailyWakeMenuItem.Name = StringTable.GetString1334();
            this.dailyWakeMenuItem.ShortcutKeyDisplayString = StringTable.GetString1335();
            this.dailyWakeMenuItem.Size = new global::System.Drawing.Size(193, 22);
            this.dailyWakeMenuItem.Text = StringTable.GetString1294();
            this.cancelMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.hourlyWakeMenuItem,
            this.fiveMinuteMenuItem,
            this.shutdownDelayMenuItem,
            this.timerSeparatorOne,
            this.hibernateDelayMenuItem,
            this.oneHourMenuItem,
            this.aboutMenuItem,
            this.timerSeparatorTwo,
            this.idleMenuItem2});
            this.cancelMenuItem.Name = StringTable.GetString1336();
            this.cancelMenuItem.Size = new global::System.Drawing.Size(99, 22);
            this.cancelMenuItem.Text = StringTable.GetString1296();
            this.hourlyWakeMenuItem.Name = StringTable.GetString1337();
            this.hourlyWakeMenuItem.Size = new global::System.Drawing.Size(141, 22);
            this.hourlyWakeMenuItem.Text = StringTable.GetString1298();
            this.hourlyWakeMenuItem.Click += new global::System.EventHandler(this.OnRulesClick);
            this.fiveMinuteMenuItem.Name = StringTable.GetString1338();
            this.fiveMinuteMenuItem.Size = new global::System.Drawing.Size(141, 22);
            this.fiveMinuteMenuItem.Text = StringTable.GetString1300();
            this.fiveMinuteMenuItem.Click += new global::System.EventHandler(this.OnSleepMenuClick);
            this.shutdownDelayMenuItem.Name = StringTable.GetString1339();
            this.shutdownDelayMenuItem.Size = new global::System.Drawing.Size(141, 22);
            this.shutdownDelayMenuItem.Text = StringTable.GetString1302();
            this.shutdownDelayMenuItem.Click += new global::System.EventHandler(this.OnShutdownMenuClick);
            this.timerSeparatorOne.Name = StringTable.GetString1340();
            this.timerSeparatorOne.Size = new global::System.Drawing.Size(138, 6);
            this.hibernateDelayMenuItem.Name = StringTable.GetString1341();
            this.hibernateDelayMenuItem.Size = new global::System.Drawing.Size(141, 22);
            this.hibernateDelayMenuItem.Text = StringTable.GetString1305();
            this.hibernateDelayMenuItem.Click += new global::System.EventHandler(this.OnHibernateMenuClick2);
            this.oneHourMenuItem.Name = StringTable.GetString1342();
            this.oneHourMenuItem.Size = new global::System.Drawing.Size(141, 22);
            this.oneHourMenuItem.Text = StringTable.GetString1307();
            this.oneHourMenuItem.Click += new global::System.EventHandler(this.OnRestartMenuClick);
            this.aboutMenuItem.Name = StringTable.GetString1343();
            this.aboutMenuItem.Size = new global::System.Drawing.Size(141, 22);
            this.aboutMenuItem.Text = StringTable.GetString1309();
            this.aboutMenuItem.Click += new global::System.EventHandler(this.OnLockMenuClick);
            this.timerSeparatorTwo.Name = StringTable.GetString1344();
            this.timerSeparatorTwo.Size = new global::System.Drawing.Size(138, 6);
            this.idleMenuItem2.Name = StringTable.GetString1345();
            this.idleMenuItem2.Size = new global::System.Drawing.Size(141, 22);
            this.idleMenuItem2.Text = StringTable.GetString1312();
            this.idleMenuItem2.Click += new global::System.EventHandler(this.OnLogOffClick);
            this.menuDisplayOff.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.twoHourMenuItem,
            this.fiveHourMenuItem});
            this.menuDisplayOff.Name = StringTable.GetString1346();
            this.menuDisplayOff.Size = new global::System.Drawing.Size(99, 22);
            this.menuDisplayOff.Text = StringTable.GetString1314();
            this.twoHourMenuItem.Name = StringTable.GetString1347();
            this.twoHourMenuItem.ShortcutKeyDisplayString = StringTable.GetString1335();
            this.twoHourMenuItem.Size = new global::System.Drawing.Size(215, 22);
            this.twoHourMenuItem.Text = StringTable.GetString88();
            this.twoHourMenuItem.Click += new global::System.EventHandler(this.OnWakeTimerMenuClick);
            this.fiveHourMenuItem.Name = StringTable.GetString1348();
            this.fiveHourMenuItem.Size = new global::System.Drawing.Size(215, 22);
            this.fiveHourMenuItem.Text = StringTable.GetString621();
            this.fiveHourMenuItem.Click += new global::System.EventHandler(this.OnWakeOnRuleMenuClick);
            this.fileSeparatorThree.Name = StringTable.GetString1349();
            this.fileSeparatorThree.Size = new global::System.Drawing.Size(190, 6);
            this.fileExitItem.Name = StringTable.GetString1350();
            this.fileExitItem.ShortcutKeys = global::System.Windows.Forms.Keys.F4 | global::System.Windows.Forms.Keys.Alt;
            this.fileExitItem.Size = new global::System.Drawing.Size(193, 22);
            this.fileExitItem.Text = StringTable.GetString1220();
            this.fileExitItem.Click += new global::System.EventHandler(this.OnExitItemClick);

            this.actionMenu.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.sleepMenuItem,
            this.scheduleMenuItem,
            this.actionSeparatorOne,
            this.actionPromptHibernateItem,
            this.actionSleepItem,
            this.actionSeparatorTwo,
            this.actionPromptSleepItem,
            this.actionPromptStandbyItem});
            this.actionMenu.Name = StringTable.GetString1351();
            this.actionMenu.Size = new global::System.Drawing.Size(59, 20);
            this.actionMenu.Text = StringTable.GetString1281();
            this.sleepMenuItem.Image = global::App.Shortcuts.ImageResources.ActionImageOne();
            this.sleepMenuItem.Name = StringTable.GetString1352();
            this.sleepMenuItem.Size = new global::System.Drawing.Size(128, 22);
            this.sleepMenuItem.Text = StringTable.GetString688();
            this.sleepMenuItem.Click += new global::System.EventHandler(this.OnHibernateClick2);
            this.scheduleMenuItem.Image = global::App.Shortcuts.ImageResources.ActionImageTwo();
            this.scheduleMenuItem.Name = StringTable.GetString1353();
            this.scheduleMenuItem.Size = new global::System.Drawing.Size(128, 22);
            this.scheduleMenuItem.Text = StringTable.GetString826();
            this.scheduleMenuItem.Click += new global::System.EventHandler(this.OnShutdownClick);
            this.actionSeparatorOne.Name = StringTable.GetString1354();
            this.actionSeparatorOne.Size = new global::System.Drawing.Size(125, 6);
            this.actionPromptHibernateItem.Image = global::App.Shortcuts.ImageResources.ActionImageThree();
            this.actionPromptHibernateItem.Name = StringTable.GetString1355();
            this.actionPromptHibernateItem.Size = new global::System.Drawing.Size(128, 22);
            this.actionPromptHibernateItem.Text = StringTable.GetString1237();
            this.actionPromptHibernateItem.Click += new global::System.EventHandler(this.OnPromptHibernateClick);
            this.actionSleepItem.Image = global::App.Shortcuts.ImageResources.ActionImageFour();
            this.actionSleepItem.Name = StringTable.GetString1356();
            this.actionSleepItem.Size = new global::System.Drawing.Size(128, 22);
            this.actionSleepItem.Text = StringTable.GetString1239();
            this.actionSleepItem.Click += new global::System.EventHandler(this.OnSleepClick2);
            this.actionSeparatorTwo.Name = StringTable.GetString1357();
            this.actionSeparatorTwo.Size = new global::System.Drawing.Size(125, 6);
            this.actionPromptSleepItem.Image = global::App.Shortcuts.ImageResources.ActionImageFive();
            this.actionPromptSleepItem.Name = StringTable.GetString1358();
            this.actionPromptSleepItem.Size = new global::System.Drawing.Size(128, 22);
            this.actionPromptSleepItem.Text = StringTable.GetString884();
            this.actionPromptSleepItem.Click += new global::System.EventHandler(this.OnPromptSleepClick);
            this.actionPromptStandbyItem.Image = global::App.Shortcuts.ImageResources.ActionImageSix();
            this.actionPromptStandbyItem.Name = StringTable.GetString1359();
            this.actionPromptStandbyItem.Size = new global::System.Drawing.Size(128, 22);
            this.actionPromptStandbyItem.Text = StringTable.GetString885();
            this.actionPromptStandbyItem.Click += new global::System.EventHandler(this.OnPromptStandbyClick);

            this.toolsMenu.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.clearListItem,
            this.toolsSeparatorOne,
            this.powerSaveMenuItem,
            this.timerSetupItem,
            this.toolsSeparatorTwo,
            this.startTaskItem,
            this.licenseSettingsItem});
            this.toolsMenu.Name = StringTable.GetString1360();
            this.toolsMenu.Size = new global::System.Drawing.Size(47, 20);
            this.toolsMenu.Text = StringTable.GetString1361();
            this.clearListItem.Name = StringTable.GetString1362();
            this.clearListItem.Size = new global::System.Drawing.Size(216, 22);
            this.clearListItem.Text = StringTable.GetString1363();
            this.clearListItem.Click += new global::System.EventHandler(this.OnClearListClick);
            this.toolsSeparatorOne.Name = StringTable.GetString1364();
            this.toolsSeparatorOne.Size = new global::System.Drawing.Size(213, 6);
            this.powerSaveMenuItem.Name = StringTable.GetString1365();
            this.powerSaveMenuItem.ShortcutKeys = global::System.Windows.Forms.Keys.W | global::System.Windows.Forms.Keys.Control;
            this.powerSaveMenuItem.Size = new global::System.Drawing.Size(216, 22);
            this.powerSaveMenuItem.Text = StringTable.GetString1366();
            this.powerSaveMenuItem.Click += new global::System.EventHandler(this.OnRulesEditClick);
            this.timerSetupItem.Name = StringTable.GetString1367();
            this.timerSetupItem.ShortcutKeyDisplayString = StringTable.GetString1368();
            this.timerSetupItem.ShortcutKeys = global::System.Windows.Forms.Keys.T | global::System.Windows.Forms.Keys.Control;
            this.timerSetupItem.Size = new global::System.Drawing.Size(216, 22);
            this.timerSetupItem.Text = StringTable.GetString1369();
            this.timerSetupItem.Click += new global::System.EventHandler(this.OnTimerSetupClicked);
            this.toolsSeparatorTwo.Name = StringTable.GetString1370();
            this.toolsSeparatorTwo.Size = new global::System.Drawing.Size(213, 6);
            this.startTaskItem.Name = StringTable.GetString1371();
            this.startTaskItem.ShortcutKeyDisplayString = StringTable.GetString1372();
            this.startTaskItem.ShortcutKeys = global::System.Windows.Forms.Keys.U | global::System.Windows.Forms.Keys.Control;
            this.startTaskItem.Size = new global::System.Drawing.Size(216, 22);
            this.startTaskItem.Text = StringTable.GetString1373();
            this.startTaskItem.Click += new global::System.EventHandler(this.OnStartTaskClick);
            this.licenseSettingsItem.Name = StringTable.GetString1374();
            this.licenseSettingsItem.ShortcutKeyDisplayString = StringTable.GetString1375();
            this.licenseSettingsItem.ShortcutKeys = global::System.Windows.Forms.Keys.S | global::System.Windows.Forms.Keys.Control;
            this.licenseSettingsItem.Size = new global::System.Drawing.Size(216, 22);
            this.licenseSettingsItem.Text = StringTable.GetString1376();
            this.licenseSettingsItem.Click += new global::System.EventHandler(this.OnLicenseSettingsClick);

            this.helpMenu.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.helpItem,
            this.helpSeparatorOne,
            this.launchApplicationItem,
            this.contextMenuItemOne,
            this.contextMenuItemTwo,
            this.contextMenuSeparator,
            this.registrationItem,
            this.registrationSeparator,
            this.webLinkOneItem,
            this.webLinkTwoItem,
            this.webLinkThreeItem,
            this.helpSeparatorTwo,
            this.supportItem,
            this.powerStateItem,
            this.helpSeparatorThree,
            this.settingsItem});
            this.helpMenu.Name = StringTable.GetString1377();
            this.helpMenu.Size = new global::System.Drawing.Size(44, 20);
            this.helpMenu.Text = StringTable.GetString1319();
            this.helpItem.Name = StringTable.GetString1378();
            this.helpItem.ShortcutKeyDisplayString = StringTable.GetString1379();
            this.helpItem.Size = new global::System.Drawing.Size(198, 22);
            this.helpItem.Text = StringTable.GetString1319();
            this.helpItem.Click += new global::System.EventHandler(this.OnHelpClick);
            this.helpSeparatorOne.Name = StringTable.GetString1380();
            this.helpSeparatorOne.Size = new global::System.Drawing.Size(195, 6);
            this.launchApplicationItem.Name = StringTable.GetString1381();
            this.launchApplicationItem.Size = new global::System.Drawing.Size(198, 22);
            this.launchApplicationItem.Text = StringTable.GetString1382();
            this.launchApplicationItem.Click += new global::System.EventHandler(this.OnLaunchApplicationClick);
            this.contextMenuItemOne.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.infoItem,
            this.importLicenseItem,
            this.infoOptionItem});
            this.contextMenuItemOne.Name = StringTable.GetString1383();
            this.contextMenuItemOne.Size = new global::System.Drawing.Size(198, 22);
            this.contextMenuItemOne.Text = StringTable.GetString1384();
            this.contextMenuItemOne.Click += new global::System.EventHandler(this.OnNoOpClick);
            this.infoItem.Name = StringTable.GetString1385();
            this.infoItem.Size = new global::System.Drawing.Size(261, 22);
            this.infoItem.Text = StringTable.GetString1386();
            this.infoItem.Click += new global::System.EventHandler(this.OnInfoClick);
            this.importLicenseItem.Name = StringTable.GetString1387();
            this.importLicenseItem.Size = new global::System.Drawing.Size(261, 22);
            this.importLicenseItem.Text = StringTable.GetString1388();
            this.importLicenseItem.Click += new global::System.EventHandler(this.OnImportLicenseClick);
            this.infoOptionItem.Name = StringTable.GetString1389();
            this.infoOptionItem.Size = new global::System.Drawing.Size(261, 22);
            this.infoOptionItem.Text = StringTable.GetString1390();
            this.infoOptionItem.Click += new global::System.EventHandler(this.OnInfoOptionClick);
            this.contextMenuItemTwo.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.licenseInfoItem});
            this.contextMenuItemTwo.Name = StringTable.GetString1391();
            this.contextMenuItemTwo.Size = new global::System.Drawing.Size(198, 22);
            this.contextMenuItemTwo.Text = StringTable.GetString1392();
            this.contextMenuItemTwo.Click += new global::System.EventHandler(this.OnNoOpSecondClick);
            this.licenseInfoItem.Name = StringTable.GetString1393();
            this.licenseInfoItem.Size = new global::System.Drawing.Size(109, 22);
            this.licenseInfoItem.Text = StringTable.GetString1386();
            this.licenseInfoItem.Click += new global::System.EventHandler(this.OnLicenseInfoClick);
            this.contextMenuSeparator.Name = StringTable.GetString1394();
            this.contextMenuSeparator.Size = new global::System.Drawing.Size(195, 6);
            this.registrationItem.Name = StringTable.GetString1395();
            this.registrationItem.Size = new global::System.Drawing.Size(198, 22);
            this.registrationItem.Text = StringTable.GetString1135();
            this.registrationItem.Visible = false;
            this.registrationItem.Click += new global::System.EventHandler(this.OnRegistrationClick);
            this.registrationSeparator.Name = StringTable.ResolveString1396();
            this.registrationSeparator.Size = new global::System.Drawing.Size(195, 6);
            this.registrationSeparator.Visible = false;
            this.webLinkOneItem.Name = StringTable.ResolveString1397();
            this.webLinkOneItem.Size = new global::System.Drawing.Size(198, 22);
            this.webLinkOneItem.Text = StringTable.GetString340();
            this.webLinkOneItem.Click += new global::System.EventHandler(this.OnWebLinkOneClick);
            this.webLinkTwoItem.Name = StringTable.ResolveString1398();
            this.webLinkTwoItem.Size = new global::System.Drawing.Size(198, 22);
            this.webLinkTwoItem.Text = StringTable.GetString344();
            this.webLinkTwoItem.Click += new global::System.EventHandler(this.OnWebLinkTwoClick);
            this.webLinkThreeItem.Name = StringTable.ResolveString1399();
            this.webLinkThreeItem.Size = new global::System.Drawing.Size(198, 22);
            this.webLinkThreeItem.Text = StringTable.GetString348();
            this.webLinkThreeItem.Click += new global::System.EventHandler(this.OnWebLinkThreeClick);
            this.helpSeparatorTwo.Name = StringTable.ResolveString1400();
            this.helpSeparatorTwo.Size = new global::System.Drawing.Size(195, 6);
            this.supportItem.Name = StringTable.ResolveString1401();
            this.supportItem.Size = new global::System.Drawing.Size(198, 22);
            this.supportItem.Text = StringTable.ResolveString1402();
            this.supportItem.Click += new global::System.EventHandler(this.OnSupportItemClick);
            this.powerStateItem.Name = StringTable.ResolveString1403();
            this.powerStateItem.Size = new global::System.Drawing.Size(198, 22);
            this.powerStateItem.Text = StringTable.ResolveString1404();
            this.powerStateItem.Click += new global::System.EventHandler(this.OnPowerStateClick);
            this.helpSeparatorThree.Name = StringTable.ResolveString1405();
            this.helpSeparatorThree.Size = new global::System.Drawing.Size(195, 6);
            this.settingsItem.Name = StringTable.ResolveString1406();
            this.settingsItem.Size = new global::System.Drawing.Size(198, 22);
            this.settingsItem.Text = StringTable.ResolveString1407();
            this.settingsItem.Click += new global::System.EventHandler(this.OnSettingsMenuClick);

            this.optionsGroup.BackColor = global::System.Drawing.SystemColors.Control;
            this.optionsGroup.Controls.Add(this.eventsGrid);
            this.optionsGroup.Font = new global::System.Drawing.Font(StringTable.GetString1226(), 9F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 161);
            this.optionsGroup.Location = new global::System.Drawing.Point(5, 262);
            this.optionsGroup.Name = StringTable.ResolveString1408();
            this.optionsGroup.Size = new global::System.Drawing.Size(513, 48);
            this.optionsGroup.TabIndex = 10;
            this.optionsGroup.TabStop = false;
            this.optionsGroup.Text = StringTable.ResolveString1409();
            this.eventsGrid.AutoSizeColumnsMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.eventsGrid.BackgroundColor = global::System.Drawing.SystemColors.Control;
            this.eventsGrid.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
            this.eventsGrid.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.eventsGrid.Location = new global::System.Drawing.Point(6, 17);
            this.eventsGrid.Name = StringTable.ResolveString1410();
            this.eventsGrid.ReadOnly = true;
            this.eventsGrid.RowTemplate.Height = 24;
            this.eventsGrid.ScrollBars = global::System.Windows.Forms.ScrollBars.None;
            this.eventsGrid.Size = new global::System.Drawing.Size(501, 23);
            this.eventsGrid.TabIndex = 0;
            this.eventsGrid.SelectionChanged += new global::System.EventHandler(this.OnClearSelectionClick);
            this.applyButton.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
            this.applyButton.Image = global::App.Shortcuts.ImageResources.ApplyImage();
            this.applyButton.ImageAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.applyButton.Location = new global::System.Drawing.Point(522, 270);
            this.applyButton.Margin = new global::System.Windows.Forms.Padding(2);
            this.applyButton.Name = StringTable.ResolveString1411();
            this.applyButton.Size = new global::System.Drawing.Size(95, 37);
            this.applyButton.TabIndex = 7;
            this.applyButton.Text = StringTable.GetShortString38();
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new global::System.EventHandler(this.OnTrayIconClick);
            this.rulesGroup.BackColor = global::System.Drawing.SystemColors.Control;
            this.rulesGroup.Controls.Add(this.statusLabel);
            this.rulesGroup.Controls.Add(this.rulesGrid);
            this.rulesGroup.Font = new global::System.Drawing.Font(StringTable.GetString1226(), 9.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 161);
            this.rulesGroup.Location = new global::System.Drawing.Point(5, 27);
            this.rulesGroup.Name = StringTable.ResolveString1412();
            this.rulesGroup.Size = new global::System.Drawing.Size(612, 234);
            this.rulesGroup.TabIndex = 9;
            this.rulesGroup.TabStop = false;
            this.rulesGroup.Text = StringTable.ResolveString1413();
            this.statusLabel.AutoSize = true;
            this.statusLabel.Font = new global::System.Drawing.Font(StringTable.GetString1226(), 9.75F, global::System.Drawing.FontStyle.Bold);
            this.statusLabel.Location = new global::System.Drawing.Point(255, 0);
            this.statusLabel.Margin = new global::System.Windows.Forms.Padding(2, 0, 2, 0);
            this.statusLabel.Name = StringTable.ResolveString1414();
            this.statusLabel.Size = new global::System.Drawing.Size(98, 17);
            this.statusLabel.TabIndex = 1;
            this.statusLabel.Text = StringTable.ResolveString1415();
            this.rulesGrid.AllowUserToAddRows = false;
            this.rulesGrid.AllowUserToDeleteRows = false;
            this.rulesGrid.AutoSizeColumnsMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.rulesGrid.BackgroundColor = global::System.Drawing.SystemColors.Control;
            this.rulesGrid.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
            this.rulesGrid.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.rulesGrid.EditMode = global::System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.rulesGrid.Location = new global::System.Drawing.Point(7, 19);
            this.rulesGrid.Name = StringTable.ResolveString1416();
            this.rulesGrid.ReadOnly = true;
            this.rulesGrid.RowTemplate.Height = 24;
            this.rulesGrid.Size = new global::System.Drawing.Size(598, 206);
            this.rulesGrid.TabIndex = 0;
            this.rulesGrid.CellFormatting += new global::System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.OnGridCellFormatting);
            this.rulesGrid.SelectionChanged += new global::System.EventHandler(this.OnClearSelectionClick2);

            //窗口
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(622, 317);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.optionsGroup);
            this.Controls.Add(this.rulesGroup);
            this.Controls.Add(this.mainMenu);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = (global::System.Drawing.Icon)resources.GetObject(StringTable.ResolveString1417());
            this.KeyPreview = true;
            this.Margin = new global::System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.ResolveString1418();
            this.Text = StringTable.GetString1224();
            this.HelpButtonClicked += new global::System.ComponentModel.CancelEventHandler(this.OnHelpButtonClicked);
            this.Load += new global::System.EventHandler(this.OnMainFormLoad);
            this.KeyUp += new global::System.Windows.Forms.KeyEventHandler(this.HandleKeyShortcut);
            this.trayContextMenu.ResumeLayout(false);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.optionsGroup.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.eventsGrid)).EndInit();
            this.rulesGroup.ResumeLayout(false);
            this.rulesGroup.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.rulesGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
